/*
 * Tests grid layout variants of the Zlecenia grid on the example form. It covers storing the base
 * variant on first use, loading the chosen or default variant, switching from the menu, and
 * adding, selecting and deleting variants through the list and editor windows. Helpers read names
 * and ids back, store a variant as a layout copy with one column hidden, and widen the grid.
 * Dialog tests queue Cl_Okna steps first and then call PokazEdytorWariantow; the asserts after it
 * expect every step to have run by then.
 */
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia;
using elmeTia.Controls.ViewControl.View;
using elmeTia.Utilities;
using elmeTia.Warianty;
using ProductionCommon.Example;
using Xunit;

namespace ProductionCommon.Tests
{
    public class Cl_WariantTest
    {
        private static string[] Nazwy()
        {
            // Names come in the order PobierzWarianty returns them, and the asserts expect the
            // base variant first.
            return new Cl_Wariant((int)E_Modul.Zlecenia, 1).PobierzWarianty().Rows.Cast<DataRow>().Select(r => (string)r["gw_nazwa"]).ToArray();
        }

        private static int Podstawowy()
        {
            // The first row is taken as the base variant.
            return (int)new Cl_Wariant((int)E_Modul.Zlecenia, 1).PobierzWarianty().Rows[0]["gw_id"];
        }

        // Wariant zapisany tak, jak zapisuje go edytor: kopia układu ekranu z ukrytą kolumną.
        private static int DodajWariant(GridView vrpWidok, string vrpNazwa, string vrpUkryjPole, bool vrpDomyslny = false)
        {
            GridView vrlWidok = new GridView();
            // Assign copies the screen view without its events, so hiding a column here leaves the
            // form's grid as it is.
            vrlWidok.Assign(vrpWidok, false);
            vrlWidok.Columns[vrpUkryjPole].Visible = false;
            MemoryStream vrlUklad = new MemoryStream();
            // ToArray returns only the bytes written, not the stream's whole buffer.
            vrlWidok.SaveLayoutToStream(vrlUklad);

            Cl_Wariant vrlWariant = new Cl_Wariant(Podstawowy(), true, 1) { Nazwa = vrpNazwa, Opis = vrpNazwa, Typ = (byte)WariantTyp.Publiczny, Domyslny = vrpDomyslny, Ustawienia = vrlUklad.ToArray() };
            // Callers use the value returned by Zapisz as the new variant's id.
            return vrlWariant.Zapisz();
        }

        // Układ szerokiej tabeli zapisuje się w kilku porcjach, więc bufor strumienia jest większy niż zapisany układ.
        private static void Poszerz(GridView vrpWidok)
        {
            // Visible indexes run from 4 to 103, so each added column follows the previous one.
            for (int vrlI = 0; vrlI < 100; vrlI++)
                vrpWidok.Columns.Add(new GridColumn { Name = "colDodatkowa" + vrlI, FieldName = "dodatkowa" + vrlI, Visible = true, VisibleIndex = 4 + vrlI });
        }

        private static void Zaznacz(Frm_WariantLista vrpLista, string vrpNazwa)
        {
            GridView vrlLista = (GridView)Cl_Okna.Kontrolka<Cl_ViewGrid>(vrpLista, "grcWarianty").MainView;
            // LocateByValue returns the handle of the row whose gw_nazwa equals the name. Focusing
            // that row makes it the target of the next list button.
            vrlLista.FocusedRowHandle = vrlLista.LocateByValue(0, vrlLista.Columns["gw_nazwa"], vrpNazwa);
        }

