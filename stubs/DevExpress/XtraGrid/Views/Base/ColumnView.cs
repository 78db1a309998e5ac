// Stand-in for DevExpress WinForms (the grid), written on Windows Forms: not DevExpress code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int result)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
            Result = result;
        }

        public GridColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public class ColumnView : BaseView
    {
        internal readonly List<GridColumn> visibleColumns = new List<GridColumn>();
        internal readonly List<GridColumn> sortedColumns = new List<GridColumn>();
        private int[] order = new int[0];
        private PropertyDescriptorCollection props;
        private bool dirty = true;
        private bool syncing;
        private int focused = GridControl.InvalidRowHandle;
        private ColumnsCustomizationForm customizationForm;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; private set; }

        public event CustomColumnSortEventHandler CustomColumnSort;

        internal IList DataList
        {
            get { return IsMainView ? GridControl.DataList : null; }
        }

        public int RowCount
        {
            get
            {
                EnsureOrder();
                return order.Length;
            }
        }

        public int FocusedRowHandle
        {
            get
            {
                EnsureOrder();
                return focused;
            }
            set
            {
                EnsureOrder();
                int h = value;
                if (order.Length == 0)
                {
                    h = GridControl.InvalidRowHandle;
                }
                else if (h < 0)
                {
                    // This stub ignores negative handles and keeps the current focus. In
                    // DevExpress, negative handles name group rows and the new item row, and those
                    // rows can be focused.
                    h = focused;
                }
                else if (h >= order.Length)
                {
                    h = order.Length - 1;
                }
                focused = h;
                PushPosition();
                if (IsMainView)
                {
                    GridControl.MakeRowVisible(h);
                    GridControl.Invalidate();
                }
            }
        }

        // ---- data -------------------------------------------------------------------------

        internal void OnDataChanged(bool newSource)
        {
            dirty = true;
            if (newSource)
            {
                focused = 0;
            }
            if (IsMainView)
            {
                GridControl.Invalidate();
            }
        }

        internal void OnSourcePositionChanged()
        {
            if (syncing)
            {
                return;
            }
            EnsureOrder();
            FollowPosition();
            if (IsMainView)
            {
                GridControl.MakeRowVisible(focused);
                GridControl.Invalidate();
            }
        }

        private void FollowPosition()
        {
            BindingSource bs = IsMainView ? GridControl.DataSource as BindingSource : null;
            if (bs == null)
            {
                return;
            }
            int h = bs.Position >= 0 ? Array.IndexOf(order, bs.Position) : -1;
            focused = h >= 0 ? h : (order.Length > 0 ? 0 : GridControl.InvalidRowHandle);
        }

        private void PushPosition()
        {
            BindingSource bs = IsMainView ? GridControl.DataSource as BindingSource : null;
            if (bs == null || focused < 0 || focused >= order.Length || bs.Position == order[focused])
            {
                return;
            }
            syncing = true;
            try
            {
                bs.Position = order[focused];
            }
            finally
            {
                syncing = false;
            }
        }

        internal void EnsureOrder()
        {
            if (!dirty)
            {
                return;
            }
            dirty = false;
            IList list = DataList;
            props = list != null ? ListBindingHelper.GetListItemProperties(list) : null;
            int n = list != null ? list.Count : 0;
            int[] rows = Enumerable.Range(0, n).ToArray();
            if (n > 1 && sortedColumns.Count > 0)
            {
                GridColumn[] cols = sortedColumns.ToArray();
                object[][] values = cols.Select(c => rows.Select(r => ListValue(r, c)).ToArray()).ToArray();
                MergeSort(rows, new int[n], 0, n, (a, b) =>
                {
                    for (int i = 0; i < cols.Length; i++)
                    {
                        int r = CompareValues(cols[i], values[i][a], values[i][b]);
                        if (r != 0)
                        {
                            return cols[i].sortOrder == ColumnSortOrder.Descending ? -r : r;
                        }
                    }
                    return 0;
                });
            }
            order = rows;
            if (IsMainView && GridControl.DataSource is BindingSource)
            {
                FollowPosition();
                PushPosition();
            }
            else if (n == 0)
            {
                focused = GridControl.InvalidRowHandle;
            }
            else
            {
                focused = Math.Max(0, Math.Min(focused, n - 1));
            }
        }

        private static void MergeSort(int[] a, int[] tmp, int from, int to, Comparison<int> cmp)
        {
            if (to - from < 2)
            {
                return;
            }
            int mid = (from + to) / 2;
            MergeSort(a, tmp, from, mid, cmp);
            MergeSort(a, tmp, mid, to, cmp);
            int i = from, j = mid, k = from;
            while (i < mid && j < to)
            {
                tmp[k++] = cmp(a[j], a[i]) < 0 ? a[j++] : a[i++];
            }
            while (i < mid)
            {
                tmp[k++] = a[i++];
            }
            while (j < to)
            {
                tmp[k++] = a[j++];
            }
            Array.Copy(tmp, from, a, from, to - from);
        }

        private int CompareValues(GridColumn col, object v1, object v2)
        {
            int result = DefaultCompare(v1, v2);
            if (col.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(col, v1, v2, result);
                CustomColumnSort(this, e);
                if (e.Handled)
                {
                    return e.Result;
                }
            }
            return result;
        }

        internal static int DefaultCompare(object v1, object v2)
        {
            bool null1 = v1 == null || v1 is DBNull, null2 = v2 == null || v2 is DBNull;
            if (null1 || null2)
            {
                return null1 == null2 ? 0 : (null1 ? -1 : 1);
            }
            try
            {
                return Comparer.Default.Compare(v1, v2);
            }
            catch (ArgumentException)
            {
                return string.Compare(v1.ToString(), v2.ToString(), StringComparison.CurrentCulture);
            }
        }

        private object ListValue(int listIndex, GridColumn column)
        {
            IList list = DataList;
            if (list == null || props == null || column == null || listIndex < 0 || listIndex >= list.Count)
            {
                return null;
            }
            PropertyDescriptor pd = props.Find(column.FieldName, false);
            return pd != null ? pd.GetValue(list[listIndex]) : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            EnsureOrder();
            return rowHandle >= 0 && rowHandle < order.Length ? ListValue(order[rowHandle], column) : null;
        }

        internal object GetRow(int rowHandle)
        {
            EnsureOrder();
            IList list = DataList;
            return list != null && rowHandle >= 0 && rowHandle < order.Length && order[rowHandle] < list.Count ? list[order[rowHandle]] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView drv = GetRow(rowHandle) as DataRowView;
            return drv != null ? drv.Row : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            int count = RowCount;
            for (int h = Math.Max(0, startRowHandle); h < count; h++)
            {
                if (ValuesEqual(GetRowCellValue(h, column), value))
                {
                    return h;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        private static bool ValuesEqual(object cell, object value)
        {
            bool null1 = cell == null || cell is DBNull, null2 = value == null || value is DBNull;
            if (null1 || null2)
            {
                return null1 && null2;
            }
            if (cell.Equals(value))
            {
                return true;
            }
            try
            {
                return cell is IConvertible && value is IConvertible && cell.Equals(Convert.ChangeType(value, cell.GetType()));
            }
            catch (Exception)
            {
                return false;
            }
        }

        // ---- columns, sorting, layout -----------------------------------------------------

        internal void OnColumnLayoutChanged(bool resort)
        {
            if (resort)
            {
                dirty = true;
            }
            RaiseLayout();
        }

        internal void SetVisibleIndex(GridColumn column, int index)
        {
            int old = visibleColumns.IndexOf(column);
            visibleColumns.Remove(column);
            if (index >= 0)
            {
                visibleColumns.Insert(Math.Min(index, visibleColumns.Count), column);
            }
            if (old != visibleColumns.IndexOf(column))
            {
                OnColumnLayoutChanged(false);
            }
        }

        internal void SetSortOrder(GridColumn column, ColumnSortOrder sortOrder)
        {
            if (column.sortOrder == sortOrder)
            {
                return;
            }
            column.sortOrder = sortOrder;
            sortedColumns.Remove(column);
            if (sortOrder != ColumnSortOrder.None)
            {
                sortedColumns.Add(column);
            }
            OnColumnLayoutChanged(true);
        }

        internal virtual bool CanSortColumn(GridColumn column)
        {
            return column.OptionsColumn.AllowSort != DevExpress.Utils.DefaultBoolean.False;
        }

        internal void ToggleSort(GridColumn column)
        {
            ColumnSortOrder next = column.sortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridColumn c in sortedColumns.Where(c => c != column).ToList())
            {
                c.sortOrder = ColumnSortOrder.None;
                sortedColumns.Remove(c);
            }
            column.sortOrder = ColumnSortOrder.None;
            SetSortOrder(column, next);
        }

        public override void Assign(BaseView v, bool copyEvents)
        {
            // Each column copy gets only its name, field, caption, sort mode, widths, ReadOnly,
            // AllowSort, visible index and sort order; any other column setting is left at its
            // default, whereas DevExpress copies the full column set.
            ColumnView source = (ColumnView)v;
            layoutLock++;
            try
            {
                Columns.Clear();
                List<GridColumn> copies = new List<GridColumn>();
                foreach (GridColumn c in source.Columns)
                {
                    GridColumn copy = new GridColumn { Name = c.Name, FieldName = c.FieldName, Caption = c.Caption, SortMode = c.SortMode };
                    copy.MinWidth = c.MinWidth;
                    copy.Width = c.Width;
                    copy.OptionsColumn.ReadOnly = c.OptionsColumn.ReadOnly;
                    copy.OptionsColumn.AllowSort = c.OptionsColumn.AllowSort;
                    copy.VisibleIndex = c.VisibleIndex;
                    copies.Add(copy);
                }
                Columns.AddRange(copies.ToArray());
                List<GridColumn> sourceColumns = source.Columns.ToList();
                foreach (GridColumn c in source.sortedColumns)
                {
                    copies[sourceColumns.IndexOf(c)].SortOrder = c.sortOrder;
                }
                base.Assign(v, copyEvents);
            }
            finally
            {
                layoutLock--;
            }
            RaiseLayout();
        }

        internal override void WriteColumns(XmlWriter w)
        {
            w.WriteStartElement("Columns");
            foreach (GridColumn c in Columns)
            {
                w.WriteStartElement("Column");
                w.WriteAttributeString("Name", c.Name ?? "");
                w.WriteAttributeString("FieldName", c.FieldName ?? "");
                w.WriteAttributeString("Caption", c.Caption ?? "");
                w.WriteAttributeString("Visible", XmlConvert.ToString(c.Visible));
                w.WriteAttributeString("VisibleIndex", XmlConvert.ToString(c.VisibleIndex));
                w.WriteAttributeString("Width", XmlConvert.ToString(c.Width));
                w.WriteAttributeString("SortOrder", c.SortOrder.ToString());
                w.WriteAttributeString("SortIndex", XmlConvert.ToString(sortedColumns.IndexOf(c)));
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        internal override void ReadColumns(XmlElement columns)
        {
            if (columns == null)
            {
                return;
            }
            List<GridColumn> matched = new List<GridColumn>();
            List<KeyValuePair<int, GridColumn>> shown = new List<KeyValuePair<int, GridColumn>>();
            List<KeyValuePair<int, GridColumn>> sorted = new List<KeyValuePair<int, GridColumn>>();
            foreach (XmlElement e in columns.ChildNodes.OfType<XmlElement>())
            {
                string name = e.GetAttribute("Name"), field = e.GetAttribute("FieldName");
                GridColumn c = (name.Length > 0 ? Columns.ColumnByName(name) : null) ?? (field.Length > 0 ? Columns.ColumnByFieldName(field) : null);
                if (c == null || matched.Contains(c))
                {
                    continue;
                }
                matched.Add(c);
                if (e.HasAttribute("Caption"))
                {
                    c.Caption = e.GetAttribute("Caption");
                }
                if (e.HasAttribute("Width"))
                {
                    c.Width = XmlConvert.ToInt32(e.GetAttribute("Width"));
                }
                int vi = e.HasAttribute("VisibleIndex") ? XmlConvert.ToInt32(e.GetAttribute("VisibleIndex")) : -1;
                if (vi >= 0 && (!e.HasAttribute("Visible") || XmlConvert.ToBoolean(e.GetAttribute("Visible"))))
                {
                    shown.Add(new KeyValuePair<int, GridColumn>(vi, c));
                }
                c.sortOrder = e.HasAttribute("SortOrder") ? (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), e.GetAttribute("SortOrder")) : ColumnSortOrder.None;
                if (c.sortOrder != ColumnSortOrder.None)
                {
                    int si = e.HasAttribute("SortIndex") ? XmlConvert.ToInt32(e.GetAttribute("SortIndex")) : int.MaxValue;
                    sorted.Add(new KeyValuePair<int, GridColumn>(si < 0 ? int.MaxValue : si, c));
                }
            }
            List<GridColumn> keepShown = visibleColumns.Where(c => !matched.Contains(c)).ToList();
            visibleColumns.Clear();
            visibleColumns.AddRange(shown.OrderBy(p => p.Key).Select(p => p.Value).Concat(keepShown));
            List<GridColumn> keepSorted = sortedColumns.Where(c => !matched.Contains(c)).ToList();
            sortedColumns.Clear();
            sortedColumns.AddRange(sorted.OrderBy(p => p.Key).Select(p => p.Value).Concat(keepSorted));
            dirty = true;
        }

        // ---- customization ----------------------------------------------------------------

        public void ColumnsCustomization()
        {
            // This stub lists every column as a checkbox that sets Visible. The DevExpress
            // customization form instead lists the hidden columns, to be dragged onto the column
            // header.
            if (customizationForm != null && !customizationForm.IsDisposed)
            {
                customizationForm.Activate();
                return;
            }
            customizationForm = new ColumnsCustomizationForm(this);
            Form owner = GridControl != null ? GridControl.FindForm() : null;
            if (owner != null)
            {
                ColumnsCustomizationForm form = customizationForm;
                owner.VisibleChanged += (s, e) =>
                {
                    if (!owner.Visible && !form.IsDisposed)
                    {
                        form.Close();
                    }
                };
                customizationForm.Show(owner);
            }
            else
            {
                customizationForm.Show();
            }
        }
    }

    public class ColumnsCustomizationForm : Form
    {
        private readonly CheckedListBox list;
        private bool filling;

        public ColumnsCustomizationForm(ColumnView view)
        {
            Name = "ColumnsCustomization";
            Text = "Customization";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new System.Drawing.Size(220, 300);
            list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            Controls.Add(list);
            filling = true;
            foreach (GridColumn c in view.Columns)
            {
                list.Items.Add(c, c.Visible);
            }
            filling = false;
            list.ItemCheck += OnItemCheck;
            view.Layout += OnViewLayout;
            FormClosed += (s, e) => view.Layout -= OnViewLayout;
        }

        private void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (filling)
            {
                return;
            }
            filling = true;
            try
            {
                ((GridColumn)list.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
            }
            finally
            {
                filling = false;
            }
        }

        private void OnViewLayout(object sender, EventArgs e)
        {
            if (filling)
            {
                return;
            }
            filling = true;
            try
            {
                for (int i = 0; i < list.Items.Count; i++)
                {
                    list.SetItemChecked(i, ((GridColumn)list.Items[i]).Visible);
                }
            }
            finally
            {
                filling = false;
            }
        }
    }
}
