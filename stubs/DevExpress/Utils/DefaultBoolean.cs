// Stand-in for DevExpress WinForms (the grid), written on Windows Forms: not DevExpress code.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        False,
        Default
    }
}
