// Stand-in for DevExpress WinForms (editor event args and editor buttons), written on plain Windows Forms.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Raised before an editor's value changes; setting Cancel keeps the old value.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public enum ButtonPredefines
    {
        Combo
    }

    /// <summary>A button of a button edit; stored only (the stand-in editors draw their own buttons).</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
        }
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
