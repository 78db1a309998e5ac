// Stand-in for DevExpress WinForms (the grid), written on Windows Forms: not DevExpress code.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
