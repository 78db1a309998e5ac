/*
 * Declares a bool parameter-change check and a panel reload to implement.
 */
namespace ProductionCommon
{
    public interface I_ReloadForm
    {
        bool ParameterChanged();

        void ReloadPanel();
    }
}
