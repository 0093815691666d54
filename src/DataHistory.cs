/*
 * Fills a list with version timestamps when the form loads and previews the matching text whenever
 * the selection changes; the caller sets the public fields before showing the dialog and reads
 * Selected after it closes.
 */
using System;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    /// <summary>
    /// Shows the stored versions ("timestamp|text") of one text topic, newest first. Selected is
    /// the text part of the chosen version, or null when the dialog is left without a choice.
    /// </summary>
    public partial class DataHistory : Form
    {
        /// <summary>
        /// DataHistory_Load reads all of these, so they must be set before the form loads.
        /// </summary>
        public string ValName;
        public int weNr;
        public string EntryText;
        public string[] EntryList;
        public string Selected = null;

        public DataHistory()
        {
            InitializeComponent();
        }

        private void DataHistory_Load(object sender, EventArgs e)
        {
            // A weNr of 0 or less titles the dialog for the whole audit.
            Text = "Verlauf '" + ValName + "' - " + (weNr > 0 ? OBJ.ShortName[OBJ.WE] + " " + rkData.rkDaten.rkObjList[OBJ.WE][weNr].DisplayName : "Gesamtprüfung");
            labelHeader.Text = EntryText;
            listBoxVersions.Items.Clear();
            // The reverse order puts the last entry of EntryList at list index 0.
            for (int i = EntryList.Length - 1; i >= 0; i--)
                listBoxVersions.Items.Add(EntryList[i].Split('|')[0]);
            if (listBoxVersions.Items.Count > 0) listBoxVersions.SelectedIndex = 0;
            buttonOK.Enabled = listBoxVersions.SelectedIndex != -1;
        }

        private string VersionText(int idx)
        {
            // Maps the list index back: with 3 entries, index 0 reads EntryList[2]. Without a '|',
            // IndexOf gives -1 and the whole string is returned.
            string s = EntryList[EntryList.Length - 1 - idx];
            return s.Substring(s.IndexOf('|') + 1);
        }

        private void listBoxVersions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxVersions.SelectedIndex == -1) return;
            string t = VersionText(listBoxVersions.SelectedIndex);
            if (RunContext.IsRTF(t)) richTextBoxPreview.Rtf = t; else richTextBoxPreview.Text = t;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Double-clicking the list also lands here.
            if (listBoxVersions.SelectedIndex != -1) Selected = VersionText(listBoxVersions.SelectedIndex);
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Selected = null;
            Close();
        }
    }
}
