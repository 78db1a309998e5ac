/*
 * Returns a hard-coded program version through I_VersionController; nothing is looked up at run
 * time.
 */
using System;

namespace ProductionCommon.Version
{
    public class Cl_NavireoViersionSupervisor : I_VersionController
    {
        # region I_VersionController Members

        public string GetProgramVersion()
        {
            return "2.0.4";
        }

        # endregion I_VersionController Members
    }
}
