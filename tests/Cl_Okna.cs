/*
 * Answers modal windows from inside a test. A WinForms timer tries the queued steps in order every
 * 50 ms against the topmost visible form, and each step is dequeued once it accepts that form. The
 * timer keeps ticking inside any modal message loop, so steps still run while the test is blocked
 * in a call that shows a dialog. Queue the steps before the call that opens the first window, then
 * check Wykonane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ProductionCommon.Tests
{
    // Odpowiada z samego testu na okna modalne: każdy krok czeka, aż jego okno będzie na wierzchu, i działa na nim.
    public sealed class Cl_Okna : IDisposable
    {
        private readonly Queue<Func<Form, bool>> vrcKroki = new Queue<Func<Form, bool>>();
        private readonly Timer vrcTimer = new Timer { Interval = 50 };
        /// <summary>
        /// The deadline is fixed at construction. After 60 seconds, a modal top window that no step
        /// accepts gets Cancel, so a stuck test does not hang.
        /// </summary>
        private readonly DateTime vrcKoniec = DateTime.Now.AddSeconds(60);

        public Cl_Okna()
        {
            vrcTimer.Tick += Tick;
            vrcTimer.Start();
        }

        public List<string> Komunikaty { get; } = new List<string>();

        public bool Wykonane
        {
            get { return vrcKroki.Count == 0; }
        }

        // Akcja idzie przez BeginInvoke, więc okno, które otworzy, ma własną pętlę i kolejne kroki działają w niej.
        public Cl_Okna Gdy<T>(Action<T> vrpAkcja, string vrpTyp = null) where T : Form
        {
            vrcKroki.Enqueue(vrpOkno =>
            {
                // A form that already has a DialogResult is closing, so it is skipped. Otherwise
                // one closing form could satisfy two queued steps in a row.
                if (!(vrpOkno is T) || vrpOkno.DialogResult != DialogResult.None || (vrpTyp != null && vrpOkno.GetType().Name != vrpTyp))
                    return false;
                // Posting the action lets Tick return first, so a dialog opened by the action
                // cannot block the timer handler.
                vrpOkno.BeginInvoke(vrpAkcja, vrpOkno);
                return true;
            });
            return this;
        }

        public Cl_Okna Komunikat(DialogResult vrpOdpowiedz)
        {
            return Gdy<XtraMessageBoxForm>(f =>
            {
                Komunikaty.Add(f.MessageText);
                f.DialogResult = vrpOdpowiedz;
            });
        }

        public static T Kontrolka<T>(Control vrpOkno, string vrpNazwa) where T : Control
        {
            // Searches nested controls too. Single throws unless exactly one control has the name,
            // and the cast throws on a wrong type.
            return (T)vrpOkno.Controls.Find(vrpNazwa, true).Single();
        }

        public static void Kliknij(Control vrpOkno, string vrpNazwa)
        {
            Kontrolka<SimpleButton>(vrpOkno, vrpNazwa).PerformClick();
        }

        private void Tick(object sender, EventArgs e)
        {
            // The last visible entry of Application.OpenForms is taken as the form on top.
            Form vrlWierzch = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (vrcKroki.Count > 0 && vrlWierzch != null && vrcKroki.Peek()(vrlWierzch))
            {
                vrcKroki.Dequeue();
            }
            else if (DateTime.Now > vrcKoniec && vrlWierzch != null && vrlWierzch.Modal)
            {
                vrlWierzch.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            vrcTimer.Dispose();
        }
    }
}
