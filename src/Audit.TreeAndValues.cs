/*
 * Computes the per-account and per-item assignment totals for the currently displayed object,
 * converts raw strings into typed grid cells and column formats, and resolves "C:" and "V:" panel
 * terms against the configured data columns. Its main job is to build and refresh the tree of
 * users, groups and the object hierarchy (WE, KNE, PE, KTO, SI) in treeView1 from rkData.rkDaten.
 * It can rebuild the tree from scratch, or update it in place: MarkNodes tags all existing nodes,
 * DisplayTree re-tags every node it visits, and PurgeNodes removes whatever is still tagged. The
 * AfterSelect handler reloads check data when flagged before passing the node to ProcessNodeSelect
 * and recording a history entry.
 */
#pragma warning disable IDE1006 // Benennungstile

#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using PRILARIX.RK.Data;
#endregion Using directives

namespace  PRILARIX.RK
{
    /// <summary>
    /// Bestandteil des RK
    /// Funktioneller Bereich: Feststellungen zum Prüfungsobjekt
    /// </summary>
    public partial class Audit : System.Windows.Forms.Form
    {
        #region Prozeduren

        #region Berechnung Prüfungskonten
        /// <summary>
        /// Berechnung der Prüfungskontenwerte für den aktuellen Wertungseinheit-Datensatz
        /// </summary>
        public void CalcSiZuord()
        {
            // Account numbers (type 4) under the displayed WE; the row index i below is the
            // position in this list, not the account's object number.
            int [] KtoGewNr = rkData.rkDaten.GetSiblingList(1, DispObjNr[1], 4);
            for (int i = 0; i < KtoGewNr.Length; i++)
            {
                // Rows are cleared before summing, so repeated calls recompute the totals rather
                // than adding to old ones.
                for (int j = 0; j < rkData.rkDaten.stList.Length; j++)
                {
                    rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoBew[i, j] = 0;
                    rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoIA[i, j] = 0;
                }
                // SiZuordList is read from index 1 through SiZuordAnz inclusive, so entry 0 is
                // never used.
                for (int j = 1; j <= rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordAnz; j++)
                {
                    if (rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[j].ObjNrKto == KtoGewNr[i])
                    {
                        // The assignment's type number picks the column, so each cell sums all
                        // assignments of one type to one account.
                        int ta = rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[j].SiTypeNr;
                        rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoBew[i, ta] += rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[j].ValueBew;
                        rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoIA[i, ta] += rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[j].ValueIA;
                    }
                }
            }
            // Item numbers (type 5) under the displayed WE; as above, row j is the position in
            // this list.
            int[] SiGewNr = rkData.rkDaten.GetSiblingList(1, DispObjNr[1], 5);
            for (int j = 0; j < SiGewNr.Length; j++)
            {
                for (int i = 0; i < rkData.rkDaten.stList.Length; i++)
                {
                    // Free amounts start at the item's full value and have every matching
                    // assignment subtracted. Example: SiZ_SiWert[0,2] = 1000 with two type-2
                    // assignments of ValueBew 300 and 200 gives SiZ_SiFreiBew[0,2] = 500.
                    rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiBew[j, i] = rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert[j, i];
                    // The IA free amount starts from the same SiZ_SiWert as the Bew one. Only the
                    // subtraction below differs, using ValueIA.
                    rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiIA[j, i] = rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert[j, i];
                    for (int k = 1; k <= rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordAnz; k++)
                    {
                        if (
                            rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[k].ObjNrSi == SiGewNr[j] &&
                            rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[k].SiTypeNr == i
                            )
                        {
                            rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiBew[j, i] -= rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[k].ValueBew;
                            rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiIA[j, i] -= rkData.rkDaten.rkWEList[DispObjNr[1]].SiZuordList[k].ValueIA;
                        }
                    }
                }
            }
        }            
        #endregion
        #region Update Sheet

        /// <summary>
        /// Writes the value in the default black colour.
        /// </summary>
        public void EnterTypedVal(DataGridViewCell dgvCell, ColDType ValType, string RawValue)
        {
            EnterTypedVal(dgvCell, ValType, RawValue, false);
        }

