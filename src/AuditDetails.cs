/*
 * Shows one checklist question for one focus object, lets the user step through the questions of a
 * topic and writes edits back into the shared answer object. Load fills the topic buttons and the
 * two combos, then SelectTopic builds TopicItems and DisplayItem fills the controls from
 * ChkItemList and the object's chkListAns. Topic buttons, Prev/Next, the question text dialog and
 * OK all call SaveItem before anything else, so the shown answer is stored before ItemNr changes.
 * The caller sets the public fields before the form loads.
 */
namespace PRILARIX.RK
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Context;
    using Data;

    // Detailansicht einer Checklistenfrage mit der Antwort des Fokusobjekts
    public partial class AuditDetails : Form
    {
        /// <summary>
        /// Selects the engagement whose check data SaveChkData writes and which the log entry
        /// names, read from rkObjList[1].
        /// </summary>
        public int weNr;
        public int FocusObjNr;
        public int FocusObjType;
        public int tsbSelChkDetailsTopic;
        /// <summary>
        /// Index into both ChkItemList and chkListAns; it must be valid before Load, because
        /// DisplayItem reads it at once.
        /// </summary>
        public int ItemNr;
        public bool ReadOnlyMode;

        // Fragen der gewählten Rubrik, die für das Fokusobjekt gelten und nicht durch Abhängigkeit ausgeblendet sind
        private List<int> TopicItems = new List<int>();

        public AuditDetails()
        {
            InitializeComponent();
        }

        private void AuditDetails_Load(object sender, EventArgs e)
        {
            // Topics are numbered from 1; the Tag carries that number back to SelectTopic and
            // tsbTopic_Click.
            for (int t = 1; t <= rkData.rkDaten.ChkTopicAnz; t++)
                toolStripTopics.Items.Add(new ToolStripButton(t + " " + rkData.rkDaten.ChkTopicList[t], null, tsbTopic_Click) { Tag = t });
            // Auswahllisten wie in der Checkliste: Eintrag 0 steht für "keine" bzw. "nicht erforderlich"
            FillCombo(comboBoxLevel, "(keine);" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[DEF.PSET_CHKLEVEL]);
            FillCombo(comboBoxTarget, "(nicht erforderlich);" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[DEF.PSET_CHKTARGET]);
            labelLevel.Text = DEF.ColNameKlassifizierung + ":";
            labelTarget.Text = DEF.ColNameUmsetzung + ":";
            buttonChkChg.Visible = AppConfig.AppCfg.CheckPerm("CHKCHG");
            // Ja and Nein are enabled per question in DisplayItem, since that also depends on
            // NotBoolean.
            buttonChkChg.Enabled = checkBoxNA.Enabled = checkBoxFazit.Enabled = checkBoxFest.Enabled = comboBoxLevel.Enabled = comboBoxTarget.Enabled = !ReadOnlyMode;
            textBoxRem.ReadOnly = textBoxRem2.ReadOnly = ReadOnlyMode;
            // Must come before DisplayItem, which reads TopicItems for the position label and the
            // Prev/Next state.
            SelectTopic(tsbSelChkDetailsTopic);
            DisplayItem();
        }

        private void FillCombo(ComboBox cb, string list)
        {
            // Empty entries are dropped, so "(keine);A;;B" gives "0 - (keine)", "1 - A", "2 - B".
            // DisplayItem looks up the stored answer by this exact text, and SaveItem tests its
            // "0" prefix.
            string[] a = list.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < a.Length; i++) cb.Items.Add(i + " - " + a[i]);
        }

        private void SelectTopic(int topic)
        {
            tsbSelChkDetailsTopic = topic;
            TopicItems.Clear();
            // Items are scanned from 1 upward, so TopicItems stays in ascending order, which
            // Prev/Next rely on. Items for which ChkRefState returns true are left out.
            for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++)
                if (rkData.rkDaten.ChkItemList[i].TopicNr == topic && rkData.rkDaten.ChkItemList[i].ObjType == FocusObjType && !rkData.rkDaten.ChkRefState(i, FocusObjType, FocusObjNr))
                    TopicItems.Add(i);
            foreach (ToolStripButton b in toolStripTopics.Items) b.Checked = (int)b.Tag == topic;
        }

        private void DisplayItem()
        {
            CheckListItem ci = rkData.rkDaten.ChkItemList[ItemNr];
            CheckListAnswer ans = rkData.rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[ItemNr];
            string sub = "";
            // Subtopic names are '|'-separated and SubTopicNr counts from 1. With "A|B" and
            // SubTopicNr 2 the suffix is " / B"; an out-of-range number gives none.
            string[] subs = (rkData.rkDaten.ChkSubTopicList[ci.TopicNr] ?? "").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (ci.SubTopicNr > 0 && ci.SubTopicNr <= subs.Length) sub = " / " + subs[ci.SubTopicNr - 1];
            // -1 when ItemNr is not in TopicItems. Then the position text is omitted, Prev is off,
            // and Next, if the list is not empty, leads to index 0.
            int p = TopicItems.IndexOf(ItemNr);
            labelTopic.Text = rkData.rkDaten.ChkTopicList[ci.TopicNr] + sub + (p == -1 ? "" : "   (Frage " + (p + 1) + " von " + TopicItems.Count + ")");
            labelObj.Text = OBJ.ShortName[FocusObjType] + " " + rkData.rkDaten.rkObjList[FocusObjType][FocusObjNr].Name + " - " + rkData.rkDaten.rkObjList[FocusObjType][FocusObjNr].DisplayName;
            textBoxFrage.Text = (ci.Important ? "! " : "") + ci.Text;
            textBoxHelp.Text = ci.Help + (ci.RefNr == 0 ? "" : Environment.NewLine + "abhängig von: " + ci.Ref + " (" + ci.RefCond + ")");
            checkBoxJa.Checked = ans.jni == 1;
            checkBoxNein.Checked = ans.jni == 2;
            checkBoxNA.Checked = ans.jni == -1;
            checkBoxJa.Enabled = checkBoxNein.Enabled = !ReadOnlyMode && !ci.NotBoolean;
            checkBoxFazit.Checked = ans.Fazit;
            checkBoxFest.Checked = ans.Feststellung;
            // A stored value missing from the list gives -1, which clears the selection.
            comboBoxLevel.SelectedIndex = comboBoxLevel.Items.IndexOf(ans.Klassifizierung);
            comboBoxTarget.SelectedIndex = comboBoxTarget.Items.IndexOf(ans.Umsetzung);
            // Unformatted drops every '\r' so that each '\n' becomes exactly one NewLine here.
            // SaveItem strips '\r' the same way, so unchanged text compares equal and is not saved
            // again.
            textBoxRem.Text = Unformatted(ans.Data).Replace("\n", Environment.NewLine);
            textBoxRem2.Text = Unformatted(ans.Data2).Replace("\n", Environment.NewLine);
            buttonPrev.Enabled = p > 0;
            buttonNext.Enabled = p < TopicItems.Count - 1;
        }

        private static string Unformatted(string s)
        {
            return s == null ? "" : (RunContext.IsRTF(s) ? RunContext.rtf2text(s) : s).Replace("\r", "");
        }

        // Übernimmt die Eingaben wie die Checkliste (Audit.LayoutAndChecklistEdit.cs) und speichert nur bei einer Änderung
        private void SaveItem()
        {
            if (ReadOnlyMode) return;
            rkData d = rkData.rkDaten;
            CheckListAnswer ans = d.rkObjList[FocusObjType][FocusObjNr].chkListAns[ItemNr];
            bool dirty = false;
            int ojni = ans.jni;
            // n.r. wins over Nein, and Nein over Ja; no box checked gives 0.
            int njni = checkBoxNA.Checked ? -1 : checkBoxNein.Checked ? 2 : checkBoxJa.Checked ? 1 : 0;
            if (njni != ojni)
            {
                ans.jni = njni;
                // Abhängige Fragen werden wie in der Checkliste zurückgesetzt; lehnt der Prüfer ab, bleibt die alte Antwort
                if (!String.IsNullOrEmpty(d.ChkItemList[ItemNr].Name) && Owner is Audit && !((Audit)Owner).ChkRefChange(ItemNr, njni, ojni)) ans.jni = ojni;
                dirty = ans.jni != ojni;
            }
            if (ans.Fazit != checkBoxFazit.Checked) { ans.Fazit = checkBoxFazit.Checked; dirty = true; }
            if (ans.Feststellung != checkBoxFest.Checked) { ans.Feststellung = checkBoxFest.Checked; dirty = true; }
            // The -1 check keeps a stored value that is not in the list from being overwritten.
            if (comboBoxLevel.SelectedIndex != -1 && ans.Klassifizierung != comboBoxLevel.Text)
            {
                ans.Klassifizierung = comboBoxLevel.Text;
                // Any entry but number 0 also sets Feststellung: "2 - X" sets it, "0 - (keine)"
                // does not.
                if (!ans.Klassifizierung.StartsWith("0")) ans.Feststellung = true;
                dirty = true;
            }
            if (comboBoxTarget.SelectedIndex != -1 && ans.Umsetzung != comboBoxTarget.Text) { ans.Umsetzung = comboBoxTarget.Text; dirty = true; }
            // Prefix shared by both log entries: engagement, then object, each followed by '|'.
            string log = d.rkObjList[1][weNr].Name + " - " + d.rkObjList[1][weNr].DisplayName + "|" + OBJ.ShortName[FocusObjType] + " " + d.rkObjList[FocusObjType][FocusObjNr].Name + " - " + d.rkObjList[FocusObjType][FocusObjNr].DisplayName + "|";
            string txt = textBoxRem.Text.Replace("\r", "");
            if (Unformatted(ans.Data) != txt)
            {
                ans.Data = txt;
                // Each change appends a new timestamped line to the history, with line breaks
                // turned into '|'.
                ans.DataHistory += Environment.NewLine + DateTime.Now.ToString() + "|" + txt.Replace("\n", "|");
                RunContext.LogPPOp(log + "CHK1|" + d.ChkItemList[ItemNr].Text + "|" + txt.Replace("\n", "|"));
                dirty = true;
            }
            txt = textBoxRem2.Text.Replace("\r", "");
            if (Unformatted(ans.Data2) != txt)
            {
                ans.Data2 = txt;
                ans.Data2History += Environment.NewLine + DateTime.Now.ToString() + "|" + txt;
                RunContext.LogPPOp(log + "CHK2|" + d.ChkItemList[ItemNr].Text + "|" + txt.Replace("\n", "|"));
                dirty = true;
            }
            // At most one save per call, and only when some field changed.
            if (dirty) d.SaveChkData(weNr);
        }

        private void GoTo(int nr)
        {
            SaveItem();
            ItemNr = nr;
            DisplayItem();
        }

        private void tsbTopic_Click(object sender, EventArgs e)
        {
            SaveItem();
            SelectTopic((int)((ToolStripItem)sender).Tag);
            // With no question in the topic, ItemNr keeps the old question, which DisplayItem then
            // shows with p = -1.
            if (TopicItems.Count > 0) ItemNr = TopicItems[0];
            DisplayItem();
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            // Prev is enabled only when the position is above 0, so the index stays in range.
            GoTo(TopicItems[TopicItems.IndexOf(ItemNr) - 1]);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            GoTo(TopicItems[TopicItems.IndexOf(ItemNr) + 1]);
        }

        // Ja, Nein und n.r. schließen sich gegenseitig aus
        private void checkBoxJNI_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking changes nothing else. Clearing the other boxes raises this handler again,
            // but it returns here.
            if (!((CheckBox)sender).Checked) return;
            foreach (CheckBox cb in new CheckBox[] { checkBoxJa, checkBoxNein, checkBoxNA })
                if (cb != sender) cb.Checked = false;
        }

        private void buttonChkChg_Click(object sender, EventArgs e)
        {
            SaveItem();
            AuditChkChg f = new AuditChkChg();
            f.FrageNr = ItemNr;
            f.ShowDialog(this);
            // Re-reads the item and the answer once the dialog has closed.
            DisplayItem();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveItem();
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            // No SaveItem here: edits since the last navigation are dropped, but answers already
            // saved during navigation stay.
            Close();
        }
    }
}
