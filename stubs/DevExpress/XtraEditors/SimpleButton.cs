// Stand-in for DevExpress WinForms (SimpleButton and its options), written on plain Windows Forms.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        MiddleCenter,
        AboveText
    }

    public class SimpleButton : Button
    {
        private string toolTipText = "";
        private ToolTip toolTip;

        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions();
            Appearance = new SimpleButtonAppearance(this);
        }

        public SimpleButtonImageOptions ImageOptions { get; private set; }

        public SimpleButtonAppearance Appearance { get; private set; }

        /// <summary>Hint shown over the button; it also names the button for accessibility when it has no text.</summary>
        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                string previous = toolTipText;
                toolTipText = value ?? "";
                if (toolTip == null)
                {
                    toolTip = new ToolTip();
                }
                toolTip.SetToolTip(this, toolTipText);
                if (string.IsNullOrEmpty(AccessibleName) || AccessibleName == previous)
                {
                    AccessibleName = toolTipText;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }
            base.Dispose(disposing);
        }
    }

    public class SimpleButtonImageOptions
    {
        /// <summary>
        /// Location has no effect on layout in this stub, unlike DevExpress, which places the
        /// button's image by it.
        /// </summary>
        public ImageLocation Location { get; set; }
    }

    public class SimpleButtonAppearance
    {
        private readonly Button owner;
        private Color backColor = Color.Empty;

        internal SimpleButtonAppearance(Button owner)
        {
            this.owner = owner;
            Options = new SimpleButtonAppearanceOptions(this);
        }

        public SimpleButtonAppearanceOptions Options { get; private set; }

        public Color BackColor
        {
            get { return backColor; }
            // Setting BackColor here leaves Options.UseBackColor off, so the color shows only once
            // that option is set. DevExpress turns the option on by itself when BackColor is
            // assigned.
            set { backColor = value; Apply(); }
        }

        /// <summary>Stored only: a standard button draws its own border.</summary>
        public Color BorderColor { get; set; }

        internal void Apply()
        {
            if (Options.UseBackColor && !backColor.IsEmpty)
            {
                owner.UseVisualStyleBackColor = false;
                owner.BackColor = backColor;
            }
            else
            {
                owner.ResetBackColor();
                owner.UseVisualStyleBackColor = true;
            }
        }
    }

    public class SimpleButtonAppearanceOptions
    {
        private readonly SimpleButtonAppearance appearance;
        private bool useBackColor;

        internal SimpleButtonAppearanceOptions(SimpleButtonAppearance appearance)
        {
            this.appearance = appearance;
        }

        public bool UseBackColor
        {
            get { return useBackColor; }
            set { useBackColor = value; appearance.Apply(); }
        }
    }
}
