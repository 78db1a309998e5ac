// Stand-in for the add-on's SQL Server database: reading and writing TDS tokens (MS-TDS 7.4).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Cl_TdsOdczyt decodes RPC parameters from one joined TDS message by moving Pozycja through
    /// little-endian fields. Cl_TdsZapis builds response tokens into a memory buffer, reserving
    /// each two-byte token length with PoczatekDlugosci and filling it in with Dlugosc once the
    /// body is written. Only the types in E_Typ are read or written, and always in their nullable
    /// forms.
    /// </summary>
    internal enum E_Typ
    {
        TinyInt,
        Int,
        Bit,
        NVarChar,
        VarBinary,
        Decimal
    }

    internal sealed class Cl_Parametr
    {
        public string Nazwa;
        public int Status;
        public E_Typ Typ;
        public object Wartosc;
    }

    // Reads the values of one whole TDS message (all packets joined).
    internal sealed class Cl_TdsOdczyt
    {
        private readonly byte[] vrcDane;
        public int Pozycja;

        public Cl_TdsOdczyt(byte[] vrpDane)
        {
            vrcDane = vrpDane;
        }

        public int Bajt()
        {
            return vrcDane[Pozycja++];
        }

        public int UShort()
        {
            return Bajt() | (Bajt() << 8);
        }

        public int Int()
        {
            return UShort() | (UShort() << 16);
        }

        public byte[] Bajty(int vrpIle)
        {
            byte[] vrlWynik = new byte[vrpIle];
            Buffer.BlockCopy(vrcDane, Pozycja, vrlWynik, 0, vrpIle);
            Pozycja += vrpIle;
            return vrlWynik;
        }

        public string Tekst(int vrpZnakow)
        {
            return Encoding.Unicode.GetString(Bajty(vrpZnakow * 2));
        }

        // One RPC parameter: name, status flags, TYPE_INFO and value.
        public Cl_Parametr Parametr()
        {
            Cl_Parametr vrlPar = new Cl_Parametr();
            vrlPar.Nazwa = Tekst(Bajt());
            vrlPar.Status = Bajt();
            int vrlTyp = Bajt();
            byte[] vrlDane;
            switch (vrlTyp)
            {
                case 0x26:
                    vrlPar.Typ = TypCalkowity(Bajt());
                    vrlPar.Wartosc = Calkowita(Bajt());
                    break;
                case 0x68:
                    Bajt();
                    vrlPar.Typ = E_Typ.Bit;
                    vrlPar.Wartosc = Bajt() == 0 ? null : (object)(Bajt() != 0);
                    break;
                case 0xE7: case 0xA7:
                    UShort();
                    byte[] vrlKolacja = Bajty(5);
                    vrlDane = KrotkieDane();
                    vrlPar.Typ = E_Typ.NVarChar;
                    vrlPar.Wartosc = vrlDane == null ? null : Kodowanie(vrlTyp, vrlKolacja).GetString(vrlDane);
                    break;
                case 0x22:
                    Int();
                    int vrlDlugosc = Int();
                    vrlPar.Typ = E_Typ.VarBinary;
                    vrlPar.Wartosc = vrlDlugosc < 0 ? null : Bajty(vrlDlugosc);
                    break;
                default:
                    // Type bytes other than the ones handled above throw here, whereas SQL Server
                    // accepts every RPC parameter type that MS-TDS defines.
                    throw new NotSupportedException("Parameter " + vrlPar.Nazwa + ": TDS type 0x" + vrlTyp.ToString("X2") + " is not supported by the stand-in.");
            }
            return vrlPar;
        }

        private byte[] KrotkieDane()
        {
            int vrlDlugosc = UShort();
            return vrlDlugosc == 0xFFFF ? null : Bajty(vrlDlugosc);
        }

        private static E_Typ TypCalkowity(int vrpRozmiar)
        {
            return vrpRozmiar == 1 ? E_Typ.TinyInt : E_Typ.Int;
        }

        private object Calkowita(int vrpRozmiar)
        {
            switch (vrpRozmiar)
            {
                case 0: return null;
                case 1: return (byte)Bajt();
                default: return Int();
            }
        }

        // NCHAR/NVARCHAR are UTF-16; CHAR/VARCHAR use the code page of the collation's LCID.
        private static Encoding Kodowanie(int vrpTyp, byte[] vrpKolacja)
        {
            if (vrpTyp == 0xE7)
            {
                return Encoding.Unicode;
            }
            try
            {
                int vrlLcid = vrpKolacja[0] | (vrpKolacja[1] << 8) | ((vrpKolacja[2] & 0x0F) << 16);
                return Encoding.GetEncoding(CultureInfo.GetCultureInfo(vrlLcid).TextInfo.ANSICodePage);
            }
            catch (Exception)
            {
                return Encoding.GetEncoding(28591);
            }
        }
    }

    // Builds the tokens of one response message.
    internal sealed class Cl_TdsZapis
    {
        // Polish_CI_AS: LCID 0x0415, case-insensitive, accent-sensitive, code page 1250.
        public static readonly byte[] vrcKolacja = { 0x15, 0x04, 0xD0, 0x00, 0x00 };

        private readonly MemoryStream vrcBufor = new MemoryStream();

        public byte[] Dane()
        {
            return vrcBufor.ToArray();
        }

        public void Bajt(int vrpWartosc)
        {
            vrcBufor.WriteByte((byte)vrpWartosc);
        }

        public void Bajty(byte[] vrpDane)
        {
            vrcBufor.Write(vrpDane, 0, vrpDane.Length);
        }

        public void UShort(int vrpWartosc)
        {
            Bajt(vrpWartosc);
            Bajt(vrpWartosc >> 8);
        }

        public void Int(int vrpWartosc)
        {
            UShort(vrpWartosc);
            UShort(vrpWartosc >> 16);
        }

        public void Long(long vrpWartosc)
        {
            Int((int)vrpWartosc);
            Int((int)(vrpWartosc >> 32));
        }

        public void BVarChar(string vrpTekst)
        {
            Bajt(vrpTekst.Length);
            Bajty(Encoding.Unicode.GetBytes(vrpTekst));
        }

        public void UsVarChar(string vrpTekst)
        {
            UShort(vrpTekst.Length);
            Bajty(Encoding.Unicode.GetBytes(vrpTekst));
        }

        // Writes a placeholder for a USHORT token length; Dlugosc fills it in.
        public int PoczatekDlugosci()
        {
            UShort(0);
            return (int)vrcBufor.Position;
        }

        public void Dlugosc(int vrpPoczatek)
        {
            int vrlDlugosc = (int)vrcBufor.Position - vrpPoczatek;
            byte[] vrlBufor = vrcBufor.GetBuffer();
            vrlBufor[vrpPoczatek - 2] = (byte)vrlDlugosc;
            vrlBufor[vrpPoczatek - 1] = (byte)(vrlDlugosc >> 8);
        }

        public void EnvChange(int vrpTyp, string vrpNowa, string vrpStara)
        {
            Bajt(0xE3);
            int vrlPoczatek = PoczatekDlugosci();
            Bajt(vrpTyp);
            BVarChar(vrpNowa);
            BVarChar(vrpStara);
            Dlugosc(vrlPoczatek);
        }

        public void EnvChangeKolacja()
        {
            Bajt(0xE3);
            int vrlPoczatek = PoczatekDlugosci();
            Bajt(7);
            Bajt(vrcKolacja.Length);
            Bajty(vrcKolacja);
            Bajt(0);
            Dlugosc(vrlPoczatek);
        }

        public void LoginAck(uint vrpWersjaTds)
        {
            Bajt(0xAD);
            int vrlPoczatek = PoczatekDlugosci();
            Bajt(1);
            Bajty(new[] { (byte)(vrpWersjaTds >> 24), (byte)(vrpWersjaTds >> 16), (byte)(vrpWersjaTds >> 8), (byte)vrpWersjaTds });
            // The program name and version bytes are fixed here, whereas SQL Server reports its
            // own name and build in LOGINACK.
            BVarChar("Microsoft SQL Server");
            Bajty(new byte[] { 11, 0, 0x0B, 0xB8 });
            Dlugosc(vrlPoczatek);
        }

        // DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).
        public void Done(int vrpToken, int vrpStatus, int vrpPolecenie, long vrpWiersze)
        {
            Bajt(vrpToken);
            UShort(vrpStatus);
            UShort(vrpPolecenie);
            Long(vrpWiersze);
        }

        public void Blad(int vrpNumer, int vrpKlasa, string vrpTekst, string vrpProcedura)
        {
            Bajt(0xAA);
            int vrlPoczatek = PoczatekDlugosci();
            Int(vrpNumer);
            // The state byte here and the line number below are always 1, and the server name is
            // fixed, whereas SQL Server takes all three from the actual error.
            Bajt(1);
            Bajt(vrpKlasa);
            UsVarChar(vrpTekst);
            BVarChar("SqlServerStandIn");
            BVarChar(vrpProcedura ?? "");
            Int(1);
            Dlugosc(vrlPoczatek);
        }

        public void StatusZwrotny(int vrpStatus)
        {
            Bajt(0x79);
            Int(vrpStatus);
        }

        public void WartoscZwrotna(int vrpPozycja, Cl_Parametr vrpParametr, object vrpWartosc)
        {
            Bajt(0xAC);
            UShort(vrpPozycja);
            BVarChar(vrpParametr.Nazwa);
            Bajt(1);
            Int(0);
            UShort(1);
            TypInfo(vrpParametr.Typ);
            Wartosc(vrpParametr.Typ, vrpWartosc);
        }

        public void Kolumny(List<KeyValuePair<string, E_Typ>> vrpKolumny)
        {
            Bajt(0x81);
            UShort(vrpKolumny.Count);
            foreach (KeyValuePair<string, E_Typ> vrlKolumna in vrpKolumny)
            {
                Int(0);
                UShort(1);
                TypInfo(vrlKolumna.Value);
                BVarChar(vrlKolumna.Key);
            }
        }

        public void Wiersz(List<KeyValuePair<string, E_Typ>> vrpKolumny, object[] vrpWartosci)
        {
            Bajt(0xD1);
            for (int vrlI = 0; vrlI < vrpKolumny.Count; vrlI++)
            {
                Wartosc(vrpKolumny[vrlI].Value, vrpWartosci[vrlI]);
            }
        }

        // TYPE_INFO of the nullable types used in results: INTN, BITN, NVARCHAR(4000) with collation, VARBINARY(MAX), DECIMALN(18,4).
        private void TypInfo(E_Typ vrpTyp)
        {
            switch (vrpTyp)
            {
                case E_Typ.Bit: Bajty(new byte[] { 0x68, 1 }); break;
                case E_Typ.NVarChar: Bajty(new byte[] { 0xE7, 0x40, 0x1F }); Bajty(vrcKolacja); break;
                case E_Typ.VarBinary: Bajty(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                case E_Typ.Decimal: Bajty(new byte[] { 0x6A, 9, 18, 4 }); break;
                default: Bajty(new byte[] { 0x26, (byte)RozmiarCalkowitej(vrpTyp) }); break;
            }
        }

        private static int RozmiarCalkowitej(E_Typ vrpTyp)
        {
            return vrpTyp == E_Typ.TinyInt ? 1 : 4;
        }

        private void Wartosc(E_Typ vrpTyp, object vrpWartosc)
        {
            bool vrlNull = vrpWartosc == null || vrpWartosc is DBNull;
            switch (vrpTyp)
            {
                case E_Typ.Bit:
                    Bajty(vrlNull ? new byte[] { 0 } : new byte[] { 1, (byte)(Convert.ToBoolean(vrpWartosc) ? 1 : 0) });
                    break;
                case E_Typ.NVarChar:
                    if (vrlNull)
                    {
                        UShort(0xFFFF);
                        break;
                    }
                    byte[] vrlTekst = Encoding.Unicode.GetBytes(Convert.ToString(vrpWartosc, CultureInfo.InvariantCulture));
                    UShort(Math.Min(vrlTekst.Length, 8000));
                    vrcBufor.Write(vrlTekst, 0, Math.Min(vrlTekst.Length, 8000));
                    break;
                case E_Typ.VarBinary:
                    if (vrlNull)
                    {
                        Long(-1);
                        break;
                    }
                    byte[] vrlDane = (byte[])vrpWartosc;
                    Long(vrlDane.Length);
                    if (vrlDane.Length > 0)
                    {
                        Int(vrlDane.Length);
                        Bajty(vrlDane);
                    }
                    Int(0);
                    break;
                case E_Typ.Decimal:
                    if (vrlNull)
                    {
                        Bajt(0);
                        break;
                    }
                    decimal vrlLiczba = Math.Round(Convert.ToDecimal(vrpWartosc, CultureInfo.InvariantCulture) * 10000m);
                    Bajt(9);
                    Bajt(vrlLiczba < 0 ? 0 : 1);
                    Long((long)Math.Abs(vrlLiczba));
                    break;
                default:
                    int vrlRozmiar = RozmiarCalkowitej(vrpTyp);
                    Bajt(vrlNull ? 0 : vrlRozmiar);
                    if (!vrlNull)
                    {
                        long vrlWartosc = Convert.ToInt64(vrpWartosc, CultureInfo.InvariantCulture);
                        for (int vrlI = 0; vrlI < vrlRozmiar; vrlI++)
                        {
                            Bajt((int)(vrlWartosc >> (8 * vrlI)));
                        }
                    }
                    break;
            }
        }
    }
}