        [Fact]
        public void PierwszeUzycieZapisujePodstawowyPotemWczytujeWybranyWariant()
        {
            using (new Cl_Baza())
            {
                using (Frm_Przyklad vrlOkno = new Frm_Przyklad())
                {
                    Poszerz(vrlOkno.Zlecenia.Widok);
                    vrlOkno.Show();
                    Assert.Equal(new[] { "Podstawowy" }, Nazwy());
                    // The widened layout must be stored without any zero bytes from a stream
                    // buffer larger than the layout.
                    Assert.DoesNotContain((byte)0, new Cl_Wariant(Podstawowy(), false, 1).Ustawienia);

                    int vrlId = DodajWariant(vrlOkno.Zlecenia.Widok, "Bez kontrahenta", "kh_nazwa");
                    // This makes "Bez kontrahenta" the current variant before a default one
                    // exists.
                    new Cl_Wariant((int)E_Modul.Zlecenia, 1).UstawBiezacyWariant(vrlId, true);
                    // The default variant must not override the current one chosen above.
                    DodajWariant(vrlOkno.Zlecenia.Widok, "Bez daty", "zl_data", true);
                }

                using (Frm_Przyklad vrlOkno = new Frm_Przyklad())
                {
                    vrlOkno.Show();
                    // kh_nazwa hidden and zl_data visible shows that the chosen variant was
                    // loaded, not the default.
                    Assert.False(vrlOkno.Zlecenia.Widok.Columns["kh_nazwa"].Visible);
                    Assert.True(vrlOkno.Zlecenia.Widok.Columns["zl_data"].Visible);
                }

                // Użytkownik bez wybranego wariantu dostaje publiczny domyślny.
                Cl_ProgramProperties.User = new Cl_User { Id = 2, FullName = "Anna Nowak" };
                using (Frm_Przyklad vrlOkno = new Frm_Przyklad())
                {
                    vrlOkno.Show();
                    // Here the default applies, so zl_data is hidden and kh_nazwa stays visible.
                    Assert.True(vrlOkno.Zlecenia.Widok.Columns["kh_nazwa"].Visible);
                    Assert.False(vrlOkno.Zlecenia.Widok.Columns["zl_data"].Visible);
                }
            }

            // Tabela zapisana bez wariantów, a zapis podstawowego się nie udaje: komunikat i ekran z układem z projektu.
            using (Cl_Baza vrlBaza = new Cl_Baza("<Baza><Grid gr_id=\"1\" gr_nazwa=\"grcZlecenia\" gr_prid=\"26\" gr_modulId=\"2\" /></Baza>"))
            using (Cl_Okna vrlOkna = new Cl_Okna().Komunikat(DialogResult.OK))
            using (Frm_Przyklad vrlOkno = new Frm_Przyklad())
            {
                // With writes blocked, storing the base variant fails during Show, and the queued
                // step answers the message with OK.
                vrlBaza.ZablokujZapis();
                vrlOkno.Show();
                // This is checked straight after Show, so the message must have been shown and
                // answered while Show ran.
                Assert.True(vrlOkna.Wykonane);
                Assert.True(vrlOkno.Zlecenia.Widok.Columns["kh_nazwa"].Visible);
            }
        }

        [Fact]
        public void WyborZMenuZmieniaUkladTabeli()
        {
            using (new Cl_Baza())
            using (Frm_Przyklad vrlOkno = new Frm_Przyklad())
            {
                vrlOkno.Show();
                Assert.Equal("Warianty(Podstawowy)", vrlOkno.Warianty.Caption);
                DodajWariant(vrlOkno.Zlecenia.Widok, "Bez kontrahenta", "kh_nazwa");
                // A variant added after Show appears in the menu only once the menu is bound
                // again.
                vrlOkno.Zlecenia.PodepnijWarianty(vrlOkno.Warianty);

                BarCheckItem[] vrlPozycje = vrlOkno.Warianty.LinksPersistInfo.Cast<LinkPersistInfo>().Select(l => (BarCheckItem)l.Item).ToArray();
                Assert.Equal(new[] { "Podstawowy", "Bez kontrahenta" }, vrlPozycje.Select(p => p.Caption).ToArray());
                Assert.True(vrlPozycje[0].Checked);

                // Clicking an item applies its layout, updates the caption and unchecks the other
                // item.
                vrlPozycje[1].PerformClick();
                Assert.False(vrlOkno.Zlecenia.Widok.Columns["kh_nazwa"].Visible);
                Assert.Equal("Warianty(Bez kontrahenta)", vrlOkno.Warianty.Caption);
                Assert.False(vrlPozycje[0].Checked);

                vrlPozycje[0].PerformClick();
                Assert.True(vrlOkno.Zlecenia.Widok.Columns["kh_nazwa"].Visible);
            }
        }

