// Stand-in for DevExpress WinForms (the grid), written on Windows Forms: not DevExpress code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// This stub has only Default and Custom; DevExpress also has Value and DisplayText.
    /// </summary>
    public enum ColumnSortMode
    {
        Default,
        Custom
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView v in views)
            {
                if (v != null && !Contains(v))
                {
                    Add(v);
                }
            }
        }
    }

    // Draws the main view as a table: a header of the visible columns and the shown rows.
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        private readonly VScrollBar scroll = new VScrollBar { Dock = DockStyle.Right, Minimum = 0 };
        private BaseView mainView;
        private object dataSource;
        private IList dataList;
        private int topRow;
        private int printRow;

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            ViewCollection = new ViewRepositoryCollection();
            scroll.ValueChanged += (s, e) =>
            {
                if (topRow != scroll.Value)
                {
                    topRow = scroll.Value;
                    Invalidate();
                }
            };
            Controls.Add(scroll);
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value)
                {
                    return;
                }
                ColumnView old = View;
                mainView = value;
                topRow = 0;
                if (old != null)
                {
                    old.OnDataChanged(false);
                }
                if (value != null)
                {
                    ViewCollection.AddRange(new[] { value });
                    value.GridControl = this;
                    if (View != null)
                    {
                        View.OnDataChanged(true);
                    }
                }
                Invalidate();
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                Hook(false);
                dataSource = value;
                IListSource ls = value as IListSource;
                dataList = value as IList ?? (ls != null ? ls.GetList() : null);
                Hook(true);
                topRow = 0;
                if (View != null)
                {
                    View.OnDataChanged(true);
                }
                Invalidate();
            }
        }

        internal IList DataList
        {
            get { return dataList; }
        }

        private ColumnView View
        {
            get { return mainView as ColumnView; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Hook(false);
            }
            base.Dispose(disposing);
        }

        private void Hook(bool on)
        {
            IBindingList bl = dataList as IBindingList;
            if (bl != null)
            {
                if (on)
                {
                    bl.ListChanged += OnListChanged;
                }
                else
                {
                    bl.ListChanged -= OnListChanged;
                }
            }
            BindingSource bs = dataSource as BindingSource;
            if (bs != null)
            {
                if (on)
                {
                    bs.PositionChanged += OnPositionChanged;
                }
                else
                {
                    bs.PositionChanged -= OnPositionChanged;
                }
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (View != null)
            {
                View.OnDataChanged(false);
            }
        }

        private void OnPositionChanged(object sender, EventArgs e)
        {
            if (View != null)
            {
                View.OnSourcePositionChanged();
            }
        }

        // ---- geometry ---------------------------------------------------------------------

        private int RowHeight
        {
            get { return Font.Height + 6; }
        }

        private int HeaderHeight
        {
            get { return Font.Height + 8; }
        }

        private int VisibleRowCount
        {
            get { return Math.Max(1, (ClientSize.Height - HeaderHeight - 2) / RowHeight); }
        }

        private static List<KeyValuePair<GridColumn, Rectangle>> ColumnRects(ColumnView view, Rectangle area, int headerHeight)
        {
            List<KeyValuePair<GridColumn, Rectangle>> result = new List<KeyValuePair<GridColumn, Rectangle>>();
            List<GridColumn> cols = view.visibleColumns;
            int total = cols.Sum(c => Math.Max(1, c.Width));
            int x = area.Left, used = 0;
            foreach (GridColumn c in cols)
            {
                used += Math.Max(1, c.Width);
                int right = area.Left + (int)((long)area.Width * used / Math.Max(1, total));
                result.Add(new KeyValuePair<GridColumn, Rectangle>(c, new Rectangle(x, area.Top, right - x, headerHeight)));
                x = right;
            }
            return result;
        }

        private Rectangle DataArea
        {
            get { return new Rectangle(1, 1, Math.Max(0, ClientSize.Width - scroll.Width - 2), Math.Max(0, ClientSize.Height - 2)); }
        }

        internal int HitTest(Point pt, out GridColumn column, out bool inHeader)
        {
            column = null;
            inHeader = false;
            ColumnView view = View;
            Rectangle area = DataArea;
            if (view == null || !area.Contains(pt))
            {
                return InvalidRowHandle;
            }
            foreach (KeyValuePair<GridColumn, Rectangle> p in ColumnRects(view, area, HeaderHeight))
            {
                if (pt.X >= p.Value.Left && pt.X < p.Value.Right)
                {
                    column = p.Key;
                }
            }
            if (pt.Y < area.Top + HeaderHeight)
            {
                inHeader = true;
                return InvalidRowHandle;
            }
            int h = topRow + (pt.Y - area.Top - HeaderHeight) / RowHeight;
            return h < view.RowCount ? h : InvalidRowHandle;
        }

        internal void MakeRowVisible(int rowHandle)
        {
            if (rowHandle < 0)
            {
                return;
            }
            if (rowHandle < topRow)
            {
                topRow = rowHandle;
            }
            else if (rowHandle >= topRow + VisibleRowCount)
            {
                topRow = rowHandle - VisibleRowCount + 1;
            }
        }

        // ---- painting and mouse -----------------------------------------------------------

        internal static string FormatValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return "";
            }
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
        }

        private static void DrawTable(Graphics g, Font font, ColumnView view, Rectangle area, int headerHeight, int rowHeight, int firstRow, int rowCount, bool screen)
        {
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
            List<KeyValuePair<GridColumn, Rectangle>> rects = ColumnRects(view, area, headerHeight);
            using (Font bold = new Font(font, FontStyle.Bold))
            {
                foreach (KeyValuePair<GridColumn, Rectangle> p in rects)
                {
                    Rectangle r = p.Value;
                    g.FillRectangle(SystemBrushes.Control, r);
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    string text = p.Key.GetCaption();
                    if (p.Key.SortOrder != ColumnSortOrder.None)
                    {
                        text += p.Key.SortOrder == ColumnSortOrder.Ascending ? " \u25B2" : " \u25BC";
                    }
                    g.DrawString(text, bold, SystemBrushes.ControlText, new RectangleF(r.X + 3, r.Y, r.Width - 6, r.Height), sf);
                }
            }
            int focused = view.FocusedRowHandle;
            int y = area.Top + headerHeight;
            for (int h = firstRow; h < firstRow + rowCount && h < view.RowCount; h++, y += rowHeight)
            {
                bool isFocused = screen && h == focused;
                if (isFocused)
                {
                    g.FillRectangle(SystemBrushes.Highlight, area.Left, y, rects.Count > 0 ? rects[rects.Count - 1].Value.Right - area.Left : 0, rowHeight);
                }
                foreach (KeyValuePair<GridColumn, Rectangle> p in rects)
                {
                    Rectangle cell = new Rectangle(p.Value.X, y, p.Value.Width, rowHeight);
                    object value = view.GetRowCellValue(h, p.Key);
                    if (value is bool)
                    {
                        int s = Math.Min(13, rowHeight - 4);
                        ControlPaint.DrawCheckBox(g, cell.X + (cell.Width - s) / 2, cell.Y + (cell.Height - s) / 2, s, s, (bool)value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                    }
                    else
                    {
                        g.DrawString(FormatValue(value), font, isFocused ? SystemBrushes.HighlightText : SystemBrushes.WindowText, new RectangleF(cell.X + 3, cell.Y, cell.Width - 6, cell.Height), sf);
                    }
                    g.DrawRectangle(Pens.Gainsboro, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            ColumnView view = View;
            if (view != null)
            {
                int rows = view.RowCount, visible = VisibleRowCount;
                topRow = Math.Max(0, Math.Min(topRow, rows - visible));
                scroll.Maximum = Math.Max(0, rows - 1);
                scroll.LargeChange = visible;
                scroll.Enabled = rows > visible;
                if (scroll.Value != topRow)
                {
                    scroll.Value = topRow;
                }
                DrawTable(e.Graphics, Font, view, DataArea, HeaderHeight, RowHeight, topRow, visible + 1, true);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            ColumnView view = View;
            if (view != null && e.Button == MouseButtons.Left)
            {
                bool inHeader;
                GridColumn column;
                int h = HitTest(e.Location, out column, out inHeader);
                if (inHeader && column != null && e.Clicks == 1 && view.CanSortColumn(column))
                {
                    view.ToggleSort(column);
                }
                else if (h >= 0)
                {
                    // A click here only moves the focused row and opens no cell editor, so nothing
                    // in the grid can be edited; a DevExpress grid view is editable by default.
                    view.FocusedRowHandle = h;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            topRow = Math.Max(0, topRow - e.Delta / 40);
            Invalidate();
            base.OnMouseWheel(e);
        }

        // ---- export -----------------------------------------------------------------------

        public void ExportToCsv(string path)
        {
            ColumnView view = View;
            StringBuilder sb = new StringBuilder();
            if (view != null)
            {
                List<GridColumn> cols = view.visibleColumns.ToList();
                sb.Append(string.Join(";", cols.Select(c => CsvField(c.GetCaption())))).Append("\r\n");
                for (int h = 0; h < view.RowCount; h++)
                {
                    sb.Append(string.Join(";", cols.Select(c => CsvField(FormatValue(view.GetRowCellValue(h, c)))))).Append("\r\n");
                }
            }
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(true));
        }

        private static string CsvField(string s)
        {
            return s.IndexOfAny(new[] { ';', '"', '\r', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        }

        /// <summary>
        /// The preview uses the Windows Forms PrintPreviewDialog, with printRow carrying the next
        /// row from one page to the next. DevExpress shows its own preview, built by its printing
        /// library.
        /// </summary>
        public void ShowPrintPreview()
        {
            using (PrintDocument doc = new PrintDocument { DocumentName = Name })
            using (PrintPreviewDialog preview = new PrintPreviewDialog { Name = "PrintPreview", Text = "Print preview", Size = new Size(900, 700) })
            {
                doc.BeginPrint += (s, e) => printRow = 0;
                doc.PrintPage += OnPrintPage;
                if (doc.PrinterSettings.IsValid)
                {
                    preview.Document = doc;
                }
                else
                {
                    // No printer installed (the preview controller needs one): show the printed pages as images.
                    FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = SystemColors.AppWorkspace };
                    preview.PrintPreviewControl.Visible = false;
                    preview.Controls.Add(pages);
                    pages.BringToFront();
                    printRow = 0;
                    PrintPageEventArgs e;
                    do
                    {
                        Bitmap page = new Bitmap(827, 1169);
                        using (Graphics g = Graphics.FromImage(page))
                        {
                            g.Clear(Color.White);
                            e = new PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(Point.Empty, page.Size), doc.DefaultPageSettings);
                            OnPrintPage(doc, e);
                        }
                        pages.Controls.Add(new PictureBox { Image = page, Size = page.Size, BorderStyle = BorderStyle.FixedSingle });
                    }
                    while (e.HasMorePages && pages.Controls.Count < 500);
                }
                preview.ShowDialog();
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            ColumnView view = View;
            if (view == null)
            {
                return;
            }
            int rowHeight = RowHeight, headerHeight = HeaderHeight;
            Rectangle area = e.MarginBounds;
            int rows = Math.Max(1, (area.Height - headerHeight) / rowHeight);
            DrawTable(e.Graphics, Font, view, area, headerHeight, rowHeight, printRow, rows, false);
            printRow += rows;
            e.HasMorePages = printRow < view.RowCount;
        }
    }
}
