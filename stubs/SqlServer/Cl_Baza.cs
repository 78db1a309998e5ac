// Stand-in for the add-on's SQL Server database: the tables (an XML file) and the stored procedures on them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace SqlServerStandIn
{
    // An error the client gets as an ERROR token (and so as a SqlException).
    internal sealed class Cl_BladSql : Exception
    {
        public readonly int Numer;

        public Cl_BladSql(int vrpNumer, string vrpTekst) : base(vrpTekst)
        {
            Numer = vrpNumer;
        }
    }

    // What a procedure returns: one result set (may have no columns) and output parameter values.
    internal sealed class Cl_Wynik
    {
        public readonly List<KeyValuePair<string, E_Typ>> Kolumny = new List<KeyValuePair<string, E_Typ>>();
        public readonly List<object[]> Wiersze = new List<object[]>();
        public readonly Dictionary<string, object> Wyjscie = new Dictionary<string, object>();

        public Cl_Wynik Kol(string vrpNazwa, E_Typ vrpTyp)
        {
            Kolumny.Add(new KeyValuePair<string, E_Typ>(vrpNazwa, vrpTyp));
            return this;
        }
    }

    internal sealed class Cl_Baza
    {
        private static readonly CultureInfo vrcKultura = CultureInfo.InvariantCulture;
        private readonly object vrcBlokada = new object();
        private readonly string vrcPlik;
        private XDocument vrcDokument;

        public Cl_Baza(string vrpPlik)
        {
            vrcPlik = Path.GetFullPath(vrpPlik);
            if (File.Exists(vrcPlik))
            {
                vrcDokument = XDocument.Load(vrcPlik);
            }
            else
            {
                vrcDokument = new XDocument(new XElement("Baza"));
                Zapisz();
            }
        }

        // Parameter key: name without '@', lower case.
        public static string Klucz(string vrpNazwa)
        {
            return vrpNazwa.TrimStart('@').ToLowerInvariant();
        }

        public Cl_Wynik Wykonaj(string vrpProcedura, List<Cl_Parametr> vrpParametry)
        {
            // Only the text before any ';' and after the last '.' is kept, with brackets trimmed
            // and lower-cased. A schema or database prefix is therefore ignored, whereas SQL
            // Server looks the procedure up in the named schema.
            string vrlNazwa = vrpProcedura.Split(';')[0].Trim();
            vrlNazwa = vrlNazwa.Substring(vrlNazwa.LastIndexOf('.') + 1).Trim('[', ']', ' ').ToLowerInvariant();
            Dictionary<string, object> vrlPar = new Dictionary<string, object>();
            foreach (Cl_Parametr vrlParametr in vrpParametry)
            {
                // A parameter that the called procedure never reads is accepted silently. SQL
                // Server instead fails with error 8145 when a parameter is not declared by the
                // procedure.
                vrlPar[Klucz(vrlParametr.Nazwa)] = vrlParametr.Wartosc;
            }
            vrlPar[""] = vrpProcedura;
            lock (vrcBlokada)
            {
                switch (vrlNazwa)
                {
                    case "sp_grd_gridzapisz": return GridZapisz(vrlPar);
                    case "sp_grd_wariantwybranypobierz": return WariantWybranyPobierz(vrlPar);
                    case "sp_grd_wariantlista": return WariantLista(vrlPar);
                    case "sp_grd_wariantpobierz": return WariantPobierz(vrlPar);
                    case "sp_grd_wariantzapisz": return WariantZapisz(vrlPar);
                    case "sp_grd_wariantwybranyzapisz": return WariantWybranyZapisz(vrlPar);
                    case "sp_sys_unitofmeasureload": return UnitOfMeasureLoad(vrlPar);
                    case "sp_sys_parameterload": return ParameterLoad(vrlPar);
                    default: throw new Cl_BladSql(2812, "Could not find stored procedure '" + vrpProcedura + "'.");
                }
            }
        }

        #region Procedures

        private Cl_Wynik GridZapisz(Dictionary<string, object> vrpPar)
        {
            Cl_Wynik vrlWynik = new Cl_Wynik();
            XElement vrlGrid = ZnajdzGrid(PTekst(vrpPar, "gr_nazwa"), PInt(vrpPar, "gr_prid"), PInt(vrpPar, "gr_modulId"));
            if (vrlGrid == null)
            {
                vrlGrid = new XElement("Grid", new XAttribute("gr_id", NowyId("Grid", "gr_id")), new XAttribute("gr_nazwa", PTekst(vrpPar, "gr_nazwa")),
                    new XAttribute("gr_prid", PInt(vrpPar, "gr_prid")), new XAttribute("gr_modulId", PInt(vrpPar, "gr_modulId")));
                vrcDokument.Root.Add(vrlGrid);
                Zapisz();
            }
            vrlWynik.Wyjscie["gr_id"] = AInt(vrlGrid, "gr_id");
            return vrlWynik;
        }

        private Cl_Wynik WariantWybranyPobierz(Dictionary<string, object> vrpPar)
        {
            Cl_Wynik vrlWynik = new Cl_Wynik().Kol("gr_id", E_Typ.Int).Kol("gr_nazwa", E_Typ.NVarChar).Kol("gw_id", E_Typ.Int);
            int vrlUzId = PInt(vrpPar, "uz_id");
            XElement vrlGrid = ZnajdzGrid(PTekst(vrpPar, "gr_nazwa"), PInt(vrpPar, "prid"), PInt(vrpPar, "modulId"));
            if (vrlGrid != null)
            {
                int vrlGrId = AInt(vrlGrid, "gr_id");
                XElement vrlWybrany = Tabela("WariantWybrany").FirstOrDefault(e => AInt(e, "ww_gr_id") == vrlGrId && AInt(e, "ww_uz_id") == vrlUzId);
                vrlWynik.Wiersze.Add(new object[] { vrlGrId, ATekst(vrlGrid, "gr_nazwa"), vrlWybrany == null ? null : (object)AInt(vrlWybrany, "ww_gw_id") });
            }
            return vrlWynik;
        }

        private Cl_Wynik WariantLista(Dictionary<string, object> vrpPar)
        {
            Cl_Wynik vrlWynik = new Cl_Wynik().Kol("gr_id", E_Typ.Int).Kol("gr_nazwa", E_Typ.NVarChar).Kol("gw_id", E_Typ.Int).Kol("gw_symbol", E_Typ.NVarChar)
                .Kol("gw_nazwa", E_Typ.NVarChar).Kol("gw_opis", E_Typ.NVarChar).Kol("gw_grid", E_Typ.VarBinary).Kol("gw_uz_id", E_Typ.Int)
                .Kol("gw_typ", E_Typ.TinyInt).Kol("gw_domyslny", E_Typ.Bit).Kol("gw_podstawowy", E_Typ.Bit).Kol("biezacy", E_Typ.Bit);
            int vrlPrid = PInt(vrpPar, "prid");
            int vrlModulId = PInt(vrpPar, "modulId");
            int vrlUzId = PInt(vrpPar, "uz_id");
            foreach (XElement vrlWariant in Tabela("Wariant").OrderBy(e => AInt(e, "gw_id")))
            {
                int vrlGrId = AInt(vrlWariant, "gw_gr_id");
                int vrlTyp = AInt(vrlWariant, "gw_typ");
                XElement vrlGrid = Tabela("Grid").FirstOrDefault(e => AInt(e, "gr_id") == vrlGrId);
                if (vrlGrid == null || AInt(vrlGrid, "gr_prid") != vrlPrid || AInt(vrlGrid, "gr_modulId") != vrlModulId)
                {
                    continue;
                }
                if (vrlTyp != 2 && !(vrlTyp == 1 && AInt(vrlWariant, "gw_uz_id") == vrlUzId))
                {
                    continue;
                }
                int vrlGwId = AInt(vrlWariant, "gw_id");
                bool vrlBiezacy = Tabela("WariantWybrany").Any(e => AInt(e, "ww_gr_id") == vrlGrId && AInt(e, "ww_uz_id") == vrlUzId && AInt(e, "ww_gw_id") == vrlGwId);
                vrlWynik.Wiersze.Add(new object[] { vrlGrId, ATekst(vrlGrid, "gr_nazwa"), vrlGwId, ATekst(vrlWariant, "gw_symbol"), ATekst(vrlWariant, "gw_nazwa"),
                    ATekst(vrlWariant, "gw_opis"), ABajty(vrlWariant, "gw_grid"), AInt(vrlWariant, "gw_uz_id"), vrlTyp,
                    AInt(vrlWariant, "gw_domyslny") != 0, AInt(vrlWariant, "gw_podstawowy") != 0, vrlBiezacy });
            }
            return vrlWynik;
        }

        private Cl_Wynik WariantPobierz(Dictionary<string, object> vrpPar)
        {
            Cl_Wynik vrlWynik = new Cl_Wynik().Kol("gw_id", E_Typ.Int).Kol("gw_gr_id", E_Typ.Int).Kol("gw_symbol", E_Typ.NVarChar).Kol("gw_nazwa", E_Typ.NVarChar)
                .Kol("gw_opis", E_Typ.NVarChar).Kol("gw_grid", E_Typ.VarBinary).Kol("gw_uz_id", E_Typ.Int).Kol("gw_typ", E_Typ.TinyInt)
                .Kol("gw_domyslny", E_Typ.Bit).Kol("gw_podstawowy", E_Typ.Bit).Kol("gr_prid", E_Typ.Int).Kol("gr_modulId", E_Typ.Int);
            XElement vrlWariant = ZnajdzWariant(PInt(vrpPar, "gw_id"));
            if (vrlWariant != null)
            {
                int vrlGrId = AInt(vrlWariant, "gw_gr_id");
                XElement vrlGrid = Tabela("Grid").FirstOrDefault(e => AInt(e, "gr_id") == vrlGrId);
                vrlWynik.Wiersze.Add(new object[] { AInt(vrlWariant, "gw_id"), vrlGrId, ATekst(vrlWariant, "gw_symbol"), ATekst(vrlWariant, "gw_nazwa"),
                    ATekst(vrlWariant, "gw_opis"), ABajty(vrlWariant, "gw_grid"), AInt(vrlWariant, "gw_uz_id"), AInt(vrlWariant, "gw_typ"),
                    AInt(vrlWariant, "gw_domyslny") != 0, AInt(vrlWariant, "gw_podstawowy") != 0,
                    vrlGrid == null ? null : (object)AInt(vrlGrid, "gr_prid"), vrlGrid == null ? null : (object)AInt(vrlGrid, "gr_modulId") });
            }
            return vrlWynik;
        }

        private Cl_Wynik WariantZapisz(Dictionary<string, object> vrpPar)
        {
            Cl_Wynik vrlWynik = new Cl_Wynik();
            int vrlGwId = PInt(vrpPar, "gw_id");
            int vrlGwGrId = PInt(vrpPar, "gw_gr_id");
            bool vrlEdycja = PBit(vrpPar, "edycja");
            string[] vrlKolumny = { "gw_symbol", "gw_nazwa", "gw_opis", "gw_grid", "gw_uz_id", "gw_typ", "gw_domyslny", "gw_podstawowy" };
            object[] vrlWartosci = vrlKolumny.Select(k => Par(vrpPar, k)).ToArray();
            PInt(vrpPar, "uz_id");                  // who saves: only required, as by the real procedure
            PTekst(vrpPar, "uznazwa");
            if (PBit(vrpPar, "usun"))
            {
                Tabela("Wariant").Where(e => AInt(e, "gw_id") == vrlGwId).Remove();
                Tabela("WariantWybrany").Where(e => AInt(e, "ww_gw_id") == vrlGwId).Remove();
            }
            else
            {
                XElement vrlWariant = vrlEdycja ? ZnajdzWariant(vrlGwId) : null;
                if (!vrlEdycja)
                {
                    vrlGwId = NowyId("Wariant", "gw_id");
                    vrlWariant = new XElement("Wariant", new XAttribute("gw_id", vrlGwId), new XAttribute("gw_gr_id", vrlGwGrId));
                    vrcDokument.Root.Add(vrlWariant);
                }
                else if (vrlWariant != null && vrlGwGrId != 0)
                {
                    vrlWariant.SetAttributeValue("gw_gr_id", vrlGwGrId);
                }
                if (vrlWariant != null)
                {
                    for (int vrlI = 0; vrlI < vrlKolumny.Length; vrlI++)
                    {
                        object vrlWartosc = vrlWartosci[vrlI];
                        vrlWariant.SetAttributeValue(vrlKolumny[vrlI], vrlWartosc is byte[] ? Convert.ToBase64String((byte[])vrlWartosc) : vrlWartosc is bool ? ((bool)vrlWartosc ? 1 : 0) : vrlWartosc);
                    }
                    int vrlGrId = AInt(vrlWariant, "gw_gr_id");
                    if (PInt(vrpPar, "gw_typ") == 2 && PBit(vrpPar, "gw_domyslny"))
                    {
                        foreach (XElement vrlInny in Tabela("Wariant").Where(e => AInt(e, "gw_gr_id") == vrlGrId && AInt(e, "gw_typ") == 2 && AInt(e, "gw_id") != vrlGwId))
                        {
                            vrlInny.SetAttributeValue("gw_domyslny", 0);
                        }
                    }
                }
            }
            Zapisz();
            vrlWynik.Wyjscie["gw_id"] = vrlGwId;
            return vrlWynik;
        }

        private Cl_Wynik WariantWybranyZapisz(Dictionary<string, object> vrpPar)
        {
            int vrlGrId = PInt(vrpPar, "ww_gr_id");
            int vrlGwId = PInt(vrpPar, "ww_gw_id");
            int vrlUzId = PInt(vrpPar, "ww_uz_id");
            XElement vrlWybrany = Tabela("WariantWybrany").FirstOrDefault(e => AInt(e, "ww_gr_id") == vrlGrId && AInt(e, "ww_uz_id") == vrlUzId);
            if (vrlWybrany == null)
            {
                vrcDokument.Root.Add(new XElement("WariantWybrany", new XAttribute("ww_gr_id", vrlGrId), new XAttribute("ww_gw_id", vrlGwId), new XAttribute("ww_uz_id", vrlUzId)));
            }
            else
            {
                vrlWybrany.SetAttributeValue("ww_gw_id", vrlGwId);
            }
            Zapisz();
            return new Cl_Wynik();
        }

        private Cl_Wynik UnitOfMeasureLoad(Dictionary<string, object> vrpPar)
        {
            Cl_Wynik vrlWynik = new Cl_Wynik().Kol("Type", E_Typ.Int).Kol("Id", E_Typ.Int).Kol("UoM", E_Typ.NVarChar).Kol("Converter", E_Typ.Decimal);
            int vrlTwId = PInt(vrpPar, "tw_id");
            int vrlId = PInt(vrpPar, "id");
            foreach (XElement vrlJm in Tabela("JednostkaMiary").Where(e => AInt(e, "tw_id") == vrlTwId && (vrlId == 0 || AInt(e, "Id") == vrlId)))
            {
                string vrlPrzelicznik = (string)vrlJm.Attribute("Converter");
                vrlWynik.Wiersze.Add(new object[] { AInt(vrlJm, "Type"), AInt(vrlJm, "Id"), (string)vrlJm.Attribute("UoM"),
                    string.IsNullOrWhiteSpace(vrlPrzelicznik) ? null : (object)decimal.Parse(vrlPrzelicznik, NumberStyles.Number, vrcKultura) });
            }
            return vrlWynik;
        }

        private Cl_Wynik ParameterLoad(Dictionary<string, object> vrpPar)
        {
            Cl_Wynik vrlWynik = new Cl_Wynik().Kol("nazwa", E_Typ.NVarChar).Kol("wartosc", E_Typ.NVarChar);
            int vrlPrid = PInt(vrpPar, "prid");
            foreach (XElement vrlParametr in Tabela("Parametr").Where(e => AInt(e, "prid") == vrlPrid))
            {
                vrlWynik.Wiersze.Add(new object[] { ATekst(vrlParametr, "nazwa"), (string)vrlParametr.Attribute("wartosc") });
            }
            return vrlWynik;
        }

        #endregion

        #region Tables and parameters

        private IEnumerable<XElement> Tabela(string vrpNazwa)
        {
            return vrcDokument.Root.Elements(vrpNazwa);
        }

        private int NowyId(string vrpTabela, string vrpKolumna)
        {
            return Tabela(vrpTabela).Select(e => AInt(e, vrpKolumna)).DefaultIfEmpty(0).Max() + 1;
        }

        private XElement ZnajdzGrid(string vrpNazwa, int vrpPrid, int vrpModulId)
        {
            return Tabela("Grid").FirstOrDefault(e => string.Equals(ATekst(e, "gr_nazwa"), vrpNazwa, StringComparison.OrdinalIgnoreCase)
                && AInt(e, "gr_prid") == vrpPrid && AInt(e, "gr_modulId") == vrpModulId);
        }

        private XElement ZnajdzWariant(int vrpGwId)
        {
            return Tabela("Wariant").FirstOrDefault(e => AInt(e, "gw_id") == vrpGwId);
        }

        // Writes the whole file to a temporary one and renames it over the data file. When that fails, the tables
        // go back to what the file holds, as a procedure that fails leaves them.
        private void Zapisz()
        {
            string vrlTymczasowy = vrcPlik + ".tmp";
            XmlWriterSettings vrlUstawienia = new XmlWriterSettings();
            vrlUstawienia.Encoding = new UTF8Encoding(false);
            vrlUstawienia.Indent = true;
            try
            {
                using (XmlWriter vrlPisarz = XmlWriter.Create(vrlTymczasowy, vrlUstawienia))
                {
                    vrcDokument.Save(vrlPisarz);
                }
                if (File.Exists(vrcPlik))
                {
                    File.Replace(vrlTymczasowy, vrcPlik, null);
                }
                else
                {
                    File.Move(vrlTymczasowy, vrcPlik);
                }
            }
            catch
            {
                vrcDokument = XDocument.Load(vrcPlik);
                throw;
            }
        }

        private static int AInt(XElement vrpWiersz, string vrpAtrybut)
        {
            string vrlTekst = ((string)vrpWiersz.Attribute(vrpAtrybut) ?? "").Trim();
            int vrlWartosc;
            if (int.TryParse(vrlTekst, NumberStyles.Integer, vrcKultura, out vrlWartosc))
            {
                return vrlWartosc;
            }
            return vrlTekst.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
        }

        private static string ATekst(XElement vrpWiersz, string vrpAtrybut)
        {
            return (string)vrpWiersz.Attribute(vrpAtrybut) ?? "";
        }

        private static byte[] ABajty(XElement vrpWiersz, string vrpAtrybut)
        {
            string vrlTekst = (string)vrpWiersz.Attribute(vrpAtrybut);
            try
            {
                return vrlTekst == null ? null : Convert.FromBase64String(vrlTekst.Trim());
            }
            catch (FormatException)
            {
                throw new Cl_BladSql(50000, "Data file: " + vrpAtrybut + " of " + vrpWiersz.ToString().Substring(0, Math.Min(60, vrpWiersz.ToString().Length)) + "... is not Base64.");
            }
        }

        // A parameter's value; error 201 as SQL Server gives when a parameter was not supplied.
        private static object Par(Dictionary<string, object> vrpPar, string vrpNazwa)
        {
            object vrlWartosc;
            if (!vrpPar.TryGetValue(vrpNazwa.ToLowerInvariant(), out vrlWartosc))
            {
                throw new Cl_BladSql(201, "Procedure or function '" + vrpPar[""] + "' expects parameter '@" + vrpNazwa + "', which was not supplied.");
            }
            return vrlWartosc;
        }

        private static int PInt(Dictionary<string, object> vrpPar, string vrpNazwa)
        {
            // Here a null value gives 0, and DBNull.Value throws InvalidCastException rather than
            // a Cl_BladSql. SQL Server would pass NULL into the procedure.
            return Convert.ToInt32(Par(vrpPar, vrpNazwa), vrcKultura);
        }

        private static bool PBit(Dictionary<string, object> vrpPar, string vrpNazwa)
        {
            return Convert.ToInt64(Par(vrpPar, vrpNazwa), vrcKultura) != 0;
        }

        private static string PTekst(Dictionary<string, object> vrpPar, string vrpNazwa)
        {
            return Convert.ToString(Par(vrpPar, vrpNazwa), vrcKultura);
        }

        #endregion
    }
}
