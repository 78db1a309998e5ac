/*
 * How Cl_ProgramMessages lays out text: None as given, Middle split in two.
 */
namespace elmeTia.Utilities
{
    public enum E_WhitespaceCharacterType
    {
        None,

        Middle
    }
}
