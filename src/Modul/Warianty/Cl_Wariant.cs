/*
 * Saves and restores DevExpress grid layouts ("variants") in SQL Server through stored procedures,
 * scoped by program, module, grid name and user, and shows them as check items under a bar
 * sub-menu. Zaladuj binds a grid and looks up the grid record and the user's chosen variant. If
 * the grid is unknown it registers the grid. If no public default exists it saves the current
 * layout as a basic variant. It then restores the chosen layout into the grid's main view. The
 * fields hold one current variant: WczytajWariant fills them by id, ZapiszWariant writes them back
 * and refreshes the cached list table, and menu clicks switch variants through
 * UstawBiezacyWariant.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.SqlClient;

using DevExpress.XtraGrid;
using elmeTia.Utilities;

namespace elmeTia.Warianty
{
    public class Cl_Wariant
    {
        #region Fields

        int vrcGwId;                        //ID wariantu
        int vrcGwGrId;                      //ID Grida        
        string vrcSymbol;                   //Symbol wariantu
        string vrcNazwa;                    //Nazwa wariantu 
        string vrcOpis;                     //Opis wariantu
        byte[] vrcUstawienia;               //Ustawienia wariantu (stream z grida)
        /// <summary>
        /// Holds one of the WariantTyp values. ZapiszWariant derives the stored owner from it: 0
        /// for public, vrcUzId for private.
        /// </summary>
        byte vrcTyp;                        //Typ wariantu: prywatny albo publiczny
        bool vrcDomyslny;                   //Czy wariant jest wariantem domyślnym
        bool vrcPodstawowy;                 //Czy wariant jest wariantem podstawowym
        /// <summary>
        /// Set only in Zaladuj from the stored selection. Later switches through the menu do not
        /// change it.
        /// </summary>
        int vrcGwIdWybrany;                 //Wybrany przez użytkownika wariant
        int vrcModulId;                     //ID modułu

        int vrcUzId;                        //ID użytkownika
        /// <summary>
        /// Cache refilled in place by PobierzWarianty, so every caller shares one DataTable
        /// instance.
        /// </summary>
        DataTable vrcWariantDT;             //Lista

        /// <summary>
        /// Kept so a refill can remove the old items from the bar manager, and so a click can
        /// uncheck the other items.
        /// </summary>
        List<DevExpress.XtraBars.BarCheckItem> vrcWariantyBarItem;          //Lista wariantów jako elementy menu
        DevExpress.XtraBars.BarSubItem vrcKontrolkaWariantow;               //Kontrolka bar subitem, na której wypelnione są warianty
        GridControl vrcGrid;                                                //Grid

        #endregion

        #region Constructors

        /// <summary>
        /// Loads the variant with the given id. With vrpNowy true, UstawJakoNowy then clears the
        /// id, texts and flags but keeps the grid id, type, layout and module. A later save
        /// therefore inserts a new variant based on the loaded one.
        /// </summary>
        public Cl_Wariant(int vrpGwId, bool vrpNowy, int vrpUzId)
        {
            vrcGwId = vrpGwId;      //ID Wariantu
            vrcUzId = vrpUzId;      //ID User'a            

            WczytajWariant();       //Wczytaj Wariant

            if (vrpNowy == true)
            {
                UstawJakoNowy();    //Usatw dane dody
            }
        }

        /// <summary>
        /// Only stores the module and user. Nothing is read until Zaladuj is called, so vrcGwId
        /// starts at 0.
        /// </summary>
        public Cl_Wariant(int vrpModulId, int vrpUzId)
        {
            vrcModulId = vrpModulId;      //ID modułu
            vrcUzId = vrpUzId;          //ID User'a                        
        }

        #endregion

        #region Database

        /// <summary>
        /// Returns 1 when sp_grd_WariantPobierz yields at least one row and 0 otherwise; on 0 the
        /// fields keep their earlier values. Reader columns used: 1 grid id, 2–4
        /// symbol/name/description, 5 layout, 7 type, 8 default, 9 basic, 11 module. If several
        /// rows come back, the last one wins.
        /// </summary>
        private int WczytajWariant()
        {
            int Odp = 0;
            SqlConnection SQL_Connection = new SqlConnection(Cl_Connection.ConnectionString);
            SqlCommand SQL_Command = SQL_Connection.CreateCommand();
            SQL_Command.CommandType = CommandType.StoredProcedure;

            try
            {
                SQL_Connection.Open();

                SQL_Command.CommandText = "sp_grd_WariantPobierz";
                SQL_Command.Parameters.Add("@gw_id", SqlDbType.Int);
                SQL_Command.Parameters["@gw_id"].Value = vrcGwId;

                SqlDataReader SQL_Reader = SQL_Command.ExecuteReader();
                if (SQL_Reader.HasRows == true)
                {
                    while (SQL_Reader.Read())
                    {
                        vrcGwGrId = SQL_Reader.GetInt32(1);
                        vrcSymbol = SQL_Reader.GetString(2);
                        vrcNazwa = SQL_Reader.GetString(3);
                        vrcOpis = SQL_Reader.GetString(4);
                        // vrcTyp is overwritten only when column 7 equals one of the two
                        // WariantTyp values; any other number leaves the previous type in place.
                        if (Convert.ToInt32(SQL_Reader.GetValue(7)) == (int)WariantTyp.Prywatny) vrcTyp = (byte)WariantTyp.Prywatny;
                        else if (Convert.ToInt32(SQL_Reader.GetValue(7)) == (int)WariantTyp.Publiczny) vrcTyp = (byte)WariantTyp.Publiczny;
                        vrcDomyslny = SQL_Reader.GetBoolean(8);
                        vrcPodstawowy = SQL_Reader.GetBoolean(9);
                        vrcUstawienia = SQL_Reader.GetSqlBytes(5).Value;
                        vrcModulId = SQL_Reader.GetInt32(11);
                        Odp = 1;
                    }
                }
                SQL_Reader.Close();
                SQL_Command.Parameters.Clear();
            }
            finally
            {
                if (SQL_Connection.State == ConnectionState.Open) SQL_Connection.Close();
            }

            return Odp;
        }

        /// <summary>
        /// Returns 0 whenever it completes. Flags: Ustaw means restore a layout, UstawDomyslny
        /// means persist the fallback as the user's choice, Zapisz means the grid was found,
        /// DodajWariant means the grid must be registered. The grid is identified by its control
        /// Name together with the program and module ids.
        /// </summary>
        public int Zaladuj(GridControl vrpGrid)
        {
            vrcGrid = vrpGrid;

            bool Ustaw = false;
            bool UstawDomyslny = false;
            bool Zapisz = false;
            bool Odczytaj = false;
            bool DodajWariant = false;

            SqlConnection SQL_Connection = new SqlConnection(Cl_Connection.ConnectionString);
            SqlCommand SQL_Command = SQL_Connection.CreateCommand();
            try
            {
                SQL_Connection.Open();
                SQL_Command.CommandType = CommandType.StoredProcedure;
                SQL_Command.CommandText = "sp_grd_WariantWybranyPobierz";

                //Pobranie biezacego uzytkownika oraz akcji dodania/edycji
                SQL_Command.Parameters.Add("@uz_id", SqlDbType.Int);
                SQL_Command.Parameters.Add("@prid", SqlDbType.Int);
                SQL_Command.Parameters.Add("@modulId", SqlDbType.Int);
                SQL_Command.Parameters.Add("@gr_nazwa", SqlDbType.NVarChar, 50);
                SQL_Command.Parameters["@uz_id"].Value = vrcUzId;                            //Parametr id użytkownika
                SQL_Command.Parameters["@prid"].Value = ProductionCommon.Cl_Common.Common.CurrentLicense.ProgramId; //Parametr id programu
                SQL_Command.Parameters["@modulId"].Value = vrcModulId;                       //Parametr id modułu
                SQL_Command.Parameters["@gr_nazwa"].Value = vrpGrid.Name;                    //Parametr nazwy gridu

                SqlDataReader SQL_Reader = null;
                bool Wyjscie = false;
                // Every path through the body sets Zapisz, DodajWariant or Wyjscie, so the body
                // runs a single pass.
                do
                {
                    try
                    {
                        SQL_Reader = SQL_Command.ExecuteReader();      //Odpalenie komendy
                        if (SQL_Reader.HasRows == true)
                        {
                            while (SQL_Reader.Read())
                            {
                                // A returned row with grid id 0 is handled like no row at all: the
                                // grid gets registered.
                                vrcGwGrId = SQL_Reader.GetInt32(0);                                  //Pobranie ID Grida
                                if (vrcGwGrId != 0)                                                     //W bazie danych znajduje się dany grid
                                {
                                    Zapisz = true;
                                    // Column 2 is the user's selected variant. When it is NULL,
                                    // vrcGwId keeps its value, which is 0 after the module
                                    // constructor, and the fallback below is used.
                                    if (SQL_Reader.IsDBNull(2) == false)
                                    {
                                        vrcGwId = SQL_Reader.GetInt32(2);                            //Pobranie ID Wariantu
                                        vrcGwIdWybrany = SQL_Reader.GetInt32(2);                     //Pobranie ID wybranego wariantu
                                    }
                                    //Sprawdzenie czy nie null Id wariantu
                                    bool OperacjaZakonczona = false;
                                    // Example for a new grid with no variants:
                                    // PobierzPublicznyDomyslny returns 0, the current layout is
                                    // saved as the basic variant and ZapiszWariant returns its new
                                    // id, say 17. The loop repeats with vrcGwId 17 and sets Ustaw.
                                    // If the save returns 0, break leaves with Ustaw false and no
                                    // layout is restored.
                                    do
                                    {
                                        if (vrcGwId != 0)                                               //Istnieje indywidualny wariant
                                        {
                                            OperacjaZakonczona = true;
                                            Ustaw = true;                                               //Ustaw wariant
                                        }
                                        else                                                        //Brak wariantu
                                        {
                                            // A nonzero result means vrcGwId now holds the public
                                            // default, or failing that the basic variant, and the
                                            // next pass sets Ustaw.
                                            if (PobierzPublicznyDomyslny(false) == 0)                   //Jezeli nie ma wariant publicznego domyslnego 
                                            {
                                                MemoryStream Stream = new MemoryStream();               //Pobranie danych do strumienia
                                                vrpGrid.MainView.SaveLayoutToStream(Stream);

                                                // ToArray copies the whole stream content regardless
                                                // of the stream position.
                                                vrcUstawienia = Stream.ToArray();

                                                UstawJakoPodstawowy();
                                                if (ZapiszWariant(false) == 0) break;           //Nie zapisano wariantu podstawowego
                                            }
                                            // Marks the fallback for ZapiszWariantWybrany so the
                                            // user's selection row points at it on later loads.
                                            UstawDomyslny = true;
                                        }
                                    } while (!OperacjaZakonczona);
                                }
                                else                                                                    //W bazie danych nie ma zapisanego takiego ustawienia
                                {
                                    DodajWariant = true;
                                }
                            }
                        }
                        else
                        {
                            DodajWariant = true;
                        }

                        SQL_Reader.Close();
                    }
                    catch
                    {
                        // When reading the selection fails, falls back to the public default or
                        // basic variant. UstawDomyslny stays false here, so the fallback is not
                        // recorded as the user's choice.
                        try
                        {
                            Ustaw = PobierzPublicznyDomyslny(false) != 0;
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        Wyjscie = true;
                    }
                    if (Zapisz || DodajWariant) Wyjscie = true;
                } while (!Wyjscie);
                
                //Dodanie wariantu do DB
                if (DodajWariant == true)
                {
                    // ZapiszGrid registers the grid, then the whole load runs again from the start
                    // against the database after registration.
                    if (SQL_Reader.IsClosed == false) SQL_Reader.Close();
                    ZapiszGrid();
                    Zaladuj(vrpGrid);
                }
                else                        //Zapisanie do bazy danych
                {
                    // The selection is written before WczytajWariant runs. It uses vrcGwGrId and
                    // vrcGwId as they stand.
                    if (UstawDomyslny == true) ZapiszWariantWybrany();       // Ustaw ostatnio wybrany wariant
                    if (Ustaw == true)
                    {
                        // Needed because the fallback path only sets vrcGwId; name, flags and
                        // layout bytes must be reloaded for that id.
                        WczytajWariant();
                        vrpGrid.MainView.RestoreLayoutFromStream(new MemoryStream(vrcUstawienia));    // Wczytaj wariant
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (SQL_Connection.State == ConnectionState.Open) SQL_Connection.Close();
            }
            return 0;
        }

        /// <summary>
        /// Opens Frm_Wariant modally in add mode, operating on this same instance; always returns
        /// 0.
        /// </summary>
        public int Dodaj()
        {
            Pokaz(true);
            return 0;
        }

        /// <summary>
        /// The basic variant is refused with an error message instead of opening the form; returns
        /// 0 either way.
        /// </summary>
        public int Edytuj()
        {
            if (vrcPodstawowy == false)
                Pokaz(false);
            else
                ProductionCommon.Cl_Common.Messages.Error("Nie można edytować wariantu podstawowego.", E_WhitespaceCharacterType.None);
            return 0;
        }

        private void Pokaz(bool vrpDodaj)
        {
            Frm_Wariant Form = new Frm_Wariant(this, vrpDodaj);
            Form.ShowDialog();
        }

        public int Usun()
        {
            if (vrcPodstawowy == false)
            {
                if (ProductionCommon.Cl_Common.Messages.Question("Czy na pewno usunąć wybrany wariant?", E_WhitespaceCharacterType.Middle) == true)
                {
                    ZapiszWariant(true);
                }
            }
            else
                ProductionCommon.Cl_Common.Messages.Error("Nie można usunąć wariantu podstawowego.", E_WhitespaceCharacterType.None);
            return 0;
        }

        private void UstawJakoPodstawowy()
        {
            vrcSymbol = "PODST";
            vrcNazwa = "Podstawowy";
            vrcOpis = "Wariant podstawowy";
            vrcDomyslny = true;
            vrcPodstawowy = true;
            vrcTyp = (byte)WariantTyp.Publiczny;
        }

        private void UstawJakoNowy()
        {
            vrcGwId = 0;
            vrcSymbol = "";
            vrcNazwa = "";
            vrcOpis = "";
            vrcDomyslny = false;
            vrcPodstawowy = false;
        }

        /// <summary>
        /// Refreshes the list, then takes the first public, default, non-basic variant; otherwise
        /// it takes the last basic variant seen. It sets vrcGwId and returns 1, or returns 0 with
        /// vrcGwId untouched. Example: rows [A basic, B public default] give B. With vrpPodstawowy
        /// true, only basic variants can match.
        /// </summary>
        private int PobierzPublicznyDomyslny(bool vrpPodstawowy)
        {
            int Odp = 0;
            int OdpPodst = 0;
            PobierzWarianty();
            foreach (DataRow Wariant in vrcWariantDT.Rows)
            {
                if (Convert.ToInt16(Wariant["gw_typ"]) == (int)WariantTyp.Publiczny
                    && Convert.ToBoolean(Wariant["gw_domyslny"]) == true
                    && Convert.ToBoolean(Wariant["gw_podstawowy"]) == false
                    && vrpPodstawowy == false)
                {
                    vrcGwId = Convert.ToInt32(Wariant["gw_id"]);
                    Odp = 1;
                    break;
                }
                else if (Convert.ToBoolean(Wariant["gw_podstawowy"]) == true)
                {
                    OdpPodst = Convert.ToInt32(Wariant["gw_id"]);
                }
            }

            if (Odp == 0 && OdpPodst != 0)
            {
                vrcGwId = OdpPodst;
                Odp = 1;
            }
            return Odp;
        }

        /// <summary>
        /// Creates the column schema once, then refills rows from sp_grd_WariantLista for the
        /// program, module and user. It returns the shared cached table rather than a new one.
        /// </summary>
        public DataTable PobierzWarianty()
        {
            if (vrcWariantDT == null) 
                vrcWariantDT = new DataTable("Warianty");

            if (vrcWariantDT.Columns.Count == 0)
            {
                vrcWariantDT.Columns.Add("gw_id", typeof(int));
                vrcWariantDT.Columns.Add("gw_symbol", typeof(string));
                vrcWariantDT.Columns.Add("gw_nazwa", typeof(string));
                vrcWariantDT.Columns.Add("gw_opis", typeof(string));
                vrcWariantDT.Columns.Add("gw_typ", typeof(Int16));
                vrcWariantDT.Columns.Add("gw_typNazwa", typeof(string));
                vrcWariantDT.Columns.Add("gw_podstawowy", typeof(bool));
                vrcWariantDT.Columns.Add("gw_domyslny", typeof(bool));
                vrcWariantDT.Columns.Add("gw_biezacy", typeof(bool));
            }
            vrcWariantDT.Rows.Clear();

            if (vrcWariantDT.Rows.Count > 0)
                vrcWariantDT.Rows.Clear();
            SqlConnection SQL_Connection = new SqlConnection(Cl_Connection.ConnectionString);
            SqlCommand SQL_Command = SQL_Connection.CreateCommand();
            SQL_Command.CommandType = CommandType.StoredProcedure;

            try
            {
                SQL_Connection.Open();

                SQL_Command.CommandText = "sp_grd_WariantLista";
                SQL_Command.Parameters.Add("@prid", SqlDbType.Int);
                SQL_Command.Parameters.Add("@modulId", SqlDbType.Int);
                SQL_Command.Parameters.Add("@uz_id", SqlDbType.Int);
                SQL_Command.Parameters["@prid"].Value = ProductionCommon.Cl_Common.Common.CurrentLicense.ProgramId;
                SQL_Command.Parameters["@modulId"].Value = vrcModulId;
                SQL_Command.Parameters["@uz_id"].Value = vrcUzId;

                SqlDataReader SQL_Reader = SQL_Command.ExecuteReader();
                SQL_Command.Parameters.Clear();
                while (SQL_Reader.Read())
                {
                    // Reader columns 2–5 give id, symbol, name and description, and column 8 gives
                    // the type. gw_podstawowy comes from column 10, gw_domyslny from column 9 and
                    // gw_biezacy from column 11. Any type other than Prywatny is labelled "Publ.".
                    vrcWariantDT.Rows.Add(new Object[] {
                                                        SQL_Reader.GetInt32(2),
                                                        SQL_Reader.GetString(3),
                                                        SQL_Reader.GetString(4),
                                                        SQL_Reader.GetString(5),
                                                        Convert.ToInt16(SQL_Reader.GetValue(8)),
                                                        Convert.ToInt16(SQL_Reader.GetValue(8)) == (int)WariantTyp.Prywatny ? "Pryw." : "Publ.",
                                                        SQL_Reader.GetBoolean(10),
                                                        SQL_Reader.GetBoolean(9),
                                                        SQL_Reader.GetBoolean(11)
                    });
                }
                SQL_Reader.Close();
            }
            finally
            {
                if (SQL_Connection.State == ConnectionState.Open) SQL_Connection.Close();
            }

            return vrcWariantDT;
        }

        private void ZapiszGrid()
        {
            SqlConnection SQL_Connection = new SqlConnection(Cl_Connection.ConnectionString);
            SQL_Connection.Open();
            SqlCommand SQL_Command = SQL_Connection.CreateCommand();
            SQL_Command.CommandType = CommandType.StoredProcedure;
            SQL_Command.CommandText = "sp_grd_GridZapisz";

            try
            {
                SQL_Command.Parameters.Add("@gr_id", SqlDbType.Int);
                SQL_Command.Parameters.Add("@gr_nazwa", SqlDbType.NVarChar, 50);
                SQL_Command.Parameters.Add("@gr_prid", SqlDbType.Int);
                SQL_Command.Parameters.Add("@gr_modulId", SqlDbType.Int);
                SQL_Command.Parameters["@gr_id"].Direction = ParameterDirection.Output;
                SQL_Command.Parameters["@gr_nazwa"].Value = vrcGrid.Name;
                SQL_Command.Parameters["@gr_prid"].Value = ProductionCommon.Cl_Common.Common.CurrentLicense.ProgramId;
                SQL_Command.Parameters["@gr_modulId"].Value = vrcModulId;

                SQL_Command.ExecuteNonQuery();
                vrcGwGrId = (int)SQL_Command.Parameters["@gr_id"].Value;
            }
            finally
            {
                if (SQL_Connection.State == ConnectionState.Open) SQL_Connection.Close();
            }
        }

        /// <summary>
        /// Saves the current fields as an insert when vrcGwId is 0, or an update otherwise. Returns
        /// the variant id, or 0 after showing an error.
        /// </summary>
        public int Zapisz()
        {
            return ZapiszWariant(false);
        }

        private int ZapiszWariant(bool vrpUsun)
        {
            SqlConnection SQL_Connection = new SqlConnection(Cl_Connection.ConnectionString);

            try { 
                SQL_Connection.Open();

                SqlCommand SQL_Command = SQL_Connection.CreateCommand();
                SQL_Command.CommandType = CommandType.StoredProcedure;
                SQL_Command.CommandText = "sp_grd_WariantZapisz";

                SQL_Command.Parameters.Add("@gw_id", SqlDbType.Int);
                SQL_Command.Parameters.Add("@gw_gr_id", SqlDbType.Int);
                SQL_Command.Parameters.Add("@gw_symbol", SqlDbType.NVarChar, 20);
                SQL_Command.Parameters.Add("@gw_nazwa", SqlDbType.NVarChar, 50);
                SQL_Command.Parameters.Add("@gw_opis", SqlDbType.NVarChar, 255);
                SQL_Command.Parameters.Add("@gw_grid", SqlDbType.Image);
                SQL_Command.Parameters.Add("@gw_uz_id", SqlDbType.Int);
                SQL_Command.Parameters.Add("@gw_typ", SqlDbType.TinyInt);
                SQL_Command.Parameters.Add("@gw_domyslny", SqlDbType.Bit);
                SQL_Command.Parameters.Add("@gw_podstawowy", SqlDbType.Bit);

                SQL_Command.Parameters.Add("@uz_id", SqlDbType.Int);
                SQL_Command.Parameters.Add("@uznazwa", SqlDbType.VarChar, 100);
                SQL_Command.Parameters.Add("@edycja", SqlDbType.Bit);
                SQL_Command.Parameters.Add("@usun", SqlDbType.Bit);

                // InputOutput, so the id assigned on insert comes back into vrcGwId.
                SQL_Command.Parameters["@gw_id"].Direction = ParameterDirection.InputOutput;
                SQL_Command.Parameters["@gw_id"].Value = vrcGwId;
                SQL_Command.Parameters["@gw_gr_id"].Value = vrcGwGrId;
                SQL_Command.Parameters["@gw_symbol"].Value = vrcSymbol;
                SQL_Command.Parameters["@gw_nazwa"].Value = vrcNazwa;
                SQL_Command.Parameters["@gw_opis"].Value = vrcOpis;
                SQL_Command.Parameters["@gw_grid"].Value = vrcUstawienia;

                // Public variants are stored with owner 0 and private ones with vrcUzId; any other
                // type value also gets 0.
                if (vrcTyp == (int)WariantTyp.Publiczny) SQL_Command.Parameters["@gw_uz_id"].Value = 0;
                else if (vrcTyp == (int)WariantTyp.Prywatny) SQL_Command.Parameters["@gw_uz_id"].Value = vrcUzId;
                else SQL_Command.Parameters["@gw_uz_id"].Value = 0;

                SQL_Command.Parameters["@gw_typ"].Value = vrcTyp;
                SQL_Command.Parameters["@gw_domyslny"].Value = vrcDomyslny;
                SQL_Command.Parameters["@gw_podstawowy"].Value = vrcPodstawowy;

                // The acting user's id and name come from Cl_ProgramProperties.User rather than
                // vrcUzId.
                SQL_Command.Parameters["@uz_id"].Value = Cl_ProgramProperties.User.Id;
                SQL_Command.Parameters["@uznazwa"].Value = Cl_ProgramProperties.User.FullName;
                SQL_Command.Parameters["@edycja"].Value = vrcGwId > 0;
                SQL_Command.Parameters["@usun"].Value = vrpUsun;

                SQL_Command.ExecuteNonQuery();

                vrcGwId = (int)SQL_Command.Parameters["@gw_id"].Value;

                SQL_Command.Parameters.Clear();
                // Closed before PobierzWarianty, which opens its own connection.
                if (SQL_Connection.State == ConnectionState.Open) SQL_Connection.Close();

                PobierzWarianty();

                return vrcGwId;
            }
            catch (Exception e)
            {
                ProductionCommon.Cl_Common.Messages.Error(e.Message, E_WhitespaceCharacterType.None);
                return 0;
            }
            finally
            {
                if (SQL_Connection.State == ConnectionState.Open) SQL_Connection.Close();
            }
        }

        /// <summary>
        /// Records vrcGwId as the chosen variant for grid vrcGwGrId and user vrcUzId; returns 0.
        /// The connection is opened outside the try block.
        /// </summary>
        private int ZapiszWariantWybrany()
        {
            SqlConnection SQL_Connection = new SqlConnection(Cl_Connection.ConnectionString);
            SQL_Connection.Open();

            SqlCommand SQL_Command = SQL_Connection.CreateCommand();
            SQL_Command.CommandType = CommandType.StoredProcedure;
            SQL_Command.CommandText = "sp_grd_WariantWybranyZapisz";

            try
            {
                SQL_Command.Parameters.Add("@ww_gr_id", SqlDbType.Int);
                SQL_Command.Parameters.Add("@ww_gw_id", SqlDbType.Int);
                SQL_Command.Parameters.Add("@ww_uz_id", SqlDbType.Int);

                SQL_Command.Parameters["@ww_gr_id"].Value = vrcGwGrId;
                SQL_Command.Parameters["@ww_gw_id"].Value = vrcGwId;
                SQL_Command.Parameters["@ww_uz_id"].Value = vrcUzId;
                SQL_Command.ExecuteNonQuery();
            }
            finally
            {
                if (SQL_Connection.State == ConnectionState.Open) SQL_Connection.Close();
            }
            SQL_Command.Parameters.Clear();
            return 0;
        }

        #endregion

        #region Function

        /// <summary>
        /// Opens the variant list dialog modally on this instance. Afterwards it reloads the
        /// current variant by vrcGwId, rebuilds the menu without the "(Nowy)" entry, and re-checks
        /// the current item.
        /// </summary>
        public int PokazEdytorWariantow()
        {
            Frm_WariantLista Form = new Frm_WariantLista(this);
            Form.ShowDialog();
            WczytajWariant();
            WypelnijWariantyNaBarSubitem(false);
            UstawBiezacyWariantNaKontrolce();
            return 0;
        }

        /// <summary>
        /// Switches to variant vrpGwId and optionally records it as the user's choice. Returns 1
        /// after loading, restoring the layout (when a grid is bound) and updating the menu.
        /// Returns 2 when no row is found; vrcGwId then already holds vrpGwId while the other
        /// fields keep the previous variant's values.
        /// </summary>
        public int UstawBiezacyWariant(int vrpGwId, bool vrpZapisz)
        {
            int Odp = 0;
            vrcGwId = vrpGwId;
            int OdpW = WczytajWariant();
            int OdpWB = 0;
            if (vrpZapisz == true) OdpWB = ZapiszWariantWybrany();

            if (OdpW != 0 && OdpWB != 0)
            {
                Odp = 3;
            }
            else if (OdpW != 0)
            {
                if (vrcGrid != null)
                    vrcGrid.MainView.RestoreLayoutFromStream(new MemoryStream(vrcUstawienia));    // Wczytaj wariant
                UstawBiezacyWariantNaKontrolce();
                Odp = 1;
            }
            else
            {
                Odp = 2;
            }
            return Odp;
        }

        #endregion

        #region Process

        /// <summary>
        /// Same as the overload below with vrpOpcjaNowy false.
        /// </summary>
        public void PodepnijWarianty(DevExpress.XtraBars.BarSubItem vrpKontrolka)
        {
            this.vrcKontrolkaWariantow = vrpKontrolka;
            vrcWariantyBarItem = new List<DevExpress.XtraBars.BarCheckItem>();
            WypelnijWariantyNaBarSubitem(vrpKontrolka, false);
            UstawBiezacyWariantNaKontrolce();
        }

        /// <summary>
        /// Binds the sub-menu, starts a fresh item list, fills it from the database and checks the
        /// current variant.
        /// </summary>
        public void PodepnijWarianty(DevExpress.XtraBars.BarSubItem vrpKontrolka, bool vrpOpcjaNowy)
        {
            this.vrcKontrolkaWariantow = vrpKontrolka;
            vrcWariantyBarItem = new List<DevExpress.XtraBars.BarCheckItem>();
            WypelnijWariantyNaBarSubitem(vrpKontrolka, vrpOpcjaNowy);
            UstawBiezacyWariantNaKontrolce();
        }

        /// <summary>
        /// Refills whichever sub-menu was bound last through PodepnijWarianty.
        /// </summary>
        private void WypelnijWariantyNaBarSubitem(bool vrpOpcjaNowy)
        {
            WypelnijWariantyNaBarSubitem(vrcKontrolkaWariantow, vrpOpcjaNowy);
        }

        /// <summary>
        /// Rewrites the caption suffix with the current name. Example: "Warianty(A)" is cut at the
        /// last '(' to "Warianty", then becomes "Warianty(B)". Between BeginInit and EndInit, the
        /// old items are removed from the bar manager, the links are cleared, an optional "(Nowy)"
        /// entry is added, and then one item is added per cached row.
        /// </summary>
        private void WypelnijWariantyNaBarSubitem(DevExpress.XtraBars.BarSubItem vrpKontrolka, bool vrpOpcjaNowy)
        {
            if (vrpKontrolka != null)
            {
                string Caption = vrpKontrolka.Caption;
                if (Caption.Contains("("))
                {
                    Caption = vrpKontrolka.Caption.Remove(vrpKontrolka.Caption.LastIndexOf('('));
                }
                vrpKontrolka.Caption = Caption + "(" + vrcNazwa + ")";

                vrpKontrolka.Manager.BeginInit();

                PobierzWarianty();
                foreach (DevExpress.XtraBars.BarCheckItem Item in vrcWariantyBarItem)
                {
                    vrpKontrolka.Manager.Items.Remove(Item);
                }
                vrcWariantyBarItem.Clear();
                vrpKontrolka.LinksPersistInfo.Clear();
                if (vrpOpcjaNowy)
                {
                    DevExpress.XtraBars.BarCheckItem frmItem = new DevExpress.XtraBars.BarCheckItem();
                    frmItem.Caption = "(Nowy)";
                    // Id 0 is how frmItem_ItemClick recognises this entry and opens the editor
                    // instead of switching.
                    frmItem.Id = 0;
                    frmItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(frmItem_ItemClick);
                    vrcWariantyBarItem.Add(frmItem);
                    vrpKontrolka.Manager.Items.Add(frmItem);
                    vrpKontrolka.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(frmItem));
                }
                foreach (DataRow Row in vrcWariantDT.Rows)
                {
                    int Pokaz = 1;

                    DevExpress.XtraBars.BarCheckItem frmItem = new DevExpress.XtraBars.BarCheckItem();
                    frmItem.Caption = Row["gw_nazwa"].ToString();
                    // The item Id carries the variant id, so the click handler can switch without
                    // searching the table.
                    frmItem.Id = Convert.ToInt32(Row["gw_id"]);
                    frmItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                    frmItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(frmItem_ItemClick);

                    if (Pokaz == 1)
                    {
                        vrcWariantyBarItem.Add(frmItem);
                        vrpKontrolka.Manager.Items.Add(frmItem);
                        vrpKontrolka.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(frmItem));
                    }
                }

                vrpKontrolka.Manager.EndInit();
            }
        }

        /// <summary>
        /// An item that reads as unchecked is set back to checked, so the active variant cannot be
        /// cleared. For a checked item: Id 0 unchecks itself and opens the editor; any other id
        /// different from the current one switches variant, then all other items are unchecked.
        /// </summary>
        private void frmItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraBars.BarCheckItem Item = e.Item as DevExpress.XtraBars.BarCheckItem;

            if(Item != null)
            {
                if (Item.Checked)
                {
                    if (Item.Id == 0)
                    {
                        Item.Checked = false;
                        PokazEdytorWariantow();
                    }
                    else if(Item.Id != vrcGwId)
                        UstawBiezacyWariant(Item.Id, false);
                    if(Item.Id != 0)
                    {
                        if (vrcWariantyBarItem != null)
                        {
                            foreach (DevExpress.XtraBars.BarCheckItem IterItem in vrcWariantyBarItem)
                            {
                                if (IterItem != Item)
                                {
                                    IterItem.Checked = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Item.Checked = true;
                }
            }
        }

        /// <summary>
        /// Finds the item whose Id equals vrcGwId, cuts the caption at its first '(', appends the
        /// current name, checks the item and stops. Other items are not unchecked here.
        /// </summary>
        private void UstawBiezacyWariantNaKontrolce()
        {
            if (vrcKontrolkaWariantow != null)
            {
                if (vrcWariantyBarItem != null)
                {
                    foreach (DevExpress.XtraBars.BarCheckItem Item in vrcWariantyBarItem)
                    {
                        if (Item.Id == vrcGwId)
                        {
                            vrcKontrolkaWariantow.Caption = vrcKontrolkaWariantow.Caption.Remove(vrcKontrolkaWariantow.Caption.IndexOf('('));
                            vrcKontrolkaWariantow.Caption += "(" + vrcNazwa + ")";
                            Item.Checked = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Treats the EditValue of a BarEditItem sender as a variant id and switches to it without
        /// storing the selection.
        /// </summary>
        private void kontrolkaZmianyWariantu_EditValueChanged(object sender, EventArgs e)
        {
            if (sender != null && (sender as DevExpress.XtraBars.BarEditItem).EditValue != null)
            {
                UstawBiezacyWariant(Convert.ToInt32((sender as DevExpress.XtraBars.BarEditItem).EditValue), false);
            }
        }
        
        #endregion

        #region Properties

        /// <summary>
        /// 0 for a variant not yet saved, and after UstawJakoNowy.
        /// </summary>
        public int ID
        {
            get { return vrcGwId; }
        }

        /// <summary>
        /// The selection read from the database in Zaladuj; 0 when none was stored.
        /// </summary>
        public int WybranyID
        {
            get { return vrcGwIdWybrany; }
        }

        public string Symbol
        {
            get { return vrcSymbol; }
            set { vrcSymbol = value; }
        }

        public string Nazwa
        {
            get { return vrcNazwa; }
            set { vrcNazwa = value; }
        }

        public string Opis
        {
            get
            { return vrcOpis; }
            set { vrcOpis = value; }
        }

        /// <summary>
        /// Expected to hold a WariantTyp value; ZapiszWariant derives the owner from it.
        /// </summary>
        public byte Typ
        {
            get { return vrcTyp; }
            set { vrcTyp = value; }
        }

        public bool Domyslny
        {
            get { return vrcDomyslny; }
            set { vrcDomyslny = value; }
        }

        /// <summary>
        /// Read-only; set only by WczytajWariant or UstawJakoPodstawowy. Edytuj and Usun refuse
        /// when it is true.
        /// </summary>
        public bool Podstawowy
        {
            get { return vrcPodstawowy; }
        }

        public byte[] Ustawienia
        {
            get { return vrcUstawienia; }
            set { vrcUstawienia = value; }
        }

        public int ModulID
        {
            get { return vrcModulId; }
        }

        /// <summary>
        /// Also set by Zaladuj; ZapiszGrid reads its Name, and UstawBiezacyWariant restores into
        /// its MainView.
        /// </summary>
        public GridControl Grid
        {
            get { return vrcGrid; }
            set { vrcGrid = value; }
        }

        #endregion
    }


}
