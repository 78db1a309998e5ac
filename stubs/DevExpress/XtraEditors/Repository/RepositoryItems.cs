// Stand-in for DevExpress WinForms editor settings (the editors' Properties), written on plain Windows Forms.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : ISupportInitialize
    {
        private readonly CheckBox owner;

        internal RepositoryItemCheckEdit(CheckBox owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public event ChangingEventHandler EditValueChanging;

        internal bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
        {
            ChangingEventArgs e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : ISupportInitialize
    {
        private readonly TextBox owner;

        internal RepositoryItemTextEdit(TextBox owner)
        {
            this.owner = owner;
        }

        public int MaxLength
        {
            get { return owner.MaxLength; }
            set { owner.MaxLength = value <= 0 ? 32767 : value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemComboBox : ISupportInitialize
    {
        private readonly ComboBox owner;

        internal RepositoryItemComboBox(ComboBox owner)
        {
            this.owner = owner;
            Buttons = new EditorButtonCollection();
        }

        public ComboBox.ObjectCollection Items
        {
            get { return owner.Items; }
        }

        public EditorButtonCollection Buttons { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
