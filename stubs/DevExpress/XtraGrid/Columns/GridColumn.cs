// Stand-in for DevExpress WinForms (the grid), written on Windows Forms: not DevExpress code.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// Keeps a grid column's visibility, position, width and sort order in its own fields while it
    /// has no view, and in the owning view's visible and sorted lists once a GridColumnCollection
    /// attaches it. AddRange copies the stored index and sort order into the view, and Remove
    /// copies the position back to the column before detaching it.
    /// </summary>
    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
    }

    public class GridColumn : Component
    {
        internal ColumnView view;
        internal bool visible;
        internal int visibleIndex = -1;
        internal ColumnSortOrder sortOrder;
        private int width = 75;
        private int minWidth = 20;

        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public ColumnSortMode SortMode { get; set; }

        public int VisibleIndex
        {
            get
            {
                if (view != null)
                {
                    return view.visibleColumns.IndexOf(this);
                }
                return visible ? visibleIndex : -1;
            }
            set
            {
                if (view != null)
                {
                    view.SetVisibleIndex(this, value);
                }
                else
                {
                    visible = value >= 0;
                    visibleIndex = value < 0 ? -1 : value;
                }
            }
        }

        public bool Visible
        {
            get { return view != null ? view.visibleColumns.Contains(this) : visible; }
            set
            {
                if (value == Visible)
                {
                    return;
                }
                if (view != null)
                {
                    view.SetVisibleIndex(this, value ? int.MaxValue : -1);
                }
                else
                {
                    visible = value;
                    visibleIndex = -1;
                }
            }
        }

        public int MinWidth
        {
            get { return minWidth; }
            set
            {
                minWidth = value < 0 ? 0 : value;
                if (width < minWidth)
                {
                    Width = minWidth;
                }
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                int w = value < minWidth ? minWidth : value;
                if (w != width)
                {
                    width = w;
                    if (view != null)
                    {
                        view.OnColumnLayoutChanged(false);
                    }
                }
            }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (view != null)
                {
                    view.SetSortOrder(this, value);
                }
                else
                {
                    sortOrder = value;
                }
            }
        }

        internal string GetCaption()
        {
            if (!string.IsNullOrEmpty(Caption))
            {
                return Caption;
            }
            return string.IsNullOrEmpty(FieldName) ? Name : FieldName;
        }

        public override string ToString()
        {
            return GetCaption();
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> items = new List<GridColumn>();
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return items.FirstOrDefault(c => c.FieldName == fieldName);
        }

        public GridColumn ColumnByName(string name)
        {
            return items.FirstOrDefault(c => c.Name == name);
        }

        public GridColumn Add(GridColumn column)
        {
            AddRange(new[] { column });
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            List<GridColumn> added = columns.Where(c => c != null && !items.Contains(c)).Distinct().ToList();
            foreach (GridColumn c in added)
            {
                items.Add(c);
                c.view = view;
            }
            // visible ones enter the view in the order of their requested VisibleIndex (stable)
            foreach (GridColumn c in added.Where(c => c.visible).OrderBy(c => c.visibleIndex < 0 ? int.MaxValue : c.visibleIndex))
            {
                view.visibleColumns.Insert(c.visibleIndex < 0 ? view.visibleColumns.Count : System.Math.Min(c.visibleIndex, view.visibleColumns.Count), c);
            }
            foreach (GridColumn c in added.Where(c => c.sortOrder != ColumnSortOrder.None))
            {
                view.sortedColumns.Add(c);
            }
            view.OnColumnLayoutChanged(true);
        }

        public void Remove(GridColumn column)
        {
            if (column == null || !items.Remove(column))
            {
                return;
            }
            column.visibleIndex = column.VisibleIndex;
            column.visible = column.visibleIndex >= 0;
            view.visibleColumns.Remove(column);
            view.sortedColumns.Remove(column);
            column.view = null;
            view.OnColumnLayoutChanged(true);
        }

        public void Clear()
        {
            foreach (GridColumn c in items.ToList())
            {
                Remove(c);
            }
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
