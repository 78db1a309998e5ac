/*
 * Same shape as ClP_Wariant: forwards the view to ClP_BaseForm and supplies Cl_Common.Common from
 * GetCommon, nothing more.
 */
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Utilities;

namespace ProductionCommon.Warianty.Presenter
{
    public class ClP_WariantLista : ClP_BaseForm
    {
        public ClP_WariantLista(I_BaseForm vrpView) : base(vrpView) { }

        protected override I_Common GetCommon()
        {
            return Cl_Common.Common;
        }
    }
}
