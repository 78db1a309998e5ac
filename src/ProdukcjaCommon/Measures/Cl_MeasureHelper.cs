/*
 * Returns the Converter of the first loaded unit whose UoM equals vrpMeasure exactly, with case
 * counting. For example, Type 2 with Converter 1000 gives 1000, while a Type 1 unit or no match
 * gives 1.
 */
using ProductionCommon.Measures.Business;
using ProductionCommon.Measures.Entity;
using ProductionCommon.Measures.Utilities;
using System.Linq;

namespace ProductionCommon.Measures
{
    public class Cl_MeasureHelper
    {
        public decimal GetMeasureRatio(int vrpProductId, string vrpMeasure)
        {
            decimal vpvConverter = decimal.One;

            ClE_Measure vpvUnitOfMeasure = ClM_Measure.UnitOfMeasureLoad(elmeTia.Utilities.Cl_Connection.ConnectionString, 0, vrpProductId).FirstOrDefault(x => x.UoM == vrpMeasure);

            if (vpvUnitOfMeasure != null && vpvUnitOfMeasure.Type != (int)E_MeasureType.Primary)
            {
                vpvConverter = vpvUnitOfMeasure.Converter;
            }
            return vpvConverter;
        }
    }
}
