/*
 * Fills the library's static settings from the application config before the first form is built.
 * It sets, in order, the "Produkcja" connection string, the desktop flag, the user from
 * UzytkownikId and UzytkownikNazwa, and the license.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using elmeTia.Utilities;

namespace ProductionCommon.Example
{
    // Krótki przykład: robi to, co robi program ładujący bibliotekę, i otwiera jeden ekran modułu.
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Cl_Connection.ConnectionString = ConfigurationManager.ConnectionStrings["Produkcja"].ConnectionString;
            Cl_ProgramProperties.IsDesktopApplication = true;
            // int.Parse throws if UzytkownikId is missing or is not a whole number.
            Cl_ProgramProperties.User = new Cl_User
            {
                Id = int.Parse(ConfigurationManager.AppSettings["UzytkownikId"]),
                FullName = ConfigurationManager.AppSettings["UzytkownikNazwa"]
            };
            Cl_Common.Common.CurrentLicense = new Cl_SubiektLicense();

            Application.EnableVisualStyles();
            Application.Run(new Frm_Przyklad());
        }
    }
}
