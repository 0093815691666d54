/*
 * Runs the commands of the tree's context menu. A '#'-separated command string selects one case of
 * a single switch. That case asks for confirmation, checks rights through AppCfg.CheckPerm, and
 * then changes the records in rkDaten, the nodes of treeView1 and the location of data files
 * together. An engagement's data file lies in the PrüfungsDaten folder of the current project
 * path, in a subfolder named by the assigned user's UserID, or in '(Abgeschlossen)' once closed,
 * and each move keeps Zuordnung, the tree group and the folder in step. Most cases end by
 * refreshing node counts and the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.rkData;
using static PRILARIX.RK.Data.AppConfig;
using PRILARIX.RK.Context;



namespace PRILARIX.RK
{
    public partial class Audit
    {
        /// <summary>
        /// SenderName serves only as the caption of the confirmation and permission dialogs. s
        /// carries the command and its arguments, separated by '#', and needs at least four parts
        /// because help[1] to help[3] are read before the switch. For example
        /// 'RELEASE#1#12#0#WE#12' gives command 'RELEASE', type 1, number 12, user 0 and node key
        /// 'WE#12'.
        /// </summary>
        public void ExecuteContextMenu(string SenderName, string s)
        {
            // x collects the result of the permission checks in ASSIGN, ASSIGNALL and REASSIGN.
            bool x = false;
            // The menu is closed before any dialog, so it does not stay on screen behind the modal
            // message boxes shown below.
            contextMenuStripTV.Close();
            DialogResult yesno;
            string msg = "";

            // The split is limited to five parts so the tree node key, which itself contains '#'
            // as in 'WE#12', stays whole in help[4]. Without the limit it would be cut into 'WE'
            // and '12' and no node lookup by key would match.
            string[] help = s.Split(new char[] { '#' }, 5);

            // help[1] is the object type and help[2] the number within that type, and together
            // they index rkObjList[type][number]. we starts as the number GetWeNr returns for
            // them, is used for SaveWeData calls, and is replaced in several cases.
            int actType = RunContext.String2Int(help[1]);
            int act = RunContext.String2Int(help[2]);
            int we = rkDaten.GetWeNr(actType, act);

            // Debug.Print is compiled only when DEBUG is defined, so this trace and the later ones
            // have no effect in release builds.
            Debug.Print(AppCfg.CurrentUserNr.ToString());


            // For the assignment commands help[3] is a user number, where 0 stands for the current
            // user. EREPDESIGN reads the same part again as a design file name, and EREPEDIT reads
            // it as a report index.
            int user = RunContext.String2Int(help[3]);

            // Shared by several cases, either for the single node being moved or for the group
            // whose children are processed.
            TreeNode tn;

            // The user setting ChkCloseChk decides how an incomplete checklist affects closing.
            // The four known texts map to nv 0 to 3, and any other text leaves nv at 0. Only 2 and
            // 3 change the closing dialogs, while 0 and 1 both get the plain question.
            string RepExists = AppCfg.GetSingleEntry("UserSettings", "ChkCloseChk");
            int nv = 0;
            switch (RepExists)
            {
                case "nicht verfügbar":
                    nv = 0;
                    break;
                case "manuell":
                    nv = 1;
                    break;
                case "als Hinweis und Frage beim Abschluß":
                    nv = 2;
                    break;
                case "Abschluß nur bei Vollständigkeit erlauben":
                    nv = 3;
                    break;
                default:
                    break;
            }
            // Receives the text from CheckChkListCompleted. An empty string means nothing is
            // missing and resets nv to 0 for that engagement.
            string lstMissing = "";
        // An unknown command matches no case and only reaches the refresh at the end.
        switch (help[0])
            {
                case "ADDCHILD":

                    // actType 0 has no parent object to name, so the prompt mentions only the type
                    // to be created, OBJ.Name[actType + 1]. For example, actType 2 creates a
                    // type-3 object under the clicked type-2 object. Only Yes goes on; No and
                    // Cancel skip the case.
                    if (actType == 0)
                        msg = "Ein neues " + OBJ.Name[actType + 1] + "-Objekt hinzufügen?";
                    else
                        msg = "Ein neues " + OBJ.Name[actType + 1] + "-Objekt unter " + OBJ.Name[actType] + " '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' hinzufügen? ";

                    yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (yesno == DialogResult.Yes)
                    {
                        // NewObject is shown modally with NewObjNr preset to 0. A nonzero NewObjNr
                        // after ShowDialog is taken as the number of the created object, and 0 as
                        // nothing created.
                        NewObject newObj = new NewObject();
                        newObj.NewObjNr = 0;
                        newObj.ParentObjType = actType;
                        newObj.NewObjType = actType + 1;
                        newObj.ParentObjNr = act;
                        newObj.ShowDialog();

                        if (newObj.NewObjNr != 0)
                        {
                            // A new type-1 object has a record in rkWEList. That record is
                            // assigned to the current user at once through Zuordnung and ZAuditor,
                            // saved, and shown under OwnNode with tag 'E'.
                            if (newObj.NewObjType == 1)
                            {
                                // add to treeview
                                rkData.rkDaten.rkWEList[newObj.NewObjNr].Zuordnung = AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID;
                                rkData.rkDaten.rkWEList[newObj.NewObjNr].ZAuditor = AppCfg.AppUserList[AppCfg.CurrentUserNr].Name;
                                rkData.rkDaten.SaveWeData(newObj.NewObjNr, false);
                                TreeView tv = treeView1;
                                // The node name Token[1]#number is what later lookups such as
                                // Nodes[help[4]] and Find match against. The copy under NA#0 is
                                // made with Clone because a TreeNode can belong to only one
                                // collection at a time.
                                TreeNode tnW = tv.Nodes[OwnNode].Nodes.Add(OBJ.Token[1] + "#" + newObj.NewObjNr, OBJ.ShortName[1] + " " + rkData.rkDaten.rkObjList[1][newObj.NewObjNr].DisplayName, "we.ico", "we.ico");
                                tnW.Tag = "E";
                                tv.Nodes["NA#0"].Nodes.Add((TreeNode)tnW.Clone());
                            }
                            else
                            {
                                // For any deeper type, the record GetWeNr returns is saved only
                                // when nonzero. A node for the new object is then added under
                                // every node sharing the selected node's name, because Find
                                // searches the whole tree and the same object can appear in more
                                // than one group, such as its own group and NA#0. Each new node
                                // takes the selected node's Tag.
                                we = rkData.rkDaten.GetWeNr(newObj.NewObjType, newObj.NewObjNr);
                                if (we != 0) rkData.rkDaten.SaveWeData(we, false);
 
                                TreeView tv = treeView1;
                                TreeNode[] tns = tv.Nodes.Find(LastSelNode.Name, true);

                                for (int i = 0; i < tns.Length; i++)
                                {
                                    TreeNode tnx = tns[i].Nodes.Add(OBJ.Token[newObj.NewObjType] + "#" + newObj.NewObjNr, OBJ.ShortName[newObj.NewObjType] + " " +  rkData.rkDaten.rkObjList[newObj.NewObjType][newObj.NewObjNr].DisplayName, OBJ.IconName[newObj.NewObjType], OBJ.IconName[newObj.NewObjType]);
                                    tnx.Tag = LastSelNode.Tag;
                                }
                            }
                            // When the dialog created more than one object, the single node added
                            // above does not show them all. The whole tree is therefore rebuilt
                            // and the last selected node processed again.
                            if (newObj.NewObjCount > 1)
                            {
                                DisplayTree(true);
                                ProcessNodeSelect(LastSelNode);
                            }
                        }
                    }
                    break;

                // Creates a type-5 object under the clicked object of any type. Only the data is
                // saved here, and no tree node is added in this case.
                case "ADDSI":
                    msg = "Ein neues " + OBJ.Name[5] + "-Objekt unter " + OBJ.Name[actType] + " '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' hinzufügen? ";
                    yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (yesno == DialogResult.Yes)
                    {
                        NewObject newObj = new NewObject();
                        newObj.NewObjNr = 0;
                        newObj.ParentObjType = actType;
                        newObj.NewObjType = 5;
                        newObj.ParentObjNr = act;
                        newObj.ShowDialog();

                        if (newObj.NewObjNr != 0)
                        {
                            // The record from GetWeNr is saved only if one is found, meaning a
                            // nonzero number.
                            we = rkData.rkDaten.GetWeNr(newObj.NewObjType, newObj.NewObjNr);
                            if (we != 0) rkData.rkDaten.SaveWeData(we, false);
                        }
                    }
                    break;

                // Releasing needs WERELEASE or WEADMIN. help[4] must name a direct child of
                // OwnNode, because the string indexer looks only at that group's children.
                case "RELEASE":
                    if (AppCfg.CheckPerm("WERELEASE") || AppCfg.CheckPerm("WEADMIN"))
                    {
                        msg = "Zuordnung für " + OBJ.Name[actType] + " '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' aufheben?";
                        yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (yesno == DialogResult.Yes)
                        {
                            tn = treeView1.Nodes[OwnNode].Nodes[help[4]];
                            // Remove detaches the node from OwnNode before it is added to NN#0,
                            // since WinForms refuses to add a node that still belongs to another
                            // collection. After the move the node takes the Tag of its new group.
                            tn.Remove();
                            treeView1.Nodes["NN#0"].Nodes.Add(tn);
                            tn.Tag = tn.Parent.Tag;

                            string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                            string WEFileName = rkDaten.GetFileNameWE(act, 1);
                            string source = Path.Combine(sourceDir, rkDaten.rkWEList[act].Zuordnung);
                            string inpfad = Path.Combine(source, WEFileName);
                            string destDir = sourceDir;
                            string outpfad = Path.Combine(destDir, WEFileName);
                            rkDaten.rkWEList[act].Zuordnung = "";
                            try
                            {
                                // A failed move only shows an error. The cleared Zuordnung and the
                                // moved node stay as they are.
                                File.Move(inpfad, outpfad);
                            }
                            catch
                            {
                                MessageBox.Show($@"Fehler beim Verschieben der Datendatei '{WEFileName}'
von '{source}'
nach '{destDir}'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // The copy under NA#0 with the same key gets the moved node's new Tag,
                            // so both copies carry the same mark.
                            TreeNode ntn = treeView1.Nodes["NA#0"].Nodes[help[4]];
                            ntn.Tag = tn.Tag;
                        }
                    }
                    else
                    {
                        msg = "Ihnen fehlt die Berechtigung, die Zuordnung eines Ihnen zugeordneten Engagements wieder aufzuheben";
                        MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;

                // Releases every child of OwnNode. Each pass takes Nodes[0] and moves it away, so
                // the next child becomes Nodes[0]. The first child whose key does not start with
                // 'WE#' ends the loop, because that node would otherwise be taken again forever.
                case "RELEASEALL":
                    if ((AppCfg.CheckPerm("WERELEASE") || AppCfg.CheckPerm("WEADMIN")))
                    {
                        tn = treeView1.Nodes[OwnNode];
                        msg = "Alle Zuordnungen für Ihnen selbst zugeordnete Engagements aufheben?";
                        yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (yesno == DialogResult.Yes)
                        {
                            while (tn.Nodes.Count > 0)
                            {
                                TreeNode tn1 = tn.Nodes[0];
                                string key = tn1.Name;
                                #region print
                                Debug.Print($@"RELEASE->{key}");
                                #endregion
                                if (key.StartsWith("WE#"))
                                {
                                    // The engagement number is the text after 'WE#'; for example
                                    // 'WE#12' gives 12 through String2Int.
                                    int nr = RunContext.String2Int(key.Substring(3));
                                    tn1.Remove();
                                    treeView1.Nodes["NN#0"].Nodes.Add(tn1);
                                    tn1.Tag = tn1.Parent.Tag;

                                    string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                                    string WEFileName = rkDaten.GetFileNameWE(nr, 1);
                                    string source = Path.Combine(sourceDir, rkDaten.rkWEList[nr].Zuordnung);
                                    string inpfad = Path.Combine(source, WEFileName);
                                    string destDir = sourceDir;
                                    string outpfad = Path.Combine(destDir, WEFileName);
                                    rkDaten.rkWEList[nr].Zuordnung = "";
                                    try
                                    {
                                        File.Move(inpfad, outpfad);
                                    }
                                    catch
                                    {
                                        MessageBox.Show($@"Fehler beim Verschieben der Datendatei '{WEFileName
                                        }'
von '{source}'
nach '{destDir}'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    // The NA#0 copy is found by 'WE#' plus the number, which
                                    // matches the moved node's name.
                                    TreeNode ntn = treeView1.Nodes["NA#0"].Nodes[@"WE#" + nr.ToString()];
                                    ntn.Tag = tn1.Tag;
                                }
                                else break;
                            }
                        }
                    }
                    else
                    {
                        msg = "Ihnen fehlt die Berechtigung, die Zuordnung eines Ihnen zugeordneten Engagements wieder aufzuheben";
                        MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                // A forced release needs WEADMIN only. Among all nodes named help[4], the one
                // whose parent name starts with 'NP#' or 'NF#' is moved, and with several such
                // matches the last one in Find order wins. The node must have such a parent.
                case "REVOKE":
                    if (AppCfg.CheckPerm("WEADMIN"))
                    {
                        msg = "Zuordnung für " + OBJ.Name[actType] + " '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' zwangsweise aufheben (dem zugeordneten Prüfer das Engagement entziehen)?";
                        yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (yesno == DialogResult.Yes)
                        {
                            TreeNode ctn = null;
                            TreeNode[] ctna = treeView1.Nodes.Find(help[4], true);

                            for (int i = 0; i < ctna.Length; i++)
                            {
                                if (ctna[i].Parent.Name.StartsWith("NP#") || ctna[i].Parent.Name.StartsWith("NF#"))
                                    ctn = ctna[i];
                            }
                            ctn.Remove();
                            treeView1.Nodes["NN#0"].Nodes.Add(ctn);
                            ctn.Tag = ctn.Parent.Tag;

                            // Same path rule as RELEASE. The file goes from the assigned user's
                            // subfolder back to the PrüfungsDaten root, and Zuordnung is read
                            // before it is cleared.
                            string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                            string WEFileName = rkDaten.GetFileNameWE(act, 1);
                            string source = Path.Combine(sourceDir, rkDaten.rkWEList[act].Zuordnung);
                            string inpfad = Path.Combine(source, WEFileName);
                            string destDir = sourceDir;
                            string outpfad = Path.Combine(destDir, WEFileName);
                            rkDaten.rkWEList[act].Zuordnung = "";
                            try
                            {
                                File.Move(inpfad, outpfad);
                            }
                            catch
                            {
                                MessageBox.Show($@"Fehler beim Verschieben der Datendatei '{WEFileName}'
von '{source}'
nach '{destDir}'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            TreeNode ntn = treeView1.Nodes["NA#0"].Nodes[help[4]];
                            ntn.Tag = ctn.Tag;
                        }
                    }
                    else
                    {
                        msg = "Ihnen fehlt die Berechtigung, die Zuordnung eines Engagements wieder aufzuheben";
                        MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;

                // help[4] must be a group key 'NP#<n>'. Any other prefix, or n = 0, leaves user2
                // at 0, and the break then leaves the switch before any prompt.
                case "REVOKEALL":
                    if (AppCfg.CheckPerm("WEADMIN"))
                    {
                        tn = treeView1.Nodes[help[4]];
                        int user2 = help[4].StartsWith("NP#") ? RunContext.String2Int(help[4].Substring(3)) : 0;
                        if (user2 == 0) break;
                        // The count appears only for more than one child. Three children give
                        // 'alle 3 zugeordneten', while one child gives 'alle zugeordneten'.
                        string pre = tn.Nodes.Count > 1 ? tn.Nodes.Count + " " : @"";
                        msg = "Prüfer '" + AppCfg.AppUserList[user2].Name + "' alle " + pre + "zugeordneten Engagements zwangsweise entziehen?";
                        yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (yesno == DialogResult.Yes)
                        {
                            // Same first-child loop and path rule as RELEASEALL, applied to the
                            // chosen user's group instead of OwnNode.
                            while (tn.Nodes.Count > 0)
                            {
                                TreeNode tn1 = tn.Nodes[0];
                                string key = tn1.Name;
                                #region print
                                Debug.Print($@"REVOKE->{key}");
                                #endregion
                                if (key.StartsWith("WE#"))
                                {
                                    int nr = RunContext.String2Int(key.Substring(3));
                                    tn1.Remove();
                                    treeView1.Nodes["NN#0"].Nodes.Add(tn1);
                                    tn1.Tag = tn1.Parent.Tag;

                                    string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                                    string WEFileName = rkDaten.GetFileNameWE(nr, 1);
                                    string source = Path.Combine(sourceDir, rkDaten.rkWEList[nr].Zuordnung);
                                    string inpfad = Path.Combine(source, WEFileName);
                                    string destDir = sourceDir;
                                    string outpfad = Path.Combine(destDir, WEFileName);
                                    rkDaten.rkWEList[nr].Zuordnung = "";
                                    try
                                    {
                                        File.Move(inpfad, outpfad);
                                    }
                                    catch
                                    {
                                        MessageBox.Show($@"Fehler beim Verschieben der Datendatei '{WEFileName}'
von '{source}'
nach '{destDir}'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    TreeNode ntn = treeView1.Nodes["NA#0"].Nodes[@"WE#" + nr.ToString()];
                                    ntn.Tag = tn1.Tag;
                                }
                                else break;
                            }
                        }
                    }
                    else
                    {
                        msg = "Ihnen fehlt die Berechtigung, die Zuordnung eines Engagements wieder aufzuheben";
                        MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                    
                // WEADMIN allows assigning to any user. WEGRAB allows it only when the target is
                // the current user, given as 0 or as CurrentUserNr.
                case "ASSIGN":
                    x = AppCfg.CheckPerm("WEADMIN");
                    if ((user == 0 || user == AppCfg.CurrentUserNr) && AppCfg.CheckPerm("WEGRAB")) x = true;
                    if (x)
                    {
                        // user 0 means assigning to oneself. It is replaced by CurrentUserNr only
                        // after Yes, so the prompt can still word the two cases differently.
                        if (user == 0) msg = OBJ.Name[actType] + " '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' selbst zur Bearbeitung zuordnen?";
                        else msg = OBJ.Name[actType] + " '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' Prüfer '" + AppCfg.AppUserList[user].Name + "' zur Bearbeitung zuordnen?";
                        yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (yesno == DialogResult.Yes)
                        {
                            if (user == 0) user = AppCfg.CurrentUserNr;
                            Debug.Print(rkData.rkDaten.rkWEList[act].Zuordnung);
                            // The node to move may be anywhere in the tree. A match whose parent
                            // name does not start with 'NA' is preferred, with tna[0] as the
                            // fallback. If no node has this key, the method returns before the
                            // final refresh.
                            TreeNode[] tna = treeView1.Nodes.Find(help[4], true);
                            if (tna.Length == 0) return;
                            TreeNode tn1 = tna[0];
                            for (int i = 0; i < tna.Length; i++)
                            {
                                if (!tna[i].Parent.Name.StartsWith("NA")) tn1 = tna[i];
                            }
                            tn1.Remove();
                            // The group NP#<user> must exist for the chosen user number, since the
                            // node is added to it directly.
                            treeView1.Nodes["NP#" + user.ToString()].Nodes.Add(tn1);
                            tn1.Tag = tn1.Parent.Tag;

                            string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                            string WEFileName = rkDaten.GetFileNameWE(act, 1);
                            string source = rkDaten.rkWEList[act].Zuordnung == "" ? sourceDir : Path.Combine(sourceDir, rkDaten.rkWEList[act].Zuordnung);
                            string inpfad = Path.Combine(source, WEFileName);
                            string destDir = Path.Combine(sourceDir, AppCfg.AppUserList[user].UserID);
                            string outpfad = Path.Combine(destDir, WEFileName);
                            // Zuordnung is overwritten only after source has been computed from
                            // its old value.
                            rkDaten.rkWEList[act].Zuordnung = AppCfg.AppUserList[user].UserID;
                            try
                            {
                                if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
                                File.Move(inpfad, outpfad);
                            }
                            catch
                            {
                                MessageBox.Show(@"Fehler beim Verschieben der Datendatei '"
                                    + WEFileName + @"'
von '" + source + @"'
nach '" + destDir + @"'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            TreeNode ntn = treeView1.Nodes["NA#0"].Nodes[help[4]];
                            ntn.Tag = tn1.Tag;

                            // CloneCheck gets the engagement number and false once the record,
                            // node and file have moved.
                            CloneCheck(act, false);
                        }
                    }
                    else
                    {
                        if (user == 0 || user == AppCfg.CurrentUserNr)
                            msg = "Ihnen fehlt die Berechtigung, sich selbst Engagements zur Bearbeitung zuzuordnen";
                        else
                            msg = "Ihnen fehlt die Berechtigung, anderen Prüfern Engagements zur Bearbeitung zuzuordnen";
                        MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                // Assigns every child of NN#0 to the chosen user. It uses the same permission rule
                // as ASSIGN and the same path rule, moving one engagement per pass with the
                // first-child loop.
                case "ASSIGNALL":
                    x = AppCfg.CheckPerm("WEADMIN");
                    if ((user == 0 || user == AppCfg.CurrentUserNr) && AppCfg.CheckPerm("WEGRAB")) x = true;
                    if (x)
                    {
                        tn = treeView1.Nodes["NN#0"];
                        // The count in the prompt is taken before any node moves.
                        string pre = tn.Nodes.Count > 1 ? tn.Nodes.Count + " " : @"";
                        if (user == 0) msg = "Alle " + pre + "freien Engagements selbst zur Bearbeitung zuordnen?";
                        else msg = "Alle " + pre + "freien Engagements Prüfer '" + AppCfg.AppUserList[user].Name + "' zur Bearbeitung zuordnen?";
                        yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (yesno == DialogResult.Yes)
                        {
                            // As in ASSIGN, 0 is turned into the current user only after
                            // confirmation.
                            if (user == 0) user = AppCfg.CurrentUserNr;
                            while (tn.Nodes.Count > 0)
                            {
                                TreeNode tn1 = tn.Nodes[0];
                                string key = tn1.Name;
                                if (key.StartsWith("WE#"))
                                {
                                    int nr = RunContext.String2Int(key.Substring(3));
                                    Debug.Print(rkData.rkDaten.rkWEList[nr].Zuordnung);
                                    tn1.Remove();
                                    treeView1.Nodes["NP#" + user.ToString()].Nodes.Add(tn1);
                                    tn1.Tag = tn1.Parent.Tag;

                                    string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                                    string WEFileName = rkDaten.GetFileNameWE(nr, 1);
                                    string source = rkDaten.rkWEList[nr].Zuordnung == "" ? sourceDir : Path.Combine(sourceDir, rkDaten.rkWEList[nr].Zuordnung);
                                    string inpfad = Path.Combine(source, WEFileName);
                                    string destDir = Path.Combine(sourceDir, AppCfg.AppUserList[user].UserID);
                                    string outpfad = Path.Combine(destDir, WEFileName);
                                    rkDaten.rkWEList[nr].Zuordnung = AppCfg.AppUserList[user].UserID;
                                    try
                                    {
                                        if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
                                        File.Move(inpfad, outpfad);
                                    }
                                    catch
                                    {
                                        MessageBox.Show(@"Fehler beim Verschieben der Datendatei '"
                                            + WEFileName + @"'
von '" + source + @"'
nach '" + destDir + @"'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    TreeNode ntn = treeView1.Nodes["NA#0"].Nodes[@"WE#" + nr.ToString()];
                                    ntn.Tag = tn1.Tag;

                                    // CloneCheck runs for each engagement right after its own
                                    // move, not once at the end.
                                    CloneCheck(nr, false);
                                }
                                else break;
                            }
                        }
                    }
                    else
                    {
                        if (user == 0 || user == AppCfg.CurrentUserNr)
                            msg = "Ihnen fehlt die Berechtigung, sich selbst Engagements zur Bearbeitung zuzuordnen";
                        else
                            msg = "Ihnen fehlt die Berechtigung, anderen Prüfern Engagements zur Bearbeitung zuzuordnen";
                        MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                // Acts on LastSelNode and not on a node looked up from help[4]. The parent is read
                // before the selected node is removed at the end, because a removed node no longer
                // has a Parent. That parent then becomes the new selection.
                case "DELETE":
                    msg = OBJ.Name[actType] + " '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' löschen?";
                    msg += "\nWarnung: Die Löschung kann nicht rückgängig gemacht werden!";
                    yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (yesno == DialogResult.Yes)
                    {
                        // Temp. Node of Sel Node Family
                        TreeNode tnParent = LastSelNode.Parent;

                        // A type-1 object is only flagged Deleted and its data file removed from
                        // the root or from its assigned subfolder. Parent and child lists are not
                        // touched on this path.
                        if (actType == 1)
                        {
                            // löschen
                            rkData.rkDaten.rkWEList[act].Deleted = true;
                            string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                            if (rkData.rkDaten.rkWEList != null)
                                if (rkData.rkDaten.rkWEList[act].Zuordnung != "")
                                    sourceDir = Path.Combine(sourceDir, rkData.rkDaten.rkWEList[act].Zuordnung);
                            string WEFileName = rkDaten.GetFileNameWE(act, 1);

                            string inpfad = Path.Combine(sourceDir, WEFileName);
                            try
                            {
                                // File.Delete raises no error when the file is simply absent from
                                // an existing folder. Other failures, such as a locked file, are
                                // shown with their message and the deletion continues.
                                File.Delete(inpfad);
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show($@"Datei '{inpfad}' konnte nicht gelöscht werden:{Environment.NewLine}{e.Message}", $@"{OBJ.Name[actType]}{rkData.rkDaten.rkObjList[actType][act].DisplayName}' löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            #region print
                            Debug.Print($@"Delete Child for Parent Node Name: {tnParent.Name}");
                            #endregion
                            // Name des Parent: Type#Typenr
                            int ind = tnParent.Name.ToString().IndexOf("#");
                            // Example: a parent named 'AB#15' gives ind 2, PType 'AB' and PTypeNr
                            // 15. A parent name without '#' skips all unlinking and saving.
                            if (ind != -1)
                            {
                                string PType = tnParent.Name.ToString().Substring(0, ind);
                                int PTypeNr = RunContext.String2Int(tnParent.Name.ToString().Substring(ind + 1));
                                // The parent's child list is trimmed only when the parent's token
                                // matches the type one level up and its number is nonzero. Every
                                // entry equal to act is dropped, duplicates included. For example,
                                // cList {4,7,4,9} with cAnz 4 and act 4 gives numDeleted 2 and
                                // newClist {7,9,0,0}. cAnz then becomes 2, and copying the first 2
                                // entries leaves cList {7,9}.
                                if (PType == OBJ.Token[actType - 1] && PTypeNr != 0)
                                {
                                    int[] newClist = new int[rkData.rkDaten.rkObjList[actType - 1][PTypeNr].cAnz];       // neue Child-Liste (1 Eintrag weniger!)
                                    int newi = 0;       // index in neuer Childliste
                                    int numDeleted = 0; // Anzahl Zugeordnete Kinder beim Parent die gerade gelöscht werden 
                                    #region loop

                                    for (int i = 0; i < rkData.rkDaten.rkObjList[actType - 1][PTypeNr].cAnz; i++)
                                    {
                                        // falls die Treeview-Node jetzt als Child-Objekt beim Parent noch zugeordnet ist, dann löschen, d.h. keine neue Childliste anlegen
                                        if (rkData.rkDaten.rkObjList[actType - 1][PTypeNr].cList[i] == act)
                                        {
                                            // Node wird gelöscht
                                            numDeleted++;
                                        }
                                        else
                                        {
                                            // Uebernehmen
                                            newClist[newi++] = rkData.rkDaten.rkObjList[actType - 1][PTypeNr].cList[i];
                                        }
                                    }
                                    #endregion
                                    rkData.rkDaten.rkObjList[actType - 1][PTypeNr].cAnz -= numDeleted;
                                    rkData.rkDaten.rkObjList[actType - 1][PTypeNr].cList = new int[rkData.rkDaten.rkObjList[actType - 1][PTypeNr].cAnz];       // alte Childliste löschen, neue Childliste mit neuem Platzbedarf anlegen
                                    Array.Copy(newClist, rkData.rkDaten.rkObjList[actType - 1][PTypeNr].cList, rkData.rkDaten.rkObjList[actType - 1][PTypeNr].cAnz);
                                }

                                // The object's own parent list is trimmed whenever the parent name
                                // had a '#', even if the token check above failed. With exactly
                                // one entry it is emptied only if that entry is PTypeNr. With pAnz
                                // 0 the general branch runs and the list stays empty.
                                if (rkData.rkDaten.rkObjList[actType][act].pAnz == 1)
                                {
                                    if (rkData.rkDaten.rkObjList[actType][act].pList[0] == PTypeNr)
                                    {
                                        rkData.rkDaten.rkObjList[actType][act].pAnz = 0;
                                        rkData.rkDaten.rkObjList[actType][act].pList = new int[0];
                                    }
                                }
                                else
                                {
                                    // Every entry equal to PTypeNr is dropped the same way as for
                                    // the child list. For example, pList {15,20} with PTypeNr 15
                                    // becomes {20} with pAnz 1.
                                    int[] newPList = new int[rkData.rkDaten.rkObjList[actType][act].pAnz];
                                    int newi = 0;       // index in neuer Childliste
                                    int numDeleted = 0; // Anzahl Zugeordnete Kinder beim Parent die gerade gelöscht werden 
                                    for (int i = 0; i < rkData.rkDaten.rkObjList[actType][act].pAnz; i++)
                                    {
                                        // falls die Treeview-Node jetzt als Child-Objekt beim Parent noch zugeordnet ist, dann löschen, d.h. keine neue Childliste anlegen
                                        if (rkData.rkDaten.rkObjList[actType][act].pList[i] == PTypeNr)
                                        {
                                            // Node wird gelöscht
                                            numDeleted++;
                                        }
                                        else
                                        {
                                            // Uebernehmen
                                            newPList[newi++] = rkData.rkDaten.rkObjList[actType][act].pList[i];
                                        }
                                    }
                                    rkData.rkDaten.rkObjList[actType][act].pAnz -= numDeleted;
                                    rkData.rkDaten.rkObjList[actType][act].pList = new int[rkData.rkDaten.rkObjList[actType][act].pAnz];       // alte Childliste löschen, neue Childliste mit neuem Platzbedarf anlegen
                                    Array.Copy(newPList, rkData.rkDaten.rkObjList[actType][act].pList, rkData.rkDaten.rkObjList[actType][act].pAnz);
                                }

                                // The record GetWeNr finds for the parent is saved, so the changed
                                // lists are written.
                                we = rkData.rkDaten.GetWeNr(actType - 1, PTypeNr);
                                rkData.rkDaten.SaveWeData(we, false);
                            }
                        }
                        // ReCalcSCols runs after either deletion path. Only then is the selected
                        // node taken out of the tree and the selection moved to its former parent.
                        rkData.rkDaten.ReCalcSCols();
                        LastSelNode.Remove();
                        treeView1.SelectedNode = tnParent;
                    }
                    break;

                case "RENAME":
                    msg = OBJ.Name[actType] + " '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' umbenennen?";
                    yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (yesno == DialogResult.Yes)
                    {
                        // Both old file names are built before the NewObject dialog, because the
                        // dialog can change what GetFileNameWE returns. Comparing old and new
                        // names afterwards decides whether each file is moved. The data file sits
                        // in the root or the assigned subfolder, and the second file,
                        // GetFileNameWE(we, 2), in the Feststellungen folder.
                        string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                        we = rkDaten.GetWeNr(actType, act); //act ist nur für WE korrekt
                        if (rkData.rkDaten.rkWEList != null)
                            if (rkData.rkDaten.rkWEList[we].Zuordnung != "")
                                sourceDir = Path.Combine(sourceDir, rkData.rkDaten.rkWEList[we].Zuordnung);

                        string chkDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, @"Feststellungen");
                        string chkFileName = Path.Combine(chkDir, rkDaten.GetFileNameWE(we, 2));

                        string WEOldFileName = rkDaten.GetFileNameWE(we, 1);
                        string oldFileName = Path.Combine(sourceDir, WEOldFileName);

                        NewObject newObj = new NewObject();
                        newObj.NewObjNr = act;
                        newObj.ParentObjType = (actType - 1);
                        newObj.NewObjType = actType;
                        // The dialog opens in edit mode with NewObjNr set to act. ParentObjNr is
                        // the first entry of pList, or 0 when the object has no parent.
                        newObj.ParentObjNr = (rkData.rkDaten.rkObjList[actType][act].pAnz == 0 ? 0 : rkData.rkDaten.rkObjList[actType][act].pList[0]);
                        newObj.ShowDialog();

                        // As in ADDCHILD, a NewObjNr of 0 after the dialog leaves everything as it
                        // was.
                        if (newObj.NewObjNr != 0)
                        {
                            if (newObj.NewObjType == 1)
                            {
                                // Datei unbenennen
                                string WENewFileName = rkDaten.GetFileNameWE(act, 1);
                                string newFileName = Path.Combine(sourceDir, WENewFileName);
                                string newChkFileName = Path.Combine(chkDir, rkDaten.GetFileNameWE(we, 2));

                                // A file is renamed only if its name changed and the old file
                                // exists, so an unchanged name or a missing file skips the move. A
                                // failed move is reported with its exception message, and the
                                // other rename still runs.
                                if (WENewFileName != WEOldFileName && File.Exists(oldFileName))
                                {
                                    // umbenennen
                                    try
                                    {
                                        File.Move(oldFileName, newFileName);
                                    }
                                    catch (Exception e)
                                    {
                                        MessageBox.Show($@"Fehler beim Umbenennen von Datei '{oldFileName}' in '{newFileName}':
{e.Message}");
                                    }
                                }
                                if (chkFileName != newChkFileName && File.Exists(chkFileName))
                                {
                                    // umbenennen
                                    try
                                    {
                                        File.Move(chkFileName, newChkFileName);
                                    }
                                    catch (Exception e)
                                    {
                                        MessageBox.Show($@"Fehler beim Umbenennen von Datei '{chkFileName}' in '{newChkFileName}':
{e.Message}");
                                    }
                                }

                                // Im Fenster verwendete Informationen + alle Dateien korrekt schreiben
                                rkData.rkDaten.SaveWeData(act, false);
                                rkData.rkDaten.SaveChkData(act);
                                // The node text is rebuilt from the short type name and the new
                                // display name before the tree is redrawn.
                                LastSelNode.Text = $@"{OBJ.ShortName[1]} {rkData.rkDaten.rkObjList[1][newObj.NewObjNr].DisplayName}";
                                DisplayTree(true);
                            }
                            else
                            {
                                // For deeper types no file is renamed. The record from GetWeNr is
                                // saved when nonzero, and the tree is redrawn.
                                we = rkData.rkDaten.GetWeNr(newObj.NewObjType, newObj.NewObjNr);
                                if (we != 0) rkData.rkDaten.SaveWeData(we, false);
 
                                DisplayTree(true);
                            }
                        }
                    }
                    break;

                // Only the assigned user can close: help[3] must be 0 or the current user.
                // Otherwise the method returns at once and skips the final refresh.
                case "CLOSE":
                    if (user == 0 || user == AppCfg.CurrentUserNr)
                    {
                        lstMissing = rkDaten.CheckChkListCompleted(act);
                        if (lstMissing == "")
                            nv = 0;
                        // nv picks the dialog. With 2 the missing items are listed with a question
                        // to close anyway, and with 3 they are listed with only an OK button.
                        // Since OK never equals Yes, nv 3 blocks closing whenever something is
                        // missing. Example: 'manuell' gives nv 1, so even with missing items the
                        // plain question is asked.
                        switch (nv)
                        {
                            case 2:
                                msg = lstMissing + "\r\nEngagementprüfung '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' trotzdem abschließen?";
                                yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                break;
                            case 3:
                                msg = lstMissing + "\r\nDie Engagementprüfung '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' kann nicht abgeschlossen werden.";
                                yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;     
                            default: 
                                msg = "Engagementprüfung '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' abschließen?";
                                yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                break;
                        }
                        if (yesno == DialogResult.Yes)
                        {
                            // The node must be in the current user's group NP#<CurrentUserNr>,
                            // from where it moves to NX#0.
                            tn = treeView1.Nodes[@"NP#" + AppCfg.CurrentUserNr.ToString()].Nodes[help[4]];
                            tn.Remove();
                            treeView1.Nodes["NX#0"].Nodes.Add(tn);
                            tn.Tag = tn.Parent.Tag;

                            string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                            string WEFileName = rkDaten.GetFileNameWE(act, 1);
                            string source = Path.Combine(sourceDir, rkDaten.rkWEList[act].Zuordnung);
                            string inpfad = Path.Combine(source, WEFileName);
                            // Closed files go into '(Abgeschlossen)' below PrüfungsDaten, and the
                            // folder is created on first use. A failure to create it is reported,
                            // and the move is still attempted.
                            string destDir = Path.Combine(sourceDir, "(Abgeschlossen)");
                            string outpfad = Path.Combine(destDir, WEFileName);
                            if (!Directory.Exists(destDir))
                            {
                                try
                                {
                                    Directory.CreateDirectory(destDir);
                                }
                                catch
                                {
                                    MessageBox.Show($@"Verzeichnis '{destDir}' konnte nicht angelegt werden.", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                            // ClosedBy takes the old Zuordnung before Zuordnung is cleared, and
                            // swapping these two lines would store an empty ClosedBy. The source
                            // path was already built from the old value as well.
                            rkData.rkDaten.rkWEList[act].Closed = true;
                            rkData.rkDaten.rkWEList[act].ClosedBy = rkData.rkDaten.rkWEList[act].Zuordnung;
                            rkData.rkDaten.rkWEList[act].Zuordnung = "";
                            try
                            {
                                File.Move(inpfad, outpfad);
                            }
                            catch
                            {
                                MessageBox.Show($@"Fehler beim Verschieben der Datendatei '{WEFileName}'
von '{source}'
nach '{destDir
                                    }'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // The record is saved after the file move, so the saved state includes
                            // Closed, ClosedBy and the empty Zuordnung.
                            rkData.rkDaten.SaveWeData(act, false);
                            TreeNode ntn = treeView1.Nodes["NX#0"].Nodes[help[4]];
                            ntn.Tag = tn.Tag;
                        }
                    }
                    else return;
                    break;
                // help[4] names the group whose children are closed. One confirmation is asked for
                // the group and then one per engagement, because each may have a different
                // checklist state.
                case "CLOSEALL":
                    tn = treeView1.Nodes[help[4]];
                    // As in REVOKEALL, the number is shown only for more than one child.
                    msg = tn.Nodes.Count > 1 ? tn.Nodes.Count + " " : @"";
                    msg = "Alle " + msg + " Prüfer '" + AppCfg.AppUserList[AppCfg.CurrentUserNr].Name + " zugeordneten Engagements abschließen?";
                    yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (yesno == DialogResult.Yes)
                    {
                        // Liste der Engagements erstellen, die abgeschlossen werden sollen (sonst ändert sich die Node-Reihenfolge)
                        int[] abgNodes = new int[tn.Nodes.Count];

                        // i advances only on 'WE#' keys. Numbers are collected in node order up to
                        // the first child with any other key.
                        int i = 0;
                        while (i < tn.Nodes.Count)
                        {
                            TreeNode tn1 = tn.Nodes[i];
                            string key = tn1.Name;
                            #region print
                            Debug.Print($@"CLOSE->{key}");
                            #endregion
                            if (key.StartsWith("WE#"))
                            {
                                int nr = RunContext.String2Int(key.Substring(3));
                                abgNodes[i] = nr;
                                i++;
                            }
                            else break;
                        }

                        // nv is overwritten for each engagement, so the setting is kept in nvHelp
                        // and restored for every engagement with missing items. Without it, one
                        // complete engagement would set nv to 0 for all later ones.
                        int nvHelp = nv;

                        foreach (int nr2 in abgNodes)
                        {
                            // act follows the engagement being processed.
                            act = nr2;
                            lstMissing = rkDaten.CheckChkListCompleted(nr2);
                            if (lstMissing == "")
                                nv = 0;
                            else
                                nv = nvHelp;

                            switch (nv)
                            {
                                case 2:
                                    msg = lstMissing + "\r\nEngagementprüfung '" + rkData.rkDaten.rkObjList[actType][nr2].DisplayName + "' trotzdem abschließen?";
                                    yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                    break;
                                case 3:
                                    msg = lstMissing + "\r\nDie Engagementprüfung '" + rkData.rkDaten.rkObjList[actType][nr2].DisplayName + "' kann nicht abgeschlossen werden.";
                                    yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                default:
                                    msg = "Engagementprüfung '" + rkData.rkDaten.rkObjList[actType][nr2].DisplayName + "' abschließen?";
                                    yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                    break;
                            }
                            if (yesno == DialogResult.Yes)
                            {
                                try
                                {
                                    // Each engagement is looked up again by 'WE#<nr>' in the
                                    // current user's group. The whole close runs in one try, so an
                                    // error with one engagement is reported with its name and the
                                    // loop goes on with the next.
                                    tn = treeView1.Nodes[@"NP#" + AppCfg.CurrentUserNr.ToString()].Nodes[@"WE#" + nr2.ToString()];
                                    tn.Remove();
                                    treeView1.Nodes["NX#0"].Nodes.Add(tn);
                                    tn.Tag = tn.Parent.Tag;

                                    string sourceDir = Path.Combine(
                                        rkDaten.ppList[rkDaten.CurrentPP].Path,
                                        @"PrüfungsDaten");
                                    string WEFileName = rkDaten.GetFileNameWE(nr2, 1);
                                    string source = Path.Combine(sourceDir, rkDaten.rkWEList[nr2].Zuordnung);
                                    string inpfad = Path.Combine(source, WEFileName);
                                    string destDir = Path.Combine(sourceDir, @"(Abgeschlossen)");
                                    string outpfad = Path.Combine(destDir, WEFileName);
                                    if (!Directory.Exists(destDir))
                                    {
                                        try
                                        {
                                            Directory.CreateDirectory(destDir);
                                        }
                                        catch (Exception e)
                                        {
                                            MessageBox.Show($@"Verzeichnis '{destDir}' konnte nicht angelegt werden.
{e.Message}", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }

                                    rkData.rkDaten.rkWEList[nr2].Closed = true;
                                    rkData.rkDaten.rkWEList[nr2].ClosedBy = rkData.rkDaten.rkWEList[nr2].Zuordnung;
                                    rkData.rkDaten.rkWEList[nr2].Zuordnung = "";
                                    try
                                    {
                                        File.Move(inpfad, outpfad);
                                    }
                                    catch (Exception e)
                                    {
                                        MessageBox.Show($@"Fehler beim Verschieben der Datendatei '{WEFileName}'
von '{source}'
nach '{destDir}':
{e.Message}", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    rkData.rkDaten.SaveWeData(nr2, false);
                                    TreeNode ntn = treeView1.Nodes["NX#0"].Nodes[@"WE#" + nr2.ToString()];
                                    ntn.Tag = tn.Tag;
                                }
                                catch (Exception e)
                                {
                                    MessageBox.Show(@"Fehler beim Abschluß von Engagement '" + rkData.rkDaten.rkObjList[actType][nr2].DisplayName + @"':" + Environment.NewLine + e.Message, @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                    break;
                // Closes an engagement taken from NN#0, with its file read from the PrüfungsDaten
                // root rather than a user folder. The nv rules of CLOSE apply. In the default
                // branch the wording depends on whether items are missing: with nothing missing it
                // asks plainly, otherwise it asks to close without processing.
                case "DCLOSE":
                    msg = "Engagementprüfung '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' ohne Bearbeitung abschließen?";
                    lstMissing = rkDaten.CheckChkListCompleted(act);
                    if (lstMissing == "")
                        nv = 0;
                    switch (nv)
                    {
                        case 2:
                            msg = lstMissing + "\r\nEngagementprüfung '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' trotzdem ohne Bearbeitung abschließen?";
                            yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            break;
                        case 3:
                            msg = lstMissing + "\r\nDie Engagementprüfung '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' kann nicht ohne Bearbeitung abgeschlossen werden.";
                            yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        default:
                            if (lstMissing == "")
                                msg = "Engagementprüfung '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' abschließen?";
                            else
                                msg = "Engagementprüfung '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' ohne Bearbeitung abschließen?";
                            yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            break;
                    }
                    if (yesno == DialogResult.Yes)
                    {
                        // help[4] must be a direct child of NN#0, since only that group's children
                        // are searched.
                        tn = treeView1.Nodes["NN#0"].Nodes[help[4]];
                        tn.Remove();
                        treeView1.Nodes["NX#0"].Nodes.Add(tn);
                        tn.Tag = tn.Parent.Tag;

                        string sourceDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                        string WEFileName = rkDaten.GetFileNameWE(act, 1);
                        string source = sourceDir;
                        string inpfad = Path.Combine(source, WEFileName);
                        string destDir = Path.Combine(sourceDir, "(Abgeschlossen)");
                        string outpfad = Path.Combine(destDir, WEFileName);
                        if (!Directory.Exists(destDir))
                        {
                            try
                            {
                                Directory.CreateDirectory(destDir);
                            }
                            catch
                            {
                                MessageBox.Show($@"Verzeichnis '{destDir}' konnte nicht angelegt werden.", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // As in CLOSE, ClosedBy is copied from Zuordnung before it is cleared. The
                        // record and the checklist data are then saved after the move.
                        rkData.rkDaten.rkWEList[act].Closed = true;
                        rkData.rkDaten.rkWEList[act].ClosedBy = rkData.rkDaten.rkWEList[act].Zuordnung;
                        rkData.rkDaten.rkWEList[act].Zuordnung = "";
                        try
                        {
                            File.Move(inpfad, outpfad);
                        }
                        catch
                        {
                            MessageBox.Show($@"Fehler beim Verschieben der Datendatei '{WEFileName}'
von '{source}'
nach '{destDir}'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        rkData.rkDaten.SaveWeData(act, false);
                        rkData.rkDaten.SaveChkData(act);

                        TreeNode ntn = treeView1.Nodes["NX#0"].Nodes[help[4]];
                        ntn.Tag = tn.Tag;
                    }
                    break;
                // Reopening needs WEREOPEN together with WEGRAB or WEADMIN, and in this case
                // always goes to the current user. The node moves from NX#0 to OwnNode, and the
                // file from '(Abgeschlossen)' to the current user's subfolder.
                case "REOPEN":
                    if (AppCfg.CheckPerm("WEREOPEN") && (AppCfg.CheckPerm("WEGRAB") || AppCfg.CheckPerm("WEADMIN")))
                    {
                        msg = "Engagementprüfung '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' wiederaufnehmen?";
                        yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (yesno == DialogResult.Yes)
                        {
                            tn = treeView1.Nodes["NX#0"].Nodes[help[4]];
                            tn.Remove();
                            treeView1.Nodes[OwnNode].Nodes.Add(tn);
                            tn.Tag = tn.Parent.Tag;

                            string sourceSubDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                            string WEFileName = rkDaten.GetFileNameWE(act, 1);
                            string source = Path.Combine(sourceSubDir, @"(Abgeschlossen)");
                            string inpfad = Path.Combine(source, WEFileName);
                            string destSubDir = Path.Combine(sourceSubDir, AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID);
                            string outpfad = Path.Combine(destSubDir, WEFileName);
                            // Closed, ClosedBy and QS are cleared and Zuordnung set to the current
                            // user before the file move, and both saves follow it.
                            rkData.rkDaten.rkWEList[act].Closed = false;
                            rkData.rkDaten.rkWEList[act].ClosedBy = @"";
                            rkData.rkDaten.rkWEList[act].Zuordnung = AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID;
                            rkData.rkDaten.rkWEList[act].QS = @"";
                            try
                            {
                                File.Move(inpfad, outpfad);
                            }
                            catch
                            {
                                MessageBox.Show($@"Fehler beim Verschieben der Datendatei '{WEFileName}'
von '{source}'
nach '{destSubDir}'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            rkData.rkDaten.SaveWeData(act, false);
                            rkData.rkDaten.SaveChkData(act);
                            TreeNode ntn = treeView1.Nodes[OwnNode].Nodes[help[4]];
                            ntn.Tag = tn.Tag;
                        }
                    }
                    else
                    {
                        // When WEREOPEN is missing, that message is shown. Otherwise the missing
                        // right is WEGRAB or WEADMIN, reported as lacking the right to assign
                        // oneself.
                        if (!AppCfg.CheckPerm("WEREOPEN"))
                            msg = "Ihnen fehlt die Berechtigung, die Bearbeitung abgeschlossener Engagements wieder aufzunehmen";
                        else msg = "Ihnen fehlt die Berechtigung, sich selbst Engagements zur Bearbeitung zuzuordnen";
                        MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                // Reopens every child of NX#0 for the current user with the same first-child loop.
                // Each engagement's record, checklist data and NA#0 copy are updated inside the
                // loop.
                case "REOPENALL":
                    if (AppCfg.CheckPerm("WEREOPEN") && (AppCfg.CheckPerm("WEGRAB") || AppCfg.CheckPerm("WEADMIN")))
                    {
                        tn = treeView1.Nodes["NX#0"];
                        msg = "Alle abgeschlossenen Engagementprüfungen wiederaufnehmen?";
                        yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (yesno == DialogResult.Yes)
                        {
                            while (tn.Nodes.Count > 0)
                            {
                                TreeNode tn1 = tn.Nodes[0];
                                string key = tn1.Name;
                                if (key.StartsWith("WE#"))
                                {
                                    int nr = RunContext.String2Int(key.Substring(3));
                                    tn1.Remove();
                                    treeView1.Nodes[OwnNode].Nodes.Add(tn1);
                                    tn1.Tag = tn1.Parent.Tag;

                                    string sourceSubDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                                    string WEFileName = rkDaten.GetFileNameWE(nr, 1);
                                    string source = Path.Combine(sourceSubDir, @"(Abgeschlossen)");
                                    string inpfad = Path.Combine(source, WEFileName);
                                    string destSubDir = Path.Combine(sourceSubDir, AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID);
                                    string outpfad = Path.Combine(destSubDir, WEFileName);
                                    rkData.rkDaten.rkWEList[nr].Closed = false;
                                    rkData.rkDaten.rkWEList[nr].ClosedBy = @"";
                                    rkData.rkDaten.rkWEList[nr].Zuordnung = AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID;
                                    rkData.rkDaten.rkWEList[nr].QS = @"";
                                    try
                                    {
                                        File.Move(inpfad, outpfad);
                                    }
                                    catch
                                    {
                                        MessageBox.Show($@"Fehler beim Verschieben der Datendatei '{WEFileName}'
von '{source}'
nach '{destSubDir}'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    rkData.rkDaten.SaveWeData(nr, false);
                                    rkData.rkDaten.SaveChkData(nr);
                                    TreeNode ntn = treeView1.Nodes["NA#0"].Nodes[@"WE#" + nr.ToString()];
                                    ntn.Tag = tn1.Tag;
                                }
                                else break;
                            }
                        }
                    }
                    else
                    {
                        if (!AppCfg.CheckPerm("WEREOPEN"))
                            msg = "Ihnen fehlt die Berechtigung, die Bearbeitung abgeschlossener Engagements wieder aufzunehmen";
                        else msg = "Ihnen fehlt die Berechtigung, sich selbst Engagements zur Bearbeitung zuzuordnen";
                        MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                // help[3] is parsed again, and 0 means the current user. WEREOPEN is checked
                // first, then WEGRAB for oneself or WEADMIN for another user. When rights are
                // missing, msg is built up so that several reasons can be listed. For example,
                // without WEREOPEN and with another target but no WEADMIN, both sentences appear.
                case "REASSIGN":
                    user = RunContext.String2Int(help[3]);
                    if (user == 0) user = AppCfg.CurrentUserNr;
                    msg = "";
                    x = AppCfg.CheckPerm("WEREOPEN");
                    if (x)
                    {
                        if (user == AppCfg.CurrentUserNr)
                            x = AppCfg.CheckPerm("WEGRAB");
                        else
                            x = AppCfg.CheckPerm("WEADMIN");
                    }
                    else
                        msg = "Ihnen fehlt die Berechtigung, die Bearbeitung abgeschlossener Engagements wieder aufzunehmen" + '\n';

                    if (x)
                    {
                        msg = OBJ.Name[actType] + " '" + rkData.rkDaten.rkObjList[actType][act].DisplayName + "' wiederaufnehmen und Prüfer '" + AppCfg.AppUserList[user].Name + "' zur Bearbeitung zuordnen?";
                        yesno = MessageBox.Show(msg, SenderName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (yesno == DialogResult.Yes)
                        {
                            // Reopening clears Closed, ClosedBy and QS. The checklist data is saved
                            // before the node and the file are moved.
                            rkData.rkDaten.rkWEList[act].Closed = false;
                            rkData.rkDaten.rkWEList[act].ClosedBy = @"";
                            rkData.rkDaten.rkWEList[act].QS = @"";
                            rkData.rkDaten.SaveChkData(act);
                            // The node moves from NX#0 to NP#<user>, and that group must exist.
                            // The file moves from '(Abgeschlossen)' to that user's subfolder,
                            // which is created if missing.
                            tn = treeView1.Nodes["NX#0"].Nodes[help[4]];
                            tn.Remove();
                            treeView1.Nodes["NP#" + user.ToString()].Nodes.Add(tn);
                            tn.Tag = tn.Parent.Tag;

                            string sourceSubDir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");
                            string WEFileName = rkDaten.GetFileNameWE(act, 1);
                            string source = Path.Combine(sourceSubDir, @"(Abgeschlossen)");
                            string inpfad = Path.Combine(source, WEFileName);
                            string destSubDir = Path.Combine(sourceSubDir, AppCfg.AppUserList[user].UserID);
                            string outpfad = Path.Combine(destSubDir, WEFileName);
                            // Zuordnung is set to the target user's UserID only after source and
                            // destination have been built.
                            rkData.rkDaten.rkWEList[act].Zuordnung = AppCfg.AppUserList[user].UserID;
                            try
                            {
                                if (!Directory.Exists(destSubDir)) Directory.CreateDirectory(destSubDir);
                                File.Move(inpfad, outpfad);
                            }
                            catch
                            {
                                MessageBox.Show(@"Fehler beim Verschieben der Datendatei '"
                                    + WEFileName + @"'
von '" + source + @"'
nach '" + destSubDir + @"'", @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            TreeNode ntn = treeView1.Nodes["NA#0"].Nodes[help[4]];
                            ntn.Tag = tn.Tag;
                        }
                    }
                    else
                    {
                        if (user == AppCfg.CurrentUserNr && !AppCfg.CheckPerm("WEGRAB"))
                            msg += "Ihnen fehlt die Berechtigung, sich selbst Engagements zur Bearbeitung zuzuordnen";
                        if ((user != AppCfg.CurrentUserNr) && !AppCfg.CheckPerm("WEADMIN"))
                            msg += "Ihnen fehlt die Berechtigung, anderen Prüfern Engagements zur Bearbeitung zuzuordnen";
                        MessageBox.Show(msg, SenderName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;

                // LastERepTool 2 calls StartERepDesign, and any other value calls StartERepEdit.
                case "EREP":
                    Debug.Print(help.Length.ToString());
                    if (AppCfg.LastERepTool == 2)
                        StartERepDesign();
                    else
                        StartERepEdit();
                    break;
                // help[3] is a design file name inside the folder given by the StdERepDesignDir
                // setting, with a default below RunContext.WorkVz. If that file does not exist,
                // StartERepDesign opens instead.
                case "EREPDESIGN":
                    string designDir = AppCfg.GetSingleEntry("UserSettings", "StdERepDesignDir", true, false, true, Path.Combine(RunContext.WorkVz, @"Reportdesigns\Engagementreportdesigns"));
                    string designFile = Path.Combine(designDir, help[3]);
                    if (File.Exists(designFile))
                    {
                        // repWEs is indexed by engagement number, so it has rkObjAnz[1] + 1 slots
                        // for numbers 1 to rkObjAnz[1]. A 'WE#' key marks only help[2]. Any other
                        // key is looked up among top-level nodes only (Find with false) and marks
                        // each 'WE#' child; a group holding WE#3 and WE#8 sets repWEs[3] and
                        // repWEs[8].
                        bool[] repWEs = new bool[rkDaten.rkObjAnz[1] + 1];
                        if (help[4].StartsWith("WE#"))
                        {
                            repWEs[RunContext.String2Int(help[2])] = true;
                        }
                        else
                        {
                            TreeNode[] tn1 = treeView1.Nodes.Find(help[4], false);
                            if (tn1.Length > 0)
                            {
                                for (int i = 0; i < tn1[0].Nodes.Count; i++)   // im treenode 
                                {
                                    string key = tn1[0].Nodes[i].Name;
                                    if (key.StartsWith("WE#"))
                                    {
                                        int nr = RunContext.String2Int(key.Substring(3));
                                        repWEs[nr] = true;
                                    }
                                }
                            }
                        }
                        // The picked design is printed for the marked engagements, with the
                        // output settings the design dialog would show.
                        PRILARIX.RK.Verwaltung.ERepDesign f = new PRILARIX.RK.Verwaltung.ERepDesign();
                        f.weRequestERep = repWEs;
                        // The form is never shown, so its load handler and FillERepDesign are
                        // called by hand in this order. The combo box holds the designs before
                        // help[3] is selected and CreateERep runs.
                        f.ERepDesign_Load(f, EventArgs.Empty);
                        f.FillERepDesign();
                        f.comboBox1.SelectedItem = help[3];
                        f.CreateERep();
                    }
                    else
                        StartERepDesign();
                    break;

                case "EREPEDIT":
                    // help[3] is a report index, and 0 means the report named LastERepName. That
                    // report is searched over 1 to ERepAnz, keeping the last match. An index still
                    // 0, or above ERepAnz, leads to StartERepEdit.
                    int index = RunContext.String2Int(help[3]);

                    if (index == 0)
                    {
                        for (int i = 1; i <= AppCfg.ERepAnz; i++)
                        {
                            if (AppCfg.ERepList[i].Name == AppCfg.LastERepName)
                                index = i;
                        }
                    }

            // Marking works as in EREPDESIGN. A group key that is not a top-level node creates no
            // report.
            if (index > 0 && index <= AppCfg.ERepAnz)
            {
                bool[] repWEs = new bool[rkDaten.rkObjAnz[1] + 1];
                if (help[4].StartsWith("WE#"))
                {
                    repWEs[RunContext.String2Int(help[2])] = true;
                    CreateERep(index, repWEs);
                }
                else
                {
                    TreeNode[] tn1 = treeView1.Nodes.Find(help[4], false);
                    if (tn1.Length > 0)
                    {
                        for (int i = 0; i < tn1[0].Nodes.Count; i++)   // im treenode 
                        {
                            string key = tn1[0].Nodes[i].Name;
                            if (key.StartsWith("WE#"))
                            {
                                int nr = RunContext.String2Int(key.Substring(3));
                                repWEs[nr] = true;
                            }
                        }
                        CreateERep(index, repWEs);
                    }
                }
                    }
                    else
                        StartERepEdit();
                    break;

                default:
                    break;
            }
            // Every command that reaches this point refreshes the tree's node counts and processes
            // an empty selection. The early returns in ASSIGN and CLOSE skip both.
            UpdateTreeNodeCount(treeView1);
            ProcessNodeSelect(null);
            return;
        }
    }
}