        [Fact]
        public void ListaDodajeWariantEdytoremIOdmawiaUsunieciaPodstawowego()
        {
            using (new Cl_Baza())
            using (Frm_Przyklad vrlOkno = new Frm_Przyklad())
            using (Cl_Okna vrlOkna = new Cl_Okna())
            {
                // The grid is widened so the layout saved by the editor is long too, and it is
                // checked for zero bytes below.
                Poszerz(vrlOkno.Zlecenia.Widok);
                vrlOkno.Show();
                // Queue order: add from the list, fill in and save, confirm the save message,
                // close the editor, try to delete the base variant, acknowledge the refusal, close
                // the list.
                vrlOkna.Gdy<Frm_WariantLista>(l => Cl_Okna.Kliknij(l, "btnWariantDodaj"))
                    .Gdy<Frm_Wariant>(w =>
                    {
                        Cl_Okna.Kontrolka<TextEdit>(w, "frtxtNazwa").Text = "Wąski";
                        Cl_Okna.Kontrolka<MemoEdit>(w, "frtxtOpis").Text = "Bez kontrahenta";
                        Cl_Okna.Kontrolka<ComboBoxEdit>(w, "frintZasieg").SelectedIndex = 1;
                        ((GridView)Cl_Okna.Kontrolka<Cl_ViewGrid>(w, "grcGrid").MainView).Columns["kh_nazwa"].Visible = false;
                        // Saving while kh_nazwa is hidden stores that layout in the new variant.
                        Cl_Okna.Kliknij(w, "btnSave");
                    })
                    .Komunikat(DialogResult.OK)
                    .Gdy<Frm_Wariant>(w => Cl_Okna.Kliknij(w, "btnZamknij"))
                    .Gdy<Frm_WariantLista>(l =>
                    {
                        Zaznacz(l, "Podstawowy");
                        Cl_Okna.Kliknij(l, "btnWariantUsun");
                    })
                    .Komunikat(DialogResult.OK)
                    .Gdy<Frm_WariantLista>(l => l.Close());

                vrlOkno.Zlecenia.PokazEdytorWariantow();

                Assert.True(vrlOkna.Wykonane);
                // Only Komunikat steps record text, so these are the save message and the refusal,
                // in that order.
                Assert.Equal(new[] { "Zapisano wariant", "Nie można usunąć wariantu podstawowego." }, vrlOkna.Komunikaty);
                Assert.Equal(new[] { "Podstawowy", "Wąski" }, Nazwy());
                // Rows[1] is the new "Wąski" variant, and its layout must hold no zero bytes
                // either.
                Assert.DoesNotContain((byte)0, new Cl_Wariant((int)new Cl_Wariant((int)E_Modul.Zlecenia, 1).PobierzWarianty().Rows[1]["gw_id"], false, 1).Ustawienia);
                // The menu is expected to list both variants, with the base one still checked.
                Assert.Equal(2, vrlOkno.Warianty.LinksPersistInfo.Count);
                Assert.True(((BarCheckItem)vrlOkno.Warianty.LinksPersistInfo[0].Item).Checked);

                ((BarCheckItem)vrlOkno.Warianty.LinksPersistInfo[1].Item).PerformClick();
                Assert.False(vrlOkno.Zlecenia.Widok.Columns["kh_nazwa"].Visible);
            }
        }

        [Fact]
        public void ListaUstawiaBiezacyIUsuwaDopieroPoPotwierdzeniu()
        {
            using (Cl_Baza vrlBaza = new Cl_Baza())
            using (Frm_Przyklad vrlOkno = new Frm_Przyklad())
            using (Cl_Okna vrlOkna = new Cl_Okna())
            {
                vrlOkno.Show();
                DodajWariant(vrlOkno.Zlecenia.Widok, "Bez kontrahenta", "kh_nazwa");
                DodajWariant(vrlOkno.Zlecenia.Widok, "Bez daty", "zl_data");
                // The first delete of "Bez daty" is answered No, so a second click is needed, and
                // that one is answered Yes.
                vrlOkna.Gdy<Frm_WariantLista>(l =>
                    {
                        Zaznacz(l, "Bez kontrahenta");
                        Cl_Okna.Kliknij(l, "btnUstawJakoBiezacy");
                        Zaznacz(l, "Bez daty");
                        Cl_Okna.Kliknij(l, "btnWariantUsun");
                    })
                    .Komunikat(DialogResult.No)
                    .Gdy<Frm_WariantLista>(l => Cl_Okna.Kliknij(l, "btnWariantUsun"))
                    .Komunikat(DialogResult.Yes)
                    .Gdy<Frm_WariantLista>(l =>
                    {
                        // Usunięcia baza nie zapisze: użytkownik dostaje komunikat błędu, a połączenie wraca do puli.
                        Cl_Connection.ConnectionString += ";Max Pool Size=1;Connect Timeout=2";
                        // With a single pooled connection and a 2 second connect timeout, a
                        // connection not given back after this failing delete would make later
                        // opens fail.
                        vrlBaza.ZablokujZapis();
                        Zaznacz(l, "Bez kontrahenta");
                        Cl_Okna.Kliknij(l, "btnWariantUsun");
                    })
                    .Komunikat(DialogResult.Yes)
                    .Komunikat(DialogResult.OK)
                    .Gdy<Frm_WariantLista>(l => l.Close());

                vrlOkno.Zlecenia.PokazEdytorWariantow();

                Assert.True(vrlOkna.Wykonane);
                // There are three confirmations: the refused one, then one for each later delete.
                Assert.Equal(new[] { "Czy na pewno usunąć\nwybrany wariant?", "Czy na pewno usunąć\nwybrany wariant?", "Czy na pewno usunąć\nwybrany wariant?" }, vrlOkna.Komunikaty.Take(3));
                // The fourth message is the error from the blocked write.
                Assert.Contains("dane.xml.tmp", vrlOkna.Komunikaty[3]);
                // "Bez daty" is gone, and "Bez kontrahenta" survives the failed delete.
                Assert.Equal(new[] { "Podstawowy", "Bez kontrahenta" }, Nazwy());
                Assert.Equal("Warianty(Bez kontrahenta)", vrlOkno.Warianty.Caption);
                Assert.False(vrlOkno.Zlecenia.Widok.Columns["kh_nazwa"].Visible);

                // Wyboru baza też nie zapisze: błąd dochodzi do wołającego, a połączenie wraca do puli.
                Assert.ThrowsAny<SqlException>(() => new Cl_Wariant((int)E_Modul.Zlecenia, 1).UstawBiezacyWariant(Podstawowy(), true));
                // Reading the names works only if the single pooled connection was given back.
                Assert.Equal(new[] { "Podstawowy", "Bez kontrahenta" }, Nazwy());
            }
        }

