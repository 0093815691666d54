/*
 * Dialog asking for the number and title of a new audit. The caller may prefill pNr and pTitle,
 * and reads them back only when Ok is true; until the input passes the checks in buttonOK_Click
 * the dialog stays open.
 */
using System;
using System.IO;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class NewPP : Form
    {
        public string pNr = "";
        public string pTitle = "";
        public bool Ok = false;

        public NewPP()
        {
            InitializeComponent();
        }

        private void NewPP_Load(object sender, EventArgs e)
        {
            textBoxNr.Text = pNr;
            textBoxTitle.Text = pTitle;
            labelErr.Text = "";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Same checks as the new-audit page of the wizard; all errors are shown together.
            string ppNr = textBoxNr.Text;
            string errText = "";
            if (ppNr == "") errText += "Es muß eine Prüfungsnummer vergeben werden.\r\n";
            // ppList is 1-based up to ppCount; the comparison ignores case, so "A1" collides with
            // an existing "a1".
            for (int i = 1; i <= rkData.rkDaten.ppCount; i++)
                if (String.Compare(ppNr, rkData.rkDaten.ppList[i].Nr, true) == 0)
                    errText += "Es gibt bereits eine Prüfung mit der Nummer '" + ppNr + "'\r\n";
            // The number must be usable as a file name.
            if (ppNr.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                errText += "Die Prüfungsnummer darf keines dieser Zeichen enthalten: \\\"<>|*?/\r\n";
            if (textBoxTitle.Text == "") errText += "Es muß ein Name für die Prüfung vergeben werden.\r\n";

            labelErr.Text = errText;
            // On any error the dialog stays open with all messages shown and pNr, pTitle and Ok
            // unchanged.
            if (errText != "") return;

            pNr = ppNr;
            pTitle = textBoxTitle.Text;
            Ok = true;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
