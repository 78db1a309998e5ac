/*
 * Supplies the Subiekt program name and license details: the license name, program id 26, the SQL
 * script names and the Subiekt system type. It mirrors the Navireo pair with the same program
 * name, id and script list; only the license name and system type differ.
 */
namespace ProductionCommon
{
    public class Cl_SubiektComponentDescription
    {
        public static string ProgramName { get { return "inDodatki - Produkcja (start)"; } }
    }

    public class Cl_SubiektLicense : elmeTia.Utilities.Utilities.I_LicenseDetails
    {
        public string LicenseName
        {
            get { return "inProdukcjaStart"; }
        }

        public int ProgramId
        {
            get { return 26; }
        }

        public System.Collections.Generic.IEnumerable<string> Scripts
        {
            get
            {
                // A new list with the same eleven names is built on every read.
                return new System.Collections.Generic.List<string>
                {
                    "KontrahentS.sql",
                    "TowarS.sql",
                    "inProdukcjaTypesS.sql",
                    "inProdukcjaTS.sql",
                    "inProdukcjaFS.sql",
                    "inProdukcjaWS.sql",
                    "inProdukcjaInsertS.sql",
                    "inProdukcjaSPS.sql",
                    "inProdukcjaTRS.sql",
                    "ProductionOrdersS.sql",
                    "ReportsS.sql"
                };
            }
        }

        public elmeTia.Utilities.MultiSystem.Utilities.E_SystemType System
        {
            get { return elmeTia.Utilities.MultiSystem.Utilities.E_SystemType.Subiekt; }
        }
    }
}
