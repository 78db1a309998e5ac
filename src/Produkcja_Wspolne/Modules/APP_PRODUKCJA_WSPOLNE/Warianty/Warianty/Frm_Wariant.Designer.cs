using elmeTia.Controls;
using elmeTia.Controls.ViewControl.View;
namespace elmeTia.Warianty
{
    partial class Frm_Wariant
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.GroupControl gpcListaKol;
        private DevExpress.XtraEditors.GroupControl gpcParametry;
        private DevExpress.XtraEditors.GroupControl gpcOpis;
        private DevExpress.XtraEditors.SimpleButton btnWyborKolumn;
        private DevExpress.XtraEditors.CheckEdit frbitDomyslny;
        private DevExpress.XtraEditors.ComboBoxEdit frintZasieg;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit frtxtNazwa;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.MemoEdit frtxtOpis;
        private DevExpress.XtraEditors.CheckEdit frbitPokazMenuKolumn;
        private DevExpress.XtraEditors.CheckEdit frbitPozwolFiltrowac;
        private DevExpress.XtraEditors.CheckEdit frbitPozwolSortowac;
        private DevExpress.XtraEditors.CheckEdit frbitPokazPanelGrupowania;
        private DevExpress.XtraEditors.CheckEdit frbitPozwolGrupowac;
        private DevExpress.XtraEditors.CheckEdit frbitPokazZgrupowaneKolumny;
        private DevExpress.XtraEditors.CheckEdit frbitPokazMenuPaneluGrupowania;
        private DevExpress.XtraEditors.CheckEdit frbitRozwinZgrupowaneWiersze;
        private DevExpress.XtraEditors.CheckEdit frbitPodstawowy;
        private DevExpress.XtraGrid.Views.Grid.GridView grvGrid;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider epvError;
        private DevExpress.XtraEditors.CheckEdit frbitPokazWierszFiltrowania;
        private DevExpress.XtraEditors.CheckEdit frbitPozwolPrzestawicKolumny;
        private DevExpress.XtraEditors.CheckEdit frbitPokazStopke;
        private DevExpress.XtraEditors.CheckEdit frbitPokazMenuStopki;
        private DevExpress.XtraEditors.SimpleButton btnZamknij;
        private elmeTia.Controls.ViewControl.View.Cl_ViewGrid grcGrid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy Windows

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gpcListaKol = new DevExpress.XtraEditors.GroupControl();
            this.grcGrid = new elmeTia.Controls.ViewControl.View.Cl_ViewGrid();
            this.grvGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnWyborKolumn = new DevExpress.XtraEditors.SimpleButton();
            this.btnZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.gpcOpis = new DevExpress.XtraEditors.GroupControl();
            this.frbitPodstawowy = new DevExpress.XtraEditors.CheckEdit();
            this.frbitDomyslny = new DevExpress.XtraEditors.CheckEdit();
            this.frintZasieg = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.frtxtNazwa = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.frtxtOpis = new DevExpress.XtraEditors.MemoEdit();
            this.gpcParametry = new DevExpress.XtraEditors.GroupControl();
            this.frbitPokazMenuStopki = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPokazStopke = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPozwolPrzestawicKolumny = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPokazWierszFiltrowania = new DevExpress.XtraEditors.CheckEdit();
            this.frbitRozwinZgrupowaneWiersze = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPokazMenuPaneluGrupowania = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPokazZgrupowaneKolumny = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPokazMenuKolumn = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPozwolFiltrowac = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPozwolSortowac = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPokazPanelGrupowania = new DevExpress.XtraEditors.CheckEdit();
            this.frbitPozwolGrupowac = new DevExpress.XtraEditors.CheckEdit();
            this.epvError = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gpcListaKol)).BeginInit();
            this.gpcListaKol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grcGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpcOpis)).BeginInit();
            this.gpcOpis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPodstawowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitDomyslny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintZasieg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtOpis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpcParametry)).BeginInit();
            this.gpcParametry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazMenuStopki.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazStopke.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPozwolPrzestawicKolumny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazWierszFiltrowania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitRozwinZgrupowaneWiersze.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazMenuPaneluGrupowania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazZgrupowaneKolumny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazMenuKolumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPozwolFiltrowac.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPozwolSortowac.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazPanelGrupowania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPozwolGrupowac.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epvError)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Appearance.BackColor = System.Drawing.Color.White;
            this.btnSave.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.btnSave.Appearance.Options.UseBackColor = true;
            this.btnSave.Location = new System.Drawing.Point(505, 422);
            this.btnSave.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.BackColor = System.Drawing.Color.White;
            this.btnCancel.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.btnCancel.Appearance.Options.UseBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(593, 422);
            this.btnCancel.Size = new System.Drawing.Size(82, 23);
            this.btnCancel.Text = "Anuluj zmiany";
            this.btnCancel.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // gpcListaKol
            // 
            this.gpcListaKol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpcListaKol.Controls.Add(this.grcGrid);
            this.gpcListaKol.Controls.Add(this.btnWyborKolumn);
            this.gpcListaKol.Location = new System.Drawing.Point(4, 226);
            this.gpcListaKol.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.gpcListaKol.Name = "gpcListaKol";
            this.gpcListaKol.Size = new System.Drawing.Size(786, 186);
            this.gpcListaKol.TabIndex = 2;
            this.gpcListaKol.Text = "Lista kolumn";
            // 
            // grcGrid
            // 
            this.grcGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grcGrid.IsControlDisposed = false;
            this.grcGrid.IsRestored = false;
            this.grcGrid.Location = new System.Drawing.Point(5, 25);
            this.grcGrid.MainView = this.grvGrid;
            this.grcGrid.Name = "grcGrid";
            this.grcGrid.ProgramId = 26;
            this.grcGrid.SaveAs = false;
            this.grcGrid.Size = new System.Drawing.Size(732, 156);
            this.grcGrid.TabIndex = 0;
            this.grcGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvGrid});
            // 
            // grvGrid
            // 
            this.grvGrid.GridControl = this.grcGrid;
            this.grvGrid.Name = "grvGrid";
            this.grvGrid.OptionsBehavior.FocusLeaveOnTab = true;
            this.grvGrid.OptionsNavigation.UseTabKey = false;
            // 
            // btnWyborKolumn
            // 
            this.btnWyborKolumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWyborKolumn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWyborKolumn.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnWyborKolumn.Location = new System.Drawing.Point(743, 25);
            this.btnWyborKolumn.Name = "btnWyborKolumn";
            this.btnWyborKolumn.Size = new System.Drawing.Size(38, 38);
            this.btnWyborKolumn.TabIndex = 1;
            this.btnWyborKolumn.ToolTip = "Wybór kolumn";
            this.btnWyborKolumn.Click += new System.EventHandler(this.btnWyborKolumn_Click);
            // 
            // btnZamknij
            // 
            this.btnZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZamknij.Location = new System.Drawing.Point(705, 422);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(82, 23);
            this.btnZamknij.TabIndex = 5;
            this.btnZamknij.Text = "Zamknij";
            this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
            // 
            // gpcOpis
            // 
            this.gpcOpis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpcOpis.Controls.Add(this.frbitPodstawowy);
            this.gpcOpis.Controls.Add(this.frbitDomyslny);
            this.gpcOpis.Controls.Add(this.frintZasieg);
            this.gpcOpis.Controls.Add(this.labelControl4);
            this.gpcOpis.Controls.Add(this.labelControl3);
            this.gpcOpis.Controls.Add(this.frtxtNazwa);
            this.gpcOpis.Controls.Add(this.labelControl2);
            this.gpcOpis.Controls.Add(this.frtxtOpis);
            this.gpcOpis.Location = new System.Drawing.Point(4, 4);
            this.gpcOpis.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.gpcOpis.Name = "gpcOpis";
            this.gpcOpis.Size = new System.Drawing.Size(786, 90);
            this.gpcOpis.TabIndex = 0;
            this.gpcOpis.Text = "Opis";
            // 
            // frbitPodstawowy
            // 
            this.frbitPodstawowy.Location = new System.Drawing.Point(685, 57);
            this.frbitPodstawowy.Name = "frbitPodstawowy";
            this.frbitPodstawowy.Properties.Caption = "Podstawowy";
            this.frbitPodstawowy.Properties.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.frbitPodstawowy_Properties_EditValueChanging);
            this.frbitPodstawowy.Size = new System.Drawing.Size(85, 19);
            this.frbitPodstawowy.TabIndex = 7;
            this.frbitPodstawowy.Visible = false;
            this.frbitPodstawowy.CheckedChanged += new System.EventHandler(this.frbitPodstawowy_CheckedChanged);
            // 
            // frbitDomyslny
            // 
            this.frbitDomyslny.Location = new System.Drawing.Point(685, 27);
            this.frbitDomyslny.Name = "frbitDomyslny";
            this.frbitDomyslny.Properties.Caption = "Domyślny";
            this.frbitDomyslny.Size = new System.Drawing.Size(85, 19);
            this.frbitDomyslny.TabIndex = 6;
            this.frbitDomyslny.CheckedChanged += new System.EventHandler(this.frbitDomyslny_CheckedChanged);
            // 
            // frintZasieg
            // 
            this.frintZasieg.Location = new System.Drawing.Point(62, 57);
            this.frintZasieg.Name = "frintZasieg";
            this.frintZasieg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frintZasieg.Properties.Items.AddRange(new object[] {
            "Prywatny",
            "Publiczny"});
            this.frintZasieg.Size = new System.Drawing.Size(125, 20);
            this.frintZasieg.TabIndex = 3;
            this.frintZasieg.SelectedIndexChanged += new System.EventHandler(this.frintZasieg_SelectedIndexChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(20, 60);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(35, 13);
            this.labelControl4.TabIndex = 1;
            this.labelControl4.Text = "Zasięg:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(295, 30);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(25, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Opis:";
            // 
            // frtxtNazwa
            // 
            this.frtxtNazwa.Location = new System.Drawing.Point(62, 27);
            this.frtxtNazwa.Name = "frtxtNazwa";
            this.frtxtNazwa.Properties.MaxLength = 50;
            this.frtxtNazwa.Size = new System.Drawing.Size(190, 20);
            this.frtxtNazwa.TabIndex = 2;
            this.frtxtNazwa.EditValueChanged += new System.EventHandler(this.frtxtNazwa_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(20, 30);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Nazwa:";
            // 
            // frtxtOpis
            // 
            this.frtxtOpis.Location = new System.Drawing.Point(327, 27);
            this.frtxtOpis.Name = "frtxtOpis";
            this.frtxtOpis.Properties.MaxLength = 255;
            this.frtxtOpis.Size = new System.Drawing.Size(318, 50);
            this.frtxtOpis.TabIndex = 5;
            this.frtxtOpis.EditValueChanged += new System.EventHandler(this.frtxtOpis_EditValueChanged);
            // 
            // gpcParametry
            // 
            this.gpcParametry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpcParametry.Controls.Add(this.frbitPokazMenuStopki);
            this.gpcParametry.Controls.Add(this.frbitPokazStopke);
            this.gpcParametry.Controls.Add(this.frbitPozwolPrzestawicKolumny);
            this.gpcParametry.Controls.Add(this.frbitPokazWierszFiltrowania);
            this.gpcParametry.Controls.Add(this.frbitRozwinZgrupowaneWiersze);
            this.gpcParametry.Controls.Add(this.frbitPokazMenuPaneluGrupowania);
            this.gpcParametry.Controls.Add(this.frbitPokazZgrupowaneKolumny);
            this.gpcParametry.Controls.Add(this.frbitPokazMenuKolumn);
            this.gpcParametry.Controls.Add(this.frbitPozwolFiltrowac);
            this.gpcParametry.Controls.Add(this.frbitPozwolSortowac);
            this.gpcParametry.Controls.Add(this.frbitPokazPanelGrupowania);
            this.gpcParametry.Controls.Add(this.frbitPozwolGrupowac);
            this.gpcParametry.Location = new System.Drawing.Point(4, 100);
            this.gpcParametry.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.gpcParametry.Name = "gpcParametry";
            this.gpcParametry.Size = new System.Drawing.Size(786, 120);
            this.gpcParametry.TabIndex = 1;
            this.gpcParametry.Text = "Parametry";
            // 
            // frbitPokazMenuStopki
            // 
            this.frbitPokazMenuStopki.Location = new System.Drawing.Point(325, 90);
            this.frbitPokazMenuStopki.Name = "frbitPokazMenuStopki";
            this.frbitPokazMenuStopki.Properties.Caption = "Pokazuj menu stopki";
            this.frbitPokazMenuStopki.Size = new System.Drawing.Size(140, 19);
            this.frbitPokazMenuStopki.TabIndex = 8;
            this.frbitPokazMenuStopki.CheckedChanged += new System.EventHandler(this.frbitPokazMenuStopki_CheckedChanged);
            // 
            // frbitPokazStopke
            // 
            this.frbitPokazStopke.Location = new System.Drawing.Point(18, 90);
            this.frbitPokazStopke.Name = "frbitPokazStopke";
            this.frbitPokazStopke.Properties.Caption = "Pokaż stopkę";
            this.frbitPokazStopke.Size = new System.Drawing.Size(120, 19);
            this.frbitPokazStopke.TabIndex = 2;
            this.frbitPokazStopke.CheckedChanged += new System.EventHandler(this.frbitPokazStopke_CheckedChanged);
            // 
            // frbitPozwolPrzestawicKolumny
            // 
            this.frbitPozwolPrzestawicKolumny.Location = new System.Drawing.Point(471, 90);
            this.frbitPozwolPrzestawicKolumny.Name = "frbitPozwolPrzestawicKolumny";
            this.frbitPozwolPrzestawicKolumny.Properties.Caption = "Pozwól przestawiać kolumny";
            this.frbitPozwolPrzestawicKolumny.Size = new System.Drawing.Size(160, 19);
            this.frbitPozwolPrzestawicKolumny.TabIndex = 11;
            this.frbitPozwolPrzestawicKolumny.CheckedChanged += new System.EventHandler(this.frbitPozwolPrzestawicKolumny_CheckedChanged);
            // 
            // frbitPokazWierszFiltrowania
            // 
            this.frbitPokazWierszFiltrowania.Enabled = false;
            this.frbitPokazWierszFiltrowania.Location = new System.Drawing.Point(325, 60);
            this.frbitPokazWierszFiltrowania.Name = "frbitPokazWierszFiltrowania";
            this.frbitPokazWierszFiltrowania.Properties.Caption = "Pokaż wiersz filtrowania";
            this.frbitPokazWierszFiltrowania.Size = new System.Drawing.Size(140, 19);
            this.frbitPokazWierszFiltrowania.TabIndex = 7;
            this.frbitPokazWierszFiltrowania.CheckedChanged += new System.EventHandler(this.frbitPokazWierszFiltrowania_CheckedChanged);
            // 
            // frbitRozwinZgrupowaneWiersze
            // 
            this.frbitRozwinZgrupowaneWiersze.Enabled = false;
            this.frbitRozwinZgrupowaneWiersze.Location = new System.Drawing.Point(159, 90);
            this.frbitRozwinZgrupowaneWiersze.Name = "frbitRozwinZgrupowaneWiersze";
            this.frbitRozwinZgrupowaneWiersze.Properties.Caption = "Rozwiń zgrupowane wiersze";
            this.frbitRozwinZgrupowaneWiersze.Size = new System.Drawing.Size(160, 19);
            this.frbitRozwinZgrupowaneWiersze.TabIndex = 5;
            this.frbitRozwinZgrupowaneWiersze.CheckedChanged += new System.EventHandler(this.frbitRozwinZgrupowaneWiersze_CheckedChanged);
            // 
            // frbitPokazMenuPaneluGrupowania
            // 
            this.frbitPokazMenuPaneluGrupowania.Enabled = false;
            this.frbitPokazMenuPaneluGrupowania.Location = new System.Drawing.Point(471, 31);
            this.frbitPokazMenuPaneluGrupowania.Name = "frbitPokazMenuPaneluGrupowania";
            this.frbitPokazMenuPaneluGrupowania.Properties.Caption = "Pokazuj menu panelu grupowania";
            this.frbitPokazMenuPaneluGrupowania.Size = new System.Drawing.Size(185, 19);
            this.frbitPokazMenuPaneluGrupowania.TabIndex = 9;
            this.frbitPokazMenuPaneluGrupowania.CheckedChanged += new System.EventHandler(this.frbitPokazMenuPaneluGrupowania_CheckedChanged);
            // 
            // frbitPokazZgrupowaneKolumny
            // 
            this.frbitPokazZgrupowaneKolumny.Enabled = false;
            this.frbitPokazZgrupowaneKolumny.Location = new System.Drawing.Point(159, 30);
            this.frbitPokazZgrupowaneKolumny.Name = "frbitPokazZgrupowaneKolumny";
            this.frbitPokazZgrupowaneKolumny.Properties.Caption = "Pokaż zgrupowane kolumny";
            this.frbitPokazZgrupowaneKolumny.Size = new System.Drawing.Size(160, 19);
            this.frbitPokazZgrupowaneKolumny.TabIndex = 3;
            this.frbitPokazZgrupowaneKolumny.CheckedChanged += new System.EventHandler(this.frbitPokazZgrupowaneKolumny_CheckedChanged);
            // 
            // frbitPokazMenuKolumn
            // 
            this.frbitPokazMenuKolumn.Location = new System.Drawing.Point(471, 60);
            this.frbitPokazMenuKolumn.Name = "frbitPokazMenuKolumn";
            this.frbitPokazMenuKolumn.Properties.Caption = "Pokazuj menu kolumn";
            this.frbitPokazMenuKolumn.Size = new System.Drawing.Size(185, 19);
            this.frbitPokazMenuKolumn.TabIndex = 10;
            this.frbitPokazMenuKolumn.CheckedChanged += new System.EventHandler(this.frbitPokazMenuKolumn_CheckedChanged);
            // 
            // frbitPozwolFiltrowac
            // 
            this.frbitPozwolFiltrowac.Location = new System.Drawing.Point(159, 60);
            this.frbitPozwolFiltrowac.Name = "frbitPozwolFiltrowac";
            this.frbitPozwolFiltrowac.Properties.Caption = "Pozwól na filtrowanie";
            this.frbitPozwolFiltrowac.Size = new System.Drawing.Size(160, 19);
            this.frbitPozwolFiltrowac.TabIndex = 4;
            this.frbitPozwolFiltrowac.CheckedChanged += new System.EventHandler(this.frbitPozwolFiltrowac_CheckedChanged);
            // 
            // frbitPozwolSortowac
            // 
            this.frbitPozwolSortowac.Location = new System.Drawing.Point(18, 60);
            this.frbitPozwolSortowac.Name = "frbitPozwolSortowac";
            this.frbitPozwolSortowac.Properties.Caption = "Pozwól na sortowanie";
            this.frbitPozwolSortowac.Size = new System.Drawing.Size(135, 19);
            this.frbitPozwolSortowac.TabIndex = 1;
            this.frbitPozwolSortowac.CheckedChanged += new System.EventHandler(this.frbitPozwolSortowac_CheckedChanged);
            // 
            // frbitPokazPanelGrupowania
            // 
            this.frbitPokazPanelGrupowania.Enabled = false;
            this.frbitPokazPanelGrupowania.Location = new System.Drawing.Point(325, 31);
            this.frbitPokazPanelGrupowania.Name = "frbitPokazPanelGrupowania";
            this.frbitPokazPanelGrupowania.Properties.Caption = "Pokaż panel grupowania";
            this.frbitPokazPanelGrupowania.Size = new System.Drawing.Size(140, 19);
            this.frbitPokazPanelGrupowania.TabIndex = 6;
            this.frbitPokazPanelGrupowania.CheckedChanged += new System.EventHandler(this.frbitPokazPanelGrupowania_CheckedChanged);
            // 
            // frbitPozwolGrupowac
            // 
            this.frbitPozwolGrupowac.Location = new System.Drawing.Point(18, 30);
            this.frbitPozwolGrupowac.Name = "frbitPozwolGrupowac";
            this.frbitPozwolGrupowac.Properties.Caption = "Pozwól na grupowanie";
            this.frbitPozwolGrupowac.Size = new System.Drawing.Size(135, 19);
            this.frbitPozwolGrupowac.TabIndex = 0;
            this.frbitPozwolGrupowac.CheckedChanged += new System.EventHandler(this.frbitPozwolGrupowac_CheckedChanged);
            // 
            // epvError
            // 
            this.epvError.ContainerControl = this;
            // 
            // Frm_Wariant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 452);
            this.Controls.Add(this.btnZamknij);
            this.Controls.Add(this.gpcOpis);
            this.Controls.Add(this.gpcParametry);
            this.Controls.Add(this.gpcListaKol);
            this.IconOptions.ShowIcon = false;
            this.Name = "Frm_Wariant";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Text = "Wariant";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWariant_FormClosing);
            this.Load += new System.EventHandler(this.frmWariant_Load);
            this.Controls.SetChildIndex(this.gpcListaKol, 0);
            this.Controls.SetChildIndex(this.gpcParametry, 0);
            this.Controls.SetChildIndex(this.gpcOpis, 0);
            this.Controls.SetChildIndex(this.btnZamknij, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gpcListaKol)).EndInit();
            this.gpcListaKol.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grcGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpcOpis)).EndInit();
            this.gpcOpis.ResumeLayout(false);
            this.gpcOpis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPodstawowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitDomyslny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintZasieg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtOpis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpcParametry)).EndInit();
            this.gpcParametry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazMenuStopki.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazStopke.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPozwolPrzestawicKolumny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazWierszFiltrowania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitRozwinZgrupowaneWiersze.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazMenuPaneluGrupowania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazZgrupowaneKolumny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazMenuKolumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPozwolFiltrowac.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPozwolSortowac.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPokazPanelGrupowania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitPozwolGrupowac.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epvError)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
