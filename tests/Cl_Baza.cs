using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using elmeTia.Utilities;

namespace ProductionCommon.Tests
{
    // Część programu ładującego bibliotekę: zastępnik SQL Servera na wolnym porcie z własnym plikiem danych,
    // połączenie, użytkownik i licencja ustawione tak, jak robi to program.
    public sealed class Cl_Baza : IDisposable
    {
        private readonly Process vrcProces;
        private readonly string vrcKatalog;

        public Cl_Baza(string vrpDane = "<Baza />")
        {
            vrcKatalog = Path.Combine(Path.GetTempPath(), "pc-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(vrcKatalog);
            PlikDanych = Path.Combine(vrcKatalog, "dane.xml");
            File.WriteAllText(PlikDanych, vrpDane);

            TcpListener vrlListener = new TcpListener(IPAddress.Loopback, 0);
            vrlListener.Start();
            int vrlPort = ((IPEndPoint)vrlListener.LocalEndpoint).Port;
            vrlListener.Stop();

            string vrlExe = Path.Combine(Path.GetDirectoryName(typeof(Cl_Baza).Assembly.Location), "SqlServerStandIn.exe");
            vrcProces = Process.Start(new ProcessStartInfo("mono", "\"" + vrlExe + "\" " + vrlPort + " \"" + PlikDanych + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            vrcProces.StandardOutput.ReadLine();

            Cl_Connection.ConnectionString = "Data Source=127.0.0.1," + vrlPort + ";Initial Catalog=Produkcja;User ID=sa;Password=x";
            Cl_ProgramProperties.IsDesktopApplication = true;
            Cl_ProgramProperties.User = new Cl_User { Id = 1, FullName = "Jan Kowalski" };
            Cl_Common.Common.CurrentLicense = new Cl_SubiektLicense();
        }

        public string PlikDanych { get; private set; }

        // Od tej chwili zastępnik nie zapisze pliku danych: pisze przez plik ".tmp", a w jego miejscu stoi katalog.
        public void ZablokujZapis()
        {
            Directory.CreateDirectory(PlikDanych + ".tmp");
        }

        public void Dispose()
        {
            // Pooled connections are closed first so none keeps a socket open to the process about
            // to be killed.
            SqlConnection.ClearAllPools();
            if (!vrcProces.HasExited)
                vrcProces.Kill();
            vrcProces.WaitForExit();
            // The recursive delete also removes the ".tmp" folder created by ZablokujZapis.
            Directory.Delete(vrcKatalog, true);
        }
    }
}
