/*
 * Internal contract whose one method returns a program version as a string.
 */
using System;

namespace ProductionCommon.Version
{
    internal interface I_VersionController
    {
        string GetProgramVersion();
    }
}
