/*
 * Value kind given when a parameter is registered; DatabaseOnly is its one member.
 */
namespace elmeTia.Utilities.Parameter.Utilities
{
    public enum E_DefaultValueType
    {
        DatabaseOnly
    }
}
