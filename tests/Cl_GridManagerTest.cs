using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using ProductionCommon.Example;
using Xunit;

namespace ProductionCommon.Tests
{
    public class Cl_GridManagerTest
    {
        [Fact]
        public void EksportZapisujePokazaneWierszeAWydrukPokazujePodglad()
        {
            string vrlPlik = Path.Combine(Path.GetTempPath(), "zlecenia-" + System.Guid.NewGuid().ToString("N") + ".csv");
            bool vrlPodglad = false;
            using (new Cl_Baza())
            using (Frm_Przyklad vrlOkno = new Frm_Przyklad())
            using (Cl_Okna vrlOkna = new Cl_Okna())
            {
                vrlOkno.Show();
                vrlOkno.Zlecenia.Widok.Columns["kh_nazwa"].Visible = false;
                vrlOkno.Zlecenia.Widok.Columns["zl_numer"].SortOrder = ColumnSortOrder.Ascending;

                // Handlers are registered before the clicks; the save dialog is recognised by the
                // file-name combo box whose default text ends in ".csv".
                vrlOkna.Gdy<Form>(d =>
                {
                    Wszystkie(d).OfType<ComboBox>().First(c => c.Text.EndsWith(".csv")).Text = vrlPlik;
                    Wszystkie(d).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }, "DialogForm")
                    .Gdy<PrintPreviewDialog>(p =>
                    {
                        vrlPodglad = true;
                        p.Close();
                    });
                Cl_Okna.Kliknij(vrlOkno, "btnEksport");
                Cl_Okna.Kliknij(vrlOkno, "btnDrukuj");
                Assert.True(vrlOkna.Wykonane);
            }

            // The file is deleted before the asserts so a failing check leaves nothing behind.
            string[] vrlLinie = File.ReadAllLines(vrlPlik);
            File.Delete(vrlPlik);
            Assert.True(vrlPodglad);
            Assert.Contains("Numer", vrlLinie[0]);
            Assert.DoesNotContain("Kontrahent", vrlLinie[0]);
            // Either separator is accepted and quotes are trimmed from the first field. The
            // expected order is by year then number, which text order would not give ("ZK 1/2026"
            // would come first).
            Assert.Equal(new[] { "ZK 2/2025", "ZK 12/2025", "ZK 1/2026", "ZK 3/2026" },
                vrlLinie.Skip(1).Select(l => l.Split(';', ',')[0].Trim('"')).ToArray());
        }

        /// <summary>
        /// Yields every descendant depth first, each control before its own children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Wszystkie(Control vrpRodzic)
        {
            foreach (Control vrlKontrolka in vrpRodzic.Controls)
            {
                yield return vrlKontrolka;
                foreach (Control vrlDziecko in Wszystkie(vrlKontrolka))
                    yield return vrlDziecko;
            }
        }
    }
}
