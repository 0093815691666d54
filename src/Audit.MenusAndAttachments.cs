/*
 * Handles the form's tree drag-and-drop, the engagement-report, refresh and cleanup toolbar
 * actions, and the attachment panel. Tree nodes are named "TOKEN#number", and nearly every handler
 * splits or prefix-tests those names to get an object type and number before acting on the shared
 * rkData.rkDaten store. A drop either builds a '#'-separated command for ExecuteContextMenu or,
 * once the user confirms, calls MergeObjects or MoveObject. A timer reloads the data whenever
 * RunContext.ppDatenChanged is set and then redraws the tree. The attachment handlers copy files
 * into a "Dateianhänge" folder under the current pp entry's path, using a per-WE subfolder when a
 * WE number is known, and then rebuild the attachment list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;


using PRILARIX.RK.Context;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class Audit : Form
    {
        #region Drag&Drop

        /// <summary>
        /// Turns a drop of sourceNode onto targetNode into an action chosen by the two name tokens
        /// and the token of the source's parent. A dragged "WE" node produces a command or a merge.
        /// Any other node is handled only when both nodes sit under the OwnNode root, and then it
        /// is merged or moved. A drop onto the source's own parent does nothing.
        /// </summary>
        public void ExecuteDD(TreeNode sourceNode, TreeNode targetNode)
        {
            // Names are split into at most two parts, so "WE#12" gives ["WE","12"] and a name with
            // no '#' gives a one-element array. Later code checks Length before it reads index 1.
            string[] tt = targetNode.Name.Split(new char[] { '#' }, 2);
            string[] st = sourceNode.Name.Split(new char[] { '#' }, 2);
            string[] spt = sourceNode.Parent.Name.Split(new char[] { '#' }, 2);
            string cmd = "";
            
            if (sourceNode.Parent == targetNode) return;
        
            if (st[0] == "WE")   // Mitarbeiter auf ... ziehen  
            {   
                // SourceEmplNr is used only to index the WE and object lists. It is 0 unless the
                // token also equals OBJ.Token[1].
                int SourceEmplNr = (st.Length >= 2 && st[0] == OBJ.Token[1]) ? RunContext.String2Int( st[1] ) : 0;                        
                switch (tt[0])
                {
                    // Dropping a WE onto an "NP" node assigns it to that target number. If it
                    // comes from an "NX" parent, or from an "NA" parent with a closed WE, it is
                    // reassigned instead. For example, WE#7 from NA onto NP#3 builds
                    // "ASSIGN#1#7#3#WE#7".
                    case "NP":  //... PP
                        if (sourceNode.Parent == targetNode) break;
                        switch (spt[0])
                        {
                            case "NA":
                                if (rkData.rkDaten.rkWEList[SourceEmplNr].Closed)
                                {
                                    // The command layout is verb, the constant 1, WE number,
                                    // target number, then the full source node name. The caption
                                    // is the confirmation text shown by ExecuteContextMenu.
                                    cmd = "REASSIGN#1#" + st[1] + "#" + tt[1] + "#" + sourceNode.Name;
                                    ExecuteContextMenu("'" + sourceNode.Text + "' wiederaufnehmen", cmd);
                                }
                                else
                                {
                                    cmd = "ASSIGN#1#" + st[1] + "#" + tt[1] + "#" + sourceNode.Name;
                                    ExecuteContextMenu("'" + sourceNode.Text + "' zuordnen", cmd);
                                }
                                break;

                            case "NX":
                                cmd = "REASSIGN#1#" + st[1] + "#" + tt[1] + "#" + sourceNode.Name;
                                ExecuteContextMenu("'" + sourceNode.Text + "' wiederaufnehmen", cmd);
                                break;

                            default:
                                cmd = "ASSIGN#1#" + st[1] + "#" + tt[1] + "#" + sourceNode.Name;
                                ExecuteContextMenu("'" + sourceNode.Text + "' zuordnen", cmd);
                                break;
                        }
                        break;
                
                    // Dropping onto "NN" acts only when the WE currently hangs under an "NP" node.
                    // If that NP number is the current user's number, the WE is released.
                    // Otherwise it is revoked from the other NP.
                    case "NN":  //... verliert zuordnung vom PP
                        if (spt[0] == "NP")   // Mitarbeiter "entziehen"
                        {
                            if (RunContext.String2Int(spt[1]) == AppConfig.AppCfg.CurrentUserNr)
                            {
                                cmd = "RELEASE#1#" + st[1] + "#" + spt[1] + "#" + sourceNode.Name;
                                ExecuteContextMenu("'" + sourceNode.Text + "' freigeben", cmd);
                            }
                            else
                            {
                                cmd = "REVOKE#1#" + st[1] + "#" + spt[1] + "#" + sourceNode.Name;
                                ExecuteContextMenu("'" + sourceNode.Text + "' entziehen", cmd);
                            }
                        }
                        break;

                    // Dropping onto "NX" closes the WE. From an NP parent, the command carries
                    // that NP number. From an NN parent, a "DCLOSE" command is sent with 0 as the
                    // target number.
                    case "NX":  //... Bearbeitung
                        if (spt[0] == "NP")
                        {
                            cmd = "CLOSE#1#" + st[1] + "#" + spt[1] + "#" + sourceNode.Name;
                            ExecuteContextMenu("Engagementprüfung abschließen", cmd);
                        }
                        if (spt[0] == "NN")
                        {
                            cmd = "DCLOSE#1#" + st[1] + "#0#" + sourceNode.Name;
                            ExecuteContextMenu("Engagementprüfung abschließen", cmd);
                        }
                        break;
                        
                    // A WE dropped onto another WE merges the two, but only when both parents are
                    // the OwnNode node.
                    case "WE":  //... andere Mitarbeiter im eigenen PP
                        if (sourceNode.Parent.Name == OwnNode  && targetNode.Parent.Name == OwnNode)
                        {
                            int TargetEmplNr = (tt.Length >= 2) ? RunContext.String2Int( tt[1] ) : 0;

                            // The display text is "Name (DisplayName)". " ()" is then removed, so
                            // an empty DisplayName gives just "Name", for example "Meyer ()"
                            // becomes "Meyer".
                            string SourceEmplName = rkData.rkDaten.rkObjList[1][SourceEmplNr].Name + " (" + rkData.rkDaten.rkObjList[1][SourceEmplNr].DisplayName + ")"; SourceEmplName = SourceEmplName.Replace(" ()", "");
                            string TargetEmplName = rkData.rkDaten.rkObjList[1][TargetEmplNr].Name + " (" + rkData.rkDaten.rkObjList[1][TargetEmplNr].DisplayName + ")"; TargetEmplName = TargetEmplName.Replace(" ()", "");
                            DialogResult AnsF = MessageBox.Show(OBJ.ShortNamePL[1] + " " + SourceEmplName + " und " + TargetEmplName + " verschmelzen?" +
                                    "\n\nDabei werden alle untergeordneten Objekte von " + OBJ.ShortName[1] + " " + SourceEmplName + " auf " + 
                                    OBJ.ShortName[1] + " " + TargetEmplName + " übertragen. " + OBJ.ShortName[1] + " " + SourceEmplName + 
                                    " bleibt leer zurück und kann danach gelöscht werden.", OBJ.NamePL[1] + " verschmelzen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            // Only an explicit Yes merges. No and Cancel both leave the data
                            // unchanged.
                            if (AnsF == System.Windows.Forms.DialogResult.Yes)
                                MergeObjects(1, SourceEmplNr, TargetEmplNr);                            
                        }
                        break;

                }
            }
            else        // Grundeinheit auf Grundeinheit ziehen (Ziel=Owner): Zuordnung verändern
            {
                // Both nodes are walked up to their roots, so that drags are accepted only inside
                // the OwnNode tree.
                TreeNode s = sourceNode;
                TreeNode t = targetNode;
                while (s.Parent != null) s = s.Parent;
                while (t.Parent != null) t = t.Parent;
                
                if (s.Name == OwnNode && t.Name == OwnNode)
                {
                    int SourceType=0, TargetType=0;
                    // Each token is mapped to its index among the first six OBJ.Token entries. An
                    // unknown token stays 0, and so does index 0 itself. Both are then rejected by
                    // the check that requires type > 0.
                    for (int i=0; i<6; i++)
                    {
                        if (st[0] == OBJ.Token[i]) SourceType = i;
                        if (tt[0] == OBJ.Token[i]) TargetType = i;
                    }
                            
                    int SourceNr = (st.Length >= 2) ? RunContext.String2Int( st[1] ) : 0;                        
                    int TargetNr = (tt.Length >= 2) ? RunContext.String2Int( tt[1] ) : 0;

                    // A missing or unparsable number after '#' gives 0, and the whole drop is then
                    // ignored.
                    if (SourceType > 0 && TargetType > 0 && SourceNr > 0 && TargetNr > 0)
                    {
                        string SourceName = rkData.rkDaten.rkObjList[SourceType][SourceNr].Name + " (" + rkData.rkDaten.rkObjList[SourceType][SourceNr].DisplayName + ")"; SourceName = SourceName.Replace(" ()", "");
                        string TargetName = rkData.rkDaten.rkObjList[TargetType][TargetNr].Name + " (" + rkData.rkDaten.rkObjList[TargetType][TargetNr].DisplayName + ")"; TargetName = TargetName.Replace(" ()", "");

                        // Two objects of the same type are merged, so the source's children go to
                        // the target.
                        if (SourceType == TargetType) //Companies mergen
                        {
                            DialogResult AnsF = MessageBox.Show(OBJ.ShortNamePL[SourceType] + " " + SourceName + " und " + TargetName + " verschmelzen?" +
                                    "\n\nDabei werden alle untergeordneten Objekte von " + OBJ.ShortName[SourceType] + " " + SourceName + " auf " + 
                                    OBJ.ShortName[TargetType] + " " + TargetName + " übertragen. " + OBJ.ShortName[SourceType] + " " + SourceName + 
                                    " bleibt leer zurück und kann danach gelöscht werden.", OBJ.NamePL[SourceType] + " verschmelzen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                                
                            if (AnsF == System.Windows.Forms.DialogResult.Yes) 
                                MergeObjects(SourceType, SourceNr, TargetNr);                            
                        }

                        // A source whose type index is exactly one above the target's is moved
                        // under the target. For example, type 3 dropped on type 2 moves it, while
                        // type 3 on type 1, or a lower type onto a higher one, does nothing.
                        if (SourceType == TargetType+1) //verschieben
                        {
                            DialogResult AnsF = MessageBox.Show(OBJ.ShortName[SourceType] + " " + SourceName + " in der Objekthierarchie verschieben zu " +
                                OBJ.ShortName[TargetType] + " " + TargetName + "?", "Objekthierarchie verändern", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                        
                            if (AnsF == System.Windows.Forms.DialogResult.Yes)  MoveObject(SourceType, SourceNr, TargetNr);                            
                        }
                    } 
                }
            }
        }
        #endregion

        #region Menu
        private void toolStripData1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Gives the toolbar focus whenever an item is clicked.
            toolStripData1.Focus();
        }
        
        private void tsbERep_Click(object sender, EventArgs e)
        {
            // Opens the editor last used. A stored value of 2 selects the design variant, and
            // anything else selects the edit variant.
            if (AppConfig.AppCfg.LastERepTool == 2) StartERepDesign(); // Word
            else StartERepEdit();
        }

        /// <summary>
        /// Opens the report designer with WE numbers preselected from the current tree selection.
        /// The flag array is indexed by WE number, so its size is rkObjAnz[1]+1 and slot 0 is never
        /// set.
        /// </summary>
        public void StartERepDesign()
        {
            PRILARIX.RK.Verwaltung.ERepDesign f = new PRILARIX.RK.Verwaltung.ERepDesign();
            f.weRequestERep = new bool[rkData.rkDaten.rkObjAnz[1]+1];
            string sel_node = LastSelNode.Name;
            // Any selected node whose name starts with "N" (such as NA, NP, NN or NX) marks all of
            // its direct WE children.
            if (sel_node.StartsWith("N"))
            {
                for (int i=0; i < LastSelNode.Nodes.Count; i++)
                {
                    string cn = LastSelNode.Nodes[i].Name;
                    if (cn.StartsWith("WE#"))
                    {
                        int WE = RunContext.String2Int(cn.Substring(3));
                        f.weRequestERep[WE] = true;
                    }
                }
            }
            if (sel_node.StartsWith("WE#"))
            {
                int WE = RunContext.String2Int(sel_node.Substring(3));
                f.weRequestERep[WE] = true;
            }
            // KNE and KTO nodes climb through their parents to the nearest WE ancestor and mark
            // it. The loop condition tests sel_node, so an SI selection stays on the SI node
            // itself.
            if (sel_node.StartsWith("KNE#") || sel_node.StartsWith("KTO#") || sel_node.StartsWith("SI#"))
            {
                TreeNode tn = LastSelNode;
                while ((sel_node.StartsWith("KNE#") || sel_node.StartsWith("KTO#")) && tn.Parent != null && !tn.Name.StartsWith("WE#")) tn = tn.Parent;
                if (tn.Name.StartsWith("WE#"))
                {
                    int WE = RunContext.String2Int(tn.Name.Substring(3));
                    f.weRequestERep[WE] = true;
                }
            }            
            f.ShowDialog(this);
            // If the user asked to switch tools, the edit variant opens after this dialog closes.
            // The two methods call each other, so every switch adds one more nested call.
            if (f.SwitchTool) StartERepEdit();
        }
        /// <summary>
        /// Works the same way as StartERepDesign, with the same selection rules, but opens ERepEdit
        /// and switches back to the designer on request.
        /// </summary>
        public void StartERepEdit()
        {
            ERepEdit f = new ERepEdit();
            f.weRequestERep = new bool[rkData.rkDaten.rkObjAnz[1]+1];
             string sel_node = LastSelNode.Name;
            if (sel_node.StartsWith("N"))
            {
                for (int i=0; i < LastSelNode.Nodes.Count; i++)
                {
                    string cn = LastSelNode.Nodes[i].Name;
                    if (cn.StartsWith("WE#"))
                    {
                        int WE = RunContext.String2Int(cn.Substring(3));
                        f.weRequestERep[WE] = true;
                    }
                }
            }
            if (sel_node.StartsWith("WE#"))
            {
                int WE = RunContext.String2Int(sel_node.Substring(3));
                f.weRequestERep[WE] = true;
            }
            if (sel_node.StartsWith("KNE#") || sel_node.StartsWith("KTO#") || sel_node.StartsWith("SI#"))
            {
                TreeNode tn = LastSelNode;
                while ((sel_node.StartsWith("KNE#") || sel_node.StartsWith("KTO#")) && tn.Parent != null && !tn.Name.StartsWith("WE#")) tn = tn.Parent;
                if (tn.Name.StartsWith("WE#"))
                {
                    int WE = RunContext.String2Int(tn.Name.Substring(3));
                    f.weRequestERep[WE] = true;
                }
            }            
            f.ShowDialog(this);
            if (f.SwitchTool) StartERepDesign();
        }
        /// <summary>
        /// Builds one report per flagged WE from configuration entry ERepNr, which counts from 1 up
        /// to ERepAnz. A value of 0 or anything above ERepAnz returns silently.
        /// </summary>
        public void CreateERep(int ERepNr, bool[] weRequestERep)
        {
            if (ERepNr == 0 || ERepNr > AppConfig.AppCfg.ERepAnz) return;
            if (AppConfig.AppCfg.ERepList[ERepNr].ComponentAnz == 0) 
            {
                MessageBox.Show("Der Bericht enthält keine Bestandteile.", "Leerer Bericht", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            EReports c = new EReports();
            c.EReportDisplayName = AppConfig.AppCfg.ERepList[ERepNr].Name;
            c.RemForm = AppConfig.AppCfg.ERepList[ERepNr].RemForm;
            c.ExportTarget = AppConfig.AppCfg.LastExportTarget;
            // An unset export target (0) falls back to 3.
            if (c.ExportTarget == 0) c.ExportTarget = 3;
            c.genERep = new Data.EngagementReport("Engagementreport");    
            c.genERep.ComponentAnz = AppConfig.AppCfg.ERepList[ERepNr].ComponentAnz;
            c.genERep.ComponentList = new string[AppConfig.AppCfg.ERepList[ERepNr].ComponentAnz]; 
            // Copies the component names from the configuration, so the report keeps its own list.
            Array.Copy(AppConfig.AppCfg.ERepList[ERepNr].ComponentList, c.genERep.ComponentList, AppConfig.AppCfg.ERepList[ERepNr].ComponentAnz);

            FolderBrowserDialog f;
            // The default report folder comes from the user settings, with the application start
            // folder as fallback. If the folder cannot be ensured, the method returns without a
            // message of its own.
            string dir = AppConfig.AppCfg.GetSingleEntry("UserSettings", "StdRepDir", true, true, true, Application.StartupPath);
            if (!RunContext.EnsureDirExists(dir, false)) return;
            string msg = "Engagementreports erstellt";
            f = new FolderBrowserDialog();
            f.RootFolder = PRILARIX.RK.Data.ApplicationData.AppData.StdDlgRootFolder;
            f.Description = "Engagementreports speichern";
            f.SelectedPath = dir;
            f.ShowNewFolderButton = true;

            // The folder dialog appears only for export targets 2 and 3, and cancelling it aborts
            // everything. For other targets SaveRepDir keeps the preset default folder.
            if (c.ExportTarget == 2 || c.ExportTarget == 3)
            {
                DialogResult ath = f.ShowDialog();
                if (ath != System.Windows.Forms.DialogResult.OK) return;
                msg += " (" + f.SelectedPath + ")";
            }
            c.SaveRepDir = f.SelectedPath;

            // Index 0 is skipped to match the WE numbering. The same EReports instance is reused,
            // with only weNr changed between reports.
            for (int i=1; i<weRequestERep.Length; i++)            
                if (weRequestERep[i])
                {
                    c.weNr = i;
                    bool ok = c.GenerateEReport();
                    // The summary gets one line per report, in the form "DisplayName...ok" or
                    // "DisplayName...fehlgeschlagen".
                    msg += "\n  " + rkData.rkDaten.rkObjList[1][i].DisplayName + "..." + (ok ? "ok" : "fehlgeschlagen");
                }                
            MessageBox.Show(msg, "Engagementreports erstellt", MessageBoxButtons.OK, MessageBoxIcon.Information);            
        }
        #endregion
                
        #region EventHandler
        /// <summary>
        /// Writes the edited text into the displayed WE, which is DispObjNr[1], and saves that WE.
        /// This only happens when a WE is shown and the text has actually changed, so merely
        /// leaving the box does not trigger a save.
        /// </summary>
        private void textBoxZ_Leave(object sender, EventArgs e)
        {
            int EmplNr = DispObjNr[1];
            if (EmplNr > 0)
                if (rkData.rkDaten.rkWEList[EmplNr].ZustSachB != textBoxZ.Text)
                {        
                    rkData.rkDaten.rkWEList[EmplNr].ZustSachB = textBoxZ.Text;
                    rkData.rkDaten.SaveChkData( EmplNr );
                }
        }

        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            // While dragging, the tree handle gets message 0x115. The third argument is 1 when the
            // cursor is within 20 pixels of the bottom edge and 0 when it is near the top.
            Point pt = treeView1.PointToClient(Cursor.Position);
            if (pt.Y + 20 > treeView1.Height) SendMessage(treeView1.Handle, 0x115, 1, 0);
            else if (pt.Y < treeView1.Top + 20) SendMessage(treeView1.Handle, 0x115, 0, 0);
            TreeNode ct = treeView1.GetNodeAt(pt);      
            // Only one node is highlighted at a time. The previous HoverNode goes back to black on
            // white, the node under the cursor turns white on gray, and HoverNode is updated.
            if (HoverNode != ct) {
                if (HoverNode != null) 
                { HoverNode.ForeColor = Color.Black; HoverNode.BackColor = Color.White; }
                if (ct != null)
                { ct.ForeColor = Color.White; ct.BackColor = Color.Gray; }
                HoverNode = ct;
            }
        }

        private void dataGridViewObjList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Rows with a Tag of the form "OBJ#type#nr" open the object, and any other tag is
            // ignored.
            if (dataGridViewObjList.Rows[e.RowIndex].Tag != null)
            {
                string tt = dataGridViewObjList.Rows[e.RowIndex].Tag == null ? "NULL" : dataGridViewObjList.Rows[e.RowIndex].Tag.ToString();
                string[] at = tt.Split('#');
                if (at.Length == 3 && at[0] == "OBJ") 
                {
                    // Only Ctrl alone, with no other modifier, jumps to the object's tree node.
                    // The node name is rebuilt as "TOKEN#nr" and searched for recursively from the
                    // root, and the first match is selected.
                    if (ModifierKeys == Keys.Control)       
                    {   
                        // Strg+Doppelclick Gehe zu Node/Objekt
                        string ns = OBJ.Token[RunContext.String2Int(at[1])] + "#" + at[2];
                        TreeNode tn = LastSelNode;
                        while (tn.Parent  != null) tn = tn.Parent; 
                        TreeNode[] tna = tn.Nodes.Find(ns,true);                        
                        if (tna.Length > 0)
                        {
                            treeView1.SelectedNode = tna[0];
                        }
                    } 
                    else
                    {
                        // A plain double-click opens the detail dialog, but only when object
                        // editing is allowed.
                        if (!this.AllowEditObject) return;
                        
                        ObjectDetails f = new ObjectDetails();
                        f.ObjType        = Context.RunContext.String2Int( at[1] );
                        f.ObjNr          = Context.RunContext.String2Int( at[2] );
                        
                        // The dialog icon is created from the image list entry for the object
                        // type.
                        Bitmap objSymbol = new Bitmap( imageList1.Images[OBJ.IconName[f.ObjType]] );
                        IntPtr Hicon = objSymbol.GetHicon();
                        f.Icon = Icon.FromHandle(Hicon);
                        
                        f.ShowDialog();

                        // The view is rebuilt only when the dialog reports that at least one
                        // change was made.
                        if (f.ChangeCount > 0)
                            ProcessNodeSelect(LastSelNode);
                    }
                }
            }          
        }
        
        private void checkBoxLA_CheckedChanged(object sender, EventArgs e)
        {
            tsbShowPanel();
        }

        /// <summary>
        /// Polls the change flag. Reloading is skipped while SuspendSync is set, but the refresh
        /// button icon is updated on every tick.
        /// </summary>
        private void timerFSW_Tick(object sender, EventArgs e)
        {
            Debug.Print("...Tick..." + "(SuspendSync=" + SuspendSync.ToString() + ")");
            if (!SuspendSync)
            {
                if (RunContext.ppDatenChanged)
                {
                    Debug.Print("Process ppDatenUpdate");

                    // A reload that leaves every type-1 object name unchanged counts as an update
                    // only and is passed to DisplayTree(true). Any renamed, added or failing entry
                    // forces a full redraw with false.
                    bool isOnlyUpdate = true;

                    // Takes a snapshot of the type-1 names, indexed from 1 like the object list,
                    // before the data is reloaded.
                    string[] wel = new string[rkData.rkDaten.rkObjAnz[1] + 1];
                    try
                    {
                        for (int i = 1; i <= rkData.rkDaten.rkObjAnz[1]; i++) wel[i] = rkData.rkDaten.rkObjList[1][i].Name;
                    }
                    catch
                    {
                        isOnlyUpdate = false;
                    }

                    rkData.rkDaten.LoadSelData();
                    rkData.rkDaten.LoadChkData();

                    try
                    {
                        // Compares the snapshot with the reloaded names. Any exception during the
                        // comparison also counts as a structural change.
                        for (int i = 1; i <= rkData.rkDaten.rkObjAnz[1] && i <= wel.Length; i++) if (wel[i] != rkData.rkDaten.rkObjList[1][i].Name) isOnlyUpdate = false;
                    }
                    catch
                    {
                        isOnlyUpdate = false;
                    }

                    // The flag is cleared before the redraw, so a change reported during the
                    // redraw is seen on the next tick.
                    RunContext.ppDatenChanged = false;

                    DisplayTree(isOnlyUpdate);
                    UpdateTreeNodeCount(treeView1);
                    ProcessNodeSelect(null);
                }
            }
            // The pending icon is shown while either the pp data or the findings are marked as
            // changed.
            tsbF5.Image = (RunContext.ppDatenChanged || RunContext.ppFeststellungenChanged) ? imageList1.Images["aktualisieren_pending.ico"] :
                                                                                               imageList1.Images["aktualisieren_nochange.ico"];
        }

        private void tsbF5_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Reloads the selection and check data unconditionally and redraws the whole tree. The
        /// change flag is left as it is.
        /// </summary>
        public void RefreshData()
        {
            rkData.rkDaten.LoadSelData();
            rkData.rkDaten.LoadChkData();

            DisplayTree(false);
            ProcessNodeSelect(null);
        }

        /// <summary>
        /// Each click toggles the label between the current pp entry's Name and its Nr.
        /// </summary>
        private void labelPPName_Click(object sender, EventArgs e)
        {
            if (labelPPName.Text == rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name)
                labelPPName.Text = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr;
            else
                labelPPName.Text = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name;
        }
        #endregion

        #region Misc
        private void tsbCleanUp_Click(object sender, EventArgs e)
        {
            // After the cleanup dialog closes, the tree and its node counts are redrawn, because
            // the dialog may have changed the data.
            Util.FinalWorks fw = new Util.FinalWorks();
            fw.ShowDialog(this);
            DisplayTree(false);
            UpdateTreeNodeCount(treeView1);
        }
        
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            AppConfig.AppCfg.ShowTutorial("Audit", "Engagementprüfung", false);
        }        
        private void Audit_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion
                
        #region Attachments    
        private void tsbAttach_Click(object sender, EventArgs e)
        {
            DisplayAttachmentPanel();            
            // Lists the attachments of the displayed WE, with all other reference numbers set to
            // 0.
            DisplayAttachmentList( DispObjNr[1], 0, 0, 0, 0, 0 );
        }

        public void DisplayAttachmentPanel()
        {
            // Unchecks every toolbar item that has a Tag. Each tagged item must be a
            // ToolStripButton, or the cast throws.
            foreach (ToolStripItem i in toolStripData1.Items)
                if (i.Tag != null)
                {
                    ToolStripButton tlb = (ToolStripButton) i;
                    tlb.Checked = false;
                }
            tsbAttach.Checked = true;
            tsbLinks.Checked = false;
            
            checkBoxAll.Checked = rkData.rkDaten.AttachmentsDisplayMode;
            
            panelA.BringToFront();
            tsbRep.Visible = false;
            SplitterPanel sp = splitContainerData.Panel1;
            ActivePanelUpper = panel0;
            panelA.BringToFront();

            tsbSelCol.Enabled = false;            
        }
        
        public void AAdd( int weNr, string[] fList, int RefObjType, int RefObjNr, int ChkTopicNr, int ChkSubTopicNr, int ChkItemNr, int BTextTopicNr )
        {
            string dir = Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "Dateianhänge");
            // An empty file list returns before any folder is created.
            if (fList.Length == 0) return;
            
            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch
                {
                    MessageBox.Show("Das Dateianhangsverzeichnis '" + dir + "' konnte nicht angelegt werden.",
                                    "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;                    
                }
            }
            // The subfolder name comes from GetFileNameWE for the WE. The base folder has to exist
            // first, because CreateDirectory is called for each level separately.
            if (weNr != 0) dir = Path.Combine(dir, rkData.rkDaten.GetFileNameWE(weNr, 0));

            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch
                {
                    MessageBox.Show("Das Dateianhangsverzeichnis '" + dir + "' konnte nicht angelegt werden.",
                                    "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;                    
                }
            }
            
            // Sources that no longer exist are skipped without a message. An existing target file
            // with the same name is overwritten.
            for (int i=0; i<fList.Length; i++)
                if (File.Exists(fList[i]))
                {
                    string toFile = Path.Combine(dir, Path.GetFileName(fList[i]));
                    try
                    {
                        File.Copy(fList[i], toFile, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Fehler beim Kopieren des Dateianhangs:\nvon  " + fList[i] + "\nnach " + toFile + "\n" + ex.Message, 
                                        "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    
                    // The .ref file is plain "key=value" text. ObjType and ObjName are always
                    // written, the topic, subtopic and item only when ChkItemNr is not 0, and
                    // BTextTopic only when BTextTopicNr is not 0.
                    if (File.Exists(toFile) && (ChkItemNr != 0 || BTextTopicNr != 0))
                    {
                        try
                        {
                            string refFile = toFile + ".ref";

                            StringBuilder sbf = new StringBuilder();
                            sbf.AppendLine("# WELRENEX.kredit Dateianhangs-Info").AppendLine();
                            sbf.AppendLine("Ver=1");
                            sbf.AppendLine("ObjType=" + RefObjType.ToString());
                            sbf.AppendLine("ObjName=" + rkData.rkDaten.rkObjList[RefObjType][RefObjNr].Name);
                            if (ChkItemNr   != 0) 
                            {
                                sbf.AppendLine("Topic="     + rkData.rkDaten.ChkTopicList[ChkTopicNr]);
                                sbf.AppendLine("SubTopic="  + rkData.rkDaten.ChkSubTopicList[ChkSubTopicNr]);
                                sbf.AppendLine("ChkItem="   + rkData.rkDaten.ChkItemList[ChkItemNr].Text);
                            }

                            if (BTextTopicNr != 0) 
                            {
                                // BTextTopicNr counts from 1, so topic 1 is BTextTopicList[0].
                                sbf.AppendLine("BTextTopic="   + (BTextTopicNr == 0 ? "" : BTextTopicList[BTextTopicNr-1]));
                            }
                            
                            // The .ref file is written in the system default encoding, replacing
                            // any earlier one.
                            File.WriteAllText(refFile, sbf.ToString(), Encoding.Default);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Fehler beim Erstellen der Dateianhangsinformationen:\n" +  ex.Message,
                                            "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                }
            
            DisplayAttachmentList();
        }
        /// <summary>
        /// Lets the user pick files and copies them into the attachment folder of the WE that owns
        /// the selected node, using the same rules as the report selection. With no WE, the files
        /// go to the general folder. Unlike AAdd, no .ref files are written.
        /// </summary>
        private void tsbAAdd_Click(object sender, EventArgs e)
        {
            int EmplNr = 0;
            string sel_node = LastSelNode.Name;
            if (sel_node.StartsWith("WE#")) EmplNr = RunContext.String2Int(sel_node.Substring(3));
            if (sel_node.StartsWith("KNE#") || sel_node.StartsWith("KTO#") || sel_node.StartsWith("SI#"))
            {
                TreeNode tn = LastSelNode;
                while ((sel_node.StartsWith("KNE#") || sel_node.StartsWith("KTO#")) && tn.Parent != null && !tn.Name.StartsWith("WE#")) tn = tn.Parent;

                if (tn.Name.StartsWith("WE#")) EmplNr = RunContext.String2Int(tn.Name.Substring(3));
            }
            string Gegenstand = "";
            if (EmplNr == 0) Gegenstand = "Dateianhang zur Gesamtprüfung hinzufügen";
            else Gegenstand = "Dateianhang zu Enagement '" + rkData.rkDaten.rkObjList[1][EmplNr].DisplayName + "' hinzufügen";
            OpenFileDialog f = new OpenFileDialog();
            f.CheckFileExists = true;
            f.Multiselect = true;
            f.Title = Gegenstand;
            f.ShowDialog();
            string dir = Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "Dateianhänge");
            // Returns when no file was chosen, for example after the dialog was cancelled.
            if (f.FileNames.Length == 0) return;
            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch
                {
                    MessageBox.Show("Das Dateianhangsverzeichnis '" + dir + "' konnte nicht angelegt werden.",
                                    "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;                    
                }
            }
            if (EmplNr!=0) dir = Path.Combine(dir, rkData.rkDaten.GetFileNameWE(EmplNr, 0));
            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch
                {
                    MessageBox.Show("Das Dateianhangsverzeichnis '" + dir + "' konnte nicht angelegt werden.",
                                    "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;                    
                }
            }
            
            // Each file is copied on its own, so one failed copy shows a message and the rest
            // still go ahead.
            for (int i=0; i<f.FileNames.Length; i++)
                if (File.Exists(f.FileNames[i]))
                {
                    string toFile = Path.Combine(dir, Path.GetFileName(f.FileNames[i]));
                    try
                    {
                        File.Copy(f.FileNames[i], toFile, true);
                    }
                    catch
                    {
                        MessageBox.Show("Fehler beim Kopieren des Dateianhangs:\nvon  " + f.FileNames[i] + "\nnach " + toFile, 
                                        "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    
                }
            
            DisplayAttachmentList();
        }

        /// <summary>
        /// Deletes every selected attachment after one confirmation that lists their CNAME values.
        /// Only Yes deletes anything.
        /// </summary>
        private void tsbADel_Click(object sender, EventArgs e)
        {
            string msg = "Diese Dateianhänge löschen ?\n";
            for (int i=0; i<dataGridViewA.SelectedRows.Count; i++)
                msg += "    " + dataGridViewA.SelectedRows[i].Cells["CNAME"].Value.ToString() + "\n";
            DialogResult ath = MessageBox.Show(msg, "Dateianhänge löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (ath == System.Windows.Forms.DialogResult.Yes)
            {
                for (int i=0; i<dataGridViewA.SelectedRows.Count; i++)
                {
                    string path = "";
                    try
                    {
                        path = dataGridViewA.SelectedRows[i].Cells["CPATH"].Value.ToString();
                        // Each attachment file is deleted before its ".ref" companion. A missing
                        // .ref causes no error. If deleting the attachment itself fails, its .ref
                        // is kept and the message names the attachment's path.
                        File.Delete(path);
                        path += ".ref";
                        File.Delete(path);
                    }
                    catch
                    {
                        MessageBox.Show("Fehler beim Löschen der Datei '" + path + "'", 
                                        "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                // The list is rebuilt once after all deletions, so rows that failed to delete show
                // up again.
                DisplayAttachmentList();
            }
        }
        #endregion
    }
}
