// Stand-in for DevExpress WinForms (XtraMessageBox), written on plain Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>Shows an XtraMessageBoxForm modally (owned by the active form, if any) and returns its DialogResult.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            using (XtraMessageBoxForm box = new XtraMessageBoxForm(text, caption, buttons, icon, defaultButton))
            {
                Form owner = FindOwner();
                return owner != null ? box.ShowDialog(owner) : box.ShowDialog();
            }
        }

        private static Form FindOwner()
        {
            Form active = Form.ActiveForm;
            if (active != null && !active.InvokeRequired)
            {
                return active;
            }
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form f = Application.OpenForms[i];
                if (!f.InvokeRequired && f.Visible && !f.IsDisposed)
                {
                    return f;
                }
            }
            return null;
        }
    }

    /// <summary>The message box window: Text is the caption, MessageLabel ("lblText") the message, one button per answer.</summary>
    public class XtraMessageBoxForm : XtraForm
    {
        private const int ButtonWidth = 80;
        private const int ButtonHeight = 25;
        private readonly SimpleButton[] buttons;
        private readonly SimpleButton defaultButton;

        public XtraMessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Text = caption ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            IconOptions.ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;

            int left = 12;
            Image image = IconImage(icon);
            if (image != null)
            {
                Controls.Add(new PictureBox { Image = image, Location = new Point(12, 12), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom });
                left = 56;
            }

            MessageLabel = new LabelControl { Name = "lblText", AutoSize = false, Text = text ?? "", Location = new Point(left, 12) };
            Size textSize = TextRenderer.MeasureText(MessageLabel.Text, MessageLabel.Font, new Size(420, 0), TextFormatFlags.WordBreak);
            MessageLabel.Size = new Size(textSize.Width + 4, Math.Max(textSize.Height, 32));
            Controls.Add(MessageLabel);

            List<SimpleButton> list = new List<SimpleButton>();
            foreach (DialogResult r in Answers(buttons))
            {
                list.Add(new SimpleButton { Text = AnswerText(r), DialogResult = r, Name = "btn" + r, Size = new Size(ButtonWidth, ButtonHeight) });
            }
            this.buttons = list.ToArray();

            int rowWidth = this.buttons.Length * (ButtonWidth + 6) - 6;
            int width = Math.Max(MessageLabel.Right + 12, Math.Max(rowWidth + 24, 220));
            int top = MessageLabel.Bottom + 16;
            int x = (width - rowWidth) / 2;
            for (int i = 0; i < this.buttons.Length; i++)
            {
                this.buttons[i].Location = new Point(x + i * (ButtonWidth + 6), top);
                this.buttons[i].TabIndex = i;
                Controls.Add(this.buttons[i]);
            }
            ClientSize = new Size(width, top + ButtonHeight + 12);

            // Button3 is treated as the first button in this stub, unlike DevExpress, which
            // selects the third. Button2 with a single OK also falls back to OK.
            int index = defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            this.defaultButton = this.buttons[Math.Min(index, this.buttons.Length - 1)];
            AcceptButton = this.defaultButton;
            foreach (SimpleButton b in this.buttons)
            {
                if (this.buttons.Length == 1 && b.DialogResult == DialogResult.OK)
                {
                    CancelButton = b;
                }
            }
        }

        public LabelControl MessageLabel { get; private set; }

        public string MessageText
        {
            get { return MessageLabel.Text; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            defaultButton.Focus();
        }

        private static DialogResult[] Answers(MessageBoxButtons buttons)
        {
            // Only YesNo gets two buttons here. OKCancel, YesNoCancel, RetryCancel and
            // AbortRetryIgnore all fall back to a single OK, unlike DevExpress and WinForms, which
            // show the requested buttons.
            switch (buttons)
            {
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                default:
                    return new[] { DialogResult.OK };
            }
        }

        private static string AnswerText(DialogResult r)
        {
            // Captions are fixed in this stub, unlike DevExpress, which takes them from its
            // localizer for the current culture.
            switch (r)
            {
                case DialogResult.Yes: return "Tak";
                case DialogResult.No: return "Nie";
                default: return "OK";
            }
        }

        private static Image IconImage(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
                case MessageBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Information: return SystemIcons.Information.ToBitmap();
                default: return null;
            }
        }
    }
}