        public void EnterTypedVal(DataGridViewCell dgvCell, ColDType ValType, string RawValue, bool UseChangeColor)
        {
            // The colour is set on every call, so a cell written earlier in blue turns black when
            // it is written again without UseChangeColor.
            dgvCell.Style.ForeColor = UseChangeColor ? Color.Blue : Color.Black;
            switch (ValType)
            {
                case ColDType.D:
                    dgvCell.Value = Context.RunContext.String2DateTime(RawValue);
                    break;
                // W and F both hold decimal values. They differ only in the column format that
                // SetTypedColAttributes sets.
                case ColDType.W:
                case ColDType.F:
                    dgvCell.Value = Context.RunContext.String2Decimal(RawValue);
                    break;
                case ColDType.N:
                    dgvCell.Value = Context.RunContext.String2Int(RawValue);
                    break;
                // Any other type stores the raw string unchanged.
                default:
                    dgvCell.Value = RawValue;
                    break;
            }
        }

        /// <summary>
        /// Types not listed here leave the column's value type and style as they are.
        /// </summary>
        public void SetTypedColAttributes(DataGridViewColumn dgvCol, ColDType ColDataType)
        {
            switch (ColDataType)
            {
                case ColDType.N:
                    dgvCol.ValueType = typeof(int);
                    dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    // "N0" shows whole numbers with group separators and no decimals.
                    dgvCol.DefaultCellStyle.Format = "N0";
                    break;
                case ColDType.W:
                    dgvCol.ValueType = typeof(decimal);
                    dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    // "C" shows the decimal as a currency amount in the current culture.
                    dgvCol.DefaultCellStyle.Format = "C";
                    break;
                case ColDType.F:
                    dgvCol.ValueType = typeof(decimal);
                    dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    break;
                // Dates get the short date format "d", and their alignment is not changed.
                case ColDType.D:
                    dgvCol.ValueType = typeof(DateTime);
                    dgvCol.DefaultCellStyle.Format = "d";
                    break;
            }

        }

        /// <summary>
        /// A term that is shorter than two characters, or that starts with neither "C:" nor "V:",
        /// is returned unchanged.
        /// </summary>
        public string CalcPanelEntryValue(string PTerm)
        {
            if (PTerm.Length < 2) return PTerm;
            if ((PTerm.Substring(0, 2) != "C:") && (PTerm.Substring(0, 2) != "V:")) return PTerm;
            string Token = PTerm.Substring(2);
            int ColTerm = 0;
            // Config columns are 1-based, and the loop does not stop at the first hit, so the last
            // column with a matching Token wins. With no match, ColTerm stays 0.
            for (int c = 1; c <= rkData.rkDaten.CfgDataColAnz; c++)
            {
                if (rkData.rkDaten.CfgDataCols[c].Token == Token) ColTerm = c;
            }
            switch (PTerm.Substring(0, 2))
            {
                // "C:" yields the column's display name rather than a value.
                case "C:":
                    return rkData.rkDaten.CfgDataCols[ColTerm].DisplayName;
                case "V:":
                    // For "V:", the column's object type tells which object list and which
                    // displayed object to read from.
                    int colObjType = rkData.rkDaten.CfgDataCols[ColTerm].ObjType;
                    int colGetTerm = 0;
                    // Finds where config column ColTerm sits in that object type's data layout.
                    // Example: if objDataCols[2,3] == 7 for config column 7, the value is
                    // rkObjList[2][DispObjNr[2]].Data[3].
                    for (int col = 1; col <= rkData.rkDaten.objDataColAnz[colObjType]; col++)
                    {
                        if (rkData.rkDaten.objDataCols[colObjType, col] == ColTerm) colGetTerm = col;
                    }
                    // An empty string is returned when the object type does not carry this column.
                    if (colGetTerm == 0) return "";
                    return rkData.rkDaten.rkObjList[colObjType][DispObjNr[colObjType]].Data[colGetTerm];

            }
            return PTerm;

        }
        #endregion

        #region Treeview

