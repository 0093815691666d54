/*
 * Shows and edits the checklist answers of the focused object in the Audit form and handles its
 * layout controls. The answers live in rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns,
 * indexed by checklist item number. Grid rows carry that number in a "CHKITEM#n" Tag, which the
 * click and edit handlers read back before changing the answer, saving with SaveChkData and
 * refreshing the status. Changing the answer of a named item runs ChkRefChange: it lists dependent
 * items that already hold findings, asks for confirmation, then resets the dependents recursively.
 * The remaining handlers choose which split panels are shown, size the text columns, align labels,
 * run license and access checks on first display and write edited values from the data list back
 * into the object data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.WinData;
using TXTextControl;
using static PRILARIX.RK.Data.AppConfig;
using static PRILARIX.RK.Data.ApplicationData;
using static PRILARIX.RK.Data.rkData;
using static PRILARIX.RK.Context.RunContext;
using static PRILARIX.RK.OBJ;

namespace PRILARIX.RK
{
    public partial class Audit : Form
    {
        #region "Prüfungsplanung und -auswertung"

        /// <summary>
        /// Rebuilds dataGridViewChk as a filtered view: one row per checklist topic, then only the
        /// items of FocusObjType whose answer has MemoryMarker set. Items in collapsed topics are
        /// left out.
        /// </summary>
        public void tsbShowChkMemoryMarker()
        {
            var dgv = dataGridViewChk;
            ChkListApplyIS(false);
            // The loop runs from 0 to ChkTopicAnz inclusive, so tsbChkButtonList must hold
            // ChkTopicAnz+1 buttons. Only the button named "tsb_chkM" stays checked.
            for (int i = 0; i <= rkDaten.ChkTopicAnz; i++)
               tsbChkButtonList[i].Checked = tsbChkButtonList[i].Name == "tsb_chkM";

            dgv.ReadOnly = !AllowEditObject;
            // Autosizing is off while rows are added and is switched back on for rows at the end,
            // so rows are measured once after filling.
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dgv.Rows.Clear();
            // With no checklist items the grid stays empty, without topic rows either.
            if (rkDaten.ChkItemAnz == 0) return;
            dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

            var ItemStyle = new DataGridViewCellStyle();
            ItemStyle.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Bold);

            int RowIdx = -1;
            // TopState has one "|"-separated entry per topic, read at index i-1 for topic i. A "+"
            // entry marks a collapsed topic: its title gets a "[+] " prefix and its items are
            // skipped.
            string[] TopState = rkDaten.ChkTopicState.Split(new[] { "|" }, StringSplitOptions.None);
            // Running item counter per topic number. Index 0 counts items that have no topic.
            int[] itemNr = new int[(rkDaten.ChkTopicAnz + 1)];

            for (int i = 1; i <= rkDaten.ChkTopicAnz; i++)
            {
                RowIdx += 1;
                dgv.Rows.Add(1);
                // The CHKTOPIC#/CHKITEM# prefixes let the click and edit handlers tell title rows
                // from item rows and recover the item number.
                dgv.Rows[RowIdx].Tag = "CHKTOPIC#" + i;
                // The number is padded with spaces so that at the final sort " 9" stays before
                // "10". " 3" is a prefix of " 3.01.001", so each topic row sorts directly above
                // its items.
                dgv.Rows[RowIdx].Cells["CNR"].Value = i.ToString().PadLeft(2, ' ');
                dgv.Rows[RowIdx].Cells["CI"].Value = TopState[i - 1];
                dgv.Rows[RowIdx].Cells["CTXT"].Value = (TopState[i - 1] == "+" ? "[+] " : "") + rkDaten.ChkTopicList[i];
                dgv.Rows[RowIdx].DefaultCellStyle = dcsTitle;
                // Title rows get plain text cells in the answer columns, so no checkbox or combo
                // box appears there, and the whole row is read-only.
                dgv.Rows[RowIdx].Cells["CJA"] = new DataGridViewTextBoxCell();
                dgv.Rows[RowIdx].Cells["CNEIN"] = new DataGridViewTextBoxCell();
                dgv.Rows[RowIdx].Cells["CNA"] = new DataGridViewTextBoxCell();
                dgv.Rows[RowIdx].Cells["CFEST"] = new DataGridViewTextBoxCell();
                dgv.Rows[RowIdx].Cells["CFAZIT"] = new DataGridViewTextBoxCell();
                dgv.Rows[RowIdx].Cells["CLEVEL"] = new DataGridViewTextBoxCell();
                dgv.Rows[RowIdx].Cells["CTARGET"] = new DataGridViewTextBoxCell();
                dgv.Rows[RowIdx].ReadOnly = true;
            }

            int objnr = DispObjNr[1];
            for (int i = 1; i <= rkDaten.ChkItemAnz; i++)
            {
                CheckListAnswer ans = rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[i];
                if (rkDaten.ChkItemList[i].ObjType==FocusObjType && ans.MemoryMarker)
                {
                    int TopNr = rkDaten.ChkItemList[i].TopicNr;
                    int SubTopNr = rkDaten.ChkItemList[i].SubTopicNr;
                    // Items with TopNr 0 have no topic state and are never hidden.
                    if (TopNr != 0 && TopState[TopNr - 1] == "+") continue;
                    RowIdx = RowIdx+1;
                    dgv.Rows.Add(1);
                    dgv.Rows[RowIdx].Tag = "CHKITEM#" + i;
                    itemNr[TopNr] = itemNr[TopNr]+1;
                    // Builds "topic.subtopic.counter". For example, the second listed item of
                    // topic 3, subtopic 1 gets " 3.01.002".
                    dgv.Rows[RowIdx].Cells["CNR"].Value = TopNr.ToString().PadLeft(2, ' ') + "." + SubTopNr.ToString().PadLeft(2, '0') + "." + itemNr[TopNr].ToString().PadLeft(3, '0');
                    dgv.Rows[RowIdx].Cells["CM"].Value = ans.MemoryMarker;
                    // Only marked answers reach this point, so the row here always takes
                    // AppData.ColorMemoryMarker.
                    dgv.Rows[RowIdx].DefaultCellStyle.ForeColor = ans.MemoryMarker ? AppData.ColorMemoryMarker : Color.Black;
                    dgv.Rows[RowIdx].Cells["CI"].Value = (rkDaten.ChkItemList[i].Important ? "!" : "");
                    dgv.Rows[RowIdx].Cells["CB"].Value = "";
                    dgv.Rows[RowIdx].Cells["CTXT"].Value = rkDaten.ChkItemList[i].Text;
                    if (rkDaten.ChkItemList[i].Important)
                        dgv.Rows[RowIdx].Cells["CTXT"].Style = ItemStyle;

                    dgv.Rows[RowIdx].Cells["CJA"].ReadOnly = rkDaten.ChkItemList[i].NotBoolean;
                    dgv.Rows[RowIdx].Cells["CNEIN"].ReadOnly = rkDaten.ChkItemList[i].NotBoolean;

                    // The combo box value is set only when the stored text equals one of its items
                    // from index 1 on. Otherwise it stays "".
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgv.Rows[RowIdx].Cells["CLEVEL"];
                    dgv.Rows[RowIdx].Cells["CLEVEL"].Value = "";
                    for (int j = 1; j < cell.Items.Count; j++)
                        if (cell.Items[j].ToString() == ans.Klassifizierung)
                            dgv.Rows[RowIdx].Cells["CLEVEL"].Value = ans.Klassifizierung;
                    cell = (DataGridViewComboBoxCell)dgv.Rows[RowIdx].Cells["CTARGET"];
                    dgv.Rows[RowIdx].Cells["CTARGET"].Value = "";
                    for (int j = 1; j < cell.Items.Count; j++)
                        if (cell.Items[j].ToString() == ans.Umsetzung)
                            dgv.Rows[RowIdx].Cells["CTARGET"].Value = ans.Umsetzung;

                    // NotBoolean items get text cells in CJA and CNEIN, so nothing can be ticked
                    // there. Other items tick CJA for jni 1 and CNEIN for jni 2.
                    if (rkDaten.ChkItemList[i].NotBoolean)
                    {
                        dgv.Rows[RowIdx].Cells["CJA"] = new DataGridViewTextBoxCell();
                        dgv.Rows[RowIdx].Cells["CNEIN"] = new DataGridViewTextBoxCell();
                    }
                    else
                    {
                        dgv.Rows[RowIdx].Cells["CJA"].Value = ans.jni==1;
                        dgv.Rows[RowIdx].Cells["CNEIN"].Value = ans.jni == 2;
                    }
                    // CNA is ticked for jni -1, for both kinds of item.
                    dgv.Rows[RowIdx].Cells["CNA"].Value = ans.jni==-1;
                    dgv.Rows[RowIdx].Cells["CFEST"].Value = ans.Feststellung;
                    dgv.Rows[RowIdx].Cells["CFAZIT"].Value = ans.Fazit;
                    // The stored values are assigned again. If an assignment throws, the cell
                    // falls back to "".
                    try { dgv.Rows[RowIdx].Cells["CLEVEL"].Value = ans.Klassifizierung; } catch { dgv.Rows[RowIdx].Cells["CLEVEL"].Value = "";}
                    try { dgv.Rows[RowIdx].Cells["CTARGET"].Value = ans.Umsetzung; } catch { dgv.Rows[RowIdx].Cells["CTARGET"].Value = ""; }
                    // Remarks are shown as unformatted text. dataGridViewChk_CellEndEdit compares
                    // edits against this same form.
                    dgv.Rows[RowIdx].Cells["CREM"].Value = GetUnformattedText(ans.Data);
                    dgv.Rows[RowIdx].Cells["CREM2"].Value = GetUnformattedText(ans.Data2);
                    // CB shows "J" when the item is answered or either remark is non-empty, and
                    // "N" otherwise. The edit handlers recompute it with the same rule.
                    dgv.Rows[RowIdx].Cells["CB"].Value = (ans.jni!=0 || ans.Data!="" || ans.Data2 !="" ? "J" : "N");
                }
            }

            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            // Sorting by CNR places each item row under its topic row.
            dgv.Sort(dgv.Columns["CNR"], ListSortDirection.Ascending);
        }

        /// <summary>
        /// Splits the width left after six CJA-wide columns evenly between CTXT and CREM. For
        /// example, Width 1000 and a CJA width of 40 give (1000-240)/2 = 380. A column with a user
        /// width in AppCfg.ChkIS (name matched case-insensitively) keeps that width.
        /// </summary>
        private void dataGridViewChk_Resize(object sender, EventArgs e)
        {
            var dgv = dataGridViewChk;
            List <IndividuelleSpaltenbreite> iscl = AppCfg.ChkIS;
            int TxtWidth = (int)((dgv.Width - 6 * dgv.Columns["CJA"].Width) / 2);
            bool ischk = false;
            bool isrk = false;
            for (int i = 0; i < iscl.Count; i++)
            {
                if (string.Compare(iscl[i].ColName, "CTXT", true) == 0) ischk = true;
                if (string.Compare(iscl[i].ColName, "CREM", true) == 0) isrk = true;
            }

            if (!ischk) dgv.Columns["CTXT"].Width = TxtWidth;
            if (!isrk) dgv.Columns["CREM"].Width = TxtWidth;
        }
        /// <summary>
        /// tsb_DGV0, tsb_DGV1 and tsb_DGV2 act as one radio group. Clicking the button that is
        /// already checked changes nothing.
        /// </summary>
        private void tsb_DGV_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked) return;
            tsb_DGV0.Checked = button == tsb_DGV0;
            tsb_DGV1.Checked = button == tsb_DGV1;
            tsb_DGV2.Checked = button == tsb_DGV2;
            AdjustSplitterMode();
        }

        /// <summary>
        /// Mode 1 shows only Panel1, mode 2 shows only Panel2, and any other value shows both. Both
        /// panels are never collapsed together.
        /// </summary>
        public void SetSplitterMode(int SMode)
        {
            switch (SMode)
            {
                case 1:
                    splitContainerData.Panel1Collapsed = false;
                    splitContainerData.Panel2Collapsed = true;
                    break;
                case 2:
                    splitContainerData.Panel1Collapsed = true;
                    splitContainerData.Panel2Collapsed = false;
                    break;
                default:
                    splitContainerData.Panel1Collapsed = false;
                    splitContainerData.Panel2Collapsed = false;
                    break;
            }
        }
        /// <summary>
        /// Mode 3 (both panels) is the default. tsb_DGV2 is tested after tsb_DGV1, so it wins if
        /// both are checked.
        /// </summary>
        public void AdjustSplitterMode()
        {
            int SMode = 3;
            if (tsb_DGV1.Checked) SMode = 1;
            if (tsb_DGV2.Checked) SMode = 2;

            // A selected tree node whose name starts with "N" forces Panel1 only, whatever the
            // buttons say.
            if (LastSelNode != null) if (LastSelNode.Name.StartsWith("N")) SMode = 1;

            SetSplitterMode(SMode);
        }

        private void Audit_Resize(object sender, EventArgs e)
        {
            // Keeps labelSelObj at the right edge of toolStripTree and labelPPName as wide as it.
            // The splitter handler below does the same.
            labelSelObj.Left = panelBase.Left + toolStripTree.Width;
            labelPPName.Width = toolStripTree.Width;
        }

        private void splitContainerBase_SplitterMoved(object sender, SplitterEventArgs e)
        {
            labelSelObj.Left = panelBase.Left + toolStripTree.Width;
            labelPPName.Width = toolStripTree.Width;
        }

        /// <summary>
        /// Sets the window size, builds the panels, runs the license and access checks, then shows
        /// the tree and the tutorial.
        /// </summary>
        private void Audit_Shown(object sender, EventArgs e)
        {
            WinData.MDIData.SetWinSize(this, 1000,700);
            labelSelObj.Left = panelBase.Left + toolStripTree.Width;
            // OpenNode is saved before InitPanels and written back afterwards.
            string openNode = Context.RunContext.OpenNode;
            // Exceptions from InitPanels are swallowed, and the checks below still run.
            try
            {
                InitPanels();

            }
            catch { }
            // InitPanels builds the tree already; the node to open is kept for the build below.
            Context.RunContext.OpenNode = openNode;
            // Warns and closes when a user limit is set and the number of active users exceeds
            // LizUsersTechLimit.
            if (Context.RunContext.LizUsersLizLimit != 0 &&
                Context.RunContext.LizActiveUsers > Context.RunContext.LizUsersTechLimit)
            {
                MessageBox.Show(
                    "Das Lizenzlimit aktiver Prüfer ist überschritten. Erwerben Sie zusätzliche Lizenzen oder deaktivieren Sie nicht mehr benötigte Prüfer.",
                    "Lizenzlimit erreicht", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Close() does not leave this method, so the following checks still run after it.
                Close();
            }
            // DateTime.MinValue means no expiry date is set.
            if (Context.RunContext.LizDate != DateTime.MinValue &&
                        Context.RunContext.LizDate < System.DateTime.Now)
            {
                MessageBox.Show("Ihre Lizenz ist am " + Context.RunContext.LizDate.ToShortDateString() + " abgelaufen.",
                    "Lizenz abgelaufen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }

            // AccessMode 0 on the current audit closes the form. The tree is displayed only
            // otherwise.
            if (rkDaten.ppList[rkDaten.CurrentPP].AccessMode == 0)
            {
                MessageBox.Show(
                    "Sie sind weder Prüfer noch Leseberechtigter für diese Prüfung. Die Prüfung muß daher geschlossen werden.",
                    "Berechtigung fehlt", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
            else
            {
                DisplayTree(false);
            }
            // The tutorial call runs whether or not a check closed the form.
            AppCfg.ShowTutorial("Audit", "Engagementprüfung", true);
        }

        /// <summary>
        /// Writes an edited CP value back into the displayed object's data, recalculates,
        /// redisplays and saves.
        /// </summary>
        private void dataGridViewList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = dataGridViewList; ;
                // Only CP edits in rows with a non-empty Tag count. The Tag holds the index into
                // the object's Data array.
                if (e.RowIndex >= 0 && dgv.Columns[e.ColumnIndex].Name == "CP" && dgv.Rows[e.RowIndex].Tag != null && dgv.Rows[e.RowIndex].Tag.ToString() != "")
                {
                    int idx = dgv.Rows[e.RowIndex].Tag.ToString().String2Int();
                    // An emptied cell restores the value from iData. Otherwise the euro sign and
                    // spaces are trimmed from both ends, so " 1.250,00 €" is stored as "1.250,00".
                    if (dgv.Rows[e.RowIndex].Cells["CP"].Value == null) rkDaten.rkObjList[DispObjType][DispObjNr[DispObjType]].Data[idx] = rkDaten.rkObjList[DispObjType][DispObjNr[DispObjType]].iData[idx];
                    else rkDaten.rkObjList[DispObjType][DispObjNr[DispObjType]].Data[idx] = dgv.Rows[e.RowIndex].Cells["CP"].Value.ToString().Trim(new Char[] { '€', ' ' });
                    // ReCalcCCols runs both before and after TriggerReCalcSaldoCols for the column
                    // objDataCols[DispObjType, idx].
                    rkDaten.ReCalcCCols(DispObjType, DispObjNr[DispObjType]);
                    rkDaten.TriggerReCalcSaldoCols(rkDaten.objDataCols[DispObjType, idx]);
                    rkDaten.ReCalcCCols(DispObjType, DispObjNr[DispObjType]);
                    ProcessNodeSelect(LastSelNode);
                    // The data is saved only when GetWeNr returns a non-zero number.
                    int ri = rkDaten.GetWeNr(DispObjType, DispObjNr[DispObjType]);
                    if (ri != 0) rkDaten.SaveWeData(ri, false);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the recalculation chain is shown to the user. SuspendSync is
                // cleared in every case.
                MessageBox.Show("Fehler bei der Eingabeverarbeitung:" + Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            SuspendSync = false;
        }

        /// <summary>
        /// Handles clicks on checkbox cells of item rows. Title rows, header clicks, read-only
        /// cells and non-checkbox columns are ignored.
        /// </summary>
        private void dataGridViewChk_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            Debug.Print("CheckBoxClick: " + e.RowIndex + " - " + e.ColumnIndex);
            DataGridView dgv = dataGridViewChk;
            if (e.RowIndex == -1) return;
            if (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly) return;
            if (dgv.Rows[e.RowIndex].Tag == null) return;
            if (!dgv.Rows[e.RowIndex].Tag.ToString().StartsWith("CHKITEM#")) return;

            bool IsChecked = false;
            if (dgv.Columns[e.ColumnIndex].CellType == typeof(DataGridViewCheckBoxCell))
            {
               // EndEdit commits the pending checkbox edit so Value already holds the new state.
               dgv.EndEdit();
               IsChecked = (bool)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
            else return;

            ProcessCheckboxClick(IsChecked, e.RowIndex, e.ColumnIndex);
            // With Ctrl held, the same value goes to every other selected cell of this column that
            // is a checkbox cell. Each one is run through ProcessCheckboxClick with its own
            // checks.
            if (Control.ModifierKeys == Keys.Control)
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].IsNewRow) continue;
                    if (dgv.Rows[i].Cells[e.ColumnIndex].Selected && i != e.RowIndex)
                    {
                        if (dgv.Rows[i].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            Debug.Print("Added Click: " + i);
                            dgv.Rows[i].Cells[e.ColumnIndex].Value = IsChecked;
                            ProcessCheckboxClick(IsChecked, i, e.ColumnIndex);
                        }
                    }
                }
            }
            // Topic status and reference items are refreshed once, after all affected rows are
            // processed.
            UpdateRubrikStatus();
            AdjustRefItems();
        }

        /// <summary>
        /// Applies one checkbox state to the answer of the row's item and keeps the three answer
        /// columns exclusive. It also handles item dependencies and saves.
        /// </summary>
        public void ProcessCheckboxClick(bool IsChecked, int RowIndex, int ColIndex)
        {
            DataGridView dgv = dataGridViewChk;
            if (RowIndex == -1) return;
            if (dgv.Rows[RowIndex].Cells[ColIndex].ReadOnly) return;
            if (dgv.Rows[RowIndex].Tag == null) return;
            if (!dgv.Rows[RowIndex].Tag.ToString().StartsWith("CHKITEM#")) return;

            int Hnr = 0;
            // "CHKITEM#" is 8 characters long, so "CHKITEM#17" yields item 17. A result of 0 ends
            // the call.
            Hnr = dgv.Rows[RowIndex].Tag.ToString().Substring(8).String2Int();
            if (Hnr == 0) return;
            int objnr = DispObjNr[1];
            CheckListAnswer chkliste = rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[Hnr];
            int ojni = rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[Hnr].jni;
            // Matches by substring, so the names CJA, CNEIN and CNA select this branch.
            string cf="CJA|CNEIN|CNA"; // Werte der Bool-Elemente
            if (cf.IndexOf(dgv.Columns[ColIndex].Name) != -1)
            {
                // Ticking one answer column unticks the other two. Text cells of NotBoolean items
                // get "".
                if (IsChecked && !dgv.Rows[RowIndex].Cells[ColIndex].ReadOnly)
                {
                    if (dgv.Rows[RowIndex].Cells["CJA"].GetType() == typeof(DataGridViewCheckBoxCell))
                        dgv.Rows[RowIndex].Cells["CJA"].Value = (dgv.Columns[ColIndex].Name == "CJA");
                    else dgv.Rows[RowIndex].Cells["CJA"].Value = "";
                    if (dgv.Rows[RowIndex].Cells["CNEIN"].GetType() == typeof(DataGridViewCheckBoxCell))
                        dgv.Rows[RowIndex].Cells["CNEIN"].Value = (dgv.Columns[ColIndex].Name == "CNEIN");
                    else dgv.Rows[RowIndex].Cells["CNEIN"].Value = "";
                    dgv.Rows[RowIndex].Cells["CNA"].Value = (dgv.Columns[ColIndex].Name == "CNA");
                }
                else
                {
                    // Unticking clears all three columns, so the answer becomes unanswered.
                    if (dgv.Rows[RowIndex].Cells["CJA"].GetType() == typeof(DataGridViewCheckBoxCell))
                        dgv.Rows[RowIndex].Cells["CJA"].Value = false;
                    else dgv.Rows[RowIndex].Cells["CJA"].Value = "";
                    if (dgv.Rows[RowIndex].Cells["CNEIN"].GetType() == typeof(DataGridViewCheckBoxCell))
                        dgv.Rows[RowIndex].Cells["CNEIN"].Value = false;
                    else dgv.Rows[RowIndex].Cells["CNEIN"].Value = "";
                        dgv.Rows[RowIndex].Cells["CNA"].Value = false;
                }
                // Derives jni from the cells: CJA gives 1, CNEIN gives 2, CNA gives -1 and no tick
                // gives 0.
                bool ri = false;
                if (dgv.Rows[RowIndex].Cells["CJA"].Value != null && dgv.Rows[RowIndex].Cells["CJA"].Value.ToString()=="True") ri = true;
                if (dgv.Rows[RowIndex].Cells["CNEIN"].Value != null && dgv.Rows[RowIndex].Cells["CNEIN"].Value.ToString()=="True") ri = true;
                if (dgv.Rows[RowIndex].Cells["CNA"].Value != null && dgv.Rows[RowIndex].Cells["CNA"].Value.ToString()=="True") ri = true;
                if (ri)
                {
                    int cjni=0;
                    if (dgv.Rows[RowIndex].Cells["CJA"].Value.ToString()=="True") cjni = 1;
                    if (dgv.Rows[RowIndex].Cells["CNEIN"].Value.ToString() == "True") cjni = 2;
                    if (dgv.Rows[RowIndex].Cells["CNA"].Value.ToString() == "True") cjni = -1;
                    rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[Hnr].jni = cjni;

                }
                else
                {
                    rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[Hnr].jni = 0;
                }

                
            }
            // CFEST, CFAZIT, CUSER and CM copy the clicked state into the matching answer flag. CM
            // also recolours the row.
            if (dgv.Columns[ColIndex].Name == "CFEST") chkliste.Feststellung = IsChecked;
            if (dgv.Columns[ColIndex].Name == "CFAZIT") chkliste.Fazit = IsChecked;
            if (dgv.Columns[ColIndex].Name == "CUSER") chkliste.UserFlag = IsChecked;
            if (dgv.Columns[ColIndex].Name == "CM")
            {
                chkliste.MemoryMarker = IsChecked;
                dgv.Rows[RowIndex].DefaultCellStyle.ForeColor = IsChecked ? AppData.ColorMemoryMarker : Color.Black;
            }
            // Reorganisation der Fragenabhängigkeiten
            bool restore = false;
            // Only named items can be referenced by others, and only a real change of jni is
            // checked. If ChkRefChange returns false (the user declined), the old jni is written
            // back to the answer. tsbUpdateChkList runs in both cases.
            if (!String.IsNullOrEmpty(rkDaten.ChkItemList[Hnr].Name) &&
                rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[Hnr].jni != ojni)
            {
                restore = !ChkRefChange(Hnr, rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[Hnr].jni, ojni);
                if (restore) chkliste.jni = ojni;
                tsbUpdateChkList();
            }

            // Saves only after a change in one of these columns, and never after the answer was
            // restored.
            if ("CJA|CNEIN|CNA|CFEST|CFAZIT|CUSER|CM".IndexOf(dgv.Columns[ColIndex].Name) != -1 && !restore)
                rkDaten.SaveChkData(objnr);

            dgv.Rows[RowIndex].Cells["CB"].Value = (chkliste.jni != 0 || chkliste.Data != "" || chkliste.Data2 != "" ? "J" : "N");
        }

        /// <summary>
        /// Returns one line per sibling object whose answer to an affected dependent item has
        /// Feststellung set, with the text cut to 20 characters plus "...". A dependent is affected
        /// when its RefNr is chkItemNr, its RefCond lacks NewAnsToken and it contains OldAnsToken.
        /// A null token skips that test. Each match recurses with both tokens null, so all deeper
        /// dependents of a matched item are listed without a condition test. RefNr links are
        /// followed without a visited set, so they must not form a cycle.
        /// </summary>
        public string ChkRefChange_GetDependendItems(int chkItemNr, int RefObjType, int RefObjNr, string NewAnsToken, string OldAnsToken)
        {
            //get relevant items
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i <= rkDaten.ChkItemAnz; i++)
                if (rkDaten.ChkItemList[i].RefNr == chkItemNr
                && (String.IsNullOrEmpty(NewAnsToken) || rkDaten.ChkItemList[i].RefCond.IndexOf(NewAnsToken, StringComparison.OrdinalIgnoreCase) == -1)
                && (String.IsNullOrEmpty(OldAnsToken) || (rkDaten.ChkItemList[i].RefCond.IndexOf(OldAnsToken, StringComparison.OrdinalIgnoreCase) != -1))
                )
                {
                    //get objs where it's relevant
                    int objt = rkDaten.ChkItemList[i].ObjType;
                    // The objects checked are the siblings of the reference object that have the
                    // dependent item's ObjType.
                    int[] objnra = rkDaten.GetSiblingList(RefObjType, RefObjNr, objt);
                    for (int j = 0; j < objnra.Length; j++)
                        if (rkDaten.rkObjList[objt][objnra[j]].chkListAns[i].Feststellung)
                            sb.AppendLine(ShortName[objt] + " " + rkDaten.rkObjList[objt][objnra[j]].Name + ": " + (rkDaten.ChkItemList[i].Text.Length > 20 ? rkDaten.ChkItemList[i].Text.Substring(0, 20) + "..." : rkDaten.ChkItemList[i].Text));
                    //recursive: does the above answer change affect dependent items?
                    sb.Append(ChkRefChange_GetDependendItems(i, RefObjType, RefObjNr, null, null));
                }
            return sb.ToString();

        }

        /// <summary>
        /// Resets the answers of dependents whose RefCond lacks NewAnsToken and, when OldAnsToken
        /// is given, contains it. This applies on every sibling object of the item's type.
        /// </summary>
        public void ChkRefChange_SetDependendItems(int chkItemNr, int RefObjType, int RefObjNr, string NewAnsToken, string OldAnsToken)
        {
            string RefResetOption = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkRefReset");
            // Only the first character of the ChkRefReset setting is used. A missing setting gives
            // 0.
            int ResetOption = String.IsNullOrEmpty(RefResetOption) ? 0 : RefResetOption.Substring(0, 1).String2Int();
            for (int i = 1; i <= rkDaten.ChkItemAnz; i++)
            {
                if (rkDaten.ChkItemList[i].RefNr == chkItemNr)
                {
                    int objt = rkDaten.ChkItemList[i].ObjType;
                    int[] objnra = rkDaten.GetSiblingList(RefObjType, RefObjNr, objt);
                    int NA = 0;
                    // A dependent whose condition no longer matches is set to n.a. (-1) when
                    // ResetOption is not 0, and cleared to unanswered (0) otherwise.
                    // Dependents whose condition still holds are left as they are.
                    if (rkDaten.ChkItemList[i].RefCond.IndexOf(NewAnsToken, StringComparison.OrdinalIgnoreCase) == -1 && (String.IsNullOrEmpty(OldAnsToken) || (rkDaten.ChkItemList[i].RefCond.IndexOf(OldAnsToken, StringComparison.OrdinalIgnoreCase) != -1)))
                        NA = ResetOption == 0 ? 0 : -1;
                    else
                        continue;
                    for (int j = 0; j < objnra.Length; j++)
                    {
                        CheckListAnswer chkliste = rkDaten.rkObjList[objt][objnra[j]].chkListAns[i];
                        // Classification, target, both remarks and all four flags are cleared.
                        // DataHistory and Data2History are kept.
                        chkliste.jni = 0;
                        chkliste.jni = NA; // N/A setzen
                        chkliste.Klassifizierung = chkliste.Umsetzung = chkliste.Data = chkliste.Data2 = "";
                        chkliste.UserFlag = chkliste.Fazit = chkliste.MemoryMarker = chkliste.Feststellung = false;
                    }
                    //recursive: set dependents of this item
                    ChkRefChange_SetDependendItems(i, RefObjType, RefObjNr, NA == 0 ? "x" : "i", null);
                }
            }
        }

        /// <summary>
        /// Asks before changing an item that others depend on. It returns false when the user
        /// declines, and otherwise resets the dependents and returns true.
        /// </summary>
        public bool ChkRefChange(int chkItemNr, int NewAnsVal, int OldAnsVal)
        {
            //refresh ref info: how many <obj> are affected?
            //dependent questions, that where answered?
            string RefResetOption = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkRefReset");
            int ResetOption = String.IsNullOrEmpty(RefResetOption) ? 0 : RefResetOption.Substring(0, 1).String2Int();
            // Maps answer values to one-character tokens by position in "i jn": -1 gives "i", 0
            // gives " ", 1 gives "j" and 2 gives "n". Values outside -1 to 2 make Substring throw.
            // For example, changing from 1 to 2 gives NewAns "n" and OldAns "j".
            string ncif = "i jn";
            string NewAns = ncif.Substring(NewAnsVal + 1, 1);
            string OldAns = ncif.Substring(OldAnsVal + 1, 1);
            string l = ChkRefChange_GetDependendItems(chkItemNr, FocusObjType, FocusObjNr, NewAns, OldAns);
            if (!String.IsNullOrEmpty(l))
            {
                // The count shown is the number of listed lines, which is one per object and item
                // with a finding.
                var la = l.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                var mr = MessageBox.Show($"Für {la.Length} abhängige Fragen sind bereits Feststellungen eingetragen:\n\n{l}\nDiese Fragen sind nun nicht mehr relevant und die Antworten/Feststellungen werden gelöscht - fortfahren?",
                        "Abhängige Fragen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // No and Cancel both return false, and nothing is reset.
                if (mr != DialogResult.Yes)
                    return false;
            }
            ChkRefChange_SetDependendItems(chkItemNr, FocusObjType, FocusObjNr, NewAns, OldAns);
            return true;
        }

        /// <summary>
        /// Writes an edited combo or remark cell back into the item's answer. It saves and
        /// refreshes the status only if the value changed.
        /// </summary>
        private void dataGridViewChk_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Debug.Print("CellEndEdit");
            bool dirty = false;
            // Header rows and rows without a Tag clear SuspendSync and leave.
            if (e.RowIndex == - 1)
                {SuspendSync = false;return;}
            int objnr=DispObjNr[1];
            int Hnr = 0;
            DataGridView dgv = dataGridViewChk;
            if (dgv.Rows[e.RowIndex].Tag == null)
                {SuspendSync = false;return;}
 
            Hnr = dgv.Rows[e.RowIndex].Tag.ToString().Substring(8).String2Int();
            if (Hnr == 0)
                return;
            CheckListAnswer chkliste = rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[Hnr];
            // A null cell counts as "". Carriage returns are removed so multi-line text compares
            // with the stored text.
            string Txt = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ==null?"":dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace("\r","");
            switch (dgv.Columns[e.ColumnIndex].Name) {
                case "CLEVEL":
                    dirty = chkliste.Klassifizierung != Txt;
                    chkliste.Klassifizierung = Txt;
                    // Any level not starting with "0" marks a finding and ticks CFEST. An empty
                    // value does not start with "0" either, so clearing the level also ticks it.
                    if (!Txt.StartsWith("0"))
                    {
                        chkliste.Feststellung = true;
                        dgv.Rows[e.RowIndex].Cells["CFEST"].Value = true;
                    }
                    break;
                case "CTARGET":
                    dirty = chkliste.Umsetzung != Txt;
                    chkliste.Umsetzung = Txt;
                    break;
                case "CREM":
                    // Compared in unformatted form, the same form the grid shows, so an unchanged
                    // remark is not overwritten. A change stores the plain text, appends
                    // "timestamp|text" with line breaks as "|" to DataHistory and logs the
                    // operation with marker CHK1.
                    if (GetUnformattedText(chkliste.Data) != Txt)
                    {
                        dirty = true;
                        chkliste.Data = Txt;
                        chkliste.DataHistory += Environment.NewLine + DateTime.Now.ToString() + "|" + chkliste.Data.Replace("\n", "|");
                        Context.RunContext.LogPPOp(rkDaten.rkObjList[1][objnr].Name + " - " + rkDaten.rkObjList[1][objnr].DisplayName + "|" + ShortName[FocusObjType] + " " + rkDaten.rkObjList[FocusObjType][FocusObjNr].Name + " - " + rkDaten.rkObjList[FocusObjType][FocusObjNr].DisplayName + "|CHK1|" + rkDaten.ChkItemList[Hnr].Text + "|" +  Txt.Replace("\r", "").Replace("\n", "|"));
                    }
                    break;
                case "CREM2":
                    // Same as CREM for Data2, logged with marker CHK2. Here the history line keeps
                    // the line breaks.
                    if (GetUnformattedText(chkliste.Data2) != Txt)
                    {
                        dirty = true;
                        chkliste.Data2 = Txt;
                        chkliste.Data2History += Environment.NewLine + System.DateTime.Now.ToString() + "|" + chkliste.Data2; // The remark of the user in his own words
                        Context.RunContext.LogPPOp(rkDaten.rkObjList[1][objnr].Name + " - " + rkDaten.rkObjList[1][objnr].DisplayName + "|" + ShortName[FocusObjType] + " " + rkDaten.rkObjList[FocusObjType][FocusObjNr].Name + " - " + rkDaten.rkObjList[FocusObjType][FocusObjNr].DisplayName + "|CHK2|" + rkDaten.ChkItemList[Hnr].Text + "|" + Txt.Replace("\r", "").Replace("\n", "|"));
                    }
                    break;

            }
            dgv.Rows[e.RowIndex].Cells["CB"].Value =(chkliste.jni!=0 || chkliste.Data!="" || chkliste.Data2 !="" ? "J" : "N");
            // A changed value triggers SaveChkData for DispObjNr[1] and a status refresh. An
            // unchanged value triggers neither.
            if (dirty)
            {
                rkDaten.SaveChkData(objnr);
                UpdateRubrikStatus();
            }
                
            SuspendSync = false;
        }

        /// <summary>
        /// Opens the column-set dialog for the displayed object type in mode 2, starting from the
        /// current column set. The selection is redisplayed after the dialog closes.
        /// </summary>
        private void tsbSelCol_Click(object sender, EventArgs e)
        {
            SelCol selCol = new SelCol();
            selCol.ObjType = DispObjType;
            selCol.ObjMode = 2;
            selCol.CurrSelColSet = ColSetNr;
            selCol.ShowDialog(this);
            ProcessNodeSelect(LastSelNode);
        }
        #endregion
    }
}
