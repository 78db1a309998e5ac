// Stand-in for the add-on's SQL Server database: one client connection (TDS packets, PRELOGIN, LOGIN7, RPC).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    internal sealed class Cl_TdsPolaczenie
    {
        private readonly TcpClient vrcKlient;
        private readonly Cl_Baza vrcBaza;
        private readonly int vrcSpid;
        private NetworkStream vrcStrumien;
        private int vrcRozmiarPakietu = 4096;
        private int vrcNowyRozmiar = 4096;
        private int vrcNumerPakietu = 1;

        public Cl_TdsPolaczenie(TcpClient vrpKlient, Cl_Baza vrpBaza, int vrpSpid)
        {
            vrcKlient = vrpKlient;
            vrcBaza = vrpBaza;
            vrcSpid = vrpSpid;
        }

        public void Obsluz()
        {
            try
            {
                vrcKlient.NoDelay = true;
                vrcStrumien = vrcKlient.GetStream();
                int vrlTyp;
                byte[] vrlKomunikat;
                while ((vrlKomunikat = CzytajKomunikat(out vrlTyp)) != null)
                {
                    Cl_TdsZapis vrlOdpowiedz = new Cl_TdsZapis();
                    // Only PRELOGIN, LOGIN7 and RPC messages are answered; any other type, such as
                    // a SQL batch or an attention signal, gets an empty reply of one header-only
                    // packet here, whereas SQL Server runs the batch or acknowledges the attention
                    // with a DONE token.
                    switch (vrlTyp)
                    {
                        case 0x12:
                            PreLogin(vrlKomunikat, vrlOdpowiedz);
                            break;
                        case 0x10:
                            Login(vrlKomunikat, vrlOdpowiedz);
                            break;
                        case 0x03:
                            Rpc(vrlKomunikat, vrlOdpowiedz);
                            break;
                    }
                    Wyslij(vrlOdpowiedz.Dane());
                    vrcRozmiarPakietu = vrcNowyRozmiar;
                }
            }
            catch (IOException)
            {
            }
            catch (Exception vrlWyjatek)
            {
                Console.Error.WriteLine("connection " + vrcSpid + ": " + vrlWyjatek);
            }
            finally
            {
                vrcKlient.Close();
            }
        }

        // Joins the packets of one message up to the EOM bit; null when the client closed the connection.
        private byte[] CzytajKomunikat(out int vrpTyp)
        {
            MemoryStream vrlKomunikat = new MemoryStream();
            vrpTyp = -1;
            while (true)
            {
                byte[] vrlNaglowek = CzytajDokladnie(8);
                if (vrlNaglowek == null)
                {
                    return null;
                }
                if (vrpTyp < 0)
                {
                    vrpTyp = vrlNaglowek[0];
                }
                byte[] vrlDane = CzytajDokladnie(((vrlNaglowek[2] << 8) | vrlNaglowek[3]) - 8);
                if (vrlDane == null)
                {
                    return null;
                }
                vrlKomunikat.Write(vrlDane, 0, vrlDane.Length);
                if ((vrlNaglowek[1] & 0x01) != 0)
                {
                    return vrlKomunikat.ToArray();
                }
            }
        }

        private byte[] CzytajDokladnie(int vrpIle)
        {
            byte[] vrlBufor = new byte[Math.Max(vrpIle, 0)];
            int vrlPrzeczytano = 0;
            while (vrlPrzeczytano < vrlBufor.Length)
            {
                int vrlPorcja = vrcStrumien.Read(vrlBufor, vrlPrzeczytano, vrlBufor.Length - vrlPrzeczytano);
                if (vrlPorcja <= 0)
                {
                    return null;
                }
                vrlPrzeczytano += vrlPorcja;
            }
            return vrlBufor;
        }

        // Sends one response message as packets of type 4 no larger than the negotiated packet size.
        private void Wyslij(byte[] vrpDane)
        {
            int vrlNaPakiet = vrcRozmiarPakietu - 8;
            int vrlPozycja = 0;
            MemoryStream vrlWyjscie = new MemoryStream();
            do
            {
                int vrlIle = Math.Min(vrlNaPakiet, vrpDane.Length - vrlPozycja);
                bool vrlOstatni = vrlPozycja + vrlIle >= vrpDane.Length;
                int vrlDlugosc = vrlIle + 8;
                byte[] vrlNaglowek = { 0x04, (byte)(vrlOstatni ? 1 : 0), (byte)(vrlDlugosc >> 8), (byte)vrlDlugosc, (byte)(vrcSpid >> 8), (byte)vrcSpid, (byte)vrcNumerPakietu, 0 };
                vrcNumerPakietu = (vrcNumerPakietu + 1) & 0xFF;
                vrlWyjscie.Write(vrlNaglowek, 0, 8);
                vrlWyjscie.Write(vrpDane, vrlPozycja, vrlIle);
                vrlPozycja += vrlIle;
            }
            while (vrlPozycja < vrpDane.Length);
            vrlWyjscie.WriteTo(vrcStrumien);
            vrcStrumien.Flush();
        }

        // PRELOGIN reply: VERSION, ENCRYPTION = ENCRYPT_NOT_SUP (no TLS), INSTOPT, THREADID, MARS off, FEDAUTHREQUIRED if asked.
        private static void PreLogin(byte[] vrpKomunikat, Cl_TdsZapis vrpOdpowiedz)
        {
            int vrlIle = 5;
            for (int vrlI = 0; vrlI + 5 <= vrpKomunikat.Length && vrpKomunikat[vrlI] != 0xFF; vrlI += 5)
            {
                vrlIle = vrpKomunikat[vrlI] == 6 ? 6 : vrlIle;
            }
            byte[][] vrlOpcje = { new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 }, new byte[] { 0 } };
            int vrlPrzesuniecie = vrlIle * 5 + 1;
            for (int vrlI = 0; vrlI < vrlIle; vrlI++)
            {
                vrpOdpowiedz.Bajty(new[] { (byte)(vrlI == 5 ? 6 : vrlI), (byte)0, (byte)vrlPrzesuniecie, (byte)0, (byte)vrlOpcje[vrlI].Length });
                vrlPrzesuniecie += vrlOpcje[vrlI].Length;
            }
            vrpOdpowiedz.Bajt(0xFF);
            for (int vrlI = 0; vrlI < vrlIle; vrlI++)
            {
                vrpOdpowiedz.Bajty(vrlOpcje[vrlI]);
            }
        }

        // LOGIN7: any user and password; answers ENVCHANGEs (database, collation, packet size), LOGINACK, DONE.
        private void Login(byte[] vrpKomunikat, Cl_TdsZapis vrpOdpowiedz)
        {
            uint vrlWersja = BitConverter.ToUInt32(vrpKomunikat, 4);
            int vrlRozmiar = BitConverter.ToInt32(vrpKomunikat, 8);
            int vrlPoczatekBazy = BitConverter.ToUInt16(vrpKomunikat, 68);
            int vrlZnakowBazy = BitConverter.ToUInt16(vrpKomunikat, 70);
            string vrlBaza = Encoding.Unicode.GetString(vrpKomunikat, vrlPoczatekBazy, vrlZnakowBazy * 2);
            // An empty database name falls back to master here, whereas SQL Server uses the
            // login's default database.
            if (vrlBaza.Length == 0)
            {
                vrlBaza = "master";
            }
            if (vrlWersja < 0x72000000 || vrlWersja > 0x74000004)
            {
                vrlWersja = 0x74000004;
            }
            vrlRozmiar = vrlRozmiar <= 0 ? 4096 : Math.Max(512, Math.Min(32767, vrlRozmiar));
            vrpOdpowiedz.EnvChange(1, vrlBaza, "master");
            vrpOdpowiedz.EnvChangeKolacja();
            vrpOdpowiedz.LoginAck(vrlWersja);
            vrpOdpowiedz.EnvChange(4, vrlRozmiar.ToString(CultureInfo.InvariantCulture), "4096");
            vrpOdpowiedz.Done(0xFD, 0, 0, 0);
            vrcNowyRozmiar = vrlRozmiar;
        }

        // RPC request: ALL_HEADERS, procedure name, option flags, parameters.
        private void Rpc(byte[] vrpKomunikat, Cl_TdsZapis vrpOdpowiedz)
        {
            Cl_TdsOdczyt vrlOdczyt = new Cl_TdsOdczyt(vrpKomunikat);
            string vrlNazwa = null;
            List<Cl_Parametr> vrlParametry = new List<Cl_Parametr>();
            try
            {
                // ALL_HEADERS is skipped by its total length, so the transaction descriptor in it
                // is ignored here, while SQL Server uses it to run the call inside the client's
                // transaction.
                vrlOdczyt.Pozycja = vrlOdczyt.Int();
                // A name length of 0xFFFF, which in TDS precedes a numeric procedure id instead of
                // a name, is taken here as a text length.
                vrlNazwa = vrlOdczyt.Tekst(vrlOdczyt.UShort());
                // The option flags are read and not applied, unlike SQL Server, which acts on
                // them.
                vrlOdczyt.UShort();
                while (vrlOdczyt.Pozycja < vrpKomunikat.Length)
                {
                    vrlParametry.Add(vrlOdczyt.Parametr());
                }
            }
            catch (Exception vrlWyjatek)
            {
                vrpOdpowiedz.Blad(8009, 16, vrlWyjatek.Message, vrlNazwa);
                vrpOdpowiedz.Done(0xFE, 0x02, 0, 0);
                return;
            }
            Wykonaj(vrlNazwa, vrlParametry, vrpOdpowiedz);
        }

        private void Wykonaj(string vrpNazwa, List<Cl_Parametr> vrpParametry, Cl_TdsZapis vrpOdpowiedz)
        {
            Cl_Wynik vrlWynik;
            try
            {
                vrlWynik = vrcBaza.Wykonaj(vrpNazwa, vrpParametry);
            }
            catch (Exception vrlWyjatek)
            {
                Cl_BladSql vrlBlad = vrlWyjatek as Cl_BladSql;
                vrpOdpowiedz.Blad(vrlBlad != null ? vrlBlad.Numer : 50000, 16, vrlWyjatek.Message, vrpNazwa);
                vrpOdpowiedz.Done(0xFE, 0x02, 0, 0);
                return;
            }
            if (vrlWynik.Kolumny.Count > 0)
            {
                vrpOdpowiedz.Kolumny(vrlWynik.Kolumny);
                foreach (object[] vrlWiersz in vrlWynik.Wiersze)
                {
                    vrpOdpowiedz.Wiersz(vrlWynik.Kolumny, vrlWiersz);
                }
                vrpOdpowiedz.Done(0xFF, 0x11, 0xC1, vrlWynik.Wiersze.Count);
            }
            vrpOdpowiedz.StatusZwrotny(0);
            for (int vrlI = 0; vrlI < vrpParametry.Count; vrlI++)
            {
                Cl_Parametr vrlPar = vrpParametry[vrlI];
                if ((vrlPar.Status & 1) != 0)
                {
                    object vrlWartosc;
                    if (!vrlWynik.Wyjscie.TryGetValue(Cl_Baza.Klucz(vrlPar.Nazwa), out vrlWartosc))
                    {
                        vrlWartosc = vrlPar.Wartosc;
                    }
                    vrpOdpowiedz.WartoscZwrotna(vrlI, vrlPar, vrlWartosc);
                }
            }
            vrpOdpowiedz.Done(0xFE, 0, 0xE0, 0);
        }
    }
}
