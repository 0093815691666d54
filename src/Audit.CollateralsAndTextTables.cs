/*
 * Edits the Si grid, recalculates Si assignments, manages tables and standard texts in
 * textControl1, attaches dropped files, and reports duplicate CF objects across other WE. Edited
 * cells are written into the shared rkDaten object list or into the current WE's SiZ_SiWert
 * matrix, and the WE is then saved. The recalculation buttons copy SiZ_SiDefault into SiZ_SiWert,
 * run CalcSiZuord and then refill the KTO and SI grids in that order. DispObjNr[1] serves
 * throughout as the current WE number, while FocusObjType/FocusObjNr and BTextSelTopicNr pick the
 * object and text topic that drops and standard texts apply to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PRILARIX.RK.Verwaltung;
using PRILARIX.RK.Util;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.rkData;
using static PRILARIX.RK.Data.AppConfig;
using PRILARIX.RK.Context;
using ObjType = PRILARIX.RK.OBJ.Type;


namespace PRILARIX.RK
{
    public partial class Audit : Form
    {
        #region "Objekt SI - Finanzierungskennzeichner*in"

        /// <summary>
        /// Writes one edited cell back into the data model and then persists the whole current WE
        /// through SaveWeData. oNr[2] is the Si object number (suv) that indexes both the object
        /// list and, minus one, the row of SiZ_SiWert.
        /// </summary>
        private void dataGridViewSIZ_SI_CellEndEdit(object sender, DataGridViewCellEventArgs e)     //SI-Stammdaten und SI-Zuordnung ändern
        {
            DataGridView DGV = dataGridViewSIZ_SI;
            if (e.RowIndex == -1) return;
            if (DGV.Rows[e.RowIndex].Tag == null) return;
            var oNr = DGV.Rows[e.RowIndex].Tag.ToString().Split('#');       // z. B. OBJ#5#4 oder GSZ#4#0 oder SIZ#4#0
            // Only rows whose tag splits into exactly four parts, starts with "OBJ" and carries
            // the Si type number are handled; any other or untagged row returns before anything is
            // saved.
            if (oNr.Length != 4 || oNr[0] != "OBJ" || oNr[1] != ((int)ObjType.Si).ToString()) return;
            var suv = RunContext.String2Int(oNr[2]);
            var siv = RunContext.String2Int(oNr[3]);
            var colName = DGV.Columns[e.ColumnIndex].Name;
            // A null cell value is stored as an empty string, so the data arrays never receive
            // null from this handler.
            var value = DGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null ? "" : DGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            switch (colName)
            {
                // The three fixed columns map to dedicated data column indices; all other column
                // names fall through to the name-pattern rules below.
                case "CSIVL": rkDaten.rkObjList[(int)ObjType.Si][suv].Data[rkDaten.SiVL_ObjColNr] = value; break;     //Vollzugsjahr
                case "CSINOM": rkDaten.rkObjList[(int)ObjType.Si][suv].Data[rkDaten.SiNom_ObjColNr] = value; break;    //Nominal
                case "CSIBLW": rkDaten.rkObjList[(int)ObjType.Si][suv].Data[rkDaten.SiBLW_ObjColNr] = value; break;    //Barwirksam
                default:
                    // A column named "CSI" followed by a number n writes into data column
                    // SiObjColNr[n], e.g. "CSI3" goes to SiObjColNr[3]; a parsed number of zero or
                    // less writes nothing here.
                    if (colName.StartsWith("CSI"))
                    {
                        int CollNr = RunContext.String2Int(colName.Substring(3));
                        if (CollNr > 0) rkDaten.rkObjList[(int)ObjType.Si][suv].Data[rkDaten.SiObjColNr[CollNr]] = value;
                    }
                    // "CSIT" followed by a stage number n stores the decimal value at [suv - 1, n]
                    // of the WE's SiZ_SiWert, so Si number 1 uses row 0. "CSIT0" is named
                    // explicitly because its parsed number is 0, which the greater-than-zero test
                    // alone would reject.
                    if (colName.StartsWith("CSIT"))
                    {
                        int StfNr = RunContext.String2Int(colName.Substring(4));
                        if (StfNr > 0 || colName == "CSIT0") rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert[suv - 1, StfNr] = RunContext.String2Decimal(value);
                    }
                    break;
            }
            // Runs after every handled edit, including names that matched no rule, so the WE is
            // written even when no value changed.
            rkDaten.SaveWeData(DispObjNr[1]);
        }

        /// <summary>
        /// Opens the ObjectDetails dialog for the Si of the double-clicked row, only while
        /// AllowEditObject is set and only for rows passing the same tag check as the edit handler.
        /// </summary>
        private void dataGridViewSIZ_SI_CellDoubleClick(object sender, DataGridViewCellEventArgs e)     //Details-Dialog aufrufen
        {
            if (!AllowEditObject) return;
            DataGridView DGV = dataGridViewSIZ_SI;
            if (e.RowIndex == -1) return;
            if (DGV.Rows[e.RowIndex].Tag == null) return;
            var oNr = DGV.Rows[e.RowIndex].Tag.ToString().Split('#');       // z. B. OBJ#5#4 oder GSZ#4#0 oder SIZ#4#0
            if (oNr.Length != 4 || oNr[0] != "OBJ" || oNr[1] != ((int)ObjType.Si).ToString()) return;
            var suv = RunContext.String2Int(oNr[2]);
            var siv = RunContext.String2Int(oNr[3]);
            ObjectDetails t = new ObjectDetails();
            t.ObjType = (int)ObjType.Si;
            t.ObjNr = suv;
            // The dialog icon is built from the image list entry named by OBJ.IconName for the Si
            // type, turned into an icon handle through a bitmap.
            var b = new Bitmap(imageList1.Images[OBJ.IconName[t.ObjType]]);
            IntPtr ptr = b.GetHicon();
            t.Icon = System.Drawing.Icon.FromHandle(ptr);
            t.ShowDialog();
            // The grid is refilled and the WE saved only when the dialog reports at least one
            // change; an unchanged or cancelled dialog leaves data and grid as they were.
            if (t.ChangeCount > 0)
            {
                Fill_SIZ_SI();
                rkDaten.SaveWeData(DispObjNr[1]);
            }
        }
        #endregion

        #region "Unterregisterseiten"
        /// <summary>
        /// Opens the modal column chooser, owned by this form, preset to the column set registered
        /// under "SIZUORDKTO".
        /// </summary>
        private void tsbSelColKto_Click(object sender, EventArgs e)
        {
            SelCol f = new SelCol();
            f.ObjType = (int)ObjType.All;
            f.ObjMode = 2;
            int ColSetNr = GetColSetNr("SIZUORDKTO");
            f.CurrSelColSet = ColSetNr;
            f.ShowDialog(this);
        }

        /// <summary>
        /// Same chooser as for the account grid, preset to the "SIZUORDSI" column set.
        /// </summary>
        private void tsbSelColSi_Click(object sender, EventArgs e)
        {
            SelCol f = new SelCol();
            f.ObjType = (int)ObjType.All;
            f.ObjMode = 2;
            int ColSetNr = GetColSetNr("SIZUORDSI");
            f.CurrSelColSet = ColSetNr;
            f.ShowDialog(this);
        }

        /// <summary>
        /// Resets the selected Si's assignment values to their defaults and recalculates. The row
        /// of the first selected cell supplies the tag; with four parts its third part is the Si
        /// number, e.g. a third part of 3 resets row 2 of SiZ_SiWert for every stage index from 0
        /// to stList.Length - 1.
        /// </summary>
        private void tsbCalc_Click(object sender, EventArgs e)      //SI berechnen
        {
            DataGridView DGV_SIZ_SI = dataGridViewSIZ_SI;
            if (DGV_SIZ_SI.SelectedCells.Count == 0) return;
            string actTag = DGV_SIZ_SI.Rows[DGV_SIZ_SI.SelectedCells[0].RowIndex].Tag.ToString();
            string[] vNr = actTag.Split('#');       // z. B. OBJ#5#4 oder GSZ#4#0 oder SIZ#4#0
            if (vNr.Length == 4)
            {
                int sivNr = RunContext.String2Int(vNr[2]);
                // The SI grid is filled before the copy, CalcSiZuord then recalculates, and both
                // grids are refilled afterwards so they show the computed results.
                Fill_SIZ_SI();
                int[] sivSiList = rkData.rkDaten.GetSiblingList(1, DispObjNr[1], 5);
                for (int i = 0; i < rkData.rkDaten.stList.Length; i++) rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert[sivNr - 1, i] = rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiDefault[sivNr - 1, i];
                CalcSiZuord();
                Fill_SIZ_KTO();
                Fill_SIZ_SI();
            }
        }

        /// <summary>
        /// Resets every Si row of the current WE to its defaults: the number of rows equals the
        /// length of the sibling list, so three siblings reset rows 0, 1 and 2 across all stages,
        /// followed by the same calculate-and-refill sequence as the single reset.
        /// </summary>
        private void tsbCalcAll_Click(object sender, EventArgs e)   //alle SI-Zuordnungen berechnen
        {
            Fill_SIZ_SI();
            int[] sivSiList = rkData.rkDaten.GetSiblingList(1, DispObjNr[1], 5);
            for (int r = 0; r < sivSiList.Length; r++) for (int i = 0; i < rkData.rkDaten.stList.Length; i++) rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert[r, i] = rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiDefault[r, i];
            CalcSiZuord();
            Fill_SIZ_KTO();
            Fill_SIZ_SI();
        }

        /// <summary>
        /// A table is inserted only when the text control allows adding one and the AddTable dialog
        /// ends with OK, using the row and column counts entered there.
        /// </summary>
        private void tsbTableAdd_Click(object sender, EventArgs e)        // Tabelle hinzufügen
        {
            if (textControl1.Tables.CanAdd)
            {
                AddTable f = new AddTable();
                f.ShowDialog();
                if (f.OK) textControl1.Tables.Add(f.RowAnz, f.ColAnz);
            }
        }

        /// <summary>
        /// The format dialog opens only when the caret is inside a table, i.e. when GetItem returns
        /// one.
        /// </summary>
        private void tsbTableFormat_Click(object sender, EventArgs e)                     // Tabellenformat ändern
        {
            TXTextControl.Table t = textControl1.Tables.GetItem();
            if (t != null) textControl1.TableFormatDialog();
        }

        /// <summary>
        /// Outside a table the context menu does not open at all; inside one, each item is enabled
        /// from the current table's CanAdd/CanRemove flags.
        /// </summary>
        private void contextMenuStripTX_Opening(object sender, CancelEventArgs e)
        {
            TXTextControl.Table t = textControl1.Tables.GetItem();
            if (t == null) e.Cancel = true; else
            {
                tsmiRowAddBefore.Enabled = tsmiRowAddAfter.Enabled = t.Rows.CanAdd;
                tsmiColAddLeft.Enabled = tsmiColAddRight.Enabled = t.Columns.CanAdd;
                tsmiRowDel.Enabled = t.Rows.CanRemove;
                tsmiColDel.Enabled = t.Columns.CanRemove;
            }
        }

        /// <summary>
        /// Each menu handler fetches the table at the caret again and rechecks before acting,
        /// because the caret or table can change between opening the menu and clicking; row inserts
        /// add exactly one row.
        /// </summary>
        private void tsmiRowAddBefore_Click(object sender, EventArgs e)
            { TXTextControl.Table t = textControl1.Tables.GetItem(); if (t != null && t.Rows.CanAdd) t.Rows.Add(TXTextControl.TableAddPosition.Before, 1); }
        private void tsmiRowAddAfter_Click(object sender, EventArgs e)
            { TXTextControl.Table t = textControl1.Tables.GetItem(); if (t != null && t.Rows.CanAdd) t.Rows.Add(TXTextControl.TableAddPosition.After, 1); }
        private void tsmiColAddLeft_Click(object sender, EventArgs e)
            { TXTextControl.Table t = textControl1.Tables.GetItem(); if (t != null && t.Rows.CanAdd) t.Columns.Add(TXTextControl.TableAddPosition.Before); }
        private void tsmiColAddRight_Click(object sender, EventArgs e)
            { TXTextControl.Table t = textControl1.Tables.GetItem(); if (t != null && t.Rows.CanAdd) t.Columns.Add(TXTextControl.TableAddPosition.After); }
        private void tsmiRowDel_Click(object sender, EventArgs e)
            { TXTextControl.Table t = textControl1.Tables.GetItem(); if (t != null && t.Rows.CanRemove) t.Rows.Remove(); }
        private void tsmiColDel_Click(object sender, EventArgs e)
            { TXTextControl.Table t = textControl1.Tables.GetItem(); if (t != null && t.Columns.CanRemove) t.Columns.Remove(); }
        /// <summary>
        /// Same table format dialog as the toolbar button, again only when the caret is in a table.
        /// </summary>
        private void tsmiFormat_Click(object sender, EventArgs e)
            { TXTextControl.Table t = textControl1.Tables.GetItem(); if (t != null) textControl1.TableFormatDialog(); }

        /// <summary>
        /// Leaves only the third grid toggle checked, then AdjustSplitterMode applies the toggle
        /// states to the panel layout.
        /// </summary>
        private void tsbCollapse1_Click(object sender, EventArgs e)
        {
            tsb_DGV0.Checked = tsb_DGV1.Checked = false;
            tsb_DGV2.Checked = true;
            AdjustSplitterMode();
        }
        /// <summary>
        /// Re-evaluates the strip's layout style after each layout pass of toolStripData2.
        /// </summary>
        private void toolStripData2_LayoutCompleted(object sender, EventArgs e) { AdjustToolStripLayout(); }
        private void toolStripData2_SizeChanged(object sender, EventArgs e) { }
        /// <summary>
        /// Switches toolStripData2 to Flow once its last item has left Main placement (moved to
        /// overflow), so all buttons wrap into view; it returns to HorizontalStackWithOverflow when
        /// in Flow the strip is shorter than two item heights, e.g. height 30 with 25-pixel items
        /// means a single row. Each branch assigns only when the style differs, and an empty strip
        /// is left unchanged.
        /// </summary>
        public void AdjustToolStripLayout()
        { if (toolStripData2.Items.Count == 0) return; if (toolStripData2.Items[toolStripData2.Items.Count - 1].Placement != ToolStripItemPlacement.Main) { if (toolStripData2.LayoutStyle != ToolStripLayoutStyle.Flow) toolStripData2.LayoutStyle = ToolStripLayoutStyle.Flow; } else { if (toolStripData2.LayoutStyle == ToolStripLayoutStyle.Flow && toolStripData2.Height < 2 * toolStripData2.Items[0].Height) toolStripData2.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow; } }

        /// <summary>
        /// Stores the QS text in the current WE and saves checklist data only when a WE is shown
        /// (number above 0) and the text actually differs, so plain focus changes write nothing.
        /// </summary>
        private void textBoxQS_Leave(object sender, EventArgs e) { int wenr = DispObjNr[1]; if (wenr > 0) if (rkData.rkDaten.rkWEList[wenr].QS != textBoxQS.Text) { rkData.rkDaten.rkWEList[wenr].QS = textBoxQS.Text; rkDaten.SaveChkData(wenr); } }

        /// <summary>
        /// Each button flips a global hide flag in RunContext and then refreshes icons and tree
        /// through tvTsbStatus.
        /// </summary>
        private void tsbShowKNE_Click(object sender, EventArgs e) { RunContext.HideKNE = !RunContext.HideKNE; tvTsbStatus(true); }
        private void tsbShowSI_Click(object sender, EventArgs e) { RunContext.HideSI = !RunContext.HideSI; tvTsbStatus(true); }

        /// <summary>
        /// Button icons follow the two hide flags; UpdateOnly is passed through unchanged to
        /// DisplayTree, and both toggle buttons pass true.
        /// </summary>
        private void tvTsbStatus(bool UpdateOnly)
        {
            // Status der Objektsauswahl-Schaltflächen ändern
            tsbShowKNE.Image = RunContext.HideKNE ? imageList1.Images["kneHide.ico"] : imageList1.Images["kneShow.ico"];
            tsbShowSI.Image = RunContext.HideSI ? imageList1.Images["siHide.ico"] : imageList1.Images["siShow.ico"];
            DisplayTree(UpdateOnly);
        }

        /// <summary>
        /// Fills dataGridViewSI with the Si objects listed under the selected SO row. The tag has
        /// the form "SO#w#s", where w is the WE number and s the index into that WE's soList; the
        /// caption uses the SO's DisplayName, falling back to Name when it is empty.
        /// </summary>
        private void dataGridViewSO_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewSO.SelectedRows.Count == 0) return;
            if (dataGridViewSO.SelectedRows[0].Tag == null) return;
            string[] oNr = dataGridViewSO.SelectedRows[0].Tag.ToString().Split('#');
            if (!dataGridViewSO.SelectedRows[0].Tag.ToString().StartsWith("SO#")) return;
            int wNr = oNr.Length > 1 ? RunContext.String2Int(oNr[1]) : 0;
            int sNr = oNr.Length > 1 ? RunContext.String2Int(oNr[2]) : 0;
            string name = string.IsNullOrEmpty(rkDaten.rkWEList[wNr].soList[sNr].DisplayName) ? rkDaten.rkWEList[wNr].soList[sNr].Name : rkDaten.rkWEList[wNr].soList[sNr].DisplayName;
            tslSI.Text = OBJ.NamePL[(int)ObjType.Si] + " von " + rkDaten.soName + " " + name;
            DataGridView curDGV = dataGridViewSI;
            DisplayColSet(curDGV, "OBJ" + OBJ.Token[(int)ObjType.Si]);
            // Rows are cleared after applying the column set, so the grid always shows exactly the
            // Si numbers of the chosen SO's siList, each tagged with the Si type and its object
            // number.
            curDGV.Rows.Clear();
            for (int i = 0; i < rkDaten.rkWEList[wNr].soList[sNr].siList.Count; i++)
            {
                int ix = curDGV.Rows.Add(1);
                int iObjNr = rkDaten.rkWEList[wNr].soList[sNr].siList[i];
                curDGV.Rows[ix].Tag = "OBJ#" + ((int)ObjType.Si).ToString() + "#" + iObjNr.ToString();
                string[] s = rkData.rkDaten.rkObjList[(int)ObjType.Si][iObjNr].Data;
                string[] l = rkData.rkDaten.rkObjList[(int)ObjType.Si][iObjNr].iData;
                // Grid columns are named C1 to Cn, where n is ColAnz of the column set at
                // ColSetNr; data index 0 is never displayed.
                for (int j = 1; j <= AppConfig.AppCfg.ColSetList[ColSetNr].ColAnz; j++)
                {
                    string ColNr = "C" + j.ToString();
                    // A current value that differs from the original iData value is shown in blue
                    // with the original in the tooltip.
                    if (s[j] != l[j])
                    {
                        curDGV.Rows[ix].Cells[ColNr].Style.ForeColor = Color.Blue;
                        curDGV.Rows[ix].Cells[ColNr].ToolTipText = "Originalwert: " + l[j];
                    }
                    // objDataCols maps the displayed position to a configured data column, whose
                    // DataType decides the cell type: N as integer, W and F as decimal, D as date,
                    // anything else as text.
                    int dtCol = rkDaten.objDataCols[(int)ObjType.Si, j];
                    switch (rkDaten.CfgDataCols[dtCol].DataType)
                    {
                        case ColDType.N: curDGV.Rows[ix].Cells[ColNr].Value = RunContext.String2Int(s[j]); break;
                        case ColDType.W:
                        case ColDType.F: curDGV.Rows[ix].Cells[ColNr].Value = RunContext.String2Decimal(s[j]); break;
                        // Empty date strings leave the cell empty instead of being converted.
                        case ColDType.D: if (s[j] != "") curDGV.Rows[ix].Cells[ColNr].Value = RunContext.String2DateTime(s[j]); break;
                        default: curDGV.Rows[ix].Cells[ColNr].Value = s[j]; break;
                    }
                }
            }
            // Column widths are fitted once after all rows are filled.
            curDGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }


        #endregion

        #region "toolStripBuffer"
        /// <summary>
        /// Opens the column chooser for the SO column set, keyed "OBJ" plus TokenSO.
        /// </summary>
        private void tsbSelColSO_Click(object sender, EventArgs e)      // Spalten für Objekt SO wählen - Haushaltsposition
        {
            SelCol f = new SelCol();
            f.ObjType = (int)ObjType.All;
            f.ObjMode = 2;
            int ColSetNr = GetColSetNr("OBJ" + OBJ.TokenSO);
            f.CurrSelColSet = ColSetNr;
            f.ShowDialog(this);
        }

        /// <summary>
        /// Opens the chooser for the Si column set, the same "OBJ" plus Si token key that
        /// DisplayColSet uses when the Si grid is filled.
        /// </summary>
        private void tsbSelColSO2_Click(object sender, EventArgs e)
        {
            SelCol f = new SelCol();
            f.ObjType = (int)ObjType.All;
            f.ObjMode = 2;
            int ColSetNr = GetColSetNr("OBJ" + OBJ.Token[(int)ObjType.Si]);
            f.CurrSelColSet = ColSetNr;
            f.ShowDialog(this);
        }
        #endregion

        #region "Registerseite Begründung"

        /// <summary>
        /// Saves the current text as RTF to Benutzerdaten\Std_&lt;topic&gt;.txt below the work
        /// directory. The topic name is cut at its first '|' and passed through PurgeFileName, so
        /// "Risiko|Details" yields Std_ plus the purged "Risiko" plus ".txt". The question defaults
        /// to Cancel, and only Yes saves.
        /// </summary>
        private void tsbSetStd_Click(object sender, EventArgs e)    // Aktion-aktueller Text als Standardtext für aktuelles Textthema merken
        {
            string frage = "Soll der vorliegende Text in der Rubrik '" + BTextTopicList[BTextSelTopicNr] + "' als Standardtext für diese Rubrik festgelegt werden?";
            DialogResult dlgres = MessageBox.Show(frage, "als Standardtext übernehmen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
            if (dlgres == DialogResult.Yes)
            {
                string BenutzerDataDir = Path.Combine(RunContext.WorkVz, "Benutzerdaten");
                string tmp = BTextTopicList[BTextSelTopicNr];
                int pos = tmp.IndexOf("|");
                if (pos != -1) tmp = tmp.Substring(0, pos);
                string StdTxtFile = Path.Combine(BenutzerDataDir, "Std_" + rkDaten.PurgeFileName(tmp) + ".txt");
                string ContentString = null;
                textControl1.Save(out ContentString, TXTextControl.StringStreamType.RichTextFormat);
                // Written with Encoding.Default; a failed write is reported in a message box and
                // not rethrown.
                try { System.IO.File.WriteAllText(StdTxtFile, ContentString, System.Text.Encoding.Default); }
                catch (Exception ex) { MessageBox.Show("Fehler beim Schreiben des Standardtextes in '" + StdTxtFile + "':\n" + ex.Message, "als Standardtext übernehmen", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                // Standard texts are reread even after a failed write, so the in-memory list
                // follows what is on disk.
                AppConfig.AppCfg.ReadBTextStdTxtFiles();
            }
        }

        /// <summary>
        /// Replaces the editor content with the topic's standard text after confirmation; the
        /// current text is discarded without saving.
        /// </summary>
        private void tsbResetStd_Click(object sender, EventArgs e)
        {
            // Rereads the standard text files before asking, so a text saved in the meantime is
            // the one restored.
            AppConfig.AppCfg.ReadBTextStdTxtFiles();
            string frage = "Soll der Text in der Rubrik '" + BTextTopicList[BTextSelTopicNr] + "' auf den Standardtext zurückgesetzt werden (der aktuelle Text geht dabei verloren)?";
            DialogResult dlgres = MessageBox.Show(frage, "Standardtext wiederherstellen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
            if (dlgres == DialogResult.Yes)
            {
                string StdTxt = AppConfig.AppCfg.GetBTextStdTxt(BTextTopicList[BTextSelTopicNr]);
                // A missing or empty standard text clears the editor; otherwise the stored RTF is
                // loaded in place of the current content.
                if (string.IsNullOrEmpty(StdTxt)) textControl1.Text = ""; else textControl1.Load(StdTxt, TXTextControl.StringStreamType.RichTextFormat);
            }
        }

        #endregion

        /// <summary>
        /// Only file drops are accepted; any other data shows the no-drop cursor.
        /// </summary>
        private void dataGridViewChk_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }
        /// <summary>
        /// Attaches dropped files to the checklist question under the drop point, converted from
        /// screen to grid client coordinates; drops outside any row return at once.
        /// </summary>
        private void dataGridViewChk_DragDrop(object sender, DragEventArgs e)
        {
            Point BasePoint = dataGridViewChk.PointToClient(new Point(e.X, e.Y));
            int rix = dataGridViewChk.HitTest(BasePoint.X, BasePoint.Y).RowIndex;
            if (rix < 0) return;
            string dTag = dataGridViewChk.Rows[rix].Tag == null ? "" : dataGridViewChk.Rows[rix].Tag.ToString();
            Debug.Print("DragTag: " + dTag);
            string topic = "";
            int chkItemNr = 0;
            int chkTopicNr = 0;
            int itemTopicNr = 0;
            // "CHKITEM#" is eight characters, so Substring(8) yields the item number, which also
            // supplies the item's topic number and the question text for the prompt.
            if (dTag.StartsWith("CHKITEM#")) { chkItemNr = RunContext.String2Int(dTag.Substring(8)); chkTopicNr = rkDaten.ChkItemList[chkItemNr].TopicNr; topic = "für Checklistenfrage '" + rkDaten.ChkItemList[chkItemNr].Text + "'"; }
            // Sub-topic rows reject the drop with a notice; rows with any other tag leave topic
            // empty, so the block below does nothing.
            if (dTag.StartsWith("CHKTOPIC#")) { MessageBox.Show("Dateianhänge können an Checklistenfragen gebunden werden, nicht aber an Unterrubriken.", "Dateianhänge hinzufügen", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return; }
            try
            {
                string[] dFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (dFiles != null && dFiles.Length != 0 && !string.IsNullOrEmpty(topic))           //derzeit nur BTXT
                {
                    string ObjDescription = rkDaten.rkObjList[FocusObjType][FocusObjNr].DisplayName;
                    if (string.IsNullOrEmpty(ObjDescription)) ObjDescription = rkDaten.rkObjList[FocusObjType][FocusObjNr].Name;
                    // The object label is the DisplayName, or the Name when that is empty,
                    // prefixed with the type's short name; if both are empty it stays empty.
                    if (!string.IsNullOrEmpty(ObjDescription)) ObjDescription = OBJ.ShortName[FocusObjType] + " '" + ObjDescription + "'";
                    string msg = dFiles.Length == 1 ? "Die Datei\n" : "Die Dateien\n";
                    for (int i = 0; i < dFiles.Length; i++) msg = msg + "  " + dFiles.GetValue(i).ToString() + "\n";
                    msg = msg + "als Anhang zu " + ObjDescription + " " + topic + " hinzufügen?";
                    // The form is activated so the confirmation appears in front after a drag from
                    // another window.
                    Activate();
                    DialogResult dlgResult = MessageBox.Show(msg, "Dateianhänge hinzufügen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.Yes)
                    {
                        // AAdd receives the WE, the files, the focused object, the checklist topic
                        // and item numbers with item topic and text topic both 0; the attachment
                        // list is then reread and the checklist view refreshed.
                        AAdd(DispObjNr[1], dFiles, FocusObjType, FocusObjNr, chkTopicNr, itemTopicNr, chkItemNr, 0);
                        rkDaten.rkWEList[DispObjNr[1]].ReadAttachmentList(DispObjNr[1]);
                        tsbShowChkList();
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show("Fehler bei Drag&Drop:\n" + ex.Message, "Drag&Drop", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// With auto-size on, the page width follows the ruler width plus 180, e.g. a 600-wide
        /// ruler gives 780; the Enter handler reapplies this when the text control gets focus.
        /// </summary>
        private void rulerBar2_SizeChanged(object sender, EventArgs e)
        {
            if (tsbAutoSizeRuler.Checked) textControl1.PageSize.Width = rulerBar2.Width + 180;
        }

        private void textControl1_Enter(object sender, EventArgs e)
        {
            if (tsbAutoSizeRuler.Checked) textControl1.PageSize.Width = rulerBar2.Width + 180;
        }

        private void rapidSpellDialog1_SpellContextMenuRequest(object sender, Keyoti.RapidSpell.Event.TXSpellContextMenuEventArgs e)
        {
        }

        /// <summary>
        /// Opens ExtendedTableView non-modally, configured by the active upper panel: panel1 passes
        /// only the column set, panel3 the list grid, panel4 the object grid with its caption and
        /// column set; other panels open it with its defaults.
        /// </summary>
        private void tsbTest_Click(object sender, EventArgs e)
        {
            ExtendedTableView f = new ExtendedTableView();
            if (ActivePanelUpper == panel0)
            {
                Debug.Print("!");
            }
            if (ActivePanelUpper == panel1)
            {
                f.CustomDGV = null;
                f.CustomColSet = ColSetNr;
            }
            if (ActivePanelUpper == panel2)
            {
                Debug.Print("!");
            }
            if (ActivePanelUpper == panel3)
            {
                f.CustomDGV = dataGridViewList;
            }
            if (ActivePanelUpper == panel4)
            {
                f.CustomDGV = dataGridViewObjList;
                f.CustomName = labelObjList.Text;
                f.CustomColSet = ColSetNr;
            }
            f.Show();
        }

        /// <summary>
        /// Checks the current WE and shows a message even when no duplicates are found.
        /// </summary>
        private void tsbCloneCheck_Click(object sender, EventArgs e)
        {
            CloneCheck(DispObjNr[1], true);
        }

        /// <summary>
        /// Lists, for each CF object of CheckWeNr, the CF objects of other WE that look like
        /// duplicates. Objects count as duplicates on equal Name, equal non-empty DisplayName,
        /// equal original key column value or equal non-empty original name column value. Nothing
        /// is done for WE number 0.
        /// </summary>
        public void CloneCheck(int CheckWeNr, bool MessageOnOK)
        {
            if (CheckWeNr == 0) return;
            int[] v = rkData.rkDaten.GetSiblingList(1, CheckWeNr, (int)ObjType.CF);
            int xKeyCol = rkDaten.objKeyColNr[(int)ObjType.CF];
            int xNameCol = rkDaten.objNameColNr[(int)ObjType.CF];
            StringBuilder cloneList = new StringBuilder();
            for (int i = 0; i < v.Length; i++)
            {
                StringBuilder CloneString = new StringBuilder();
                for (int j = 1; j <= rkDaten.rkObjAnz[(int)ObjType.CF]; j++)
                {
                    // GetWeNr gives the owning WE of CF object j; objects of the checked WE itself
                    // are skipped, so an object is never matched with itself or its siblings.
                    int k = rkDaten.GetWeNr((int)ObjType.CF, j);
                    if (k == CheckWeNr) continue;
                    bool IstMehrfach = false;
                    if (rkDaten.rkObjList[(int)ObjType.CF][j].Name == rkDaten.rkObjList[(int)ObjType.CF][v[i]].Name) IstMehrfach = true;
                    if (!string.IsNullOrEmpty(rkDaten.rkObjList[(int)ObjType.CF][j].DisplayName) && rkDaten.rkObjList[(int)ObjType.CF][j].DisplayName == rkDaten.rkObjList[(int)ObjType.CF][v[i]].DisplayName) IstMehrfach = true;
                    if (rkDaten.rkObjList[(int)ObjType.CF][j].iData[xKeyCol] == rkDaten.rkObjList[(int)ObjType.CF][v[i]].iData[xKeyCol]) IstMehrfach = true;
                    if (!string.IsNullOrEmpty(rkDaten.rkObjList[(int)ObjType.CF][j].iData[xNameCol]) && rkDaten.rkObjList[(int)ObjType.CF][j].iData[xNameCol] == rkDaten.rkObjList[(int)ObjType.CF][v[i]].iData[xNameCol]) IstMehrfach = true;
                    // Each match line names the owning WE k of the other object and that object's
                    // Name and DisplayName.
                    if (IstMehrfach) CloneString.AppendLine(
                        "    bei " + OBJ.ShortName[1] + " " + rkDaten.rkObjList[1][k].Name +
                        " - " + rkDaten.rkObjList[1][k].DisplayName +
                        ": " + rkDaten.rkObjList[(int)ObjType.CF][j].Name + " - " + rkDaten.rkObjList[(int)ObjType.CF][j].DisplayName);
                }
                // A heading per checked object is written only when it has at least one match.
                if (CloneString.Length > 0)
                {
                    cloneList.AppendLine("Gefundene Doppel für " + OBJ.ShortName[(int)ObjType.CF] + " " + rkDaten.rkObjList[(int)ObjType.CF][v[i]].Name + " - " + rkDaten.rkObjList[(int)ObjType.CF][v[i]].DisplayName + ":");
                    cloneList.AppendLine(CloneString.ToString());
                }
            }
            // The else belongs to the inner if: an empty result returns silently when MessageOnOK
            // is false and shows "keine Mehrfachvorkommen gefunden" when it is true.
            if (cloneList.Length == 0) if (MessageOnOK) cloneList.AppendLine("keine Mehrfachvorkommen gefunden"); else return;
            MessageBox.Show(cloneList.ToString(), OBJ.ShortName[1] + " " + rkDaten.rkObjList[1][CheckWeNr].Name + " - " + rkDaten.rkObjList[1][CheckWeNr].DisplayName + ": " + OBJ.ShortName[(int)ObjType.CF] + "-Mehrfachvorkommen suchen", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Opens the AuditList dialog modally.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            AuditList f = new AuditList();
            f.ShowDialog();
        }

        private void textControl1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Attaches dropped files to the selected text topic of the shown object; requires a
        /// selected topic (BTextSelTopicNr at least 0).
        /// </summary>
        private void textControl1_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] dFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (dFiles != null && dFiles.Length != 0 && BTextSelTopicNr >= 0)           //derzeit nur BTXT
                {
                    Point pScreen = MousePosition;
                    Point pForm = textControl1.PointToClient(pScreen);
                    int objNr = DispObjNr[1];
                    // textControl1.Tag holds the number of the WE whose text is loaded; a missing
                    // tag counts as 0, and a mismatch with the shown WE cancels the drop.
                    int objNrTag = textControl1.Tag == null ? 0 : RunContext.String2Int(textControl1.Tag.ToString());
                    if (objNr != objNrTag) return; // Datei wurde nicht auf das aktuelle Textobjekt gezogen
                    string ObjDescription = rkDaten.rkObjList[FocusObjType][FocusObjNr].DisplayName;
                    if (string.IsNullOrEmpty(ObjDescription)) ObjDescription = rkDaten.rkObjList[FocusObjType][FocusObjNr].Name;
                    if (!string.IsNullOrEmpty(ObjDescription)) ObjDescription = OBJ.ShortName[FocusObjType] + " '" + ObjDescription + "'";
                    string msg = dFiles.Length == 1 ? "Die Datei\n" : "Die Dateien\n";
                    for (int i = 0; i < dFiles.Length; i++) msg = msg + "  " + dFiles.GetValue(i).ToString() + "\n";
                    msg = msg + "als Anhang zur Textrubrik '" + BTextTopicList[BTextSelTopicNr] + "' von " + ObjDescription + " hinzufügen?";
                    Activate();
                    DialogResult dlgResult = MessageBox.Show(msg, "Dateianhänge hinzufügen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.Yes)
                    {
                        // The text topic is passed one-based (BTextSelTopicNr + 1), so topic index
                        // 0 is stored as 1; checklist topic, item topic and item number are all 0
                        // here.
                        AAdd(DispObjNr[1], dFiles, FocusObjType, FocusObjNr, 0, 0, 0, (BTextSelTopicNr + 1));
                        rkDaten.rkWEList[DispObjNr[1]].ReadAttachmentList(DispObjNr[1]);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show("Fehler bei Drag&Drop:\n" + ex.Message, "Drag&Drop", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// The surrounding panel also shows the copy cursor for file drops.
        /// </summary>
        private void panelTextControl_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void panelTextControl_DragDrop(object sender, DragEventArgs e)
        {
            string[] dFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
        }

        /// <summary>
        /// The effect is re-evaluated while moving over the text so the copy cursor is kept during
        /// the drag.
        /// </summary>
        private void textControl1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Collapse and expand are exact inverses: one moves the text panel to top 1 and grows it
        /// by 103, the other moves it back to 104 and shrinks it by 103. Each hides its own button
        /// and shows the other, so the two must alternate to keep the panel size consistent.
        /// </summary>
        private void tsbCollapseT_Click(object sender, EventArgs e)
        {
            BTextExpansionState = true;
            tsbCollapseT.Visible = !BTextExpansionState;
            tsbExpandT.Visible = BTextExpansionState;
            panelTxt.Top = 1;
            panelTxt.Height += 103;
        }
        private void tsbExpandT_Click(object sender, EventArgs e)
        {
            BTextExpansionState = false;
            tsbCollapseT.Visible = !BTextExpansionState;
            tsbExpandT.Visible = BTextExpansionState;
            panelTxt.Top = 104;
            panelTxt.Height -= 103;
        }

        /// <summary>
        /// Shared by menus of both text controls: the item named tsmiTabRowAdd targets
        /// textControl1, any other item wired to this handler targets textControl2; one row is
        /// added after the current one.
        /// </summary>
        private void tsmiTabRowAdd_Click(object sender, EventArgs e)
        {
            ToolStripItem dd = (ToolStripItem)sender;
            TXTextControl.TextControl textCtrl = (dd.Name == "tsmiTabRowAdd") ? textControl1 : textControl2;
            TXTextControl.Table t = textCtrl.Tables.GetItem(); 
            if (t != null && t.Rows.CanAdd) t.Rows.Add(TXTextControl.TableAddPosition.After, 1);
        }

        /// <summary>
        /// Same sender-name rule: "tsmiTabRowDel" acts on textControl1, others on textControl2, and
        /// removal happens only when the table allows it.
        /// </summary>
        private void tsmiTabRowDel_Click(object sender, EventArgs e)
        {
            ToolStripItem dd = (ToolStripItem)sender;
            TXTextControl.TextControl textCtrl = (dd.Name == "tsmiTabRowDel") ? textControl1 : textControl2;
            TXTextControl.Table t = textCtrl.Tables.GetItem();
            if (t != null && t.Rows.CanRemove) t.Rows.Remove();
        }

        /// <summary>
        /// Same sender-name rule for adding a column after the current one; nothing happens outside
        /// a table or when the table allows no more columns.
        /// </summary>
        private void tsmiTabColAdd_Click(object sender, EventArgs e)
        {
            ToolStripItem dd = (ToolStripItem)sender;
            TXTextControl.TextControl textCtrl = (dd.Name == "tsmiTabColAdd") ? textControl1 : textControl2;
            TXTextControl.Table t = textCtrl.Tables.GetItem();
            if (t != null && t.Columns.CanAdd) t.Columns.Add(TXTextControl.TableAddPosition.After);
        }
    }
}
