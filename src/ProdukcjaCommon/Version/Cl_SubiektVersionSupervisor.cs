/*
 * Returns a hard-coded version via I_VersionController; lacking an access modifier, the class is
 * internal.
 */
using System;

namespace ProductionCommon.Version {
    class Cl_SubiektVersionSupervisor : I_VersionController {

        #region I_VersionController Members

        public string GetProgramVersion() {
            return "2.2.0";
        }

        #endregion I_VersionController Members

    }
}
