// Stand-in for DevExpress WinForms (DXErrorProvider), written on plain Windows Forms: errors are shown by a WinForms ErrorProvider.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType
    {
        None,
        Default,
        Critical
    }

    public class DXErrorProvider : Component, ISupportInitialize
    {
        /// <summary>
        /// This stub shows the single WinForms error icon for every ErrorType, unlike DevExpress,
        /// which picks the icon by ErrorType.
        /// </summary>
        private readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<Control, KeyValuePair<string, ErrorType>> errors = new Dictionary<Control, KeyValuePair<string, ErrorType>>();

        public DXErrorProvider(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public ContainerControl ContainerControl
        {
            get { return provider.ContainerControl; }
            set { provider.ContainerControl = value; }
        }

        public void SetError(Control control, string text)
        {
            SetError(control, text, ErrorType.Default);
        }

        /// <summary>Sets the control's error; an empty text (or ErrorType.None) clears it.</summary>
        public void SetError(Control control, string text, ErrorType errorType)
        {
            if (control == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(text) || errorType == ErrorType.None)
            {
                errors.Remove(control);
                provider.SetError(control, "");
                return;
            }
            errors[control] = new KeyValuePair<string, ErrorType>(text, errorType);
            provider.SetError(control, text);
        }

        public string GetError(Control control)
        {
            KeyValuePair<string, ErrorType> error;
            return control != null && errors.TryGetValue(control, out error) ? error.Key : "";
        }

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment)
        {
            provider.SetIconAlignment(control, alignment);
        }

        public void ClearErrors()
        {
            foreach (Control control in new List<Control>(errors.Keys))
            {
                provider.SetError(control, "");
            }
            errors.Clear();
        }

        public bool HasErrorsOfType(ErrorType errorType)
        {
            foreach (KeyValuePair<string, ErrorType> error in errors.Values)
            {
                if (error.Value == errorType)
                {
                    return true;
                }
            }
            return false;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                provider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
