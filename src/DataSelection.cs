/*
 * Shows the objects of type 1 from the imported data in a virtual grid and the selection
 * conditions as a tree, and keeps a 1-based selection array that is rebuilt on every redisplay. An
 * object counts as selected when it is marked directly or when an active top-level non-score
 * condition matches it. Every action that changes conditions writes them back with WriteSelConds
 * and then recalculates, either everything through CalcAll or just the changed condition through
 * ReCalcCond. Taking over the selection writes one file per selected object into the audit's
 * selection folder. The folder's file count becomes the audit's recorded size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using PRILARIX.RK.Util;
using PRILARIX.RK.Verwaltung;

namespace PRILARIX.RK
{
    /// <summary>
    /// "Datenauswahl": selects the engagements of the imported data. An engagement is selected when
    /// an active selection condition at the top of the tree SelCond matches it, or when it is
    /// selected directly (weDirectSelect). Taking over the selection writes the engagement files.
    /// </summary>
    public partial class DataSelection : Form
    {
        /// <summary>
        /// Sized n+1 by DisplayData so that index i lines up with rkObjList[1][i]; index 0 is never
        /// used.
        /// </summary>
        private bool[] sel = new bool[1];   // selected engagements, 1..rkObjAnz[1]
        /// <summary>
        /// Set by EditCond to the condition just edited, so AddCondNode can mark its node again
        /// after the tree is rebuilt.
        /// </summary>
        private int focusNr = 0;            // condition to mark after the tree is rebuilt

        public DataSelection()
        {
            InitializeComponent();
        }

        private void DataSelection_Load(object sender, EventArgs e)
        {
            rkData d = rkData.rkDaten;
            // The window title names the current audit by number and name, taken from ppList at
            // CurrentPP.
            Text = "Datenauswahl - Prüfung " + d.ppList[d.CurrentPP].Nr + " '" + d.ppList[d.CurrentPP].Name + "'";
            tsbVmAdd.Visible = tsbVmList.Visible = d.UseVormerkungen;
            tsbVmAdd.Enabled = AppConfig.AppCfg.CheckPerm("PPVMADD");
            tsbFinish.Enabled = AppConfig.AppCfg.CheckPerm("PPSEL");
            // Data columns in the order of the display settings (StandardDisplayColsDataSelection);
            // the score has a column of its own.
            for (int p = 1; p <= d.objDataColAnz[1]; p++)
                for (int c = 1; c <= d.objDataColAnz[1]; c++)
                    if (d.CfgDataCols[d.objDataCols[1, c]].ColPos == p && c != d.ScoreColNr)
                        dataGridViewWE.Columns[dataGridViewWE.Columns.Add("C" + c, d.CfgDataCols[d.objDataCols[1, c]].DisplayName)].Tag = c;
            // The kept conditions and direct selections, the latter by engagement name.
            d.SavedDirectSelect = "|";
            // The string is reset to a lone bar before reading, so that names from an earlier
            // audit cannot stay marked.
            d.ReadSelConds();
            // Each name is looked for with a bar on both sides, so that name A1 does not match
            // inside |A12|.
            for (int i = 1; i <= d.rkObjAnz[1]; i++)
                d.weDirectSelect[i] = d.SavedDirectSelect.Contains("|" + d.rkObjList[1][i].Name + "|");
            CalcAll();
        }

        private void DataSelection_FormClosed(object sender, FormClosedEventArgs e)
        {
            RunContext.MDIDataSel = null;
        }

        /// <summary>
        /// Progress of rkData.CalcCond: condition CNr over count objects; (0,0) = done.
        /// </summary>
        public void InitCondCalcStatus(int CNr, int count)
        {
            // A CNr of 0 hides the label and the bar; rkData.CalcCond calls it this way when it is
            // done.
            tslCalc.Visible = tspCalc.Visible = CNr != 0;
            tslCalc.Text = "Bedingung " + CNr + " wird berechnet:";
            // Kept at 1 or more so the bar never gets a maximum of 0 when a condition covers no
            // objects.
            tspCalc.Maximum = Math.Max(count, 1);
            tspCalc.Value = 0;
            // Repaints the strip at once, so the progress shows while the calculation is still
            // running in the same call.
            statusStrip1.Refresh();
        }

        public void DisplayCondCalcStatus(int i)
        {
            // Clamped because setting a ProgressBar Value above its Maximum throws
            // ArgumentOutOfRangeException.
            tspCalc.Value = Math.Min(i, tspCalc.Maximum);
            statusStrip1.Refresh();
        }

        private void CalcAll()
        {
            rkData d = rkData.rkDaten;
            // All flags are cleared first, so the pass below starts with no condition marked
            // valid.
            for (int c = 1; c <= d.SelCondAnz; c++) d.SelCond[c].valid = false;
            for (int c = 1; c <= d.SelCondAnz; c++)
                if (d.SelCond[c].ParentID == 0) d.CalcCondTree(c);
            // The score is calculated after the conditions, because score conditions feed into it.
            d.CalcScore();
            DisplayData();
        }

        private void DisplayData()
        {
            rkData d = rkData.rkDaten;
            int n = d.rkObjAnz[1], anz = 0;
            // A new array is built on every call, so sel always matches the current object count.
            sel = new bool[n + 1];
            for (int i = 1; i <= n; i++)
            {
                sel[i] = d.weDirectSelect[i];
                // The loop stops at the first hit. Score conditions and sub-conditions never
                // select an object by themselves; a root condition selects object i only if
                // Match[1][i] is above 0. For example, an inactive root whose Match is 1 for i
                // still leaves i unselected.
                for (int c = 1; c <= d.SelCondAnz && !sel[i]; c++)
                {
                    SelCondition sc = d.SelCond[c];
                    sel[i] = sc.ParentID == 0 && sc.Active && !sc.ScoreCond && sc.Match != null && sc.Match[1][i] > 0;
                }
                if (sel[i]) anz++;
            }
            tslCount.Text = anz + " von " + n + " " + OBJ.NamePL[1] + " ausgewählt";
            // The grid runs in virtual mode, so setting RowCount is enough for it to ask for
            // values. Invalidate repaints the rows even when the count is unchanged but the
            // selection is different.
            dataGridViewWE.RowCount = n;
            dataGridViewWE.Invalidate();

            treeViewCond.BeginUpdate();
            treeViewCond.Nodes.Clear();
            // The two group nodes have no Tag, so SelectedCond returns 0 for them.
            // tsbReplace_Click tells them apart by their Index: 0 means selection conditions and 1
            // means score conditions.
            TreeNode[] group = { treeViewCond.Nodes.Add("Selektionsbedingungen"), treeViewCond.Nodes.Add("Priorisierungsbedingungen (Score)") };
            for (int c = 1; c <= d.SelCondAnz; c++)
                if (d.SelCond[c].ParentID == 0) AddCondNode(group[d.SelCond[c].ScoreCond ? 1 : 0].Nodes, c);
            treeViewCond.ExpandAll();
            treeViewCond.EndUpdate();
        }

        private void AddCondNode(TreeNodeCollection nodes, int c)
        {
            rkData d = rkData.rkDaten;
            SelCondition sc = d.SelCond[c];
            // A Type other than 0 is a compound condition and shows only its prefix. Type 0
            // compares a data column of object type CObjType with CVal through operator COp.
            string t = sc.Type != 0 ? COND.PREFIX[sc.Type]
                : OBJ.Name[sc.CObjType] + ":" + d.CfgDataCols[d.objDataCols[sc.CObjType, sc.CColNr]].DisplayName + " " + OP.OPSHORT[sc.COp] + " " + sc.CVal;
            if (sc.Not) t = "NICHT " + t;
            if (!string.IsNullOrEmpty(sc.Name)) t = sc.Name + ": " + t;
            // The count of matched objects of type 1 is added, and for score conditions also the
            // score value.
            t += "  (" + sc.CondMetCount[1] + " " + OBJ.ShortNamePL[1] + (sc.ScoreCond ? ", Score " + sc.ScoreVal : "") + ")";
            TreeNode node = nodes.Add(t);
            node.Tag = c;
            if (!sc.Active) node.ForeColor = SystemColors.GrayText;
            if (c == focusNr) treeViewCond.SelectedNode = node;
            // Sub-conditions are added recursively under their parent's node, looked up again by
            // their ID.
            foreach (SelCondition sub in sc.SubCondList) AddCondNode(node.Nodes, sub.ID);
        }

        private int SelectedCond()
        {
            // Returns 0 when nothing is marked or a group node is marked; callers treat 0 as no
            // condition.
            return (treeViewCond.SelectedNode != null && treeViewCond.SelectedNode.Tag != null) ? (int)treeViewCond.SelectedNode.Tag : 0;
        }

        private void dataGridViewWE_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            rkData d = rkData.rkDaten;
            // Grid rows start at 0, while the object lists and sel start at 1.
            int i = e.RowIndex + 1;
            switch (dataGridViewWE.Columns[e.ColumnIndex].Name)
            {
                case "CSEL": e.Value = sel[i]; break;
                case "CID": e.Value = d.rkObjList[1][i].Name; break;
                case "CNAME": e.Value = d.rkObjList[1][i].DisplayName; break;
                case "CSCORE": e.Value = d.weScore[i]; break;
                // Data columns carry the data index c that DataSelection_Load stored in their Tag.
                default: e.Value = d.rkObjList[1][i].Data[(int)dataGridViewWE.Columns[e.ColumnIndex].Tag]; break;
            }
        }

        private void dataGridViewWE_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Every cell of a row gets the same color, depending only on whether the object is
            // selected.
            e.CellStyle.ForeColor = sel[e.RowIndex + 1] ? ApplicationData.AppData.ColorSelectedData : ApplicationData.AppData.ColorUnselectedData;
        }

        private void dataGridViewWE_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // How the score came about, one line per score condition.
            if (e.RowIndex >= 0 && dataGridViewWE.Columns[e.ColumnIndex].Name == "CSCORE")
                e.ToolTipText = rkData.rkDaten.weScoreSource[e.RowIndex + 1];
        }

        private void tsbNew_Click(object sender, EventArgs e)
        {
            // Serves both new-condition buttons; the sender decides whether a score condition is
            // created.
            EditCond(0, sender == tsbNewScore);
        }

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            int c = SelectedCond();
            if (c > 0) EditCond(c, rkData.rkDaten.SelCond[c].ScoreCond);
        }

        private void treeViewCond_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            tsbEdit_Click(sender, e);
        }

        private void EditCond(int CNr, bool score)
        {
            rkData d = rkData.rkDaten;
            // The marked condition is read before the dialog opens, so it is the parent the user
            // saw when choosing New.
            int parent = SelectedCond();
            // CondEdit takes its input and returns its result through static fields. After OK,
            // CondNr holds the number of the condition created or edited.
            CondEdit.CondNr = CNr;
            CondEdit.CondScore = score;
            CondEdit ce = new CondEdit();
            ce.ShowDialog(this);
            if (!ce.OK) return;
            // A new condition goes below the marked AND/OR condition of the same kind.
            if (CNr == 0 && parent > 0 && d.SelCond[parent].Type != 0 && d.SelCond[parent].ScoreCond == score)
                d.SelCond[CondEdit.CondNr].MoveToParent(d.SelCond[parent]);
            d.ReCalcCond(CondEdit.CondNr);
            // Only score conditions change the score, so CalcScore is skipped for selection
            // conditions.
            if (score) d.CalcScore();
            d.WriteSelConds();
            focusNr = CondEdit.CondNr;
            DisplayData();
        }

        private void tsbReplace_Click(object sender, EventArgs e)
        {
            rkData d = rkData.rkDaten;
            TreeNode n = treeViewCond.SelectedNode;
            CondReplace cr = new CondReplace();
            cr.CondNr = SelectedCond();
            // With no condition marked, a group node picks its own group, and no marked node at
            // all sets both flags. A marked condition sets neither.
            cr.AllSelConds = cr.CondNr == 0 && (n == null || n.Index == 0);
            cr.AllScoreConds = cr.CondNr == 0 && (n == null || n.Index == 1);
            cr.ShowDialog(this);
            // CondReplace changes object type, column number, operator and value only.
            for (int c = 1; c <= d.SelCondAnz; c++)
                if (d.SelCond[c].Type == 0 && d.SelCond[c].CColNr > 0)
                    d.SelCond[c].CColName = d.CfgDataCols[d.objDataCols[d.SelCond[c].CObjType, d.SelCond[c].CColNr]].DataColName;
            d.WriteSelConds();
            // The replace can touch any condition, so everything is recalculated.
            CalcAll();
        }

        private void tsbSum_Click(object sender, EventArgs e)
        {
            int c = SelectedCond();
            if (c == 0) return;
            CondSumDlg cs = new CondSumDlg();
            cs.CondNr = c;
            // A CObjType of 0 or less becomes 1, so compound conditions are summed over objects of
            // type 1.
            cs.ObjType = Math.Max(1, rkData.rkDaten.SelCond[c].CObjType);
            cs.ShowDialog(this);
        }

        private void tsbCalc_Click(object sender, EventArgs e)
        {
            CalcAll();
        }

        private void tsbGLoad_Click(object sender, EventArgs e)
        {
            rkData d = rkData.rkDaten;
            d.ReadGlobalCondList();
            if (d.GlobalCondAnz == 0)
            {
                MessageBox.Show("Es sind keine globalen Bedingungen gespeichert.", "Globale Bedingung laden", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            LSelect ls = new LSelect();
            ls.lsTitle = "Globale Bedingung laden";
            ls.lsHeader = "Wählen Sie die Bedingung, die in die Datenauswahl übernommen werden soll.";
            ls.lsColumns = "Name|Kategorie|Kommentar|Autor|Gespeichert";
            ls.lsItems = new string[d.GlobalCondAnz];
            for (int i = 0; i < d.GlobalCondAnz; i++)
            {
                GlobalCondition g = d.GlobalCondList[i];
                ls.lsItems[i] = g.Name + "|" + g.Category + "|" + g.Comment + "|" + g.Author + "|" + g.DateSaved;
            }
            ls.lsResult = new bool[d.GlobalCondAnz];
            ls.lsSingleSelect = true;
            ls.ShowDialog(this);
            // lsResult comes back null or without a true entry when nothing was chosen; gc then
            // becomes -1 and loading stops.
            int gc = ls.lsResult == null ? -1 : Array.IndexOf(ls.lsResult, true);
            // A null result from ReadGlobalCondData also ends loading without changes.
            string[] data = gc == -1 ? null : d.ReadGlobalCondData(gc);
            if (data == null) return;
            // Values written as "[Platzhalter]" are asked for before loading.
            if (Array.Exists(data, l => l.StartsWith("Value=[") && l.EndsWith("]")))
            {
                CondVarSelect cv = new CondVarSelect();
                cv.RawCondData = data;
                cv.ShowDialog(this);
                if (!cv.OK) return;
                data = cv.RawCondData;
            }
            // ProcessGlobalCondData returns the unknown column names, each followed by a bar, or
            // an empty string when all columns exist.
            string missing = d.ProcessGlobalCondData(data);
            if (missing != "")
                MessageBox.Show("Folgende Spalten der Bedingung gibt es in den Daten dieser Prüfung nicht:\n\n" + missing.TrimEnd('|').Replace("|", "\n"),
                    "Globale Bedingung laden", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            d.WriteSelConds();
            CalcAll();
        }

        private void tsbGSave_Click(object sender, EventArgs e)
        {
            int c = SelectedCond();
            if (c == 0) return;
            string[] label = { "Name der globalen Bedingung", "Kategorie", "Kommentar" };
            string[] val = new string[3];
            // TInput takes its texts and returns its result through static fields of RunContext.
            // An empty name stops saving right after the first prompt, and the later prompts check
            // it again.
            for (int i = 0; i < 3; i++)
            {
                RunContext.tiTitle = "Als globale Bedingung speichern";
                RunContext.tiLabelTitle = label[i];
                RunContext.tiMask = "";
                new TInput().ShowDialog(this);
                val[i] = RunContext.tiResult;
                if (val[0] == "") return;
            }
            rkData.rkDaten.WriteGlobalCond(val[0], val[1], val[2], c);
        }

        private void tsbVmAdd_Click(object sender, EventArgs e)
        {
            List<int> we = new List<int>();
            // Grid rows are turned into 1-based object numbers and sorted, because SelectedRows
            // does not come in row order.
            foreach (DataGridViewRow r in dataGridViewWE.SelectedRows) we.Add(r.Index + 1);
            if (we.Count == 0) return;
            we.Sort();
            vmListEdit vm = new vmListEdit();
            vm.EditMode = true;
            vm.AddWEs = we.ToArray();
            // SelectedCond returns 0 when no condition is marked.
            vm.AddSel = rkData.rkDaten.GetConditionText(SelectedCond());
            vm.ShowDialog(this);
        }

        private void tsbVmList_Click(object sender, EventArgs e)
        {
            // The list sets the direct selections (weDirectSelect) of the booked engagements.
            new vmListEdit().ShowDialog(this);
            // The conditions are only written and redisplayed, not recalculated, because
            // DisplayData reads weDirectSelect directly.
            rkData.rkDaten.WriteSelConds();
            DisplayData();
        }

        private void tsbFinish_Click(object sender, EventArgs e)
        {
            // The count is taken from sel, which is the selection last shown in the grid.
            int n = Array.FindAll(sel, s => s).Length;
            if (n == 0)
            {
                MessageBox.Show("Es sind keine " + OBJ.NamePL[1] + " ausgewählt.", "Datenauswahl übernehmen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Sollen die " + n + " ausgewählten " + OBJ.NamePL[1] + " in den Prüfungsbestand übernommen werden?", "Datenauswahl übernehmen",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            Cursor = Cursors.WaitCursor;
            int w = FinishSelection();
            Cursor = Cursors.Default;
            MessageBox.Show(w + " " + OBJ.NamePL[1] + " wurden übernommen, der Prüfungsbestand umfasst " + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SelData + ".",
                "Datenauswahl übernehmen", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Writes the file of each selected engagement as imported and returns their number. In a
        /// running audit (status 40 and up) engagements that already have a file keep it; before,
        /// the files of engagements no longer selected become inactive (.bkp).
        /// </summary>
        internal int FinishSelection()
        {
            rkData d = rkData.rkDaten;
            PrüfProjekt pp = d.ppList[d.CurrentPP];
            string dir = Path.Combine(pp.Path, DEF.SELDATAFILEDIR);
            bool running = AppConfig.AppCfg.GetMainStatus(pp.Status) >= DEF.PPSTATUSAUD;
            Directory.CreateDirectory(dir);
            List<string> old = new List<string>();
            // In a running audit, files in subfolders count as existing too. They are matched by
            // file name only, so a file in any subfolder keeps its object from being written
            // again.
            foreach (string f in Directory.GetFiles(dir, "*" + DEF.SELDATAFILEEXT, running ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                old.Add(Path.GetFileName(f));
            int w = 0;
            for (int i = 1; i <= d.rkObjAnz[1]; i++)
                if (sel[i])
                {
                    string f = d.GetFileNameWE(i, 1);
                    // Each selected object is taken off the old list, written or not, so at the
                    // end the list holds only files of objects that are no longer selected.
                    if (!(running && old.Contains(f)))
                    {
                        d.SaveWeData(i, true);
                        w++;
                    }
                    old.Remove(f);
                }
            // Example: before the audit, with A and B selected and files A and C present, A and B
            // are written (w = 2) and C is renamed. In a running audit only B is written (w = 1)
            // and C stays as it is.
            if (!running)
                foreach (string f in old)
                {
                    string bkp = Path.Combine(dir, Path.ChangeExtension(f, DEF.ISELDATAFILEEXT));
                    // An earlier inactive file of the same name is deleted first, because
                    // File.Move throws when the target exists.
                    File.Delete(bkp);
                    File.Move(Path.Combine(dir, f), bkp);
                }
            d.WriteSelConds();
            // The audit's size counts every selection file in the folder and its subfolders after
            // the takeover, not only the ones just written.
            pp.SelData = Directory.GetFiles(dir, "*" + DEF.SELDATAFILEEXT, SearchOption.AllDirectories).Length + " Engagements";
            RunContext.LogOp("Prüfung '" + pp.Nr + "' - Datenauswahl übernommen: " + w + " " + OBJ.NamePL[1] + ", Prüfungsbestand " + pp.SelData);
            return w;
        }
    }
}
