// Stand-in for DevExpress WinForms (the grid), written on Windows Forms: not DevExpress code.
// Cards are not modelled: the view is shown as a plain table of its columns.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardView : ColumnView
    {
    }
}
