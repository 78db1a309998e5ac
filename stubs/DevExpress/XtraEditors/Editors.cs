// Stand-in for DevExpress WinForms editors (CheckEdit, TextEdit, MemoEdit, ComboBoxEdit), written on plain Windows Forms.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box whose changes (by click or by code) go through Properties.EditValueChanging first.</summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            AutoCheck = false;
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }

        public new bool Checked
        {
            get { return base.Checked; }
            set { SetChecked(value); }
        }

        private void SetChecked(bool value)
        {
            if (base.Checked == value || !Properties.RaiseEditValueChanging(this))
            {
                return;
            }
            base.Checked = value;
        }

        protected override void OnClick(EventArgs e)
        {
            SetChecked(!base.Checked);
            base.OnClick(e);
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; private set; }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            WordWrap = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>A drop-down list: the value is one of Properties.Items, or null.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            // This stub allows only listed items, unlike DevExpress ComboBoxEdit, which by default
            // lets the user type any text.
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; private set; }

        /// <summary>
        /// Read-only in this stub, whereas DevExpress lets EditValue be set.
        /// </summary>
        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : null; }
        }
    }
}
