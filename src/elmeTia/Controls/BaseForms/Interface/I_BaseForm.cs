/*
 * Marker interface with no members; ClP_BaseForm keeps its form only as this type.
 */
namespace elmeTia.Controls.BaseForms.Interface
{
    public interface I_BaseForm
    {
    }
}
