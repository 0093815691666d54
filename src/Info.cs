using System;
using System.Windows.Forms;

using PRILARIX.RK.Context;

namespace PRILARIX.RK
{
    public partial class Info : Form
    {
        /// <summary>
        /// false at program start: the box closes by itself after a few seconds. true when the
        /// user opened it: it stays open until closed.
        /// </summary>
        public bool UserTerminated = true;

        public Info()
        {
            InitializeComponent();
        }

        private void Info_Load(object sender, EventArgs e)
        {
            Text = "Info über " + RunContext.ProgName;
            labelProg.Text = RunContext.ProgName;
            labelVer.Text = "Version " + ProductVersion;

            string s = "Lizenz: " + DEF.LIZMODES[(int)RunContext.LizMode];
            if (!String.IsNullOrEmpty(RunContext.LizClientText)) s += "\r\nLizenznehmer: " + RunContext.LizClientText;
            s += "\r\nGültig bis: " + ((RunContext.LizDate == DateTime.MinValue) ? "unbefristet" : RunContext.LizDate.ToShortDateString());
            if (RunContext.LizUsersLizLimit != 0) s += "\r\nAktive Prüfer: " + RunContext.LizActiveUsers.ToString() + " von " + RunContext.LizUsersLizLimit.ToString();
            textBoxLiz.Text = s;

            timerClose.Enabled = !UserTerminated;
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Enabled = false;
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
