/*
 * Checks that Cl_SortNumberColumn orders document numbers by the year after the slash and then by
 * the number before it. Plain text sorting gets these three rows wrong.
 */
using System.Data;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace ProductionCommon.Tests
{
    public class Cl_SortNumberColumnTest
    {
        [Fact]
        public void KolumnaNumerowSortujeWedlugRokuIKolejnegoNumeru()
        {
            DataTable vrlDane = new DataTable();
            vrlDane.Columns.Add("zl_numer", typeof(string));
            vrlDane.Rows.Add("ZK 1/2026");
            vrlDane.Rows.Add("ZK 10/2025");
            vrlDane.Rows.Add("ZK 2/2025");

            GridControl vrlGrid = new GridControl();
            GridView vrlWidok = new GridView();
            vrlGrid.MainView = vrlWidok;
            GridColumn vrlNumer = new GridColumn { Name = "colzl_numer", FieldName = "zl_numer", Visible = true };
            vrlWidok.Columns.Add(vrlNumer);
            vrlGrid.DataSource = vrlDane;

            // The instance is not kept, so the expected order relies on the constructor hooking
            // the view. It is created before the sort order is set.
            new Cl_SortNumberColumn(vrlWidok, vrlNumer);
            vrlNumer.SortOrder = ColumnSortOrder.Ascending;

            // As text, "ZK 1/…" comes first and "ZK 10/…" comes before "ZK 2/…". The expected
            // order puts the smaller year first and, within that year, 2 before 10.
            Assert.Equal(new[] { "ZK 2/2025", "ZK 10/2025", "ZK 1/2026" },
                Enumerable.Range(0, 3).Select(i => vrlWidok.GetRowCellValue(i, vrlNumer)).ToArray());
        }
    }
}
