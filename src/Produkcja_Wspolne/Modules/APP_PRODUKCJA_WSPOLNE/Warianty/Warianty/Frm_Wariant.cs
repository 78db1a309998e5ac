/*
 * Edits one stored grid layout variant: its name, description, scope and default flag, plus view
 * options applied to a preview copy of the source grid's main view. The constructor calls Inicjuj,
 * which builds the preview, fills the header fields from the variant list for a stored variant,
 * restores the saved layout bytes and mirrors the view options into the check boxes. Each check
 * box handler writes one option into the preview view and marks the form dirty through
 * vrcZmieniony, which stays false while vrcLadowanie is true, that is until the Load event. Saving
 * validates the fields, serialises the preview layout into the variant and calls the variant's own
 * Zapisz; cancelling and closing ask for confirmation only when something changed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.BandedGrid;
using elmeTia.Controls.BaseForms.Presenter;
using ProductionCommon.Warianty.Presenter;
using elmeTia.Controls.BaseForms.View;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace elmeTia.Warianty
{
    public partial class Frm_Wariant : Frm_BaseForm
    {
        /// <summary>
        /// Dirty flag, set by every edit handler as !vrcLadowanie so changes made while loading do
        /// not count, and cleared after a successful save or a cancel. When true, Cancel and
        /// closing ask for confirmation; when false at save time, saving first asks whether to
        /// overwrite the stored settings.
        /// </summary>
        bool vrcZmieniony;
        /// <summary>
        /// True while the variant is not stored yet: the header is not filled from the list, saving
        /// rejects a duplicate name and the Podstawowy check box accepts edits. Cleared after the
        /// first successful save.
        /// </summary>
        bool vrcNowy;

        /// <summary>
        /// Kind of the source main view chosen in Inicjuj: 1 GridView, 2 CardView, 3
        /// AdvBandedGridView, 4 BandedGridView. Any other type leaves it 0, and then every switch
        /// on it does nothing.
        /// </summary>
        Int32 vrcGridRodzaj;

        /// <summary>
        /// When false, WczytajWlasciwosci disables the grouping check boxes instead of filling
        /// them.
        /// </summary>
        private Boolean vrcGrupowanie = true;
        /// <summary>
        /// When false, frmWariant_Load hides the parameters group.
        /// </summary>
        private Boolean vrcZaawansowane = true;
        /// <summary>
        /// True from construction until frmWariant_Load ends; while true, handlers raised by
        /// filling the controls leave vrcZmieniony false and the Podstawowy check box accepts
        /// changes.
        /// </summary>
        Boolean vrcLadowanie;
        private Boolean vrcPokazujPodstawowy = true;

        /// <summary>
        /// Only the view matching vrcGridRodzaj is created in Inicjuj and the rest stay null, which
        /// is why every option switch touches only the view of the current kind.
        /// </summary>
        private GridView gridView;
        private CardView cardView;
        private AdvBandedGridView advBandedView;
        private BandedGridView bandedView;

        /// <summary>
        /// Placeholder data bound to the preview grid; for a GridView it holds one column per view
        /// column and one row.
        /// </summary>
        private DataTable dataTable;

        /// <summary>
        /// The variant being edited: supplies the source grid, the stored layout bytes and the
        /// variant list, and receives the edited values on save.
        /// </summary>
        Cl_Wariant vrcWariant;

        /// <summary>
        /// Identifier of the stored variant; replaced by the non-zero id returned from a successful
        /// save.
        /// </summary>
        Int32 vrcGwId;
        /// <summary>
        /// Opens a stored variant: the id is read from it and Inicjuj is called with false, so the
        /// header is filled from the variant list.
        /// </summary>
        public Frm_Wariant(Cl_Wariant vrpWariant)
        {
            if (!vrcPokazujPodstawowy)
                this.frbitPodstawowy.Visible = false;

            // Set before InitializeComponent and Inicjuj so that the change events raised while
            // the controls are filled do not mark the form dirty.
            vrcLadowanie = true;
            vrcWariant = vrpWariant;
            dataTable = new DataTable("tabela");
            vrcGwId = vrcWariant.ID;
            vrcNowy = false;
            vrcZmieniony = vrcNowy = false;
            // Must run before Inicjuj, which replaces grcGrid's main view and sets the check boxes
            // created here.
            InitializeComponent();
            Inicjuj(false);
        }

        /// <summary>
        /// Lets the caller mark the variant as new; with vrpNowy true the header starts empty and
        /// the first save checks that the name is not taken.
        /// </summary>
        public Frm_Wariant(Cl_Wariant vrpWariant, Boolean vrpNowy)
        {
            vrcWariant = vrpWariant;
            dataTable = new DataTable("tabela");
            vrcNowy = vrpNowy;
            vrcLadowanie = true;
            vrcZmieniony = false;
            InitializeComponent();
            Inicjuj(vrpNowy);
        }

        /// <summary>
        /// Builds the preview for the source main view, choosing the branch by its runtime type
        /// name. For a GridView the source settings and columns are copied into a new view; the
        /// other kinds get a new empty view of the same type.
        /// </summary>
        private void Inicjuj(Boolean vrpNowy)
        {
            Object[] dataRow = null;
            // Matching is on the exact type name, so a type derived from GridView falls to
            // default, leaves vrcGridRodzaj at 0 and keeps the designer view in grcGrid.
            switch (vrcWariant.Grid.MainView.GetType().Name)
            {
                case "GridView":
                    vrcGridRodzaj = 1;
                    gridView = new GridView();
                    // The false argument copies the source view's settings and columns without its
                    // event handlers.
                    gridView.Assign(vrcWariant.Grid.MainView, false);

                    foreach (DevExpress.XtraGrid.Columns.GridColumn item in gridView.Columns)
                    {
                        // Field names become table column names so each preview column binds to
                        // one table column; a repeated field name makes Columns.Add throw, since
                        // DataTable column names must be unique.
                        dataTable.Columns.Add(item.FieldName);
                    }
                    // Example: three view columns give the single row ["Dane", "Dane", "Dane"], so
                    // the preview shows one line of sample data.
                    dataRow = new Object[dataTable.Columns.Count];
                    for (int i = 0; i < gridView.Columns.Count; i++)
                    {
                        dataRow[i] = "Dane";
                    }

                    grcGrid.MainView = gridView;
                    // Attached after Assign, so only later layout changes of the preview, such as
                    // moving or resizing columns, mark the form dirty. The other kinds get no such
                    // handler.
                    gridView.Layout += grvGrid_Layout;
                    break;
                case "BandedGridView":
                    vrcGridRodzaj = 4;
                    bandedView = new BandedGridView();
                    grcGrid.MainView = bandedView;
                    break;
                case "CardView":
                    vrcGridRodzaj = 2;
                    cardView = new CardView();
                    grcGrid.MainView = cardView;
                    break;
                case "AdvBandedGridView":
                    vrcGridRodzaj = 3;
                    advBandedView = new AdvBandedGridView();
                    grcGrid.MainView = advBandedView;
                    break;
                default:
                    break;
            }

            // Only the GridView branch creates a row, so the other kinds bind an empty table.
            if (dataRow != null) dataTable.Rows.Add(dataRow);
            grcGrid.DataSource = dataTable;

            // A new variant keeps an empty header.
            if (!vrpNowy) Wypelnij();

            // The stored layout overrides the settings copied from the source view; a null or
            // empty array leaves them as they are.
            if (vrcWariant.Ustawienia != null && vrcWariant.Ustawienia.Length > 0)
                grcGrid.MainView.RestoreLayoutFromStream(new System.IO.MemoryStream(vrcWariant.Ustawienia));

            // Runs after the restore so the check boxes show the restored options rather than the
            // copied ones.
            WczytajWlasciwosci();
        }

        private void grvGrid_Layout(object sender, EventArgs e)
        {
            // Counts a layout change as an edit only after loading has finished.
            vrcZmieniony = !vrcLadowanie;
        }

        /// <summary>
        /// From here on every handler counts as an edit.
        /// </summary>
        private void frmWariant_Load(object sender, EventArgs e)
        {
            if (!vrcZaawansowane) SchowajZaawansowane();
            vrcLadowanie = false;
        }

        /// <summary>
        /// Toggles the parameters group and moves the column list into or out of its space. When
        /// hiding, the list grows by the group height plus 6 and moves up by the same: with height
        /// 120 it grows by 126 and moves from Y 226 to 100.
        /// </summary>
        private void SchowajZaawansowane()
        {
            if (this.gpcParametry.Visible)
            {
                this.gpcParametry.Visible = false;
                this.gpcListaKol.Height += this.gpcParametry.Height + 6;
                this.gpcListaKol.Location = new System.Drawing.Point(this.gpcListaKol.Location.X, this.gpcListaKol.Location.Y - this.gpcParametry.Height - 6);
            }
            else
            {
                this.gpcParametry.Visible = true;
                this.gpcListaKol.Height -= this.gpcParametry.Height - 6;
                this.gpcListaKol.Location = new System.Drawing.Point(this.grcGrid.Location.X, this.gpcListaKol.Location.Y + this.gpcParametry.Height + 6);
            }
        }

        /// <summary>
        /// Loads the variant list and fills the header from the row whose gw_id equals the
        /// variant's ID; with no matching row the fields keep their values.
        /// </summary>
        private void Wypelnij()
        {
            foreach (DataRow row in vrcWariant.PobierzWarianty().Rows)
            {
                if (Convert.ToInt32(row["gw_id"]) == vrcWariant.ID)
                {
                    this.frtxtNazwa.Text = row["gw_nazwa"].ToString();
                    this.frtxtOpis.Text = row["gw_opis"].ToString();
                    this.frbitDomyslny.Checked = Convert.ToBoolean(row["gw_domyslny"]);
                    this.frbitPodstawowy.Checked = Convert.ToBoolean(row["gw_podstawowy"]);
                    // gw_typ is 1-based while the combo index is 0-based: 1 selects "Prywatny" and
                    // 2 selects "Publiczny".
                    this.frintZasieg.SelectedIndex = Convert.ToInt32(row["gw_typ"]) - 1;
                    break;
                }
            }
        }

        /// <summary>
        /// Mirrors the preview view's options into the check boxes, for the GridView kind only.
        /// Each set raises that box's CheckedChanged handler, which writes the value back into the
        /// view, so a dependent box forced to false also turns its option off in the view.
        /// </summary>
        private void WczytajWlasciwosci()
        {
            if (vrcGridRodzaj == 1)
            {
                // For this kind the main view is the same object as gridView.
                GridView gv = grcGrid.MainView as GridView;

                if (vrcGrupowanie)
                {
                    // Set first because its handler enables or disables the dependent grouping
                    // boxes and clears the disabled ones before they are set below.
                    this.frbitPozwolGrupowac.Checked = gv.OptionsCustomization.AllowGroup;
                    this.frbitPokazPanelGrupowania.Checked = gv.OptionsView.ShowGroupPanel;
                    // A dependent box is set twice: first from the view, then forced false when
                    // grouping is not allowed. Example: AllowGroup false with ShowGroupPanel true
                    // ends with the panel box unchecked.
                    this.frbitPokazPanelGrupowania.Checked = this.frbitPozwolGrupowac.Checked ? gv.OptionsView.ShowGroupPanel : false;
                    this.frbitPokazZgrupowaneKolumny.Checked = gv.OptionsView.ShowGroupedColumns;
                    this.frbitPokazZgrupowaneKolumny.Checked = this.frbitPozwolGrupowac.Checked ? gv.OptionsView.ShowGroupedColumns : false;
                    this.frbitRozwinZgrupowaneWiersze.Checked = gv.OptionsBehavior.AutoExpandAllGroups;
                    this.frbitRozwinZgrupowaneWiersze.Checked = this.frbitPozwolGrupowac.Checked ? gv.OptionsBehavior.AutoExpandAllGroups : false;
                    this.frbitPokazMenuPaneluGrupowania.Checked = this.frbitPozwolGrupowac.Checked ? gv.OptionsMenu.EnableGroupPanelMenu : false;
                }
                else
                {
                    this.frbitPozwolGrupowac.Enabled = false;
                    this.frbitPokazPanelGrupowania.Enabled = false;
                    this.frbitPokazZgrupowaneKolumny.Enabled = false;
                    this.frbitRozwinZgrupowaneWiersze.Enabled = false;
                }
                
                this.frbitPozwolPrzestawicKolumny.Checked = gv.OptionsCustomization.AllowColumnMoving;
                this.frbitPozwolFiltrowac.Checked = gv.OptionsCustomization.AllowFilter;
                this.frbitPokazWierszFiltrowania.Checked = gv.OptionsView.ShowAutoFilterRow;
                // The filter row box is checked only when filtering is allowed as well.
                this.frbitPokazWierszFiltrowania.Checked = this.frbitPozwolFiltrowac.Checked ? gv.OptionsView.ShowAutoFilterRow : false;
                this.frbitPozwolSortowac.Checked = gv.OptionsCustomization.AllowSort;
                this.frbitPokazMenuKolumn.Checked = gv.OptionsMenu.EnableColumnMenu;
                this.frbitPokazStopke.Checked = gv.OptionsView.ShowFooter;
                this.frbitPokazMenuStopki.Checked = gv.OptionsMenu.EnableFooterMenu;
            }
        }

        /// <summary>
        /// Opens the column chooser of the preview view; the card view kind has no chooser here.
        /// </summary>
        private void PokazOkienkoWyboruKolumn()
        {
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.ColumnsCustomization();
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.ColumnsCustomization();
                    break;
                case 4:
                    bandedView.ColumnsCustomization();
                    break;
                default:
                    break;
            }
        }

        private void btnWyborKolumn_Click(object sender, EventArgs e)
        {
            PokazOkienkoWyboruKolumn();
        }

        /// <summary>
        /// Marks the form dirty and copies the check box into the current view's AllowGroup; the
        /// card view kind and unknown kinds only mark dirty. The other Zaznacz methods below follow
        /// the same pattern for one option each.
        /// </summary>
        private void ZaznaczPozwolGrupowac()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsCustomization.AllowGroup = this.frbitPozwolGrupowac.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsCustomization.AllowGroup = this.frbitPozwolGrupowac.Checked;
                    break;
                case 4:
                    bandedView.OptionsCustomization.AllowGroup = this.frbitPozwolGrupowac.Checked;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// After writing AllowGroup, enables the dependent boxes only while grouping is allowed and
        /// clears any box that becomes disabled. Clearing raises that box's own handler, so
        /// unchecking grouping with the group panel shown also sets ShowGroupPanel false in the
        /// view.
        /// </summary>
        private void frbitPozwolGrupowac_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPozwolGrupowac();
            this.frbitPokazMenuPaneluGrupowania.Enabled = this.frbitPozwolGrupowac.Checked;
            this.frbitPokazZgrupowaneKolumny.Enabled = this.frbitPozwolGrupowac.Checked;
            this.frbitPokazPanelGrupowania.Enabled = this.frbitPozwolGrupowac.Checked;
            this.frbitRozwinZgrupowaneWiersze.Enabled = this.frbitPozwolGrupowac.Checked;
            this.frbitPokazMenuPaneluGrupowania.Checked = this.frbitPokazMenuPaneluGrupowania.Enabled ? this.frbitPokazMenuPaneluGrupowania.Checked : false;
            this.frbitPokazZgrupowaneKolumny.Checked = this.frbitPokazZgrupowaneKolumny.Enabled ? this.frbitPokazZgrupowaneKolumny.Checked : false;
            this.frbitPokazPanelGrupowania.Checked = this.frbitPokazPanelGrupowania.Enabled ? this.frbitPokazPanelGrupowania.Checked : false;
            this.frbitRozwinZgrupowaneWiersze.Checked = this.frbitRozwinZgrupowaneWiersze.Enabled ? this.frbitRozwinZgrupowaneWiersze.Checked : false;
        }

        private void ZaznaczPokazZgrupowaneKolumny()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsView.ShowGroupedColumns = this.frbitPokazZgrupowaneKolumny.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsView.ShowGroupedColumns = this.frbitPokazZgrupowaneKolumny.Checked;
                    break;
                case 4:
                    bandedView.OptionsView.ShowGroupedColumns = this.frbitPokazZgrupowaneKolumny.Checked;
                    break;
                default:
                    break;
            }
        }
        private void frbitPokazZgrupowaneKolumny_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPokazZgrupowaneKolumny();
        }

        private void ZaznaczPokazPanelGrupowania()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsView.ShowGroupPanel = this.frbitPokazPanelGrupowania.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsView.ShowGroupPanel = this.frbitPokazPanelGrupowania.Checked;
                    break;
                case 4:
                    bandedView.OptionsView.ShowGroupPanel = this.frbitPokazPanelGrupowania.Checked;
                    break;
                default:
                    break;
            }
        }
        private void frbitPokazPanelGrupowania_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPokazPanelGrupowania();
        }

        private void ZaznaczPokazMenuPaneluGrupowania()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsMenu.EnableGroupPanelMenu = this.frbitPokazMenuPaneluGrupowania.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsMenu.EnableGroupPanelMenu = this.frbitPokazMenuPaneluGrupowania.Checked;
                    break;
                case 4:
                    bandedView.OptionsMenu.EnableGroupPanelMenu = this.frbitPokazMenuPaneluGrupowania.Checked;
                    break;
                default:
                    break;
            }
        }
        private void frbitPokazMenuPaneluGrupowania_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPokazMenuPaneluGrupowania();
        }

        private void ZaznaczPokazMenuKolumn()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsMenu.EnableColumnMenu = this.frbitPokazMenuKolumn.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsMenu.EnableColumnMenu = this.frbitPokazMenuKolumn.Checked;
                    break;
                case 4:
                    bandedView.OptionsMenu.EnableColumnMenu = this.frbitPokazMenuKolumn.Checked;
                    break;
                default:
                    break;
            }
        }
        private void frbitPokazMenuKolumn_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPokazMenuKolumn();
        }
        
        private void ZaznaczPozwolSortowac()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsCustomization.AllowSort = this.frbitPozwolSortowac.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsCustomization.AllowSort = this.frbitPozwolSortowac.Checked;
                    break;
                case 4:
                    bandedView.OptionsCustomization.AllowSort = this.frbitPozwolSortowac.Checked;
                    break;
                default:
                    break;
            }
        }
        private void frbitPozwolSortowac_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPozwolSortowac();
        }

        private void ZaznaczPozwolFiltrowac()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    (grcGrid.MainView as GridView).OptionsCustomization.AllowFilter = this.frbitPozwolFiltrowac.Checked;
                    gridView.OptionsCustomization.AllowFilter = this.frbitPozwolFiltrowac.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsCustomization.AllowFilter = this.frbitPozwolFiltrowac.Checked;
                    break;
                case 4:
                    bandedView.OptionsCustomization.AllowFilter = this.frbitPozwolFiltrowac.Checked;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The filter row box follows filtering the same way the grouping boxes follow grouping:
        /// disabled and cleared when filtering is not allowed.
        /// </summary>
        private void frbitPozwolFiltrowac_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPozwolFiltrowac();
            this.frbitPokazWierszFiltrowania.Enabled = this.frbitPozwolFiltrowac.Checked;
            this.frbitPokazWierszFiltrowania.Checked = this.frbitPokazWierszFiltrowania.Enabled ? this.frbitPokazWierszFiltrowania.Checked : false;

        }

        private void ZaznaczRozwinZgrupowaneWiersze()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsBehavior.AutoExpandAllGroups = this.frbitRozwinZgrupowaneWiersze.Checked;
                    // For a GridView the setting is also applied at once, expanding or collapsing
                    // the existing groups instead of only groups created later.
                    if (this.frbitRozwinZgrupowaneWiersze.Checked) gridView.ExpandAllGroups(); else gridView.CollapseAllGroups();
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsBehavior.AutoExpandAllGroups = this.frbitRozwinZgrupowaneWiersze.Checked;
                    break;
                case 4:
                    bandedView.OptionsBehavior.AutoExpandAllGroups = this.frbitRozwinZgrupowaneWiersze.Checked;
                    break;
                default:
                    break;
            }

        }
        private void frbitRozwinZgrupowaneWiersze_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczRozwinZgrupowaneWiersze();
        }

        private void ZaznaczPokazWierszFiltrowanie()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsView.ShowAutoFilterRow = this.frbitPokazWierszFiltrowania.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsView.ShowAutoFilterRow = this.frbitPokazWierszFiltrowania.Checked;
                    break;
                case 4:
                    bandedView.OptionsView.ShowAutoFilterRow = this.frbitPokazWierszFiltrowania.Checked;
                    break;
                default:
                    break;
            }
        }
        private void frbitPokazWierszFiltrowania_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPokazWierszFiltrowanie();
        }

        private void ZaznaczPozwolPrzestawiacKolumny()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsCustomization.AllowColumnMoving = this.frbitPozwolPrzestawicKolumny.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsCustomization.AllowColumnMoving = this.frbitPozwolPrzestawicKolumny.Checked;
                    break;
                case 4:
                    bandedView.OptionsCustomization.AllowColumnMoving = this.frbitPozwolPrzestawicKolumny.Checked;
                    break;
                default:
                    break;
            }
        }
        private void frbitPozwolPrzestawicKolumny_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPozwolPrzestawiacKolumny();
        }

        private void ZaznaczPokazStopke()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsView.ShowFooter = this.frbitPokazStopke.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsView.ShowFooter = this.frbitPokazStopke.Checked;
                    break;
                case 4:
                    bandedView.OptionsView.ShowFooter = this.frbitPokazStopke.Checked;
                    break;
                default:
                    break;
            }
        }
        private void frbitPokazStopke_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPokazStopke();
        }
        
        private void ZaznaczPokazMenuStopki()
        {
            vrcZmieniony = !vrcLadowanie;
            switch (vrcGridRodzaj)
            {
                case 1:
                    gridView.OptionsMenu.EnableFooterMenu = this.frbitPokazMenuStopki.Checked;
                    break;
                case 2:
                    break;
                case 3:
                    advBandedView.OptionsMenu.EnableFooterMenu = this.frbitPokazMenuStopki.Checked;
                    break;
                case 4:
                    bandedView.OptionsMenu.EnableFooterMenu = this.frbitPokazMenuStopki.Checked;
                    break;
                default:
                    break;
            }
        }
        private void frbitPokazMenuStopki_CheckedChanged(object sender, EventArgs e)
        {
            ZaznaczPokazMenuStopki();
        }

        /// <summary>
        /// Clears all errors, then marks each empty required field with a critical error: name and
        /// description are trimmed first, so text of spaces only counts as empty; scope counts as
        /// empty when no item is selected, index -1.
        /// </summary>
        private void Kontrola()
        {
            epvError.ClearErrors();

            if (this.frtxtNazwa.Text.Trim().Length == 0)
            {
                epvError.SetError(frtxtNazwa, "Należy wpisać nazwę wariantu", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                epvError.SetIconAlignment(this.frtxtNazwa, ErrorIconAlignment.MiddleRight);
            }

            if (this.frtxtOpis.Text.Trim().Length == 0)
            {
                epvError.SetError(frtxtOpis, "Należy wpisać opis wariantu", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                epvError.SetIconAlignment(frtxtOpis, ErrorIconAlignment.TopRight);
            }

            if (this.frintZasieg.SelectedIndex == -1)
            {
                epvError.SetError(frintZasieg, "Należy określić zasięg wariantu", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                epvError.SetIconAlignment(frintZasieg, ErrorIconAlignment.MiddleRight);
            }
        }

        /// <summary>
        /// For a new variant rejects a name equal to any existing gw_nazwa; the comparison is the
        /// case-sensitive string equality operator on untrimmed text. Then it serialises the
        /// preview layout, copies the header into the variant and stores it; returns true only when
        /// the variant's Zapisz returns a non-zero id.
        /// </summary>
        private Boolean Zapisz()
        {
            Int32 gwId;
            if (vrcNowy)
            {
                foreach (DataRow row in vrcWariant.PobierzWarianty().Rows)
                {
                    if (row["gw_nazwa"].ToString() == this.frtxtNazwa.Text)
                    {
                        System.Windows.Forms.MessageBox.Show("Istnieje już wariant o nazwie: " + this.frtxtNazwa.Text, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        epvError.SetError(frtxtNazwa, "Istnieje już wariant o takiej nazwie", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                        return false;
                    }
                }
                gwId = -1;
            }
            else
            {
                gwId = vrcGwId;
            }

            // Asks only when the form is not dirty; the default button is No, and answering No
            // aborts the save.
            if (!vrcZmieniony && DevExpress.XtraEditors.XtraMessageBox.Show("Zapisanie ustawień tabeli doprowadzi do nadpisania dotychczasowych ustawień.\nNa pewno kontynuować?", this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No) return false;

            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            grcGrid.MainView.SaveLayoutToStream(stream);

            // The symbol is always stored as an empty string.
            vrcWariant.Symbol = "";
            vrcWariant.Nazwa = this.frtxtNazwa.Text;
            vrcWariant.Opis = this.frtxtOpis.Text;
            // Scope is decided by the displayed text: anything other than "Prywatny" is stored as
            // public.
            if (this.frintZasieg.EditValue.ToString() == "Prywatny")
            {
                vrcWariant.Typ = (byte)WariantTyp.Prywatny;
            }
            else
            {
                vrcWariant.Typ = (byte)WariantTyp.Publiczny;
            }
            vrcWariant.Domyslny = this.frbitDomyslny.Checked;
            vrcWariant.Ustawienia = stream.ToArray();

            // A zero result means failure and leaves the form dirty and new as before; a non-zero
            // id becomes vrcGwId and the form is clean and no longer new.
            if ((gwId = vrcWariant.Zapisz()) != 0)
            {
                vrcGwId = gwId;
                vrcZmieniony = false;
                vrcNowy = false;
                epvError.ClearErrors();
                // Once stored, the Podstawowy box is enabled; its EditValueChanging handler still
                // cancels user changes for a stored variant.
                frbitPodstawowy.Enabled = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reverts the form to the stored state: restores the saved layout for the GridView kind,
        /// refills the header and the option boxes.
        /// </summary>
        private void Anuluj()
        {
            if (vrcGridRodzaj == 1) grcGrid.MainView.RestoreLayoutFromStream(new System.IO.MemoryStream(vrcWariant.Ustawienia));
            Wypelnij();
            WczytajWlasciwosci();
            // Must come after the refill, because setting the boxes raises their handlers, which
            // mark the form dirty now that loading has finished.
            vrcZmieniony = false;
            epvError.ClearErrors();
        }

        /// <summary>
        /// Validates first and saves only when no critical error is set; after a successful save
        /// the variant list is fetched again and a confirmation is shown.
        /// </summary>
        private void btnZapisz_Click(object sender, EventArgs e)
        {
            Kontrola();
            if (!epvError.HasErrorsOfType(DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical))
            {
                if (Zapisz())
                {
                    vrcWariant.PobierzWarianty();
                    DevExpress.XtraEditors.XtraMessageBox.Show("Zapisano wariant", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Does nothing when there are no changes; otherwise reverts only when the user answers
            // Yes, the default being No.
            if (vrcZmieniony &&
                DevExpress.XtraEditors.XtraMessageBox.Show("Na pewno anulować zmiany?", this.Text,
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2)
                == System.Windows.Forms.DialogResult.Yes)
                Anuluj();
        }

        private void frmWariant_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the form open when there are unsaved changes and the user answers No; closing
            // through btnZamknij passes through here as well.
            if (vrcZmieniony && DevExpress.XtraEditors.XtraMessageBox.Show("Nie zapisano zmian w wariancie. Na pewno zamknąć?", this.Text,
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                e.Cancel = true;
        }

        private void UstawJakoBiezacy()
        {

        }

        private void Wczytaj()
        {
            // Takes the focused row of the designer view grvGrid, reads its gw_id into vrcGwId,
            // then restores the stored layout and reloads the option boxes and header.
            DataRow row = ((DataRowView)this.grvGrid.GetFocusedRow()).Row;
            if (row != null)
            {
                vrcGwId = Convert.ToInt32(row["gw_id"]);
                grcGrid.MainView.RestoreLayoutFromStream(new System.IO.MemoryStream(vrcWariant.Ustawienia));
                WczytajWlasciwosci();
                Wypelnij();
            }
        }

        private void frtxtNazwa_EditValueChanged(object sender, EventArgs e)
        {
            vrcZmieniony = !vrcLadowanie;
            // The marker is cleared on any non-empty text, spaces included; Kontrola checks the
            // trimmed text again on save.
            if (this.frtxtNazwa.Text.Length > 0) epvError.SetError(frtxtNazwa, "");

        }

        private void frtxtOpis_EditValueChanged(object sender, EventArgs e)
        {
            vrcZmieniony = !vrcLadowanie;
            if (this.frtxtOpis.Text.Length > 0) epvError.SetError(frtxtOpis, "");
        }

        private void frintZasieg_SelectedIndexChanged(object sender, EventArgs e)
        {
            vrcZmieniony = !vrcLadowanie;
            // Clears the scope error as soon as a value is set.
            if (this.frintZasieg.EditValue != null) epvError.SetError(frintZasieg, "");
        }
        private void frbitDomyslny_CheckedChanged(object sender, EventArgs e)
        {
            vrcZmieniony = !vrcLadowanie;
        }

        private void frbitPodstawowy_CheckedChanged(object sender, EventArgs e)
        {
            vrcZmieniony = !vrcLadowanie;
        }
        private void frbitPodstawowy_Properties_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Accepts changes only while loading or for a new variant; for a stored variant after
            // Load every change to the box is cancelled.
            if (sender != null && !vrcLadowanie && !vrcNowy) e.Cancel = true;
        }

        private void UstawJakoDomyslny()
        {

        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Supplies the presenter the base form uses for this form.
        /// </summary>
        protected override ClP_BaseForm CreatePresenter()
        {
            return new ClP_Wariant(this);
        }

        private ClP_Wariant Presenter
        {
            get
            {
                // The as-cast yields null if the base form holds a presenter of another type.
                return this.PresenterBase as ClP_Wariant;
            }
        }
    }
}
