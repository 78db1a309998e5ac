/*
 * Builds the main window around one UC_Zlecenia screen. A bottom row of three buttons forwards
 * clicks to the screen's variant editor, export and print methods. A BarManager menu bar carries a
 * "Warianty" sub-item that the constructor leaves with no entries. On Load the screen first loads
 * its variants and then receives that sub-item. Both the screen and the sub-item are also exposed
 * read-only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace ProductionCommon.Example
{
    public class Frm_Przyklad : XtraForm
    {
        private readonly BarManager vrcBarManager;
        private readonly BarSubItem vrcWarianty;
        private readonly UC_Zlecenia vrcZlecenia;

        public Frm_Przyklad()
        {
            Text = Cl_Common.Common.ProgramName + " " + Cl_Common.Common.ProgramVersion + " - Zlecenia";
            ClientSize = new Size(760, 460);

            vrcZlecenia = new UC_Zlecenia { Dock = DockStyle.Fill };

            FlowLayoutPanel vrlPrzyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            vrlPrzyciski.Controls.Add(Przycisk("btnWarianty", "Warianty...", (s, e) => vrcZlecenia.PokazEdytorWariantow()));
            vrlPrzyciski.Controls.Add(Przycisk("btnEksport", "Eksport", (s, e) => vrcZlecenia.Eksport()));
            vrlPrzyciski.Controls.Add(Przycisk("btnDrukuj", "Drukuj", (s, e) => vrcZlecenia.Drukuj()));

            Controls.Add(vrcZlecenia);
            // The fill control goes in before the bottom panel. WinForms docks starting from the
            // last control in the collection, so the panel claims its 34 pixels first and the grid
            // fills the rest. In the other order the grid would reach under the panel.
            Controls.Add(vrlPrzyciski);

            vrcBarManager = new BarManager();
            vrcWarianty = new BarSubItem { Caption = "Warianty" };
            Bar vrlMenu = new Bar { BarName = "Menu" };
            vrcBarManager.BeginInit();
            vrcBarManager.Form = this;
            vrcBarManager.Items.Add(vrcWarianty);
            vrlMenu.LinksPersistInfo.Add(new LinkPersistInfo(vrcWarianty));
            vrcBarManager.Bars.Add(vrlMenu);
            vrcBarManager.EndInit();

            Load += Frm_Przyklad_Load;
        }

        public UC_Zlecenia Zlecenia
        {
            get { return vrcZlecenia; }
        }

        public BarSubItem Warianty
        {
            get { return vrcWarianty; }
        }

        private void Frm_Przyklad_Load(object sender, EventArgs e)
        {
            vrcZlecenia.ZaladujWarianty();
            vrcZlecenia.PodepnijWarianty(vrcWarianty);
        }

        private static SimpleButton Przycisk(string vrpNazwa, string vrpTekst, EventHandler vrpKlik)
        {
            SimpleButton vrlPrzycisk = new SimpleButton { Name = vrpNazwa, Text = vrpTekst, Size = new Size(90, 25) };
            vrlPrzycisk.Click += vrpKlik;
            return vrlPrzycisk;
        }
    }
}
