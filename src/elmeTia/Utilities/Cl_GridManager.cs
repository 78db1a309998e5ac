/*
 * Prints or exports a grid. With true it opens the grid's print preview and returns. With false it
 * asks for a CSV path, proposing the grid's Name plus ".csv" (grcZlecenia gives grcZlecenia.csv),
 * and writes the file only when the dialog answers OK.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace elmeTia.Utilities
{
    public static class Cl_GridManager
    {
        public static void Export(GridControl vrpGrid, bool vrpWydruk)
        {
            if (vrpWydruk)
            {
                vrpGrid.ShowPrintPreview();
                return;
            }

            using (SaveFileDialog vrlDialog = new SaveFileDialog())
            {
                vrlDialog.Filter = "Plik CSV (*.csv)|*.csv";
                vrlDialog.FileName = vrpGrid.Name + ".csv";
                if (vrlDialog.ShowDialog() == DialogResult.OK)
                {
                    vrpGrid.ExportToCsv(vrlDialog.FileName);
                }
            }
        }
    }
}
