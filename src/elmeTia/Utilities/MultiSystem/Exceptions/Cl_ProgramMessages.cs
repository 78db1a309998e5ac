/*
 * Shows errors and yes/no questions in an XtraMessageBox titled with the program name from
 * I_Common. Question returns true only for Yes. Both methods pass the text through Formatuj first.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace elmeTia.Utilities.MultiSystem.Exceptions
{
    public class Cl_ProgramMessages
    {
        private readonly I_Common vrcCommon;

        public Cl_ProgramMessages(I_Common vrpCommon)
        {
            vrcCommon = vrpCommon;
        }

        public void Error(string vrpText, E_WhitespaceCharacterType vrpWhitespace)
        {
            XtraMessageBox.Show(Formatuj(vrpText, vrpWhitespace), vrcCommon.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool Question(string vrpText, E_WhitespaceCharacterType vrpWhitespace)
        {
            return XtraMessageBox.Show(Formatuj(vrpText, vrpWhitespace), vrcCommon.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        // Middle: tekst łamany na dwie linie w spacji najbliższej środka.
        private static string Formatuj(string vrpText, E_WhitespaceCharacterType vrpWhitespace)
        {
            if (vrpWhitespace != E_WhitespaceCharacterType.Middle)
                return vrpText;

            int vrlSrodek = vrpText.Length / 2;
            int vrlPrzed = vrpText.LastIndexOf(' ', vrlSrodek);
            int vrlPo = vrpText.IndexOf(' ', vrlSrodek);
            // Picks the nearer of the two spaces around the middle, the earlier one on a tie, or
            // whichever one exists. For "ab cde fg" the middle is 4 and the spaces are at 2 and 6,
            // both 2 away, so 2 wins and the result is "ab" then "cde fg".
            int vrlSpacja = vrlPrzed < 0 || (vrlPo >= 0 && vrlPo - vrlSrodek < vrlSrodek - vrlPrzed) ? vrlPo : vrlPrzed;

            // With no space at all the text stays on one line; otherwise the chosen space is
            // replaced by the line break.
            if (vrlSpacja < 0)
                return vrpText;

            return vrpText.Substring(0, vrlSpacja) + "\n" + vrpText.Substring(vrlSpacja + 1);
        }
    }
}
