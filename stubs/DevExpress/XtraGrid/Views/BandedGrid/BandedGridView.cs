// Stand-in for DevExpress WinForms (the grid), written on Windows Forms: not DevExpress code.
// Bands are not modelled: the banded views behave like a plain GridView.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridView : GridView
    {
    }

    public class AdvBandedGridView : BandedGridView
    {
    }
}
