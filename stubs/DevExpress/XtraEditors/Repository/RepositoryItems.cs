// Stand-in for DevExpress WinForms editor settings (the editors' Properties), written on plain Windows Forms.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    // The settings of one editor control; the designers cast them to ISupportInitialize.
    public abstract class RepositoryItem<TOwner> : ISupportInitialize where TOwner : Control
    {
        protected readonly TOwner owner;

        internal RepositoryItem(TOwner owner)
        {
            this.owner = owner;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem<CheckBox>
    {
        internal RepositoryItemCheckEdit(CheckBox owner)
            : base(owner)
        {
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public event ChangingEventHandler EditValueChanging;

        internal bool RaiseEditValueChanging(object sender)
        {
            ChangingEventArgs e = new ChangingEventArgs();
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem<TextBox>
    {
        internal RepositoryItemTextEdit(TextBox owner)
            : base(owner)
        {
        }

        public int MaxLength
        {
            get { return owner.MaxLength; }
            // In DevExpress zero or less means no limit. This stub sets 32767 instead, and the
            // getter then returns 32767, not 0.
            set { owner.MaxLength = value <= 0 ? 32767 : value; }
        }
    }

    public class RepositoryItemComboBox : RepositoryItem<ComboBox>
    {
        internal RepositoryItemComboBox(ComboBox owner)
            : base(owner)
        {
            Buttons = new EditorButtonCollection();
        }

        public ComboBox.ObjectCollection Items
        {
            get { return owner.Items; }
        }

        public EditorButtonCollection Buttons { get; private set; }
    }
}
