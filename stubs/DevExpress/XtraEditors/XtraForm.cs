// Stand-in for DevExpress WinForms (XtraForm, XtraUserControl, GroupControl, LabelControl), written on plain Windows Forms.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; private set; }
    }

    public class FormIconOptions
    {
        private readonly Form owner;

        internal FormIconOptions(Form owner)
        {
            this.owner = owner;
        }

        public bool ShowIcon
        {
            get { return owner.ShowIcon; }
            set { owner.ShowIcon = value; }
        }
    }

    public class XtraUserControl : UserControl
    {
    }

    /// <summary>A panel that draws its Text as a caption bar above its client area.</summary>
    public class GroupControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// The caption bar is a fixed 21 pixels whatever the font. In DevExpress its height follows
        /// the skin and the caption font.
        /// </summary>
        internal const int CaptionHeight = 21;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Padding = new Padding(2, CaptionHeight + 1, 2, 2);
        }

        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            using (Brush b = new SolidBrush(ControlPaint.Dark(BackColor, 0.05f)))
            {
                e.Graphics.FillRectangle(b, caption);
            }
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, Text, bold, new Rectangle(6, 0, Width - 12, CaptionHeight), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, CaptionHeight, Width, CaptionHeight);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }
}
