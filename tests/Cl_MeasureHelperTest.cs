/*
 * Checks the conversion ratio of one item's units against the JednostkaMiary rows given as XML to
 * Cl_Baza, which stays in effect for the using block.
 */
using ProductionCommon.Measures;
using Xunit;

namespace ProductionCommon.Tests
{
    public class Cl_MeasureHelperTest
    {
        [Fact]
        public void PrzelicznikJednostkiTowaru()
        {
            using (new Cl_Baza("<Baza>"
                + "<JednostkaMiary tw_id=\"5\" Type=\"1\" Id=\"1\" UoM=\"szt\" Converter=\"1\" />"
                + "<JednostkaMiary tw_id=\"5\" Type=\"2\" Id=\"2\" UoM=\"opak\" Converter=\"12\" />"
                + "<JednostkaMiary tw_id=\"6\" Type=\"2\" Id=\"3\" UoM=\"kg\" Converter=\"0.5\" />"
                + "</Baza>"))
            {
                Cl_MeasureHelper vrlHelper = new Cl_MeasureHelper();

                Assert.Equal(1m, vrlHelper.GetMeasureRatio(5, "szt"));
                Assert.Equal(12m, vrlHelper.GetMeasureRatio(5, "opak"));
                // The kg row belongs to tw_id 6, so item 5 has no such unit, and the expected
                // ratio is 1 rather than that row's 0.5.
                Assert.Equal(1m, vrlHelper.GetMeasureRatio(5, "kg"));
            }
        }
    }
}
