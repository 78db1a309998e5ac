/*
 * Lists the variants of a Cl_Wariant context in a grid and lets the user add, edit, delete,
 * duplicate or mark a variant as current. Loading builds the grid columns in code and then binds
 * the grid to the context's variant list through a BindingSource. Each action reads gw_id from a
 * row and acts through a Cl_Wariant built for that id. Afterwards Zaladuj fetches the variants
 * again and moves the focus back to the previously focused gw_id.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.BaseForms.View;
using elmeTia.Utilities;
using ProductionCommon.Warianty.Presenter;
using System;
using System.Windows.Forms;

namespace elmeTia.Warianty
{
    public partial class Frm_WariantLista : Frm_BaseForm
    {
        /// <summary>
        /// The context the form was opened with. Its list feeds the grid, and its Grid value is
        /// copied to each variant opened for adding or editing.
        /// </summary>
        private Cl_Wariant vrcWariant;
        private BindingSource vrcBindingSource;

        /// <summary>
        /// Only stores the context; the list is loaded in the Load handler.
        /// </summary>
        public Frm_WariantLista( Cl_Wariant vrpWariant )
        {
            vrcWariant = vrpWariant;

            InitializeComponent();
        }

        private void Frm_WariantLista_Load( object sender, EventArgs e )
        {
            // Columns are added before binding, so the grid shows these columns rather than
            // building its own from the data.
            UtworzKolumny();
            Inicjuj();
        }

        private void Zaladuj()
        {
            if ( vrcWariant != null )
            {
                // Remembers the focused row's gw_id before fetching, so the focus can return to
                // the same variant even if its position changed.
                object vrlId = grvWarianty.GetRowCellValue( grvWarianty.FocusedRowHandle, grvWarianty.Columns[ "gw_id" ] );

                vrcWariant.PobierzWarianty();

                grvWarianty.FocusedRowHandle = grvWarianty.LocateByValue( 0, grvWarianty.Columns[ "gw_id" ], vrlId );
            }
        }

        private void Inicjuj()
        {
            vrcBindingSource = new BindingSource();
            // The binding source is created once here; later reloads go through Zaladuj, which
            // does not reassign it.
            vrcBindingSource.DataSource = vrcWariant.PobierzWarianty();

            grcWarianty.DataSource = vrcBindingSource;
        }

        private void UtworzKolumny()
        {
            GridColumn vrlBiezacy = new GridColumn();
            GridColumn vrlId = new GridColumn();
            GridColumn vrlNazwa = new GridColumn();
            GridColumn vrlTyp = new GridColumn();
            GridColumn vrlTypNazwa = new GridColumn();
            GridColumn vrlDomyslny = new GridColumn();
            GridColumn vrlPodstawowy = new GridColumn();

            vrlBiezacy.Name = "colbiezacy";
            vrlBiezacy.FieldName = "gw_biezacy";
            vrlBiezacy.OptionsColumn.ReadOnly = true;
            vrlBiezacy.Caption = "Bieżący";
            vrlBiezacy.Visible = true;
            vrlBiezacy.VisibleIndex = 0;
            vrlBiezacy.MinWidth = 1;
            vrlBiezacy.Width = 17;
            vrlBiezacy.OptionsColumn.AllowSort = DefaultBoolean.False;

            // gw_id and gw_typ are hidden but kept as columns, so their values can be read by
            // field name, as Zaladuj does with gw_id.
            vrlId.Name = "colgw_id";
            vrlId.FieldName = "gw_id";
            vrlId.OptionsColumn.ReadOnly = true;
            vrlId.Visible = false;
            vrlId.VisibleIndex = -1;

            vrlNazwa.Name = "colgw_nazwa";
            vrlNazwa.FieldName = "gw_nazwa";
            vrlNazwa.Caption = "Nazwa";
            vrlNazwa.OptionsColumn.ReadOnly = true;
            vrlNazwa.Visible = true;
            vrlNazwa.VisibleIndex = 1;

            vrlTyp.Name = "colgw_typ";
            vrlTyp.FieldName = "gw_typ";
            vrlTyp.OptionsColumn.ReadOnly = true;
            vrlTyp.Visible = false;
            vrlTyp.VisibleIndex = -1;

            vrlTypNazwa.Name = "colgw_typNazwa";
            vrlTypNazwa.FieldName = "gw_typNazwa";
            vrlTypNazwa.Caption = "Zasięg";
            vrlTypNazwa.OptionsColumn.ReadOnly = true;
            vrlTypNazwa.Visible = true;
            vrlTypNazwa.VisibleIndex = 4;
            vrlTypNazwa.Width = 25;

            vrlDomyslny.Name = "colgw_domyslny";
            vrlDomyslny.FieldName = "gw_domyslny";
            vrlDomyslny.Caption = "Domyślny";
            vrlDomyslny.Width = 27;
            vrlDomyslny.OptionsColumn.ReadOnly = true;
            vrlDomyslny.OptionsColumn.AllowSort = DefaultBoolean.False;
            vrlDomyslny.Visible = true;
            vrlDomyslny.VisibleIndex = 3;

            vrlPodstawowy.Name = "colgw_podstawowy";
            vrlPodstawowy.FieldName = "gw_podstawowy";
            vrlPodstawowy.Caption = "Podstawowy";
            vrlPodstawowy.Width = 27;
            vrlPodstawowy.OptionsColumn.ReadOnly = true;
            vrlPodstawowy.OptionsColumn.AllowSort = DefaultBoolean.False;
            vrlPodstawowy.Visible = true;
            vrlPodstawowy.VisibleIndex = 4;

            // The display order follows VisibleIndex, not the order of this array.
            grvWarianty.Columns.AddRange( new GridColumn[] { vrlBiezacy, vrlId, vrlNazwa, vrlTyp, vrlPodstawowy, vrlDomyslny, vrlTypNazwa } );
        }

        private void Dodaj()
        {
            int vrlId = 0;

            // Find gives the index of the first row whose gw_podstawowy is true. That row's gw_id
            // is opened as a new variant, so an addition starts from the basic one.
            vrlId = ( int ) ( ( System.Data.DataRowView ) vrcBindingSource[ vrcBindingSource.Find( "gw_podstawowy", true ) ] ).Row[ "gw_id" ];

            Pokaz( vrlId, true );
        }

        private void Edytuj()
        {
            // With no current row nothing happens; the same check guards delete, duplicate and
            // set-as-current.
            if ( vrcBindingSource.Current != null )
            {
                int vrlGwId = ( int ) ( ( System.Data.DataRowView ) vrcBindingSource.Current ).Row[ "gw_id" ];

                Pokaz( vrlGwId, false );
            }
        }

        private void Pokaz( int vrpGwId, bool vrpNowy )
        {
            // The variant gets the current user's id and shares the grid of the form's context.
            Cl_Wariant vrlWariant = new Cl_Wariant( vrpGwId, vrpNowy, Cl_ProgramProperties.User.Id ) { Grid = vrcWariant.Grid };
            if ( vrpNowy )
            {
                vrlWariant.Dodaj();
            }
            else
            {
                vrlWariant.Edytuj();
            }

            // Fetches the list again after the add or edit call.
            Zaladuj();
        }

        private void Usun()
        {
            if ( vrcBindingSource.Current != null )
            {
                var vrlGw_id = ( ( System.Data.DataRowView ) vrcBindingSource.Current ).Row[ "gw_id" ];
                Cl_Wariant vrlWariant = new Cl_Wariant( ( int ) vrlGw_id, false, Cl_ProgramProperties.User.Id );
                vrlWariant.Usun();

                Zaladuj();
            }
        }

        private void Powiel()
        {
            if ( vrcBindingSource.Current != null )
            {
                int vrlGwId = ( int ) ( ( System.Data.DataRowView ) vrcBindingSource.Current ).Row[ "gw_id" ];

                // Duplicating reuses the add path with the current row's id instead of the basic
                // row's.
                Pokaz( vrlGwId, true );
            }
        }

        private void btnWariantDodaj_Click( object sender, EventArgs e )
        {
            Dodaj();
        }

        private void btnWariantEdytuj_Click( object sender, EventArgs e )
        {
            Edytuj();
        }

        private void btnWariantUsun_Click( object sender, EventArgs e )
        {
            Usun();
        }

        private void btnZamknij_Click( object sender, EventArgs e )
        {
            Close();
        }

        private void grcWarianty_MouseDoubleClick( object sender, MouseEventArgs e )
        {
            if ( e.Button == MouseButtons.Left )
            {
                // The mouse position is in screen coordinates, so it is converted to the grid's
                // client coordinates before hit-testing. Negative row handles, such as those for
                // the header or the empty area, are ignored.
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo vrlHitInfo = grvWarianty.CalcHitInfo( ( sender as Control ).PointToClient( Control.MousePosition ) );
                if ( vrlHitInfo.RowHandle >= 0 )
                {
                    int vrlId = ( int ) grvWarianty.GetDataRow( vrlHitInfo.RowHandle )[ "gw_id" ];
                    Pokaz( vrlId, false );
                }
            }
        }

        private void UstawJakoBiezacy()
        {
            if ( vrcBindingSource.Current != null )
            {
                int vrlGwId = ( int ) ( ( System.Data.DataRowView ) vrcBindingSource.Current ).Row[ "gw_id" ];
                Cl_Wariant vrlWariant = new Cl_Wariant( vrlGwId, false, Cl_ProgramProperties.User.Id );
                // Marks the chosen variant as current through the form's own context, then fetches
                // the list again.
                vrcWariant.UstawBiezacyWariant( vrlGwId, true );

                Zaladuj();
            }
        }

        private void btnUstawJakoBiezacy_Click( object sender, EventArgs e )
        {
            UstawJakoBiezacy();
        }

        private void btnPowiel_Click( object sender, EventArgs e )
        {
            Powiel();
        }

        /// <summary>
        /// Supplies the base form with the presenter for this list. The Presenter property below
        /// reads it back as that type, or null if the base holds another type.
        /// </summary>
        protected override ClP_BaseForm CreatePresenter()
        {
            return new ClP_WariantLista( this );
        }

        private ClP_WariantLista Presenter
        {
            get { return PresenterBase as ClP_WariantLista; }
        }
    }
}