        [Fact]
        public void EdytorOdmawiaPustejIZajetejNazwy()
        {
            // Set inside the editor step, because the error is read while the editor is open.
            string vrlBlad = null;
            using (new Cl_Baza())
            using (Frm_Przyklad vrlOkno = new Frm_Przyklad())
            using (Cl_Okna vrlOkna = new Cl_Okna())
            {
                vrlOkno.Show();
                vrlOkna.Gdy<Frm_WariantLista>(l => Cl_Okna.Kliknij(l, "btnWariantDodaj"))
                    .Gdy<Frm_Wariant>(w =>
                    {
                        Cl_Okna.Kontrolka<MemoEdit>(w, "frtxtOpis").Text = "Opis";
                        // The name is left empty so the first save fails validation.
                        Cl_Okna.Kontrolka<ComboBoxEdit>(w, "frintZasieg").SelectedIndex = 0;
                        Cl_Okna.Kliknij(w, "btnSave");
                        // epvError is a private field of Frm_Wariant, read by reflection to get
                        // the error set on the name box.
                        DXErrorProvider vrlBledy = (DXErrorProvider)typeof(Frm_Wariant).GetField("epvError", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w);
                        vrlBlad = vrlBledy.GetError(Cl_Okna.Kontrolka<TextEdit>(w, "frtxtNazwa"));

                        // The base variant already uses this name. Saving shows a plain
                        // MessageBoxForm, which the next step matches by type name.
                        Cl_Okna.Kontrolka<TextEdit>(w, "frtxtNazwa").Text = "Podstawowy";
                        Cl_Okna.Kliknij(w, "btnSave");
                    })
                    .Gdy<Form>(m => m.DialogResult = DialogResult.OK, "MessageBoxForm")
                    .Gdy<Frm_Wariant>(w => Cl_Okna.Kliknij(w, "btnZamknij"))
                    .Komunikat(DialogResult.Yes)
                    .Gdy<Frm_WariantLista>(l => l.Close());

                vrlOkno.Zlecenia.PokazEdytorWariantow();

                Assert.True(vrlOkna.Wykonane);
                Assert.Equal("Należy wpisać nazwę wariantu", vrlBlad);
                // The plain message box is answered by a Gdy step and records nothing, so only the
                // close prompt is listed.
                Assert.Equal(new[] { "Nie zapisano zmian w wariancie. Na pewno zamknąć?" }, vrlOkna.Komunikaty);
                // Neither save stored a variant.
                Assert.Equal(new[] { "Podstawowy" }, Nazwy());

                // Tabela z widokiem pasmowym też otwiera edytor.
                GridControl vrlPasma = new GridControl { Name = "grcPasma", MainView = new BandedGridView() };
                vrlOkna.Gdy<Frm_Wariant>(w => Cl_Okna.Kliknij(w, "btnZamknij"));
                // Dodaj opens the editor for this grid, and the step queued above closes it.
                // Wykonane confirms that the editor appeared.
                new Cl_Wariant(Podstawowy(), true, 1) { Grid = vrlPasma }.Dodaj();
                Assert.True(vrlOkna.Wykonane);
            }
        }
    }
}
