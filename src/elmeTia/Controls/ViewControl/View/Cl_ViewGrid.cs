/*
 * A GridControl with four plain settable properties and no logic; UC_Zlecenia sets ProgramId.
 */
using DevExpress.XtraGrid;

namespace elmeTia.Controls.ViewControl.View
{
    public class Cl_ViewGrid : GridControl
    {
        public bool IsControlDisposed { get; set; }

        public bool IsRestored { get; set; }

        public int ProgramId { get; set; }

        public bool SaveAs { get; set; }
    }
}
