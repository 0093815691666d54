/*
 * Shows the help resources for one window or topic and stores whether the tutorial should open
 * automatically for that window. WinToken and WinTitle must be set before the form loads. The
 * token picks the combo box topic and is looked up in the pipe-separated TutorialStatus list. That
 * lookup sets the checkbox on load and is written back on close.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class Tutorial : Form
    {
        /// <summary>
        /// Key matched against HelpTopic.Token, HelpResource.Token and the entries of
        /// TutorialStatus.
        /// </summary>
        public string WinToken = "";
        public string WinTitle = "";

        public Tutorial()
        {
            InitializeComponent();
        }

        private void Tutorial_Load(object sender, EventArgs e)
        {
            Text = "Hilfe/Tutorial - " + WinTitle;
            // Wrapping both sides in pipes means only whole entries match: with status "A|AB" and
            // token "B", "|B|" is searched in "|A|AB|" and not found.
            checkBoxNoAutoShow.Checked = ("|" + AppConfig.AppCfg.TutorialStatus + "|").IndexOf("|" + WinToken + "|", StringComparison.OrdinalIgnoreCase) >= 0;
            foreach (HelpTopic t in AppConfig.AppCfg.HelpTopicList) comboBoxThema.Items.Add(t.Title);
            // Items were added in HelpTopicList order, so the list index equals the item index. A
            // non-negative index raises SelectedIndexChanged, which fills the list.
            comboBoxThema.SelectedIndex = AppConfig.AppCfg.HelpTopicList.FindIndex(t => t.Token == WinToken);
            // No topic carries this token, so nothing was selected and the resources are listed
            // for the raw token.
            if (comboBoxThema.SelectedIndex == -1) ShowResources(WinToken);
        }

        private void comboBoxThema_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxThema.SelectedIndex >= 0) ShowResources(AppConfig.AppCfg.HelpTopicList[comboBoxThema.SelectedIndex].Token);
        }

        /// <summary>Lists the help resources of a token; the topic "ALL" lists all of them.</summary>
        private void ShowResources(string token)
        {
            listViewHilfe.Items.Clear();
            foreach (HelpResource r in AppConfig.AppCfg.HelpResourceList)
                if (token == "ALL" || string.CompareOrdinal(r.Token, token) == 0)
                {
                    ListViewItem li = listViewHilfe.Items.Add(r.Type);
                    li.SubItems.Add(r.Text);
                    li.SubItems.Add(r.Desc);
                    li.Tag = r;
                }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (listViewHilfe.SelectedItems.Count == 0) return;
            HelpResource r = (HelpResource)listViewHilfe.SelectedItems[0].Tag;
            string helpDir = AppConfig.AppCfg.GetSingleEntry("UserSettings", "HelpDir", true, false, true, Path.Combine(Application.StartupPath, "Hilfe"));
            string fName = Path.Combine(helpDir, r.Path);
            try
            {
                Process.Start(fName, r.Parameters);
            }
            catch (Exception ex)
            {
                MessageBox.Show("'" + fName + "' konnte nicht geöffnet werden:\n" + ex.Message, "Hilfe/Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Tutorial_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ShowTutorial(…, AutoOpen=true) skips every token listed in TutorialStatus.
            string s = "|" + AppConfig.AppCfg.TutorialStatus + "|";
            bool listed = s.IndexOf("|" + WinToken + "|", StringComparison.OrdinalIgnoreCase) >= 0;
            if (checkBoxNoAutoShow.Checked == listed) return;
            // Example: empty status, token "C", box checked gives "||" + "C", trimmed to "C".
            // Unchecking later turns "|C|" into "|", which trims to an empty status.
            AppConfig.AppCfg.TutorialStatus = (listed ? s.Replace("|" + WinToken + "|", "|") : s + WinToken).Trim('|');
            AppConfig.AppCfg.WriteTutorialStatus();
        }
    }
}
