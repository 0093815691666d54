/*
 * Builds the tree view's context menu and the selection label whenever a node is chosen, and
 * passes clicks on those menu items on for execution. ProcessNodeSelect reads the node name as a
 * token and a number separated by '#', takes the status letter from the nearest ancestor with a
 * non-empty Tag, and adds items whose Tag joins an action, object type, object number, user number
 * and node name with '#'. Separators get an empty Tag, which a final pass uses to hide redundant
 * ones. It then stores the object number of each level on the path to the root in DispObjNr.
 * StatusChangeTV_OnClick, attached to every item, forwards the item's text and Tag string to
 * ExecuteContextMenu.
 */
namespace PRILARIX.RK
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Context;
    using PRILARIX.RK.Data;
    using static PRILARIX.RK.Data.AppConfig;
    using static PRILARIX.RK.Data.rkData;
    using TXTextControl;

    public partial class Audit : Form
    {
        /// <summary>
        /// A null argument reuses LastSelNode, so the menu can be rebuilt for the current node. The
        /// method ends early with an empty menu when nothing is selected or the node name has no
        /// '#'. Any exception is swallowed, and the cursor is then reset after the try block.
        /// </summary>
        public void ProcessNodeSelect(TreeNode tns)
        {
            try
            {
                ChangedBText();
                ColSetNr = 0;
                // If LastSelNode is also null, SelectedNode becomes null and the check after the
                // menu is cleared returns before the wait cursor is set.
                if (tns == null) tns = LastSelNode;
                LastSelNode = tns;
                // SetNodeInProgress is true only while SelectedNode is being assigned from code
                // here.
                SetNodeInProgress = true;
                treeView1.SelectedNode = LastSelNode;
                SetNodeInProgress = false;
                contextMenuStripTV.ImageList = imageList1;
                contextMenuStripTV.Items.Clear();
                // This return comes before the wait cursor is set, so there is no cursor to
                // restore.
                if (treeView1.SelectedNode == null) return;
                Context.RunContext.MDIMain.Cursor = Cursors.WaitCursor;

                ToolStripItem tsi;
                string sNodeName = tns.Name;

                // Walk up to the node that carries the status tag
                TreeNode statusNode = tns;
                // Tag is tested with ToString because an empty string counts as "no status" just
                // like null. The root is accepted even if its Tag is empty, which leaves sStatus
                // as "".
                while (statusNode.Parent != null && (statusNode.Tag == null || statusNode.Tag.ToString() == ""))
                    statusNode = statusNode.Parent;
                string sStatus = statusNode.Tag == null ? "" : statusNode.Tag.ToString();

                // Node names have the form "TOKEN#NR". For the "NP" case parts[1] is used as an
                // index into AppUserList. A name without '#' yields a single part and stops at the
                // length check below.
                string[] parts = tns.Name.Split('#');
                switch (parts[0])
                {
                    case "NP":
                        labelSelObj.Text = "Prüfer '" + AppCfg.AppUserList[Context.RunContext.String2Int(parts[1])].Name + "' zugeordnete Engagements";
                        break;
                    case "NF":
                        labelSelObj.Text = "Anderen Prüfern zugeordnete Engagements";
                        break;
                    case "NN":
                        labelSelObj.Text = "Nicht zugeordnete Engagements";
                        break;
                    case "NA":
                        labelSelObj.Text = "Alle Engagements";
                        break;
                    case "NX":
                        labelSelObj.Text = "Abgeschlossene Engagements";
                        break;
                }

                AdjustSplitterMode();
                // Editing is allowed only for nodes whose status is "E" and only while the current
                // entry in ppList has a Status below 60.
                AllowEditObject = sStatus == "E" && rkDaten.ppList[rkDaten.CurrentPP].Status < 60;
                if (parts.Length <= 1)
                {
                    // The cursor must be reset here because a return inside the try skips the
                    // reset at the end of the method.
                    Context.RunContext.MDIMain.Cursor = Cursors.Default;
                    return;
                }

                string sToken = parts[0];
                string sNr = parts[1];
                int objNr = Context.RunContext.String2Int(sNr);
                int objType = 0;
                // objType stays 0 when no token among the first six matches. If the token is found
                // at OBJ.Token[3], objType becomes 3.
                for (int i = 0; i < 6; i++) if (sToken == OBJ.Token[i]) objType = i;

                ToolStripMenuItem menuItem;
                // Nodes of object type 0 or 1, including unmatched tokens, get the report item.
                // Its Tag, for example "EREP#1#7#0#<node>", carries type 1 and number 7.
                if (sStatus != null && objType <= 1)
                {
                    menuItem = new ToolStripMenuItem("Engagementreport erzeugen", imageList1.Images["ERepEdit.ico"], new EventHandler(StatusChangeTV_OnClick), "GENEREP");
                    menuItem.Tag = "EREP#" + objType.ToString() + "#" + objNr.ToString() + "#0#" + sNodeName;
                    contextMenuStripTV.Items.Add(menuItem);
                    // Separators carry an empty Tag so the cleanup pass below can tell them apart
                    // from real items.
                    tsi = contextMenuStripTV.Items.Add("-", null, new EventHandler(StatusChangeTV_OnClick));
                    tsi.Tag = "";

                    // Bulk actions (…ALL) are offered only for group nodes that have children.
                    // Their Tag uses object number 0 because they act on the whole group.
                    if (tns.Nodes.Count > 0)
                    {
                        if (parts[0] == "NP" && tns.Name == OwnNode)
                        {
                            if (AppCfg.CheckPerm("WERELEASE") || AppCfg.CheckPerm("WEADMIN"))
                            {
                                tsi = contextMenuStripTV.Items.Add("Zuordnungen aufheben", imageList1.Images["e_release.ico"], new EventHandler(StatusChangeTV_OnClick));
                                tsi.Tag = "RELEASEALL#1#0#0#" + sNodeName;
                            }
                            tsi = contextMenuStripTV.Items.Add("Engagementprüfungen abschließen", imageList1.Images["e_close.ico"], new EventHandler(StatusChangeTV_OnClick));
                            tsi.Tag = "CLOSEALL#1#0#0#" + sNodeName;
                        }
                        // Revoking from your own node is not offered here; only other users' nodes
                        // and the "NF" group are covered.
                        if ((parts[0] == "NP" && tns.Name != OwnNode) || parts[0] == "NF")
                        {
                            if (AppCfg.CheckPerm("WEADMIN"))
                            {
                                tsi = contextMenuStripTV.Items.Add("Zuordnungen entziehen", imageList1.Images["e_revoke.ico"], new EventHandler(StatusChangeTV_OnClick));
                                tsi.Tag = "REVOKEALL#1#0#0#" + sNodeName;
                            }
                        }
                        if (parts[0] == "NN")
                        {
                            if (AppCfg.CheckPerm("WEGRAB") || AppCfg.CheckPerm("WEADMIN"))
                            {
                                menuItem = new ToolStripMenuItem("Alle freien Engagements zuordnen", imageList1.Images["e_assign.ico"], new EventHandler(StatusChangeTV_OnClick));
                                menuItem.Tag = "ASSIGNALL#1#0#0#" + sNodeName;
                                // User numbers run from 1 to AppUserAnz inclusive. A user is
                                // listed only if the current entry in ppList names them, and
                                // without WEADMIN only the current user appears.
                                for (int userNr = 1; userNr <= AppCfg.AppUserAnz; userNr++)
                                {
                                    // Wrapping both sides in ';' matches whole entries only. With
                                    // Users "ab;abc", ";ab;abc;" contains ";abc;" but not ";a;".
                                    // The comparison ignores case.
                                    if ((";" + rkDaten.ppList[rkDaten.CurrentPP].Users + ";").IndexOf(";" + AppCfg.AppUserList[userNr].UserID + ";", StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        if (userNr == AppCfg.CurrentUserNr || AppCfg.CheckPerm("WEADMIN"))
                                        {
                                            tsi = menuItem.DropDownItems.Add(AppCfg.AppUserList[userNr].Name, imageList1.Images["cn_usr.ico"], new EventHandler(StatusChangeTV_OnClick));
                                            // The chosen user's number goes into the fourth field.
                                            // The parent item's own Tag keeps 0 there.
                                            tsi.Tag = "ASSIGNALL#1#0#" + userNr.ToString() + "#" + sNodeName;
                                        }
                                    }
                                }
                                contextMenuStripTV.Items.Add(menuItem);
                            }
                        }
                        if (parts[0] == "NX")
                        {
                            // Reopening needs both permissions, unlike the other actions, which
                            // accept either one.
                            if (AppCfg.CheckPerm("WEGRAB") && AppCfg.CheckPerm("WEREOPEN"))
                            {
                                tsi = contextMenuStripTV.Items.Add("Engagementprüfungen wiederaufnehmen", imageList1.Images["e_reopen.ico"], new EventHandler(StatusChangeTV_OnClick));
                                tsi.Tag = "REOPENALL#1#0#0#" + sNodeName;
                            }
                        }
                    }
                }

                // Actions for a single object apply only to type 1, and the status letter picks
                // the set of actions offered.
                if (sStatus != null && objType == 1)
                {
                    string sObj = OBJ.ShortName[objType] + " '" + rkDaten.rkObjList[objType][objNr].DisplayName + "'";
                    switch (sStatus)
                    {
                        case "E":
                            if (AppCfg.CheckPerm("WERELEASE") || AppCfg.CheckPerm("WEADMIN"))
                            {
                                tsi = contextMenuStripTV.Items.Add(sObj + ": Zuordnung aufheben", imageList1.Images["e_release.ico"], new EventHandler(StatusChangeTV_OnClick));
                                tsi.Tag = "RELEASE#1#" + objNr.ToString() + "#0#" + sNodeName;
                            }
                            tsi = contextMenuStripTV.Items.Add(sObj + ": Engagementprüfung abschließen", imageList1.Images["e_close.ico"], new EventHandler(StatusChangeTV_OnClick));
                            tsi.Tag = "CLOSE#1#" + objNr.ToString() + "#0#" + sNodeName;
                            break;
                        case "F":
                            if (AppCfg.CheckPerm("WEADMIN"))
                            {
                                tsi = contextMenuStripTV.Items.Add(sObj + " entziehen", imageList1.Images["e_revoke.ico"], new EventHandler(StatusChangeTV_OnClick));
                                tsi.Tag = "REVOKE#1#" + objNr.ToString() + "#0#" + sNodeName;
                            }
                            break;
                        case "N":
                            if (AppCfg.CheckPerm("WEGRAB") || AppCfg.CheckPerm("WEADMIN"))
                            {
                                menuItem = new ToolStripMenuItem(sObj + " zuordnen", imageList1.Images["e_assign.ico"], new EventHandler(StatusChangeTV_OnClick));
                                menuItem.Tag = "ASSIGN#1#" + objNr.ToString() + "#0#" + sNodeName;
                                // Same user filter as for the bulk assignment, but the Tag carries
                                // this object's number.
                                for (int userNr = 1; userNr <= AppCfg.AppUserAnz; userNr++)
                                {
                                    if ((";" + rkDaten.ppList[rkDaten.CurrentPP].Users + ";").IndexOf(";" + AppCfg.AppUserList[userNr].UserID + ";", StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        if (userNr == AppCfg.CurrentUserNr || AppCfg.CheckPerm("WEADMIN"))
                                        {
                                            tsi = menuItem.DropDownItems.Add(AppCfg.AppUserList[userNr].Name, imageList1.Images["cn_usr.ico"], new EventHandler(StatusChangeTV_OnClick));
                                            tsi.Tag = "ASSIGN#1#" + objNr.ToString() + "#" + userNr.ToString() + "#" + sNodeName;
                                        }
                                    }
                                }
                                contextMenuStripTV.Items.Add(menuItem);
                            }
                            break;
                        case "X":
                            if (AppCfg.CheckPerm("WEGRAB") && AppCfg.CheckPerm("WEREOPEN"))
                            {
                                tsi = contextMenuStripTV.Items.Add(sObj + ": Engagementprüfung wiederaufnehmen", imageList1.Images["e_reopen.ico"], new EventHandler(StatusChangeTV_OnClick));
                                tsi.Tag = "REOPEN#1#" + objNr.ToString() + "#0#" + sNodeName;
                            }
                            break;
                    }
                }

                // A separator is added only when edit items follow it.
                if (AllowEditObject)
                {
                    tsi = contextMenuStripTV.Items.Add("-", null, new EventHandler(StatusChangeTV_OnClick));
                    tsi.Tag = "";
                }
                if (AllowEditObject)
                {
                    // Type 0 to 3 can get a child of the next type, so type 4 cannot. Types 3 and
                    // 4 can also get an object of type 5.
                    if (objType + 1 < 5)
                    {
                        tsi = contextMenuStripTV.Items.Add(OBJ.Name[objType + 1] + " hinzufügen", imageList1.Images["cn_add.ico"], new EventHandler(StatusChangeTV_OnClick));
                        tsi.Tag = "ADDCHILD#" + objType.ToString() + "#" + objNr.ToString() + "#0#" + sNodeName;
                    }
                    if (objType == 3 || objType == 4)
                    {
                        tsi = contextMenuStripTV.Items.Add(OBJ.Name[5] + " hinzufügen", imageList1.Images["cn_add.ico"], new EventHandler(StatusChangeTV_OnClick));
                        tsi.Tag = "ADDSI#" + objType.ToString() + "#" + objNr.ToString() + "#0#" + sNodeName;
                    }
                }

                // Number 0 marks a group node and not an object, so it gets no object label and no
                // delete or rename item.
                if (objType > 0 && objNr > 0)
                {
                    System.Diagnostics.Debug.Print("ObjType: " + OBJ.Name[objType] + "  ObjNr: " + objNr.ToString() + "  ObjName: '" + rkDaten.rkObjList[objType][objNr].Data[1] + "'");
                    string sText = OBJ.Name[objType] + " '" + rkDaten.rkObjList[objType][objNr].DisplayName + "'";
                    // Without edit rights the label says so, and no delete or rename items are
                    // added.
                    if (!AllowEditObject) sText += " (keine Bearbeitung)";
                    labelSelObj.Text = sText;
                    if (AllowEditObject)
                    {
                        sText = OBJ.ShortName[objType] + " '" + rkDaten.rkObjList[objType][objNr].DisplayName + "'";
                        tsi = contextMenuStripTV.Items.Add(sText + " löschen", imageList1.Images["cn_del.ico"], new EventHandler(StatusChangeTV_OnClick));
                        tsi.Tag = "DELETE#" + objType.ToString() + "#" + objNr.ToString() + "#0#" + sNodeName;
                        tsi = contextMenuStripTV.Items.Add(sText + " umbenennen", imageList1.Images["cn_ren.ico"], new EventHandler(StatusChangeTV_OnClick));
                        tsi.Tag = "RENAME#" + objType.ToString() + "#" + objNr.ToString() + "#0#" + sNodeName;
                    }
                }

                // Hide separators that are followed by another separator or end the menu
                if (contextMenuStripTV.Items.Count > 0)
                {
                    // A separator (empty Tag) stays visible only if the next item is not a
                    // separator. With items [A, -, -, B] the first separator is hidden and the
                    // second is kept.
                    for (int i = 0; i < contextMenuStripTV.Items.Count - 1; i++)
                        contextMenuStripTV.Items[i].Visible = contextMenuStripTV.Items[i].Tag.ToString() != "" || contextMenuStripTV.Items[i + 1].Tag.ToString() != "";
                    // The last item has no next item, so it is shown only if it is not a
                    // separator.
                    contextMenuStripTV.Items[contextMenuStripTV.Items.Count - 1].Visible = contextMenuStripTV.Items[contextMenuStripTV.Items.Count - 1].Tag.ToString() != "";
                }

                // DispObjNr is cleared first so that levels missing from the new path do not keep
                // numbers from the previous selection.
                for (int i = 0; i < 6; i++) DispObjNr[i] = 0;
                TreeNode node = tns;
                while (node != null)
                {
                    sNodeName = node.Name;
                    // Unlike the Split above, everything after the first '#' is taken as the
                    // number.
                    int pos = sNodeName.IndexOf('#');
                    if (pos != -1)
                    {
                        sToken = sNodeName.Substring(0, pos);
                        sNr = sNodeName.Substring(pos + 1);
                        // The walk goes upward, so if a token appears twice on the path, the
                        // topmost node's number is the one kept.
                        for (int i = 0; i < 6; i++) if (sToken == OBJ.Token[i]) DispObjNr[i] = Context.RunContext.String2Int(sNr);
                    }
                    node = node.Parent;
                }

                // The attachment list of the type-1 object on the path is read only once, the
                // first time it is still null.
                if (DispObjNr[1] != 0 && rkDaten.rkWEList[DispObjNr[1]].AttachmentList == null)
                    rkDaten.rkWEList[DispObjNr[1]].ReadAttachmentList(DispObjNr[1]);
                // Clone checking is possible only when a type-1 object lies on the selected path.
                tsbCloneCheck.Enabled = DispObjNr[1] != 0;
                DisplayToolbar(objType);
                UpdateRubrikStatus();
            }
            catch
            {
            }
            Context.RunContext.MDIMain.Cursor = Cursors.Default;
        }

        protected void StatusChangeTV_OnClick(object sender, EventArgs e)
        {
            // Every item added in ProcessNodeSelect has a Tag string, so ToString always has a
            // value to return here.
            ToolStripItem tsi = (ToolStripItem)sender;
            string sKey = tsi.Tag.ToString();
            System.Diagnostics.Debug.Print("KontextMenuOperation: " + sender.ToString() + "  TAG: " + sKey);
            // For a ToolStripItem, ToString returns its Text, so the menu caption travels together
            // with the encoded key.
            this.ExecuteContextMenu(sender.ToString(), sKey);
        }
    }
}
