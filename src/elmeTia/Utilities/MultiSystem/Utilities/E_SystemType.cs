/*
 * System kind that a license reports through I_LicenseDetails.System.
 */
namespace elmeTia.Utilities.MultiSystem.Utilities
{
    public enum E_SystemType
    {
        Subiekt,

        Navireo
    }
}
