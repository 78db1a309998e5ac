/*
 * Shared program data: name, version and a settable current license.
 */
using elmeTia.Utilities.Utilities;

namespace elmeTia.Utilities
{
    public interface I_Common
    {
        string ProgramName { get; }

        string ProgramVersion { get; }

        I_LicenseDetails CurrentLicense { get; set; }
    }
}
