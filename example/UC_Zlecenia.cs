/*
 * Builds a grid with four fixed columns over an in-memory table of four sample rows. That grid is
 * then handed to inherited UC_Obiekt methods: variant loading with E_Modul.Zlecenia, and export
 * and printing. Export and printing go through the same Eksport call and differ only in its second
 * argument, false to export and true to print.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia;
using elmeTia.Controls.ViewControl.View;

namespace ProductionCommon.Example
{
    // Ekran modułu "Zlecenia": lista zleceń produkcyjnych z wariantami układu.
    public class UC_Zlecenia : UC_Obiekt
    {
        private readonly Cl_ViewGrid grcZlecenia;
        private readonly GridView grvZlecenia;
        private readonly Cl_SortNumberColumn vrcSortowanieNumerow;

        public UC_Zlecenia()
        {
            vrcModulNazwa = "Zlecenia";

            grvZlecenia = new GridView { Name = "grvZlecenia" };
            grcZlecenia = new Cl_ViewGrid { Name = "grcZlecenia", Dock = DockStyle.Fill, ProgramId = 26 };
            grcZlecenia.MainView = grvZlecenia;

            grvZlecenia.Columns.AddRange(new GridColumn[]
            {
                Kolumna("colzl_numer", "zl_numer", "Numer", 0),
                Kolumna("colkh_nazwa", "kh_nazwa", "Kontrahent", 1),
                Kolumna("colzl_data", "zl_data", "Data", 2),
                Kolumna("colzl_ilosc", "zl_ilosc", "Ilość", 3)
            });
            // Must follow AddRange, because Columns["zl_numer"] looks the column up by field name
            // and before AddRange there is nothing to find.
            vrcSortowanieNumerow = new Cl_SortNumberColumn(grvZlecenia, grvZlecenia.Columns["zl_numer"]);

            // Column names match the grid columns' FieldName values. Typing them as DateTime and
            // decimal lets the grid order dates and quantities by value rather than as text.
            DataTable vrlZlecenia = new DataTable("Zlecenia");
            vrlZlecenia.Columns.Add("zl_numer", typeof(string));
            vrlZlecenia.Columns.Add("kh_nazwa", typeof(string));
            vrlZlecenia.Columns.Add("zl_data", typeof(DateTime));
            vrlZlecenia.Columns.Add("zl_ilosc", typeof(decimal));
            // Sorted as plain text, "ZK 12/2025" comes before "ZK 2/2025", because the comparison
            // stops at '1' against '2'.
            vrlZlecenia.Rows.Add("ZK 3/2026", "Stolarnia Dąb", new DateTime(2026, 1, 12), 20m);
            vrlZlecenia.Rows.Add("ZK 12/2025", "Meble Kowalski", new DateTime(2025, 11, 3), 5m);
            vrlZlecenia.Rows.Add("ZK 1/2026", "Stolarnia Dąb", new DateTime(2026, 1, 5), 12m);
            vrlZlecenia.Rows.Add("ZK 2/2025", "Tartak Północ", new DateTime(2025, 2, 20), 150m);
            grcZlecenia.DataSource = vrlZlecenia;

            Controls.Add(grcZlecenia);
        }

        public GridView Widok
        {
            get { return grvZlecenia; }
        }

        public override void ZaladujWarianty()
        {
            ZaladujWarianty(grcZlecenia, E_Modul.Zlecenia);
        }

        public override void Eksport()
        {
            Eksport(grcZlecenia, false);
        }

        public void Drukuj()
        {
            Eksport(grcZlecenia, true);
        }

        /// <summary>
        /// Every column is visible and 150 wide; VisibleIndex sets its left-to-right place, 0 to 3
        /// here.
        /// </summary>
        private static GridColumn Kolumna(string vrpNazwa, string vrpPole, string vrpNaglowek, int vrpIndeks)
        {
            return new GridColumn { Name = vrpNazwa, FieldName = vrpPole, Caption = vrpNaglowek, Visible = true, VisibleIndex = vrpIndeks, Width = 150 };
        }
    }
}
