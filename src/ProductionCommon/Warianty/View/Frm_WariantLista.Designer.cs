namespace elmeTia.Warianty
{
    partial class Frm_WariantLista
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.grcWarianty = new elmeTia.Controls.ViewControl.View.Cl_ViewGrid();
            this.grvWarianty = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnWariantDodaj = new DevExpress.XtraEditors.SimpleButton();
            this.btnWariantUsun = new DevExpress.XtraEditors.SimpleButton();
            this.btnWariantEdytuj = new DevExpress.XtraEditors.SimpleButton();
            this.btnUstawJakoBiezacy = new DevExpress.XtraEditors.SimpleButton();
            this.btnPowiel = new DevExpress.XtraEditors.SimpleButton();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.groupControl1 ) ).BeginInit();
            this.groupControl1.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.grcWarianty ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.grvWarianty ) ).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Appearance.BackColor = System.Drawing.Color.White;
            this.btnSave.Appearance.BorderColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 178 ) ) ) ), ( ( int ) ( ( ( byte ) ( 178 ) ) ) ), ( ( int ) ( ( ( byte ) ( 178 ) ) ) ) );
            this.btnSave.Appearance.Options.UseBackColor = true;
            this.btnSave.Location = new System.Drawing.Point( 7, 422 );
            this.btnSave.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.BackColor = System.Drawing.Color.White;
            this.btnCancel.Appearance.BorderColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 178 ) ) ) ), ( ( int ) ( ( ( byte ) ( 178 ) ) ) ), ( ( int ) ( ( ( byte ) ( 178 ) ) ) ) );
            this.btnCancel.Appearance.Options.UseBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point( 632, 422 );
            this.btnCancel.Text = "Zamknij";
            this.btnCancel.Click += new System.EventHandler( this.btnZamknij_Click );
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupControl1.Controls.Add( this.btnPowiel );
            this.groupControl1.Controls.Add( this.btnUstawJakoBiezacy );
            this.groupControl1.Controls.Add( this.btnWariantEdytuj );
            this.groupControl1.Controls.Add( this.btnWariantUsun );
            this.groupControl1.Controls.Add( this.btnWariantDodaj );
            this.groupControl1.Controls.Add( this.grcWarianty );
            this.groupControl1.Location = new System.Drawing.Point( 4, 4 );
            this.groupControl1.Margin = new System.Windows.Forms.Padding( 0 );
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size( 706, 408 );
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Lista wariantów";
            // 
            // grcWarianty
            // 
            this.grcWarianty.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.grcWarianty.IsControlDisposed = false;
            this.grcWarianty.IsRestored = false;
            this.grcWarianty.Location = new System.Drawing.Point( 5, 25 );
            this.grcWarianty.MainView = this.grvWarianty;
            this.grcWarianty.Name = "grcWarianty";
            this.grcWarianty.ProgramId = 26;
            this.grcWarianty.SaveAs = false;
            this.grcWarianty.Size = new System.Drawing.Size( 652, 378 );
            this.grcWarianty.TabIndex = 0;
            this.grcWarianty.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvWarianty} );
            this.grcWarianty.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.grcWarianty_MouseDoubleClick );
            // 
            // grvWarianty
            // 
            this.grvWarianty.GridControl = this.grcWarianty;
            this.grvWarianty.Name = "grvWarianty";
            this.grvWarianty.OptionsBehavior.Editable = false;
            this.grvWarianty.OptionsCustomization.AllowGroup = false;
            this.grvWarianty.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvWarianty.OptionsMenu.EnableColumnMenu = false;
            this.grvWarianty.OptionsMenu.EnableFooterMenu = false;
            this.grvWarianty.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvWarianty.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.grvWarianty.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvWarianty.OptionsView.ShowGroupPanel = false;
            // 
            // btnWariantDodaj
            // 
            this.btnWariantDodaj.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnWariantDodaj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWariantDodaj.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.AboveText;
            this.btnWariantDodaj.Location = new System.Drawing.Point( 663, 25 );
            this.btnWariantDodaj.Name = "btnWariantDodaj";
            this.btnWariantDodaj.Size = new System.Drawing.Size( 38, 38 );
            this.btnWariantDodaj.TabIndex = 1;
            this.btnWariantDodaj.ToolTip = "Dodaj wariant";
            this.btnWariantDodaj.Click += new System.EventHandler( this.btnWariantDodaj_Click );
            // 
            // btnWariantUsun
            // 
            this.btnWariantUsun.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnWariantUsun.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWariantUsun.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.AboveText;
            this.btnWariantUsun.Location = new System.Drawing.Point( 663, 113 );
            this.btnWariantUsun.Name = "btnWariantUsun";
            this.btnWariantUsun.Size = new System.Drawing.Size( 38, 38 );
            this.btnWariantUsun.TabIndex = 3;
            this.btnWariantUsun.ToolTip = "Usuń wariant";
            this.btnWariantUsun.Click += new System.EventHandler( this.btnWariantUsun_Click );
            // 
            // btnWariantEdytuj
            // 
            this.btnWariantEdytuj.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnWariantEdytuj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWariantEdytuj.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.AboveText;
            this.btnWariantEdytuj.Location = new System.Drawing.Point( 663, 69 );
            this.btnWariantEdytuj.Name = "btnWariantEdytuj";
            this.btnWariantEdytuj.Size = new System.Drawing.Size( 38, 38 );
            this.btnWariantEdytuj.TabIndex = 2;
            this.btnWariantEdytuj.ToolTip = "Edytuj wariant";
            this.btnWariantEdytuj.Click += new System.EventHandler( this.btnWariantEdytuj_Click );
            // 
            // btnUstawJakoBiezacy
            // 
            this.btnUstawJakoBiezacy.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnUstawJakoBiezacy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUstawJakoBiezacy.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.AboveText;
            this.btnUstawJakoBiezacy.Location = new System.Drawing.Point( 662, 200 );
            this.btnUstawJakoBiezacy.Name = "btnUstawJakoBiezacy";
            this.btnUstawJakoBiezacy.Size = new System.Drawing.Size( 38, 38 );
            this.btnUstawJakoBiezacy.TabIndex = 4;
            this.btnUstawJakoBiezacy.ToolTip = "Ustaw jako bieżący";
            this.btnUstawJakoBiezacy.Click += new System.EventHandler( this.btnUstawJakoBiezacy_Click );
            // 
            // btnPowiel
            // 
            this.btnPowiel.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnPowiel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPowiel.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.AboveText;
            this.btnPowiel.Location = new System.Drawing.Point( 663, 244 );
            this.btnPowiel.Name = "btnPowiel";
            this.btnPowiel.Size = new System.Drawing.Size( 38, 38 );
            this.btnPowiel.TabIndex = 5;
            this.btnPowiel.ToolTip = "Powiel wariant";
            this.btnPowiel.Click += new System.EventHandler( this.btnPowiel_Click );
            // 
            // Frm_WariantLista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 714, 452 );
            this.Controls.Add( this.groupControl1 );
            this.IconOptions.ShowIcon = false;
            this.Name = "Frm_WariantLista";
            this.Padding = new System.Windows.Forms.Padding( 4 );
            this.Text = "Warianty";
            this.Load += new System.EventHandler( this.Frm_WariantLista_Load );
            this.Controls.SetChildIndex( this.groupControl1, 0 );
            this.Controls.SetChildIndex( this.btnCancel, 0 );
            this.Controls.SetChildIndex( this.btnSave, 0 );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.groupControl1 ) ).EndInit();
            this.groupControl1.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.grcWarianty ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.grvWarianty ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView grvWarianty;
        private DevExpress.XtraEditors.SimpleButton btnWariantEdytuj;
        private DevExpress.XtraEditors.SimpleButton btnWariantUsun;
        private DevExpress.XtraEditors.SimpleButton btnWariantDodaj;
        private DevExpress.XtraEditors.SimpleButton btnUstawJakoBiezacy;
        private DevExpress.XtraEditors.SimpleButton btnPowiel;
        private Controls.ViewControl.View.Cl_ViewGrid grcWarianty;
    }
}
