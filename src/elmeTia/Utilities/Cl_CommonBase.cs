using elmeTia.Utilities.Utilities;

namespace elmeTia.Utilities
{
    public abstract class Cl_CommonBase : I_Common
    {
        public abstract string ProgramName { get; }

        public abstract string ProgramVersion { get; }

        // Licencja uruchomionego programu; ustawia ją program, który ładuje bibliotekę.
        public I_LicenseDetails CurrentLicense { get; set; }
    }
}
