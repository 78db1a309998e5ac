/*
 * Abstract presenter that keeps the form passed at construction in View; subclasses supply shared
 * program data through GetCommon.
 */
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Utilities;

namespace elmeTia.Controls.BaseForms.Presenter
{
    public abstract class ClP_BaseForm
    {
        protected ClP_BaseForm(I_BaseForm vrpView)
        {
            View = vrpView;
        }

        public I_BaseForm View { get; private set; }

        protected abstract I_Common GetCommon();
    }
}
