/*
 * Presenter that passes its view to ClP_BaseForm and answers GetCommon with the static
 * Cl_Common.Common object, adding no other behaviour.
 */
using elmeTia.Controls.BaseForms.Presenter;
using elmeTia.Controls.BaseForms.Interface;
using System.Windows.Forms;
using elmeTia.Utilities;

namespace ProductionCommon.Warianty.Presenter
{
    public class ClP_Wariant : ClP_BaseForm
    {
        public ClP_Wariant(I_BaseForm vrpView) : base(vrpView) { }

        protected override I_Common GetCommon()
        {
            return Cl_Common.Common;
        }
    }
}
