/*
 * Base control for module views, holding a Cl_Wariant that manages grid layout variants. Derived
 * controls override ZaladujWarianty and call the protected helper with their grid and module.
 * PodepnijWarianty and PokazEdytorWariantow forward to the variant object and do nothing while it
 * is still null. Several virtual members throw until overridden.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

using elmeTia.Utilities;
using elmeTia.Controls;

namespace elmeTia
{
    public partial class UC_Obiekt : XtraUserControl
    {
        protected bool vrcFiltrowanie;

        protected Controls.Loader.View.Frm_Loader vrcOkno;
        /// <summary>
        /// A Cl_Wariant instance, null until ZaladujWarianty(grid, module) runs.
        /// </summary>
        protected Warianty.Cl_Wariant vrcGrid;
        protected string vrcModulNazwa;

        public UC_Obiekt()
        {
            InitializeComponent();
        }

        protected void Eksport(GridControl vrpGrid, bool vrpWydruk)
        {
            elmeTia.Utilities.Cl_GridManager.Export(vrpGrid, vrpWydruk);
        }

        public void PodepnijWarianty(DevExpress.XtraBars.BarSubItem vrpKontrolka)
        {
            if (vrcGrid != null)
            {
                vrcGrid.PodepnijWarianty(vrpKontrolka);
            }
        }

        public void PokazEdytorWariantow()
        {
            if (vrcGrid != null)
            {
                vrcGrid.PokazEdytorWariantow();
            }
        }

        public virtual void WybierzKolumny()
        {

        }

        public virtual void Odswiez()
        {

        }

        public virtual void Eksport()
        {

        }

        public virtual int ZwrocIloscRekordow()
        {
            return 0;
        }

        /// <summary>
        /// The base implementation throws, so a derived control must override this before anything
        /// calls it.
        /// </summary>
        public virtual DevExpress.XtraBars.Bars ZwrocBelki()
        {
            throw new Exception("Należy przeciążyć metodę ZwrocBelki()");
        }

        public virtual DevExpress.XtraBars.BarManager ZwrocBarManagera()
        {
            throw new Exception("Należy przeciążyć metodę ZwrocBarManagera()");
        }

        public virtual void ZaladujWarianty()
        {
            throw new Exception("Należy przeciążyć metodę ZaladujWarianty");
        }

        /// <summary>
        /// Creates the variant object for the module id and the program's current user, and loads
        /// it into the grid at once. A new call replaces any earlier instance.
        /// </summary>
        protected void ZaladujWarianty(GridControl vrpGrid, E_Modul vrpModul)
        {
            //Wczytanie wariantow
            vrcGrid = new Warianty.Cl_Wariant((int)vrpModul, Cl_ProgramProperties.User.Id);
            vrcGrid.Zaladuj(vrpGrid);
        }

        public virtual string ModulNazwa
        {
            get
            {
                return vrcModulNazwa;
            }
        }
    }
}
