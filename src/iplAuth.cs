/*
 * Shows a random hex sequence when the dialog loads and keeps the answer it expects. OK accepts
 * the typed answer only if it matches, ignoring case and outer spaces; it then sets AppUserIplAuth
 * in AppConfig.AppCfg and closes the dialog. A wrong answer leaves the dialog open with the red
 * message below the fields.
 */
using System;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class iplAuth : Form
    {
        private string answer = "";

        public iplAuth()
        {
            InitializeComponent();
        }

        private void iplAuth_Load(object sender, EventArgs e)
        {
            // Random sequence "XXXX-XXXX-XXXX". The expected answer is what AdminConsole.buttonCalcAuth_Click
            // computes: digits 1-4 sum digit i over the three groups, digits 5-7 sum each group, each mod 16.
            Random rnd = new Random();
            int[] sum = new int[7];
            string seq = "";
            for (int j = 0; j < 3; j++)
            {
                if (j > 0) seq += "-";
                for (int i = 0; i < 4; i++)
                {
                    int d = rnd.Next(16);
                    sum[i] += d;
                    sum[4 + j] += d;
                    seq += d.ToString("X");
                }
            }
            // Example: 1234-5678-9ABC gives column sums 15, 18, 21 and 24 and group sums 10, 26
            // and 42, so the answer is F258AAA.
            for (int i = 0; i < 7; i++) answer += (sum[i] % 16).ToString("X");
            textBoxSeq.Text = seq;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (string.Compare(textBoxAnswer.Text.Trim(), answer, true) != 0)
            {
                labelMsg.Text = "Die Authentifizierungsantwort ist nicht korrekt.";
                return;
            }
            AppConfig.AppCfg.AppUserIplAuth = true;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
