/*
 * License data: a name, the program id that Cl_ParameterBase reads, strings under Scripts, and the
 * system type.
 */
using System.Collections.Generic;
using elmeTia.Utilities.MultiSystem.Utilities;

namespace elmeTia.Utilities.Utilities
{
    public interface I_LicenseDetails
    {
        string LicenseName { get; }

        int ProgramId { get; }

        IEnumerable<string> Scripts { get; }

        E_SystemType System { get; }
    }
}
