/*
 * Checks that parameters are read from the Parametr rows under prid 26 in the XML given to
 * Cl_Baza, and that absent ones fall back to a default.
 */
using Xunit;

namespace ProductionCommon.Tests
{
    public class Cl_ParametersTest
    {
        [Fact]
        public void ParametrZBazyAlboDomyslnyZInit()
        {
            using (new Cl_Baza("<Baza>"
                + "<Parametr prid=\"26\" nazwa=\"pa_DecimalSpaces\" wartosc=\"4\" />"
                + "<Parametr prid=\"26\" nazwa=\"pa_LinkOrders\" wartosc=\"True\" />"
                + "<Parametr prid=\"27\" nazwa=\"pa_OrderListVisibleDays\" wartosc=\"30\" />"
                + "</Baza>"))
            {
                Cl_Parameters vrlParametry = Cl_Common.Parameters;

                Assert.Equal(4, vrlParametry.GetIntegerParameter(Cl_ParameterName.cncDecimalSpaces));
                Assert.True(vrlParametry.GetBooleanParameter(Cl_ParameterName.cncLinkOrders));
                // The XML holds 30 for this name only under prid 27, so the expected 7 is the
                // default and not that row.
                Assert.Equal(7, vrlParametry.GetIntegerParameter(Cl_ParameterName.cncOrderListVisibleDays));
                // No row names this parameter at all, so true is expected from the default.
                Assert.True(vrlParametry.GetBooleanParameter(Cl_ParameterName.cncShowDocumentWithErrors));
            }
        }
    }
}
