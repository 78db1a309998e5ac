/*
 * Abstract form that adds two 82×23 buttons and then stores the presenter returned by the
 * subclass's CreatePresenter. That call runs from the base constructor, before the subclass
 * constructor body. Fields the subclass sets there are therefore still unset inside
 * CreatePresenter, while both buttons already exist.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseForms.Presenter;

namespace elmeTia.Controls.BaseForms.View
{
    // Formularz bazowy: przyciski "Zapisz" i "Anuluj" same nic nie robią, obsługę podpinają formularze pochodne.
    public abstract class Frm_BaseForm : XtraForm, I_BaseForm
    {
        protected SimpleButton btnSave;
        protected SimpleButton btnCancel;

        protected Frm_BaseForm()
        {
            btnSave = new SimpleButton { Name = "btnSave", Text = "Zapisz", Size = new Size(82, 23) };
            btnCancel = new SimpleButton { Name = "btnCancel", Text = "Anuluj", Size = new Size(82, 23) };
            Controls.Add(btnSave);
            Controls.Add(btnCancel);

            PresenterBase = CreatePresenter();
        }

        protected abstract ClP_BaseForm CreatePresenter();

        protected ClP_BaseForm PresenterBase { get; private set; }
    }
}
