/*
 * Implements part of the audit form: the text editor's shortcut keys and version history, the link
 * list for the current object, the choice of a free running number, and the two grids that assign
 * securities to accounts. It also writes a batch file for a hyperlink and handles file drops onto
 * the attachment and link grids. Most handlers work on the object held in DispObjNr[1]. Data goes
 * through the shared WK.rkDaten store, and the handlers call SaveChkData after a change. Grid rows
 * carry tags of the form "X#type#nr#index", which the handlers split on '#' to find the object
 * number and its matrix index. Links are written through WriteWELink and the list is rebuilt with
 * DisplayLinkList; assignment changes are followed by CalcSiZuord, Fill_SIZ_KTO, Fill_SIZ_SI and a
 * save.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using WK = PRILARIX.RK.Data.rkData;
using AC = PRILARIX.RK.Data.AppConfig;
using CT = PRILARIX.RK.Context.RunContext;
using System.IO;
using System.Text;
using System.Linq;
using PRILARIX.RK.Data;
using PRILARIX.RK.Util;
using Keyoti.RapidSpell;
using Keyoti.RapidSpell.TX;
using System.Collections.Generic;
using System.ComponentModel;

namespace PRILARIX.RK
{
    public partial class Audit : Form
    {
        #region Tabs
        /// <summary>
        /// F12 passes the editor to UseTB and F7 starts the spell check dialog. Ctrl+Z does not
        /// undo in place: it first stores the current text and then lets the user pick an earlier
        /// version from the history. Any exception on the Ctrl+Z path is swallowed, so a failure
        /// leaves the editor as it is without a message.
        /// </summary>
        private void textControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F12)
                UseTB((TXTextControl.TextControl)sender);
            else if (e.KeyCode == Keys.F7)
                rapidSpellDialog1.Check();
            else if (e.KeyCode == Keys.Z && e.Control)
            {
                try
                {
                    // DispObjNr[1] indexes rkWEList for the displayed object, and BTextSelTopicNr
                    // picks which topic text of that object is being edited.
                    int weNr = DispObjNr[1];
                    string textNow;
                    // The editor content is saved as RTF first so that unsaved typing becomes a
                    // history entry before the list is shown. The compare on the next line records
                    // and saves only a real change, so pressing Ctrl+Z again without editing adds
                    // no entry.
                    textControl1.Save(out textNow, TXTextControl.StringStreamType.RichTextFormat);
                    if (WK.rkDaten.rkWEList[weNr].BText[BTextSelTopicNr] != textNow)	//Text geändert!
                    {
                        WK.rkDaten.rkWEList[weNr].BText[BTextSelTopicNr] = textNow;
                        // Nachhalten für Undo
                        WK.rkDaten.BTextUndoEntry(weNr, BTextSelTopicNr, textNow);
                        WK.rkDaten.SaveChkData(DispObjNr[1]);
                    }

                    DataHistory dh = new DataHistory();
                    // Topic entries hold "name|caption" and are split into at most two parts. For
                    // example, "Risk|Risk assessment" gives ValName "Risk" and EntryText "Risk
                    // assessment", while a plain "Risk" uses "Risk" for both. An empty topic
                    // string yields no parts, and the index access then throws into the silent
                    // catch.
                    string[] topicparts = BTextTopicList[BTextSelTopicNr].Split(new string[] { "|" }, 2, StringSplitOptions.RemoveEmptyEntries);
                    dh.ValName = topicparts[0];
                    dh.weNr = weNr;
                    dh.EntryText =  topicparts.Length == 1 ? topicparts[0] : topicparts[1];
                    // The dialog gets a snapshot array of the undo list, not the live list.
                    dh.EntryList = WK.rkDaten.rkWEList[weNr].BTextUndo[BTextSelTopicNr].ToArray();
                    dh.ShowDialog(this);
                    // Selected stays null when the dialog is closed without a choice. A chosen
                    // version is written to the model, loaded into the editor and recorded again
                    // as an undo entry, so the restore itself shows up in the history.
                    if (dh.Selected != null)
                    {
                        WK.rkDaten.rkWEList[weNr].BText[BTextSelTopicNr] = dh.Selected;
                        textControl1.Load(dh.Selected, TXTextControl.StringStreamType.RichTextFormat);
                        WK.rkDaten.BTextUndoEntry(weNr, BTextSelTopicNr, dh.Selected);
                        WK.rkDaten.SaveChkData(DispObjNr[1]);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Toolbar items with a Tag are the tab buttons. All of them are unchecked before the links
        /// button is checked, so only one tab shows as active. The link panel is then brought
        /// forward, tools that do not apply to links are hidden or disabled, and the list is
        /// rebuilt.
        /// </summary>
        private void tsbLinks_Click(object sender, EventArgs e)
        {
            foreach (ToolStripItem ti in toolStripData1.Items)
                if (ti.Tag != null)
                {
                    ToolStripButton tsb = (ToolStripButton)ti;
                    tsb.Checked = false;
                }
            tsbAttach.Checked = false;

            tsbLinks.Checked = true;
            panelL.BringToFront();
            tsbRep.Visible = false;

            SplitterPanel upper = splitContainerData.Panel1;
            ActivePanelUpper = panel0;
            panelL.BringToFront();
            tsbSelCol.Enabled = false;
            DisplayLinkList();
        }
        #endregion

        #region Links
        /// <summary>
        /// Adds each path as a new link with an empty comment. A null file name tells WriteWELink
        /// to create an entry rather than update one. The list is refreshed once after the loop.
        /// The link grid's drop handler calls this method.
        /// </summary>
        public void LAdd(int weNr, string[] fList)
        {
            for (int i = 0; i < fList.Length; i++)
                WriteWELink(weNr, null, fList[i], "");
            DisplayLinkList();
        }
        /// <summary>
        /// A link is written only when the dialog was confirmed and returned a non-empty link.
        /// Cancelling or leaving the field blank changes nothing.
        /// </summary>
        private void tsbLAdd_Click(object sender, EventArgs e)
        {
            NewLink nl = new NewLink();
            nl.lTitle = "Link hinzufügen";
            nl.lComment = "";
            nl.ShowDialog(this);
            if (nl.lOK && !string.IsNullOrEmpty(nl.lLink))
            {
                WriteWELink(DispObjNr[1], null, nl.lLink, nl.lComment);
                DisplayLinkList();
            }
        }
        /// <summary>
        /// Stores the checkbox state as the shared LinksDisplayMode and rebuilds the list, so
        /// DisplayLinkList decides what the mode changes.
        /// </summary>
        private void checkBoxAll2_CheckedChanged(object sender, EventArgs e)
        {
            WK.rkDaten.LinksDisplayMode = checkBoxAll2.Checked;
            DisplayLinkList();
        }
        /// <summary>
        /// A null CurrentCell means no row is chosen. Passing the row's CFNAME makes WriteWELink
        /// update that existing link entry. A null cell value throws on ToString and is swallowed
        /// by the catch.
        /// </summary>
        private void tsbLEdit_Click(object sender, EventArgs e)
        {
            int idx = dataGridViewL.CurrentCell == null ? -1 : dataGridViewL.CurrentCell.RowIndex;
            if (idx == -1) //keine Zeile selektiert?
                return;

            try
            {
                NewLink nl = new NewLink();
                nl.lTitle = "Link ändern";
                nl.lLink = dataGridViewL.Rows[idx].Cells["CLINK"].Value.ToString();
                nl.lComment = dataGridViewL.Rows[idx].Cells["CCOMMENT"].Value.ToString();
                nl.ShowDialog(this);
                if (nl.lOK && !string.IsNullOrEmpty(nl.lLink))
                {
                    WriteWELink(DispObjNr[1], dataGridViewL.Rows[idx].Cells["CFNAME"].Value.ToString(), nl.lLink, nl.lComment);
                    DisplayLinkList();
                }
            }
            catch { }
        }
        /// <summary>
        /// CFNAME holds the path of the link file, so a link is removed by deleting that file. The
        /// list is rebuilt only if the delete succeeds. The No and Cancel answers both leave the
        /// link in place.
        /// </summary>
        private void tsbLDel_Click(object sender, EventArgs e)
        {
            int idx = dataGridViewL.CurrentCell == null ? -1 : dataGridViewL.CurrentCell.RowIndex;
            if (idx == -1) //keine Zeile selektiert?
                return;

            try
            {
                string fName = dataGridViewL.Rows[idx].Cells["CFNAME"].Value.ToString();
                string lTitle = dataGridViewL.Rows[idx].Cells["CLINK"].Value.ToString();
                DialogResult res = MessageBox.Show("Link '" + lTitle + "' löschen?", "Link löschen",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    try
                    {
                        System.IO.File.Delete(fName);
                        DisplayLinkList();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Fehler beim Löschen der Linkdatei '" + fName + "':\n" + ex.Message, "Link löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// The link text of the current row is used directly as the process file name, and a failed
        /// start is reported in a message box.
        /// </summary>
        private void tsbLOpen_Click(object sender, EventArgs e)
        {
            int idx = dataGridViewL.CurrentCell == null ? -1 : dataGridViewL.CurrentCell.RowIndex;
            if (idx == -1) //keine Zeile selektiert?
                return;

            try
            {
                string Link = dataGridViewL.Rows[idx].Cells["CLINK"].Value.ToString();
                Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = Link;
                proc.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Öffnen des Links:\n" + ex.Message, "Link öffnen", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Each finished cell edit writes the whole row (file, link, comment) back through
        /// WriteWELink, keyed by CFNAME. The list is not rebuilt here, and errors are ignored.
        /// </summary>
        private void dataGridViewL_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                WriteWELink(DispObjNr[1], dataGridViewL.Rows[e.RowIndex].Cells["CFNAME"].Value.ToString(),
                    dataGridViewL.Rows[e.RowIndex].Cells["CLINK"].Value.ToString(),
                    dataGridViewL.Rows[e.RowIndex].Cells["CCOMMENT"].Value.ToString());
            }
            catch { }
        }
        /// <summary>
        /// Does the same as the open button, but for the double-clicked row.
        /// </summary>
        private void dataGridViewL_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string Link = dataGridViewL.Rows[e.RowIndex].Cells["CLINK"].Value.ToString();
                Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = Link;
                proc.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Öffnen des Links:\n" + ex.Message, "Link öffnen", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Einzelprüfung
        /// <summary>
        /// Builds the list of free running numbers. It writes "|1|2|…|n|" with n = rkObjAnz[1],
        /// then cuts out every lfdNr in use by objects 1..n. For example, n = 3 with lfdNr values
        /// "2", "" and "3" goes from "|1|2|3|" to "|1|3|" and then to "|1|"; the empty value
        /// matches nothing. The result offers only "1". Each replace keeps one separator, so
        /// neighbouring numbers can also be removed. The current object's own number is removed
        /// too.
        /// </summary>
        private void comboBoxlfdNr_DropDown(object sender, EventArgs e)
        {
            string s = "|";
            for (int j = 1; j <= WK.rkDaten.rkObjAnz[1]; j++)
                s += j.ToString() + "|";
            for (int j = 1; j <= WK.rkDaten.rkObjAnz[1]; j++)
                s = s.Replace("|" + WK.rkDaten.rkWEList[j].lfdNr + "|", "|");

            string[] ss = s.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            comboBoxlfdNr.Items.Clear();
            comboBoxlfdNr.Items.AddRange(ss);
        }

        /// <summary>
        /// A typed value is stored when the box loses focus. Nothing is stored while no object is
        /// shown (weNr 0), and the data is saved only when the number really changed.
        /// </summary>
        private void comboBoxlfdNr_Leave(object sender, EventArgs e)
        {
            int weNr = DispObjNr[1];
            if (weNr > 0)
                if (WK.rkDaten.rkWEList[weNr].lfdNr != comboBoxlfdNr.Text)
                {
                    WK.rkDaten.rkWEList[weNr].lfdNr = comboBoxlfdNr.Text;
                    WK.rkDaten.SaveChkData(weNr);
                }
        }

        /// <summary>
        /// Covers values picked from the list, which may not be followed by a Leave. It uses the
        /// same change check as the Leave handler, so it does not save twice.
        /// </summary>
        private void comboBoxlfdNr_SelectedIndexChanged(object sender, EventArgs e)
        {
            int weNr = DispObjNr[1];
            if (weNr > 0)
                if (WK.rkDaten.rkWEList[weNr].lfdNr != comboBoxlfdNr.Text)
                {
                    WK.rkDaten.rkWEList[weNr].lfdNr = comboBoxlfdNr.Text;
                    WK.rkDaten.SaveChkData(weNr);
                }
        }
        #endregion

        #region SiZuordnung
        /// <summary>
        /// When the displayed object is itself of type 3 or 4, it is passed straight to
        /// ExecuteContextMenu as an "ADDSI#type#nr#0#" command. For other types, NewSi picks the
        /// object first.
        /// </summary>
        private void tsbAddSi_Click(object sender, EventArgs e)
        {
            // gleich eine Verbindung hinzufügen?
            if (DispObjType == 3 || DispObjType == 4)
            {
                string coms = "ADDSI#" + DispObjType.ToString() + "#" + DispObjNr[DispObjType].ToString() + "#0#";
                ExecuteContextMenu("Sicherheit hinzufügen", coms);
            }
            else
            {
                NewSi nl = new NewSi();
                nl.weNr = DispObjNr[1];
                nl.ShowDialog();

                // ObjNr 0 means nothing was chosen in NewSi. The SI grid is refilled afterwards in
                // every case, even after a cancel.
                if (nl.ObjNr != 0)
                {
                    string coms = "ADDSI#" + nl.ObjType.ToString() + "#" + nl.ObjNr.ToString() + "#0#";
                    ExecuteContextMenu("Sicherheit hinzufügen", coms);
                }
            }

            Fill_SIZ_SI();
        }
        /// <summary>
        /// The clicked row's tag gives the object type (part 1) and number (part 2) for the detail
        /// dialog. Header clicks (RowIndex -1) and users without edit rights are turned away first.
        /// </summary>
        private void dataGridViewSIZ_KTO_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!AllowEditObject) //Keine Bearbeitungsrechte?
                return;

            //Zuordnung Kto
            if (e.RowIndex == -1)
                return;
            DataGridView dg = dataGridViewSIZ_KTO;
            // Only rows tagged "OBJ#type#nr#row" open the detail dialog; other tags are ignored.
            if (dg.Rows[e.RowIndex].Tag != null)
            {
                string tag = dg.Rows[e.RowIndex].Tag == null ? "NULL" : dg.Rows[e.RowIndex].Tag.ToString();
                string[] parts = tag.Split('#');
                if (parts.Length == 4)
                {
                    if (parts[0] == "OBJ")
                    {
                        ObjectDetails f = new ObjectDetails();
                        f.ObjType = CT.String2Int(parts[1]);
                        f.ObjNr = CT.String2Int(parts[2]);
                        // The dialog icon is made from the image list entry named by OBJ.IconName
                        // for that type, turned into an icon handle.
                        Bitmap b = new Bitmap(imageList1.Images[OBJ.IconName[f.ObjType]]);
                        IntPtr h = b.GetHicon();
                        f.Icon = Icon.FromHandle(h);
                        f.ShowDialog();
                        // The account grid is refilled only if the dialog reports at least one
                        // change.
                        if (f.ChangeCount > 0)
                            Fill_SIZ_KTO();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Expanding a node whose Name starts with the type-1 token also expands its direct
        /// children, unless UseKNE is set. Each child expansion raises this event again, but only
        /// children with the same prefix cascade further.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Name.StartsWith(OBJ.Token[1]) && !UseKNE)
            {
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                    e.Node.Nodes[i].Expand();
            }
        }
        private void dataGridViewL_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        #region Hyperlink
        /// <summary>
        /// Prepares a value for a quoted argument in a cmd file. Double quotes are removed so the
        /// value cannot close the quotes. Percent signs are doubled so cmd does not read them as
        /// variables. Null becomes empty. For example, `50% "A"` becomes `50%% A`.
        /// </summary>
        private static string CmdArg(string value)
        {
            return (value ?? "").Replace("\"", "").Replace("%", "%%");
        }
        private void tsbHyperlink_Click(object sender, EventArgs e)
        {
            // The batch line uses start with a quoted window title, the startup folder as working
            // directory, and this executable. It passes /p: with the current PP number and /n:
            // with the name of the last selected node, so running the file reopens that node.
            string text2File = "start \"WELRENEX.kredit\" /D \"" + Application.StartupPath + "\" \"" + Application.ExecutablePath + "\" /p:\""
                                + CmdArg(WK.rkDaten.ppList[WK.rkDaten.CurrentPP].Nr) + "\" /n:\"" + CmdArg(LastSelNode.Name) + "\"";
            // The batch folder comes from the user settings, with the work folder's "Batch"
            // subfolder as the default. If the folder does not exist, WriteAllText throws and the
            // error message is shown.
            string batchPath = AC.AppCfg.GetSingleEntry("UserSettings", "BatchDir", true, false, true, System.IO.Path.Combine(CT.WorkVz, "Batch"));
            string fileName = "RK-" + WK.rkDaten.ppList[WK.rkDaten.CurrentPP].Nr + "-" +  LastSelNode.Name + ".cmd";
            // Makes the file name fit for a path and a link. For example, PP "P 1" and node
            // "WE#12" give "RK-P_1-WE-12.cmd". A file with the same name is overwritten.
            fileName = fileName.Replace("#", "-").Replace(" ", "_");
            try
            {
                System.IO.File.WriteAllText(System.IO.Path.Combine(batchPath, fileName), text2File, Encoding.Default);
                Clipboard.SetText("<file://" + System.IO.Path.Combine(batchPath, fileName) + ">");
                MessageBox.Show("Die Linkdatei wurde erzeugt und der Link in die Zwischenablage kopiert. Sie können diesen nun in der Zielanwendung einfügen.",
                     "Hyperlink anlegen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler bei Erzeugung der Batch-Datei '" + fileName + "':\n" + ex.Message, "Hyperlink anlegen",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Drag Drop DataGridView
        /// <summary>
        /// Only string payloads are accepted, which is what the SI grid's right-button drag sends.
        /// The Link effect matches the effect that drag allows.
        /// </summary>
        private void dataGridViewSIZ_KTO_DragEnter(object sender, DragEventArgs e)
        {
            Debug.Print("**DragEnter*****");
            if (e.Data.GetDataPresent(typeof(string)))
                e.Effect = DragDropEffects.Link;
        }
        /// <summary>
        /// The payload is "row#col" of the source cell in the SI grid. String drops with any other
        /// shape are ignored.
        /// </summary>
        private void dataGridViewSIZ_KTO_DragDrop(object sender, DragEventArgs e)
        {
            Debug.Print("**DragDrop*****");
            string s = e.Data.GetData(typeof(string)).ToString();
            string[] ss = s.Split('#');
            if (ss.Length != 2)
                return;
            int sourceRowIndex = CT.String2Int(ss[0]);
            int sourceColumnIndex = CT.String2Int(ss[1]);

            // The row under the drop is found from the cursor position, turned into grid
            // coordinates. A drop outside any row does nothing.
            Point p1 = dataGridViewSIZ_KTO.PointToClient(Cursor.Position);
            DataGridView.HitTestInfo d = dataGridViewSIZ_KTO.HitTest(p1.X, p1.Y);
            if (d.RowIndex >= 0)
            {
                NewSiZuord nn = new NewSiZuord();
                // Both row tags must have four parts. Part 2 is the object number, and part 3 is
                // the row's index into the per-object matrices (SiZ_SiFrei*, SiZ_Kto*).
                s = dataGridViewSIZ_SI.Rows[sourceRowIndex].Tag.ToString();
                ss = s.Split('#');
                if (ss.Length != 4)
                    return;
                nn.ObjNrSi = CT.String2Int(ss[2]);
                int smzIndex = CT.String2Int(ss[3]);

                s = dataGridViewSIZ_KTO.Rows[d.RowIndex].Tag.ToString();
                ss = s.Split('#');
                if (ss.Length != 4)
                    return;
                nn.ObjNrKto = CT.String2Int(ss[2]);
                int kmzIndex = CT.String2Int(ss[3]);

                // Only "CSITFREI<n>" columns can be dropped; the 8-character prefix is cut off to
                // get the security type. For example, "CSITFREI2" gives type 2, which then reads
                // that type's free valuation and free IA from the security's matrix row.
                s = dataGridViewSIZ_SI.Columns[sourceColumnIndex].Name;
                if (!s.StartsWith("CSITFREI"))
                    return;
                int sourceSiTypeNr = CT.String2Int(s.Substring(8));
                nn.SiTypName = WK.rkDaten.stList[sourceSiTypeNr];
                nn.FreiBew = WK.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiBew[smzIndex, sourceSiTypeNr];
                nn.FreiIA = WK.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiIA[smzIndex, sourceSiTypeNr];

                // The limits start from the account's own valuation and IA columns. The amounts
                // already assigned to the account for every other security type are then
                // subtracted, leaving what is still free for this type. For example, account value
                // 1000, source type 1, type 0 holding 300 and type 2 holding 200 gives MaxBew 500.
                // The source type's own amount is not subtracted, because its existing value is
                // offered as the default instead.
                nn.MaxBew = CT.String2Decimal(WK.rkDaten.rkObjList[4][nn.ObjNrKto].Data[WK.rkDaten.KtoBew_ObjColNr]);
                nn.MaxIA = CT.String2Decimal(WK.rkDaten.rkObjList[4][nn.ObjNrKto].Data[WK.rkDaten.KtoIA_ObjColNr]);

                for (int j = 0; j < WK.rkDaten.stList.Length; j++)
                {
                    if (j != sourceSiTypeNr)
                    {
                        nn.MaxBew -= WK.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoBew[kmzIndex, j];
                        nn.MaxIA -= WK.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoIA[kmzIndex, j];
                    }
                }

                // GetZuordEntry returns 0 when this account, security and type have no assignment
                // yet, and both defaults are then 0. Otherwise it returns an index into
                // SiZuordList.
                int zi = WK.rkDaten.rkWEList[DispObjNr[1]].GetZuordEntry(nn.ObjNrKto, nn.ObjNrSi, sourceSiTypeNr);
                nn.DefaultBew = zi == 0 ? 0 : WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[zi].ValueBew;
                nn.DefaultIA = zi == 0 ? 0 : WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[zi].ValueIA;

                nn.ShowDialog();
                // An assignment is stored only when the user entered a positive valuation or IA,
                // so zero in both works as cancel. After storing, the totals are recalculated and
                // both grids rebuilt. The source cell is selected again so its highlights return,
                // and the data is saved.
                if (nn.UserIA > 0 || nn.UserBew > 0)
                {
                    WK.rkDaten.rkWEList[DispObjNr[1]].AddZuordEntry(nn.ObjNrKto, nn.ObjNrSi, sourceSiTypeNr, nn.UserBew, nn.UserIA);
                    CalcSiZuord();
                    Fill_SIZ_KTO();
                    Fill_SIZ_SI();
                    dataGridViewSIZ_SI.Rows[sourceRowIndex].Cells[sourceColumnIndex].Selected = true;
                    
                    WK.rkDaten.SaveChkData(DispObjNr[1]);

                }
            }
        }
        /// <summary>
        /// A right-button press on a CSITFREI cell selects only that cell and starts a drag with
        /// "row#col" as payload. Selecting the cell first lets the SelectionChanged highlighting
        /// show where the security is already assigned. DoDragDrop returns only when the drag ends,
        /// so the debug line runs after the drop.
        /// </summary>
        private void dataGridViewSIZ_SI_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = dataGridViewSIZ_SI.HitTest(e.X, e.Y);
                if (info.RowIndex >= 0)
                    if (dataGridViewSIZ_SI.Columns[info.ColumnIndex].Name.StartsWith("CSITFREI"))
                    {
                        dataGridViewSIZ_SI.ClearSelection();
                        dataGridViewSIZ_SI.Rows[info.RowIndex].Cells[info.ColumnIndex].Selected = true;
                        dataGridViewSIZ_SI.DoDragDrop(info.RowIndex.ToString() + "#" + info.ColumnIndex.ToString(),
                                       DragDropEffects.Link);
                        Debug.Print("Drag Cell:" + dataGridViewSIZ_SI.CurrentCell.RowIndex.ToString() + " - " +
                                                    dataGridViewSIZ_SI.CurrentCell.ColumnIndex.ToString());
                    }
            }
        }
        #endregion

        /// <summary>
        /// Opens the assignment list for the security in the selected row, with its number taken
        /// from the tag and the account number set to 0. After changes it recalculates, refills
        /// both grids and saves, in the same order as after a drop.
        /// </summary>
        private void tsbZListSi_Click(object sender, EventArgs e)
        {
            DataGridView dg = dataGridViewSIZ_SI;
            if (dg.SelectedCells.Count == 0)
                return;
            string tag = dg.Rows[dg.SelectedCells[0].RowIndex].Tag.ToString();
            string[] parts = tag.Split('#');
            if (parts.Length == 4)
            {
                SiZList sz = new SiZList();
                sz.AllowEdit = AllowEditObject;
                sz.weNr = DispObjNr[1];
                sz.ObjNrKto = 0;
                sz.ObjNrSi = CT.String2Int(parts[2]);
                sz.ValueType = ColDType.N;
                sz.stList = WK.rkDaten.stList;
                sz.ShowDialog();
                if (sz.SiZChanged)
                {
                    CalcSiZuord();
                    Fill_SIZ_KTO();
                    Fill_SIZ_SI();
                    WK.rkDaten.SaveChkData(sz.weNr);
                }
            }
        }

        /// <summary>
        /// The account-side twin of tsbZListSi_Click. The account number comes from the selected
        /// KTO row, and the security number stays 0.
        /// </summary>
        private void tsbZListKto_Click(object sender, EventArgs e)
        {
            DataGridView dg = dataGridViewSIZ_KTO;
            if (dg.SelectedCells.Count == 0)
                return;
            string tag = dg.Rows[dg.SelectedCells[0].RowIndex].Tag.ToString();
            string[] parts = tag.Split('#');
            if (parts.Length == 4)
            {
                SiZList sz = new SiZList();
                sz.AllowEdit = AllowEditObject;
                sz.weNr = DispObjNr[1];
                sz.ObjNrKto = CT.String2Int(parts[2]);
                sz.ObjNrSi = 0;
                sz.ValueType = ColDType.N;
                sz.stList = WK.rkDaten.stList;
                sz.ShowDialog();
                if (sz.SiZChanged)
                {
                    CalcSiZuord();
                    Fill_SIZ_KTO();
                    Fill_SIZ_SI();
                    WK.rkDaten.SaveChkData(sz.weNr);
                }
            }
        }

        /// <summary>
        /// First resets every valuation and IA cell of the account grid to white, so highlights
        /// from the last selection do not stay. Then, for a selected CSITFREI cell, each
        /// SiZuordList entry (index 1..SiZuordAnz) with this security and type marks that type's
        /// cells in the matching account row.
        /// </summary>
        private void dataGridViewSIZ_SI_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgSi = dataGridViewSIZ_SI;
            DataGridView dgKto = dataGridViewSIZ_KTO;
            for (int i = 0; i < dgKto.Rows.Count; i++)
            {
                for (int j = 0; j < WK.rkDaten.stList.Length; j++)
                {
                    dgKto.Rows[i].Cells["CSITBEW" + j.ToString()].Style.BackColor = 
                    dgKto.Rows[i].Cells["CSITIA" + j.ToString()].Style.BackColor = Color.White;
                }
            }

            if (dgSi.SelectedCells.Count == 0)
                return;
            if (dgSi.Columns[dgSi.SelectedCells[0].ColumnIndex].Name.StartsWith("CSITFREI"))
            {
                int sztn = CT.String2Int(dgSi.Columns[dgSi.SelectedCells[0].ColumnIndex].Name.Substring(8));
                string tag = dgSi.Rows[dgSi.SelectedCells[0].RowIndex].Tag.ToString();
                string[] parts = tag.Split('#');
                if (parts.Length == 4)
                {
                    int SiNr = CT.String2Int(parts[2]);
                    for (int i = 1; i <= WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordAnz; i++)
                    {
                        if (WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[i].ObjNrSi == SiNr && 
                            WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[i].SiTypeNr == sztn)
                        {
                            for (int j = 0; j < dgKto.Rows.Count; j++)
                            {
                                string tag2 = dgKto.Rows[j].Tag.ToString();
                                string[] parts2 = tag2.Split('#');
                                if (parts2.Length == 4)
                                {
                                    // Rows are matched by comparing the tag's number text with
                                    // ObjNrKto.ToString(), so the tags must hold plain decimal
                                    // numbers for a match.
                                    if (parts2[2] ==
                                        WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[i].ObjNrKto.ToString())
                                    {
                                        DataGridViewCellStyle cs = dgKto.Rows[j].Cells["CSITBEW" + sztn.ToString()].Style;
                                        dgKto.Rows[j].Cells["CSITIA" + sztn.ToString()].Style.BackColor = Color.LightGoldenrodYellow;
                                        cs.BackColor = Color.LightGoldenrodYellow;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The reverse of the SI grid highlighting: choosing an account cell marks the CSITFREI
        /// cells of the securities assigned to that account for the same type.
        /// </summary>
        private void dataGridViewSIZ_KTO_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgKto = dataGridViewSIZ_KTO;
            DataGridView dgSi = dataGridViewSIZ_SI;
            for (int i = 0; i < dgSi.Rows.Count; i++)
            {
                for (int j = 0; j < WK.rkDaten.stList.Length; j++)
                {
                    dgSi.Rows[i].Cells["CSITFREI" + j.ToString()].Style.BackColor = Color.White;
                }
            }

            if (dgKto.SelectedCells.Count == 0)
                return;

            int sztn = -1;
            
            // The type number comes after the column prefix: 7 characters for "CSITBEW" and 6 for
            // "CSITIA", so "CSITIA3" gives 3. Any other column leaves sztn at -1, and nothing is
            // highlighted.
            if (dgKto.Columns[dgKto.SelectedCells[0].ColumnIndex].Name.StartsWith("CSITBEW"))
                sztn = CT.String2Int(dgKto.Columns[dgKto.SelectedCells[0].ColumnIndex].Name.Substring(7));
            if (dgKto.Columns[dgKto.SelectedCells[0].ColumnIndex].Name.StartsWith("CSITIA"))
                sztn = CT.String2Int(dgKto.Columns[dgKto.SelectedCells[0].ColumnIndex].Name.Substring(6));

            if (sztn >= 0)
            {
                string tag = dgKto.Rows[dgKto.SelectedCells[0].RowIndex].Tag.ToString();
                string[] parts = tag.Split('#');
                if (parts.Length == 4)
                {
                    int KtoNr = CT.String2Int(parts[2]);
                    for (int i = 1; i <= WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordAnz; i++)
                    {
                        if (WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[i].ObjNrKto == KtoNr &&
                            WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[i].SiTypeNr == sztn)
                        {
                            for (int j = 0; j < dgSi.Rows.Count; j++)
                            {
                                string tag2 = dgSi.Rows[j].Tag.ToString();
                                string[] parts2 = tag2.Split('#');
                                if (parts2.Length == 4)
                                {
                                    if (parts2[2] ==
                                        WK.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[i].ObjNrSi.ToString())
                                        dgSi.Rows[j].Cells["CSITFREI" + sztn.ToString()].Style.BackColor = Color.LightGoldenrodYellow;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the full assignment list with both numbers 0. On change it recalculates, refills
        /// both grids and saves, as the filtered lists do.
        /// </summary>
        private void tsbZListAll_Click(object sender, EventArgs e)
        {
            SiZList sz = new SiZList();
            sz.AllowEdit = AllowEditObject;
            sz.weNr = DispObjNr[1];
            sz.ObjNrKto = 0;
            sz.ObjNrSi = 0;
            sz.ValueType = ColDType.N;
            sz.stList = WK.rkDaten.stList;
            sz.ShowDialog();
            if (sz.SiZChanged)
            {
                CalcSiZuord();
                Fill_SIZ_KTO();
                Fill_SIZ_SI();
                WK.rkDaten.SaveChkData(sz.weNr);
            }
        }

        /// <summary>
        /// Only file drops from the shell are accepted, with the Copy effect.
        /// </summary>
        private void dataGridViewA_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }
        /// <summary>
        /// Asks before adding the dropped files as attachments and lists each path in the question.
        /// With no object shown (DispObjNr[1] == 0), the attachments go to the overall audit at
        /// level 0; otherwise they go to the current type-1 object.
        /// </summary>
        private void dataGridViewA_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] fList = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (fList != null && fList.Length > 0)
                {
                    string txt = fList.Length == 1 ? "Die Datei\n" : "Die Dateien\n";
                    for (int i = 0; i < fList.Length; i++)
                        txt = txt + "  " + fList.GetValue(i) + "\n";

                    txt += "als Anhang ";
                    if (DispObjNr[1] == 0)
                        txt += "zur Gesamtprüfung hinzufügen?\n";
                    else
                        txt = txt + "zu " + OBJ.ShortName[1] + " " +
                                WK.rkDaten.rkObjList[1][DispObjNr[1]].DisplayName + " hinzufügen?\n";

                    // Activating the form first lets the question appear over it after a drag from
                    // another application's window.
                    Activate();
                    var ret = MessageBox.Show(txt, "Dateianhänge hinzufügen",
                                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (ret == DialogResult.Yes)
                        AAdd(DispObjNr[1], fList, DispObjNr[1] == 0 ? 0 : 1, DispObjNr[1], 0, 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler bei Drag&Drop:\n" + ex.Message, "Drag&Drop", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void dataGridViewL_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }
        /// <summary>
        /// Works like the attachment drop, but adds the files as links through LAdd. Each dropped
        /// path becomes one new link entry.
        /// </summary>
        private void dataGridViewL_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] fList = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (fList != null && fList.Length > 0)
                {
                    string txt = fList.Length == 1 ? "Die Datei\n" : "Die Dateien\n";
                    for (int i = 0; i < fList.Length; i++)
                        txt = txt + "  " + fList.GetValue(i) + "\n";

                    txt += "als Link ";
                    if (DispObjNr[1] == 0)
                        txt += "zur Gesamtprüfung hinzufügen?\n";
                    else
                        txt = txt + "zu " + OBJ.ShortName[1] + " " +
                                WK.rkDaten.rkObjList[1][DispObjNr[1]].DisplayName + " hinzufügen?\n";

                    Activate();
                    var ret = MessageBox.Show(txt, "Dateianhänge hinzufügen",
                                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (ret == DialogResult.Yes)
                        LAdd(DispObjNr[1], fList);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler bei Drag&Drop:\n" + ex.Message, "Drag&Drop", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
