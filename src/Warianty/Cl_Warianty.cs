/*
 * Fixes two variant-type values; the default enum value 0 matches neither member.
 */
namespace elmeTia.Warianty
{
    public enum WariantTyp
    {
        Publiczny = 2,

        Prywatny = 1
    }
}