        /// <summary>
        /// Anzeige des Prüfobjektestruktur im Treeview
        /// </summary>
        /// <param name="UpdateOnly">True if only the updated objects shall be refreshed, false if the whole tree shall be completely refreshed</param>
        public void DisplayTree(bool UpdateOnly)
        {
            // When there are more than 20 WE, an in-place update is not attempted and the tree is
            // always rebuilt in full.
            if (rkData.rkDaten.rkObjAnz[(int)NodeType.WE] > 20) UpdateOnly = false;
            this.Cursor = Cursors.WaitCursor;
            // Both arrays are 1-based. weUserNr maps a WE to the index of the user whose UserID
            // equals its Zuordnung, with 0 meaning no matching user. userWECount counts the WE per
            // user.
            int[] weUserNr = new int[rkData.rkDaten.rkObjAnz[(int)NodeType.WE] + 1];
            int[] userWECount = new int[AppConfig.AppCfg.AppUserAnz + 1];
            for (int i = 1; i <= rkData.rkDaten.rkObjAnz[(int)NodeType.WE]; i++)
                if (rkData.rkDaten.rkWEList[i].Zuordnung != "")
                    for (int j = 1; j <= AppConfig.AppCfg.AppUserAnz; j++)
                        if (rkData.rkDaten.rkWEList[i].Zuordnung == AppConfig.AppCfg.AppUserList[j].UserID)
                        {
                            weUserNr[i] = j;
                            userWECount[j]++;
                        }
            TreeView tv = treeView1; //Usersliste
            tv.ImageList = imageList1;
            // A full rebuild clears the tree. An update instead tags every node "OLDNODE", so that
            // the nodes not revisited below can be purged at the end.
            if (UpdateOnly == false)
            {
                tv.Nodes.Clear();
            } else
            {
                for (int i = 0; i < tv.Nodes.Count; i++) MarkNodes(tv.Nodes[i]);
            }

            TreeNode[] userNodes = new TreeNode[AppConfig.AppCfg.AppUserAnz + 1];
            OwnNode = "NP#" + AppConfig.AppCfg.CurrentUserNr.ToString();
            // A user gets a top-level node if they have WE assigned or are listed in the current
            // PP's Users.
            for (int i = 1; i <= AppConfig.AppCfg.AppUserAnz; i++)
            {
                // Users is a semicolon list. Wrapping both sides in ";" matches whole entries
                // only, so "ab;cd" matches "cd" but not "c", and case is ignored.
                if (
                    userWECount[i] > 0 ||
                    (";" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Users + ";").IndexOf(";" + AppConfig.AppCfg.AppUserList[i].UserID + ";", StringComparison.OrdinalIgnoreCase) != -1
                )
                {
                    // An existing user node is reused by its key "NP#<index>", and its text is
                    // reset, which also drops the count suffix added on a previous run.
                    if (tv.Nodes.ContainsKey("NP#" + i.ToString()))
                    {
                        userNodes[i] = tv.Nodes["NP#" + i.ToString()];
                        userNodes[i].Text = AppConfig.AppCfg.AppUserList[i].Name;
                    }
                    else
                    {
                        tv.Nodes.Add("NP#" + i.ToString(), AppConfig.AppCfg.AppUserList[i].Name, "cn_usr.ico", "cn_open.ico");
                        userNodes[i] = tv.Nodes["NP#" + i.ToString()];
                    }
                    // The current user's node is tagged "E" and shown in bold, while other users
                    // get "F". Setting the tag also saves the node from purging.
                    userNodes[i].Tag = (i == AppConfig.AppCfg.CurrentUserNr ? "E" : "F");
                    userNodes[i].NodeFont = (i == AppConfig.AppCfg.CurrentUserNr ? new Font(tv.Font, FontStyle.Bold) : tv.Font);
                    // Users not in the PP's Users list appear only because of assigned WE and are
                    // shown in gray.
                    userNodes[i].ForeColor =
                        (";" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Users + ";").IndexOf(";" + AppConfig.AppCfg.AppUserList[i].UserID + ";", StringComparison.OrdinalIgnoreCase) == -1 ? Color.Gray : Color.Black;
                }
            }
            // The four group nodes are reused by key or created with their caption. The keys are
            // fixed, so there is at most one of each.
            TreeNode tndF = tv.Nodes.ContainsKey("NF#0") ? tv.Nodes["NF#0"] : tv.Nodes.Add("NF#0", "Anderen zugeordnete Engagements", "cn_grp.ico", "cn_open.ico");//Zugeordnet Andere
            TreeNode tndN = tv.Nodes.ContainsKey("NN#0") ? tv.Nodes["NN#0"] : tv.Nodes.Add("NN#0", "Nicht zugeordnete Engagements", "cn.ico", "cn_open.ico");//Nicht Zugeordnet
            TreeNode tndA = tv.Nodes.ContainsKey("NA#0") ? tv.Nodes["NA#0"] : tv.Nodes.Add("NA#0", "Alle Engagements", "cn++.ico", "cn_open.ico");//Alle
            TreeNode tndX = tv.Nodes.ContainsKey("NX#0") ? tv.Nodes["NX#0"] : tv.Nodes.Add("NX#0", "Bearbeitung abgeschlossen", "cn_ok.ico", "cn_open.ico");//Planungsphase abgeschlossen
            // Reused group nodes still carry the " (n)" suffix from the last run, so their
            // captions are reset before the new count is appended.
            if (UpdateOnly)
            {
                tndF.Text = "Anderen zugeordnete Engagements";
                tndN.Text = "Nicht zugeordnete Engagements";
                tndA.Text = "Alle Engagements";
                tndX.Text = "Bearbeitung abgeschlossen";
            }
            tndF.Tag = "F";
            tndN.Tag = "N";
            tndA.Tag = "A";
            tndX.Tag = "X";
            TreeNode tndWE = null;
            TreeNode tndKNE = null;
            TreeNode tndPE = null;
            TreeNode tndKTO = null;
            TreeNode tndSI2 = null;
            // The "Alle" group is cleared on every run and refilled with clones of the WE
            // subtrees, so purging never has to handle it.
            tndA.Nodes.Clear();
            for (int weNr = 1; weNr <= rkData.rkDaten.rkObjAnz[(int)NodeType.WE]; weNr++)
            {
                if (rkData.rkDaten.rkWEList[weNr].Deleted) continue;
                // By default a WE is placed under "not assigned". An assignment to a known user
                // moves it under that user, an assignment to anyone else moves it under tndF, and
                // Closed overrides both with tndX.
                TreeNode parentNode = tndN;

                string weIcon = "we.ico";
                // The overdue icon is chosen when WVL parses to a real date that lies before now.
                // An unparseable value (MinValue) keeps the normal icon.
                if (!string.IsNullOrEmpty(rkData.rkDaten.rkWEList[weNr].WVL))
                {
                    DateTime dWVL = Context.RunContext.String2DateTime(rkData.rkDaten.rkWEList[weNr].WVL);
                    if (dWVL != DateTime.MinValue && DateTime.Compare(DateTime.Now, dWVL) > 0) weIcon = "weWVL.ico";
                }
                if (rkData.rkDaten.rkWEList[weNr].Zuordnung != "")
                    parentNode = weUserNr[weNr] == 0 ? tndF : userNodes[weUserNr[weNr]];
                if (rkData.rkDaten.rkWEList[weNr].Closed)
                    parentNode = tndX;
                // Nodes are keyed "<token>#<number>". A WE whose parent changed is not found under
                // its new parent, so it is added there, and its old node is left tagged "OLDNODE"
                // and purged.
                if (parentNode.Nodes.ContainsKey(OBJ.Token[1] + "#" + weNr.ToString()))
                {
                    tndWE = parentNode.Nodes[OBJ.Token[1] + "#" + weNr.ToString()];
                    // Only the text of a reused node is refreshed, so its icon stays as it was
                    // when the node was created.
                    tndWE.Text = OBJ.ShortName[1] + " " + rkData.rkDaten.rkObjList[1][weNr].DisplayName;
                }
                else
                    tndWE = parentNode.Nodes.Add(OBJ.Token[1] + "#" + weNr.ToString(), OBJ.ShortName[1] + " " + rkData.rkDaten.rkObjList[1][weNr].DisplayName, weIcon, weIcon);
                // The WE node takes its group's tag letter, which also keeps it from being purged.
                tndWE.Tag = parentNode.Tag;
                for (int c = 0; c < rkData.rkDaten.rkObjList[(int)NodeType.WE][weNr].cAnz; c++)
                {
                    int kneNr = rkData.rkDaten.rkObjList[(int)NodeType.WE][weNr].cList[c];

                    // With HideKNE set, no KNE nodes are made, and PE nodes hang directly under
                    // the WE node.
                    if (!Context.RunContext.HideKNE)
                    {
                        if (tndWE.Nodes.ContainsKey(OBJ.Token[2] + "#" + kneNr.ToString()))
                        {
                            tndKNE = tndWE.Nodes[OBJ.Token[2] + "#" + kneNr.ToString()];
                            tndKNE.Text = OBJ.ShortName[2] + " " + rkData.rkDaten.rkObjList[2][kneNr].DisplayName;
                        }
                        else
                            tndKNE = tndWE.Nodes.Add(OBJ.Token[2] + "#" + kneNr.ToString(), OBJ.ShortName[2] + " " + rkData.rkDaten.rkObjList[2][kneNr].DisplayName, "kne.ico", "kne.ico");
                        tndKNE.Tag = "";
                        // KNE nodes are shown in gray when UseKNE is off.
                        if (!UseKNE) tndKNE.ForeColor = Color.Gray;
                    }
                    else
                    {
                        tndKNE = tndWE;
                    }
                    for (int k = 0; k < rkData.rkDaten.rkObjList[(int)NodeType.KNE][kneNr].cAnz; k++)
                    {
                        int peNr = rkData.rkDaten.rkObjList[(int)NodeType.KNE][kneNr].cList[k];
                        if (tndKNE.Nodes.ContainsKey(OBJ.Token[3] + "#" + peNr.ToString()))
                        {
                            tndPE = tndKNE.Nodes[OBJ.Token[3] + "#" + peNr.ToString()];
                            tndPE.Text = OBJ.ShortName[3] + " " + rkData.rkDaten.rkObjList[3][peNr].DisplayName;
                        }
                        else
                            tndPE = tndKNE.Nodes.Add(OBJ.Token[3] + "#" + peNr.ToString(), OBJ.ShortName[3] + " " + rkData.rkDaten.rkObjList[3][peNr].DisplayName, "pe.ico", "pe.ico");
                        tndPE.Tag = "";

                        // sortIdx starts as the identity order. When sorting is done, Array.Sort
                        // reorders it together with the keys, so the accounts are visited in key
                        // order.
                        int[] sortIdx = new int[rkData.rkDaten.rkObjList[(int)NodeType.PE][peNr].cAnz];
                        for (int i = 0; i < rkData.rkDaten.rkObjList[(int)NodeType.PE][peNr].cAnz; i++) sortIdx[i] = i;
                        // Sorting happens only when the key column configured for the KNE type has
                        // a numeric data type. Example: names "100", "20", "3" are then listed as
                        // 3, 20, 100 instead of in stored order.
                        if (rkData.rkDaten.IsNumericColDType(rkData.rkDaten.CfgDataCols[rkData.rkDaten.objKeyColNr[(int)NodeType.KNE]].DataType))
                        {
                            decimal[] sortKeys = new decimal[rkData.rkDaten.rkObjList[(int)NodeType.PE][peNr].cAnz];
                            for (int i = 0; i < rkData.rkDaten.rkObjList[(int)NodeType.PE][peNr].cAnz; i++)
                            {
                                int keyKtoNr = rkData.rkDaten.rkObjList[(int)NodeType.PE][peNr].cList[i];
                                sortKeys[i] = Context.RunContext.String2Decimal(rkData.rkDaten.rkObjList[(int)NodeType.KTO][keyKtoNr].Name);
                            };
                            Array.Sort(sortKeys, sortIdx);
                        }
                        //Sortierung der Konten
                        for (int i = 0; i < rkData.rkDaten.rkObjList[(int)NodeType.PE][peNr].cAnz; i++)
                        {
                            int ktoNr = rkData.rkDaten.rkObjList[(int)NodeType.PE][peNr].cList[sortIdx[i]];
                            if (tndPE.Nodes.ContainsKey(OBJ.Token[4] + "#" + ktoNr.ToString()))
                            {
                                tndKTO = tndPE.Nodes[OBJ.Token[4] + "#" + ktoNr.ToString()];
                                // Account nodes show Name, whereas the other levels show
                                // DisplayName.
                                tndKTO.Text = OBJ.ShortName[4] + " " + rkData.rkDaten.rkObjList[4][ktoNr].Name;
                            }
                            else
                                tndKTO = tndPE.Nodes.Add(OBJ.Token[4] + "#" + ktoNr.ToString(), OBJ.ShortName[4] + " " + rkData.rkDaten.rkObjList[4][ktoNr].Name, "kto.ico", "kto.ico");
                            tndKTO.Tag = "";
                            // With HideSI set, no SI nodes are built, either under accounts or
                            // directly under the PE.
                            if (!Context.RunContext.HideSI)
                            {
                                for (int j = 0; j < rkData.rkDaten.rkObjList[(int)NodeType.KTO][ktoNr].siAnz; j++)
                                {
                                    int siNr = rkData.rkDaten.rkObjList[(int)NodeType.KTO][ktoNr].siList[j];
                                    if (tndKTO.Nodes.ContainsKey(OBJ.Token[5] + "#" + siNr.ToString()))
                                    {
                                        tndSI2 = tndKTO.Nodes[OBJ.Token[5] + "#" + siNr.ToString()];
                                        tndSI2.Text = OBJ.ShortName[5] + " " + rkData.rkDaten.rkObjList[5][siNr].DisplayName;
                                    }
                                    else
                                        tndSI2 = tndKTO.Nodes.Add(OBJ.Token[5] + "#" + siNr.ToString(), OBJ.ShortName[5] + " " + rkData.rkDaten.rkObjList[5][siNr].DisplayName, "si.ico", "si.ico");
                                    tndSI2.Tag = "";
                                }
                            }
                        }
                        // SI attached directly to the PE are added after the PE's accounts.
                        if (!Context.RunContext.HideSI)
                        {
                            for (int i = 0; i < rkData.rkDaten.rkObjList[(int)NodeType.PE][peNr].siAnz; i++)
                            {
                                int siNr = rkData.rkDaten.rkObjList[(int)NodeType.PE][peNr].siList[i];
                                if (tndPE.Nodes.ContainsKey(OBJ.Token[5] + "#" + siNr.ToString()))
                                {
                                    tndSI2 = tndPE.Nodes[OBJ.Token[5] + "#" + siNr.ToString()];
                                    tndSI2.Text = OBJ.ShortName[5] + " " + rkData.rkDaten.rkObjList[5][siNr].DisplayName;
                                }
                                else
                                    tndSI2 = tndPE.Nodes.Add(OBJ.Token[5] + "#" + siNr.ToString(), OBJ.ShortName[5] + " " + rkData.rkDaten.rkObjList[5][siNr].DisplayName, "si.ico", "si.ico");
                                tndSI2.Tag = "";
                            }
                        }
                    };
                };
                // The clone is taken after the WE subtree is complete, so the "Alle" copy includes
                // every child built above.
                tndA.Nodes.Add((TreeNode)tndWE.Clone());
            };
            try
            {
                // Each top-level caption gets the count of its direct children appended, for
                // example "Alle Engagements (12)". UpdateTreeNodeCount relies on this " (" suffix.
                foreach (TreeNode ndeLoop in tv.Nodes)
                {
                    ndeLoop.Text = ndeLoop.Text + " (" + ndeLoop.Nodes.Count.ToString() + ")";
                };
            }
            catch
            {
            }

            try
            {
                if (UpdateOnly)
                {
                    // Purging runs backward so that removing a node does not shift the indices
                    // still to be visited.
                    for (int i = tv.Nodes.Count - 1; i >= 0; i--) PurgeNodes(tv.Nodes[i]);
                }
                else
                {
                    // After a full rebuild, the current user's node is expanded and selected if it
                    // exists, otherwise "Alle" is selected. Setting SelectedNode raises
                    // AfterSelect.
                    if (tv.Nodes.ContainsKey(OwnNode))
                    {
                        tv.Nodes[OwnNode].Expand();
                        tv.SelectedNode = tv.Nodes[OwnNode];
                    }
                    else
                        tv.SelectedNode = tndA;
                }
            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(Context.RunContext.OpenNode))
            {
                // Find matches node keys across the whole tree, and the first match is expanded
                // and selected.
                TreeNode[] tna = tv.Nodes.Find(Context.RunContext.OpenNode, true);
                if (tna.Length > 0)
                {
                    tna[0].Expand();
                    tv.SelectedNode = tna[0];
                    // OpenNode is cleared only when a match was found, so a key not yet in the
                    // tree is tried again on the next call.
                    Context.RunContext.OpenNode = "";
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Marks existing nodes as old (Update-mode) 
        /// </summary>
        /// <param name="tn">Starting node for the marking process</param>
        private void MarkNodes(TreeNode tn)
        {
            // Every node in the subtree is overwritten. DisplayTree then sets a new tag on each
            // node it reaches, and any node left with this tag is removed by PurgeNodes.
            tn.Tag = "OLDNODE";
            for (int i = 0; i < tn.Nodes.Count; i++) MarkNodes(tn.Nodes[i]);
        }

        /// <summary>
        /// Deletes obsolete nodes (Update-mode)
        /// Due to the previous marking of existing nodes, the tag will keep the node as the recent one.
        /// After calling this function, only obsolete nodes will be removed, all remaining nodes will be maintained.
        /// </summary>
        /// <param name="tn">Starting node for the purging process</param>
        private void PurgeNodes(TreeNode tn)
        {
            // A tagged node is removed along with its whole subtree. Untagged nodes are kept and
            // their children are checked, going backward so removals do not shift pending indices.
            if (tn.Tag.ToString() == "OLDNODE")
            {
                tn.Remove();
            }
            else
            {
                for (int i = tn.Nodes.Count - 1; i >= 0; i--) PurgeNodes(tn.Nodes[i]);
            }
        }

        public void UpdateTreeNodeCount(TreeView tv)
        {
            // The count DisplayTree appends to each top-level caption is written anew.
            foreach (TreeNode n in tv.Nodes)
            {
                // The last " (" is taken to be the count suffix. Example: "Alle Engagements (12)"
                // with 13 children becomes "Alle Engagements (13)". Captions without " (" are left
                // as they are.
                int p = n.Text.LastIndexOf(" (");
                if (p != -1) n.Text = n.Text.Substring(0, p) + " (" + n.Nodes.Count.ToString() + ")";
            }
        }


        #endregion

        #endregion

        #region Ereignisprozeduren

        /// <summary>
        /// Treeview Node selected, process needed calculations and recalls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // While SetNodeInProgress is set, selection changes are ignored entirely, with no
            // reload, processing or history entry.
            if (!SetNodeInProgress)
            {
                System.Diagnostics.Debug.Print("Clicked: " + e.Node.Name + " Tag: "+(e.Node.Tag == null ? "" : e.Node.Tag.ToString()));
                // SuspendSync is reset on every handled selection.
                SuspendSync = false;
                // Pending check data is reloaded and the flag cleared before ProcessNodeSelect, so
                // the node is processed against current data.
                if(Context.RunContext.ppFeststellungenChanged)
                {
                    System.Diagnostics.Debug.Print("Process ppFeststellungenUpdate");
                    rkData.rkDaten.LoadChkData();
                    Context.RunContext.ppFeststellungenChanged = false;
                }
                ProcessNodeSelect(e.Node);
                // The history entry is recorded only after the node has been processed.
                RegisterHistoryEntry();
            }
        }
        #endregion
    }
}
