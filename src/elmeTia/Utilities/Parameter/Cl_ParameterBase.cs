/*
 * Gives a program's parameters by name. Subclasses register defaults in Init. Each indexer read
 * runs sp_sys_ParameterLoad for the stored program id and converts the first matching value to the
 * default's type, or falls back to the default. Nothing is cached between reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using elmeTia.Utilities.Parameter.Utilities;
using elmeTia.Utilities.Utilities;

namespace elmeTia.Utilities.Parameter
{
    public abstract class Cl_ParameterBase
    {
        private readonly int vrcProgramId;
        /// <summary>
        /// Built before any constructor body, so it exists when the constructor calls Init. Init, a
        /// virtual call from the base constructor, runs before the subclass constructor body.
        /// </summary>
        private readonly Dictionary<string, object> vrcDomyslne = new Dictionary<string, object>();

        protected Cl_ParameterBase(I_LicenseDetails vrpLicense)
            : this(vrpLicense.ProgramId) { }

        protected Cl_ParameterBase(int vrpProgramId)
        {
            vrcProgramId = vrpProgramId;
            Init();
        }

        protected abstract void Init();

        protected void InitParamWithDescription(string vrpName, string vrpDescription, object vrpDefault, E_DefaultValueType vrpType)
        {
            // Uses indexer assignment, so registering a name twice keeps the later default instead
            // of throwing.
            vrcDomyslne[vrpName] = vrpDefault;
        }

        protected void InitAllowNullParam(string vrpName, string vrpDescription, E_DefaultValueType vrpType)
        {
            InitParamWithDescription(vrpName, vrpDescription, null, vrpType);
        }

        // Wartość zapisana w bazie dla programu, a gdy jej nie ma - domyślna z Init().
        public object this[string vrpName]
        {
            get
            {
                object vrlDomyslna;
                // An unregistered name leaves the default null, so a stored value comes back as
                // raw text.
                vrcDomyslne.TryGetValue(vrpName, out vrlDomyslna);

                string vrlWartosc = Pobierz(vrpName);
                if (vrlWartosc == null)
                    return vrlDomyslna;
                if (vrlDomyslna == null)
                    return vrlWartosc;
                // An int default of 10 with stored "25" gives int 25. A decimal default with
                // stored "2.5" gives 2.5 under any culture. Text that does not parse as that type
                // throws.
                return Convert.ChangeType(vrlWartosc, vrlDomyslna.GetType(), CultureInfo.InvariantCulture);
            }
        }

        private string Pobierz(string vrpName)
        {
            using (SqlConnection vrlConnection = new SqlConnection(Cl_Connection.ConnectionString))
            using (SqlCommand vrlCommand = new SqlCommand("sp_sys_ParameterLoad", vrlConnection))
            {
                vrlCommand.CommandType = CommandType.StoredProcedure;
                vrlCommand.Parameters.Add("@prid", SqlDbType.Int).Value = vrcProgramId;
                vrlConnection.Open();

                using (SqlDataReader vrlReader = vrlCommand.ExecuteReader())
                {
                    while (vrlReader.Read())
                    {
                        // The name match is ordinal and case-sensitive; a NULL value counts as
                        // missing, so the default is returned.
                        if (vrlReader.GetString(0) == vrpName)
                            return vrlReader.IsDBNull(1) ? null : vrlReader.GetString(1);
                    }
                }
            }
            return null;
        }
    }
}
