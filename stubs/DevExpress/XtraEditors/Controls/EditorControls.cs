// Stand-in for DevExpress WinForms (editor event args and editor buttons), written on plain Windows Forms.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Raised before an editor's value changes; setting Cancel keeps the old value.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public enum ButtonPredefines
    {
        Glyph,
        Combo,
        DropDown,
        Ellipsis,
        Close,
        OK,
        Delete,
        Plus,
        Minus,
        Search,
        Clear
    }

    /// <summary>A button of a button edit; stored only (the stand-in editors draw their own buttons).</summary>
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons)
            {
                Add(b);
            }
        }
    }
}
