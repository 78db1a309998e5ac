/*
 * An XtraForm subclass that adds nothing of its own.
 */
using DevExpress.XtraEditors;

namespace elmeTia.Controls.Loader.View
{
    public class Frm_Loader : XtraForm
    {
    }
}
