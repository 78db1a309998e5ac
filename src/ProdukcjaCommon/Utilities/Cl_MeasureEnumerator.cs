/*
 * Names the raw Type values 1 and 2 read for each unit.
 */
namespace ProductionCommon.Measures.Utilities
{
    public enum E_MeasureType
    {
        Primary = 1,
        Additional = 2
    }
}
