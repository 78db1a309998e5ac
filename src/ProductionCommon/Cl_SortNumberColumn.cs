/*
 * Gives chosen grid columns a custom sort for numbers split by a separator, '/' by default.
 * Registering a column hooks the view's CustomColumnSort event and switches the column to custom
 * sort mode. The handler then compares the two cell texts part by part through CompareRowsBase,
 * which subclasses can override. A tie is left unhandled, so the grid falls back to its own
 * comparison.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProductionCommon
{
    public class Cl_SortNumberColumn
    {
        /// <summary>
        /// Maps each registered column to its view, so the handler sorts only columns registered
        /// with this instance.
        /// </summary>
        private readonly Dictionary<GridColumn, GridView> vrsNumberColumns = new Dictionary<GridColumn, GridView>();
        private readonly char vrcSplitChar = '/';

        public Cl_SortNumberColumn(GridView vrpGridView, GridColumn vrpNumberColumn)
        {
            CreateSortNumberColumn(vrpGridView, vrpNumberColumn);
        }

        public Cl_SortNumberColumn(GridView vrpGridView, GridColumn vrpNumberColumn, char vrpSplitChar)
            : this(vrpGridView, vrpNumberColumn)
        {
            // Runs after the chained constructor has registered the column, but the handler reads
            // this field at sort time, so the given separator still applies.
            vrcSplitChar = vrpSplitChar;
        }

        protected void CreateSortNumberColumn(GridView vrpGridView, GridColumn vrpNumberColumn)
        {
            // Keeps a column from being registered twice, and keeps the handler from being
            // subscribed twice.
            if (!vrsNumberColumns.ContainsKey(vrpNumberColumn))
            {
                vrpGridView.CustomColumnSort += vrpGridView_CustomColumnSort;
                vrpNumberColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                vrsNumberColumns.Add(vrpNumberColumn, vrpGridView);
            }
        }

        protected virtual int CompareRowsBase(string vrpFirstValue, string vrpSecondValue, char vrpSplitChar)
        {
            // Whenever "ZK" appears anywhere in the text, the first three characters are dropped,
            // whatever they are.
            if (vrpFirstValue.Contains("ZK"))
                vrpFirstValue = vrpFirstValue.Remove(0, 3);
            if (vrpSecondValue.Contains("ZK"))
                vrpSecondValue = vrpSecondValue.Remove(0, 3);

            string[] vrlFirsParts = vrpFirstValue.Split(vrpSplitChar);
            string[] vrlSecondParts = vrpSecondValue.Split(vrpSplitChar);

            int vrlResult = 0;

            // Values with more parts sort after those with fewer. The difference divided by its
            // absolute value gives 1 or -1; for example, 3 parts against 2 gives 1/1 = 1.
            if (vrlFirsParts.Length != vrlSecondParts.Length)
                vrlResult = (vrlFirsParts.Length - vrlSecondParts.Length) / Math.Abs(vrlFirsParts.Length - vrlSecondParts.Length);
            else
            {
                // Compares from the last part backwards, so the last part weighs most. "5/2023"
                // against "12/2023" ties on 2023, then 5 against 12 gives -1. Parts that do not
                // both parse as integers are skipped.
                for (int i = vrlFirsParts.Length - 1; i >= 0; i--)
                {
                    int vrlFirst = 0;
                    int vrlSecond = 0;

                    if (int.TryParse(vrlFirsParts[i], out vrlFirst) && int.TryParse(vrlSecondParts[i], out vrlSecond))
                    {
                        if (vrlFirst - vrlSecond != 0)
                            vrlResult = (vrlFirst - vrlSecond) / Math.Abs(vrlFirst - vrlSecond);

                        // Stops at the first nonzero sign; a zero result after all parts means the
                        // values tie.
                        if (vrlResult != 0 || i == 0)
                            break;
                    }
                }
            }

            return vrlResult;
        }

        private void vrpGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            GridView vrlGrid = sender as GridView;
            if (vrlGrid != null && vrsNumberColumns.Where(g => g.Value == vrlGrid).Any(c => c.Key == e.Column))
            {
                string vrlFirstNumber = e.Value1.ToString();
                string vrlSecondNumber = e.Value2.ToString();

                int vrlResult = CompareRowsBase(vrlFirstNumber, vrlSecondNumber, vrcSplitChar);

                e.Result = vrlResult;

                // Leaving Handled false on a tie lets the grid apply its default comparison.
                if (vrlResult != 0)
                    e.Handled = true;
            }
        }
    }
}
