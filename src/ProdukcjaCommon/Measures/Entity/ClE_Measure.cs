/*
 * Holds one unit row; MeasureType casts the raw Type integer unchecked, so values other than 1 or
 * 2 pass through unnamed.
 */
using ProductionCommon.Measures.Utilities;

namespace ProductionCommon.Measures.Entity
{
    public class ClE_Measure
    {
        internal int Type { set; get; }

        public int Id { set; get; }

        public string UoM { set; get; }

        public decimal Converter { set; get; }

        public E_MeasureType MeasureType
        {
            get
            {
                return (E_MeasureType)Type;
            }
        }
    }
}
