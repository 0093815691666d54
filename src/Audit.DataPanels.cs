/*
 * Fills the audit form's data panels from the current audit record and its related objects.
 * FillPanel looks up the panel's Tag token in the configured audit panel list and writes computed
 * text into the panel's tagged controls. It then runs panel-specific setup: lock-driven editing
 * for the overall texts, the general record fields, the two assignment grids, or the sub-object
 * grid through FillSO. The assignment panel chains Fill_SIZ_KTO, Fill_SIZ_SI and CalcSiZuord,
 * which share decimal arrays on rkDaten.rkWEList[DispObjNr[1]], indexed by grid row and stList
 * entry. SuspendSync and InitInProgress are raised while values are assigned in code, and
 * SuspendSync stays raised after the GESAMT, ALLG and SIZUORD cases.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;
using TXTextControl.RapidSpell;

using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.AppConfig;
using static PRILARIX.RK.Data.rkData;
using PRILARIX.RK.Context;

namespace PRILARIX.RK
{
    public partial class Audit : Form
    {
        // Allgemein

        public void FillPanel(Panel Pnl)
        {
            // lw is the displayed record index on object level 1; every rkWEList and rkObjList[1]
            // lookup in the ALLG case uses it.
            int lw = DispObjNr[1];
            string panelToken = Pnl.Tag.ToString();
            int tabNr = 0;
            // The panel list is 1-based up to AuditPanelAnz. If several entries share the token,
            // the last match wins, and tabNr 0 means the panel is not configured, so nothing is
            // filled.
            for (int t = 1; t <= AppCfg.AuditPanelAnz; t++)
                if (AppCfg.AuditPanelList[t].Token == panelToken) tabNr = t;
            if (tabNr == 0) return;

            // Only direct children of the panel are visited, so controls inside nested containers
            // are not reached.
            foreach (Control ct in Pnl.Controls)
            {
                // Controls without a Tag are skipped. A Tag that matches several entries ends up
                // with the text of the last matching entry.
                string Tag = (ct.Tag == null) ? "" : ct.Tag.ToString();
                if (Tag != "")
                    for (int k = 0; k < AppCfg.AuditPanelList[tabNr].EntryAnz; k++)
                        if (Tag == AppCfg.AuditPanelList[tabNr].EntryTag[k])
                        {
                            string res = ""; 
                            // The entry value is a '|'-separated list of parts with empty parts
                            // dropped, and each part's computed value is appended in order: "A||B"
                            // gives CalcPanelEntryValue("A") followed by CalcPanelEntryValue("B").
                            string[] sList = AppCfg.AuditPanelList[tabNr].EntryVal[k].Split(new string[] { "|"}, StringSplitOptions.RemoveEmptyEntries);
                            for (int l = 0; l < sList.Length; l++)
                                res += CalcPanelEntryValue(sList[l]);
                            ct.Text = res;
                        }
            }
            // Cleared for panels without special handling. The SO and default cases leave it
            // false, while the other cases set it again and leave it set on return.
            this.SuspendSync = false;
            switch (panelToken)
            {
                case "GESAMT":
                    this.SuspendSync = true;
                    this.InitInProgress = true;
                    // The lock is requested before ATextLockState is read below. Editing is
                    // enabled only for state 1, and any other non-zero state adds the holder's
                    // name and start time to the heading.
                    rkDaten.ppList[rkDaten.CurrentPP].GetATextLock();
                    // GPanelNr 0 keeps the fixed heading; otherwise the ButtonHint of that
                    // configured panel is shown.
                    labelGesamt.Text = (GPanelNr == 0) ? "Texte zur Gesamtprüfung" : AppCfg.AuditPanelList[GPanelNr].ButtonHint;
                    if (rkDaten.ppList[rkDaten.CurrentPP].ATextLockState != 0) labelGesamt.Text += " (in Bearbeitung durch '" + rkDaten.ppList[rkDaten.CurrentPP].ATextLockUserName + "' seit " + rkDaten.ppList[rkDaten.CurrentPP].ATextLockDate + ")";
                    linkLabelLock.Text = (rkDaten.ppList[rkDaten.CurrentPP].ATextLockState == 1) ? "Bearbeitungsende" : "Bearbeiten";
                    toolTip1.SetToolTip(linkLabelLock, (rkDaten.ppList[rkDaten.CurrentPP].ATextLockState == 1) ? "Bearbeitung beenden (und für andere wieder freigeben)" : "Bearbeitung freischalten (und für andere sperren)");
                    this.textControl2.EditMode = (rkDaten.ppList[rkDaten.CurrentPP].ATextLockState == 1) ? TXTextControl.EditMode.Edit : TXTextControl.EditMode.ReadOnly;
                    this.dataGridViewG.ReadOnly = !(rkDaten.ppList[rkDaten.CurrentPP].ATextLockState == 1);
                    // Button bar, toolbar and reset button are all enabled or disabled together by
                    // the same lock check.
                    buttonBar2.Enabled = toolStrip3.Enabled = tsbAllResetStd.Enabled = (rkDaten.ppList[rkDaten.CurrentPP].ATextLockState == 1);
                    // Setting standard texts needs both the SETSTDTXT permission and the held
                    // lock.
                    tsbAllSetStd.Enabled = AppCfg.CheckPerm("SETSTDTXT") && (rkDaten.ppList[rkDaten.CurrentPP].ATextLockState == 1);
                    // Text data is loaded before UpdateAText and before the icon loop reads AText.
                    rkDaten.LoadAllTxtData();
                    this.UpdateAText();
                    for (int k = 0; k < toolStripAllTxt.Items.Count; k++)
                    {
                        ToolStripItem tsc = toolStripAllTxt.Items[k];
                        if (tsc.Tag != null && tsc.Tag.ToString().StartsWith("GTEXT#"))
                        {
                            // A tag such as "GTEXT#3" gives index 3 into AText; text that is empty
                            // once its formatting is stripped gets the empty-text icon.
                            int p = tsc.Tag.ToString().Substring(6).String2Int();
                            string img = GetUnformattedText(rkDaten.ppList[rkDaten.CurrentPP].AText[p]) == "" ? "ChkTxtMT.ico" : "ChkTxt.ico";
                            tsc.Image = imageList1.Images[img];
                        }
                    }
                    // The empty-token check runs before each item, so GTEXT#/GLIST# items are
                    // clicked in toolbar order, and if a click sets GesamtRubrikSelToken the later
                    // items are not clicked.
                    for (int k = 0; k < toolStripAllTxt.Items.Count; k++)
                        if (String.IsNullOrEmpty(GesamtRubrikSelToken))
                        {
                            ToolStripItem tsc = toolStripAllTxt.Items[k];
                            if (tsc.Tag != null && (tsc.Tag.ToString().StartsWith("GTEXT#") || tsc.Tag.ToString().StartsWith("GLIST#"))) tsbAllTxtDynamic_Click(tsc, null);
                        }
                    this.InitInProgress = false;
                    break;
                case "ALLG":
                    this.SuspendSync = true;
                    ComboBox cbx = this.comboBoxlfdNr;
                    DateTimePicker dt1 = this.dateTimePickerEFP;
                    DateTimePicker dt2 = this.dateTimePickerWVL;
                    // In ALLG, editability of the general fields follows AllowEditObject.
                    this.textBoxZ.Enabled = comboBoxZAuditor.Enabled = this.AllowEditObject;
                    dt2.Enabled = dt1.Enabled = cbx.Enabled = this.AllowEditObject;
                    // Each risk combo is usable only when its SettingsList entry (indexes 0 to 2)
                    // is non-empty, and even then only with edit rights.
                    comboBoxRisiko1.Enabled = (!String.IsNullOrEmpty(rkDaten.ppList[rkDaten.CurrentPP].SettingsList[0])) ? this.AllowEditObject : false;
                    comboBoxRisiko2.Enabled = (!String.IsNullOrEmpty(rkDaten.ppList[rkDaten.CurrentPP].SettingsList[1])) ? this.AllowEditObject : false;
                    comboBoxRisiko3.Enabled = (!String.IsNullOrEmpty(rkDaten.ppList[rkDaten.CurrentPP].SettingsList[2])) ? this.AllowEditObject : false;
                    this.buttonBar1.Enabled = toolStrip2.Enabled = this.AllowEditObject;
                    // The QS field needs the EDITQS permission in addition to edit rights.
                    this.textBoxQS.Enabled = AppCfg.CheckPerm("EDITQS") && this.AllowEditObject;
                    this.textControl1.EditMode = (AllowEditObject) ? TXTextControl.EditMode.Edit : TXTextControl.EditMode.ReadOnly;
                    // InitInProgress is set only from here on, while stored values are assigned to
                    // the controls, and cleared at the end of the case.
                    this.InitInProgress = true;
                    // A stored class at or beyond the item count becomes -1, which clears the
                    // selection; class 5 with 4 items gives -1.
                    comboBoxRisiko1.SelectedIndex = (rkDaten.rkWEList[lw].RisikoKlasse < comboBoxRisiko1.Items.Count) ? rkDaten.rkWEList[lw].RisikoKlasse : -1;
                    comboBoxRisiko2.SelectedIndex = (rkDaten.rkWEList[lw].RisikoKlasse2 < comboBoxRisiko2.Items.Count) ? rkDaten.rkWEList[lw].RisikoKlasse2 : -1;
                    comboBoxRisiko3.SelectedIndex = (rkDaten.rkWEList[lw].RisikoKlasse3 < comboBoxRisiko3.Items.Count) ? rkDaten.rkWEList[lw].RisikoKlasse3 : -1;
                    #region BegDatum
                    try
                    {
                        // An empty date shows today, and if the assignment throws, the catch also
                        // shows today. Checked then marks whether a date is actually stored.
                        this.dateTimePickerEFP.Value = (String.IsNullOrEmpty(rkDaten.rkWEList[lw].DatumEP)) ? DateTime.Now : rkDaten.rkWEList[lw].DatumEP.String2DateTime();
                    }
                    catch
                    {
                        this.dateTimePickerEFP.Value = DateTime.Now;
                    }
                    this.dateTimePickerEFP.Checked = !String.IsNullOrEmpty(rkDaten.rkWEList[lw].DatumEP);
                    #endregion BegDatum
                    #region Termin
                    try
                    {
                        this.dateTimePickerWVL.Value = (String.IsNullOrEmpty(rkDaten.rkWEList[lw].WVL)) ? DateTime.Now : rkDaten.rkWEList[lw].WVL.String2DateTime();
                    }
                    catch
                    {
                        this.dateTimePickerWVL.Value = DateTime.Now;
                    }
                    this.dateTimePickerWVL.Checked = !String.IsNullOrEmpty(rkDaten.rkWEList[lw].WVL);
                    // Reset to the EFP label's color first, so a red mark from a previous record
                    // does not stay.
                    labelWVL.BackColor = labelEFP.BackColor;
                    if (!String.IsNullOrEmpty(rkDaten.rkWEList[lw].WVL))
                    {
                        DateTime DT = rkDaten.rkWEList[lw].WVL.String2DateTime();
                        // The follow-up label turns red only when the parsed date lies in the
                        // past; a MinValue result is excluded.
                        if (DT != DateTime.MinValue && DateTime.Compare(DateTime.Now, DT) > 0) this.labelWVL.BackColor = Color.Red;
                    }
                    #endregion Termin
                    this.comboBoxlfdNr.Text = rkDaten.rkWEList[lw].lfdNr;
                    this.textBoxZ.Text = rkDaten.rkWEList[lw].ZustSachB;
                    this.textBoxQS.Text = rkDaten.rkWEList[lw].QS;
                    this.comboBoxZAuditor.Text = rkDaten.rkWEList[lw].ZAuditor;
                    this.comboBoxZAuditor.Items.Clear();
                    try
                    {
                        // Users is ';'-separated, and wrapping both sides in ';' matches whole IDs
                        // only: "7;12" becomes ";7;12;", which contains ";12;" but not ";1;". Any
                        // exception ends the loop silently, leaving the names added so far.
                        for (int z = 1; z <= AppCfg.AppUserAnz; z++)
                            if ((";" + rkDaten.ppList[rkDaten.CurrentPP].Users + ";").IndexOf(";" + AppCfg.AppUserList[z].UserID + ";") != -1) comboBoxZAuditor.Items.Add(AppCfg.AppUserList[z].Name);
                    }
                    catch {; }

                    // The last-audit labels appear only when ppNrLastAudit is non-zero, and their
                    // values come from the configured columns of the level-1 object.
                    labelLastAuditID.Visible = labelLastAuditDate.Visible = labelLAID.Visible = labelLA.Visible = (rkDaten.rkWEList[lw].ppNrLastAudit != 0);
                    if (rkDaten.rkWEList[lw].ppNrLastAudit != 0)
                    {
                        labelLastAuditDate.Text = rkDaten.rkObjList[1][lw].Data[rkDaten.LastAuditColNr];
                        labelLastAuditID.Text = rkDaten.rkObjList[1][lw].Data[rkDaten.LastAuditIDColNr];
                    }
                    // The text array and undo lists are created on first use, one slot per topic
                    // in BTextTopicList, before UpdateBText reads them.
                    if (rkDaten.rkWEList[lw].BText == null) rkDaten.rkWEList[lw].BText = new string[BTextTopicList.Length];
                    if (rkDaten.rkWEList[lw].BTextUndo == null)
                    {
                        rkDaten.rkWEList[lw].BTextUndo = new List<string>[BTextTopicList.Length];
                        for (int k = 0; k < BTextTopicList.Length; k++) rkDaten.rkWEList[lw].BTextUndo[k] = new List<string>();
                    }
                    UpdateBText();
                    for (int k = 0; k < toolStripTxt.Items.Count; k++)
                    {
                        ToolStripItem tsc = toolStripTxt.Items[k];
                        if (tsc.Tag != null)
                        {
                            int p = tsc.Tag.ToString().String2Int();
                            // Index 0 is accepted only when the tag is literally "0", so other
                            // tags that convert to 0 are skipped.
                            if ((p > 0) || (tsc.Tag.ToString() == "0"))
                            {
                                string img = GetUnformattedText(rkDaten.rkWEList[DispObjNr[1]].BText[p]) == "" ? "ChkTxtMT.ico" : "ChkTxt.ico";
                                tsc.Image = imageList1.Images[img];
                            }
                        }
                    }
                    this.InitInProgress = false;
                    break;
                case "SIZUORD":
                    this.SuspendSync = true;
                    DataGridView dv = dataGridViewSIZ_KTO;
                    // Each grid gets its own named column set before it is filled.
                    DisplayColSet(dv, "SIZUORDKTO");
                    DataGridView dv2 = dataGridViewSIZ_SI;
                    DisplayColSet(dv2, "SIZUORDSI");
                    this.tsbAddSi.Enabled = this.AllowEditObject;
                    dv.ReadOnly = dv2.ReadOnly = !this.AllowEditObject;
                    // Both grids are filled, CalcSiZuord recomputes the assignment, and both are
                    // filled again to show the new array values. On the second pass Fill_SIZ_SI
                    // keeps SiZ_SiWert because the arrays already match.
                    Fill_SIZ_KTO();
                    Fill_SIZ_SI();
                    CalcSiZuord();
                    Fill_SIZ_KTO();
                    Fill_SIZ_SI();
                    break;
                case "SO":
                    // SO fills its grid with SuspendSync left false.
                    FillSO();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Lists the displayed record's sub-objects in dataGridViewSO, one row per soList entry,
        /// converting data columns by their configured type.
        /// </summary>
        public void FillSO()
        {
            int lw = DispObjNr[1];
            // Falls back to Name when no DisplayName is set.
            string OName = (String.IsNullOrEmpty(rkData.rkDaten.rkObjList[1][lw].DisplayName)) ? rkData.rkDaten.rkObjList[1][lw].Name : rkData.rkDaten.rkObjList[1][lw].DisplayName;
            tslSO.Text = labelObjList.Text = rkData.rkDaten.soNamePL + " für " + OBJ.ShortName[1] + " " + OName;
            DataGridView dv = dataGridViewSO;
            // The column set token is "OBJ" plus TokenSO; columns are then read from
            // ColSetList[ColSetNr].
            DisplayColSet(dv, "OBJ" + OBJ.TokenSO);
            dv.Rows.Clear();
            int row = 0;
            for (int u = 0; u < rkDaten.rkWEList[DispObjNr[1]].soList.Count; u++)
            {
                dv.Rows.Add(1);
                // Row tag "SO#<record>#<entry>", e.g. "SO#4#0" for the first sub-object of record
                // 4.
                dv.Rows[row].Tag = "SO#" + lw.ToString() + "#" + u.ToString();
                for (int col = 0; col < AppCfg.ColSetList[ColSetNr].ColAnz; col++)
                {
                    string nm = AppCfg.ColSetList[ColSetNr].ColList[col].Name;
                    if (nm == "CNAME") dv.Rows[row].Cells[nm].Value = rkDaten.rkWEList[DispObjNr[1]].soList[u].Name;
                    if (nm == "CDNAME") dv.Rows[row].Cells[nm].Value = rkDaten.rkWEList[DispObjNr[1]].soList[u].DisplayName;
                    if (nm.StartsWith("CDATA"))
                    {
                        // "CDATA2" gives index 2 into the sub-object data and soCols_CfgColNr;
                        // indexes outside that array leave the cell empty.
                        int uCol = nm.Substring(5).String2Int();
                        if (uCol >= 0 && uCol < rkData.rkDaten.soCols_CfgColNr.Length)
                        {
                            string val = rkDaten.rkWEList[DispObjNr[1]].soList[u].Data[uCol];
                            int cN = rkData.rkDaten.soCols_CfgColNr[uCol];
                            // Type N becomes an int, W and F become decimals, D becomes a date (an
                            // empty value leaves the cell blank), and any other type stays a
                            // string.
                            switch (rkData.rkDaten.CfgDataCols[cN].DataType)
                            {
                                case ColDType.N:
                                    dv.Rows[row].Cells[nm].Value = val.String2Int();
                                    break;
                                case ColDType.W:
                                case ColDType.F:
                                    dv.Rows[row].Cells[nm].Value = val.String2Decimal();
                                    break;
                                case ColDType.D:
                                    if (val != "") dv.Rows[row].Cells[nm].Value = val.String2DateTime();
                                    break;
                                default:
                                    dv.Rows[row].Cells[nm].Value = val;
                                    break;
                            }
                        }
                    }
                }
                row++;
            }
            // The selection handler is called directly with null sender and args to refresh the
            // display for the current row.
            if (dv.Rows.Count > 0) dataGridViewSO_SelectionChanged(null, null);
        }

        #region SiZ Zuordung

        /// <summary>
        /// Builds the account grid: one row per type-4 sibling of the displayed record, with
        /// account columns, per-stList share columns, unassigned remainders and a bold sum row.
        /// </summary>
        public void Fill_SIZ_KTO()
        {
            DataGridView dv = dataGridViewSIZ_KTO;
            dv.Rows.Clear();
            // The returned numbers are used as indexes into rkObjList[4].
            int[] ktoList = rkData.rkDaten.GetSiblingList(1, DispObjNr[1], 4);
            // The account share arrays are sized as accounts x stList, and sized anew when the
            // account count changes; CalcSiZuord fills them from the assignment list.
            if (rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoBew == null || rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoBew.GetUpperBound(0) != ktoList.Length - 1)
            {
                rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoBew = new decimal[ktoList.Length, rkData.rkDaten.stList.Length];
                rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoIA = new decimal[ktoList.Length, rkData.rkDaten.stList.Length];
            }
            if (ktoList.Length > 0)
            {
                dv.Rows.Clear();
                dv.Rows.Add(ktoList.Length);
                for (int u = 0; u < ktoList.Length; u++)
                {
                    // Row tag "OBJ#4#<object index>#<row>", e.g. "OBJ#4#17#0" for the first
                    // account.
                    dv.Rows[u].Tag = "OBJ#" + 4.ToString() + "#" + ktoList[u].ToString() +"#"+ u.ToString();
                    // The running number shown in the grid is 1-based.
                    dv.Rows[u].Cells["CKTOLFDNR"].Value = u + 1;
                    for (int k = 0; k < rkData.rkDaten.KtoCfgColNr.Length; k++)
                    {
                        // A value counts as edited when the current Data entry differs from the
                        // iData entry in the same column.
                        bool IsEdit = rkData.rkDaten.rkObjList[4][ktoList[u]].Data[rkData.rkDaten.KtoObjColNr[k]] != rkData.rkDaten.rkObjList[4][ktoList[u]].iData[rkData.rkDaten.KtoObjColNr[k]];
                        EnterTypedVal(dv.Rows[u].Cells["CKTO" + k.ToString()], rkData.rkDaten.CfgDataCols[rkData.rkDaten.KtoCfgColNr[k]].DataType, rkData.rkDaten.rkObjList[4][ktoList[u]].Data[rkData.rkDaten.KtoObjColNr[k]], IsEdit);
                    }
                    for (int k = 0; k < rkData.rkDaten.stList.Length; k++)
                    {
                        // Column k shows the shares assigned to stList entry k for this account
                        // row.
                        dv.Rows[u].Cells["CSITBEW" + k.ToString()].Value = rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoBew[u, k];
                        dv.Rows[u].Cells["CSITIA" + k.ToString()].Value = rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoIA[u, k];
                    }
                    // Remainder = account value minus all shares; Bew 1000 with shares 300 and 200
                    // leaves 500, and IA is handled the same way.
                    decimal BewBlanko = rkData.rkDaten.rkObjList[4][ktoList[u]].Data[rkData.rkDaten.KtoBew_ObjColNr].String2Decimal();
                    decimal IABlanko = rkData.rkDaten.rkObjList[4][ktoList[u]].Data[rkData.rkDaten.KtoIA_ObjColNr].String2Decimal();
                    // Object column numbers are mapped to config columns to get the data type used
                    // to show the remainders.
                    int CN1 = rkData.rkDaten.objDataCols[4, rkData.rkDaten.KtoBew_ObjColNr];
                    int CN2 = rkData.rkDaten.objDataCols[4, rkData.rkDaten.KtoIA_ObjColNr];
                    for (int k = 0; k < rkData.rkDaten.stList.Length; k++)
                    {
                        BewBlanko -= rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoBew[u, k];
                        IABlanko -= rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_KtoIA[u, k];
                    }
                    EnterTypedVal(dv.Rows[u].Cells["CSITBEWBLANKO"], rkData.rkDaten.CfgDataCols[CN1].DataType, BewBlanko.ToString());
                    EnterTypedVal(dv.Rows[u].Cells["CSITIABLANKO"], rkData.rkDaten.CfgDataCols[CN2].DataType, IABlanko.ToString());
                }
            }
            // The sum row is added even with no accounts, so the grid always has a last row that
            // Fill_SIZ_KTO_SUM can treat as the total.
            dv.Rows.Add(1);
            int row = dv.Rows.Count - 1;
            dv.Rows[row].Tag = "SUM#" + 4.ToString();
            dv.Rows[row].DefaultCellStyle.Font = new Font(dv.DefaultCellStyle.Font, FontStyle.Bold);
            Fill_SIZ_KTO_SUM();
        }
        /// <summary>
        /// Totals every column from index 1 whose name starts with "CSIT", over all rows except the
        /// last, into the last row. The sum row must therefore be last, and every data cell in
        /// those columns needs a non-null value.
        /// </summary>
        public void Fill_SIZ_KTO_SUM()
        {
            DataGridView dv = dataGridViewSIZ_KTO;
            int ér = dv.Rows.Count - 1;
            for (int k = 1; k < dv.Columns.Count; k++)
                if (dv.Columns[k].Name.StartsWith("CSIT"))
                {
                    decimal val = 0;
                    for (int l = 0; l < dv.Rows.Count - 1; l++)
                        val += dv.Rows[l].Cells[k].Value.ToString().String2Decimal();
                    dv.Rows[ér].Cells[k].Value = val;
                }
        }
        /// <summary>
        /// Builds the security grid: one row per type-5 sibling, with object columns, per-stList
        /// values and free amounts from CalcSiZuord.
        /// </summary>
        public void Fill_SIZ_SI()
        {
            DataGridView dv = dataGridViewSIZ_SI;
            dv.Rows.Clear();
            // siCnt becomes non-zero only when the arrays are reallocated below. Only then is
            // SiZ_SiWert seeded from the defaults; otherwise the existing values are kept.
            int siCnt = 0;
            int[] siList = rkData.rkDaten.GetSiblingList(1, DispObjNr[1], 5);
            // All four arrays are recreated together when they are missing or the security count
            // changed.
            if (rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert == null || (rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert.GetUpperBound(0) != siList.Length - 1))
            {
                siCnt = siList.Length;
                rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiDefault = new decimal[siList.Length, rkData.rkDaten.stList.Length];
                rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert = new decimal[siList.Length, rkData.rkDaten.stList.Length];
                rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiBew = new decimal[siList.Length, rkData.rkDaten.stList.Length];
                rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiIA = new decimal[siList.Length, rkData.rkDaten.stList.Length];
            }
            if (siList.Length > 0)
            {
                // The three optional columns are filled only when their object column number is
                // non-zero.
                int CN1 = rkData.rkDaten.objDataCols[5, rkData.rkDaten.SiVL_ObjColNr];
                int CN2 = rkData.rkDaten.objDataCols[5, rkData.rkDaten.SiNom_ObjColNr];
                int CN3 = rkData.rkDaten.objDataCols[5, rkData.rkDaten.SiBLW_ObjColNr];
                dv.Rows.Add(siList.Length);
                for (int u = 0; u < siList.Length; u++)
                {
                    dv.Rows[u].Tag = "OBJ#" + 5.ToString() + "#" + siList[u].ToString() + "#" + u.ToString();
                    if (rkData.rkDaten.SiVL_ObjColNr != 0) EnterTypedVal(dv.Rows[u].Cells["CSIVL"], rkData.rkDaten.CfgDataCols[CN1].DataType, rkData.rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.SiVL_ObjColNr], rkData.rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.SiVL_ObjColNr] != rkData.rkDaten.rkObjList[5][siList[u]].iData[rkData.rkDaten.SiVL_ObjColNr]);
                    if (rkData.rkDaten.SiNom_ObjColNr != 0) EnterTypedVal(dv.Rows[u].Cells["CSINOM"], rkData.rkDaten.CfgDataCols[CN2].DataType, rkData.rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.SiNom_ObjColNr], rkData.rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.SiNom_ObjColNr] != rkData.rkDaten.rkObjList[5][siList[u]].iData[rkData.rkDaten.SiNom_ObjColNr]);
                    if (rkData.rkDaten.SiBLW_ObjColNr != 0) EnterTypedVal(dv.Rows[u].Cells["CSIBLW"], rkData.rkDaten.CfgDataCols[CN3].DataType, rkData.rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.SiBLW_ObjColNr], rkData.rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.SiBLW_ObjColNr] != rkData.rkDaten.rkObjList[5][siList[u]].iData[rkData.rkDaten.SiBLW_ObjColNr]);
                    for (int k = 0; k < rkData.rkDaten.SiCfgColNr.Length; k++) EnterTypedVal(dv.Rows[u].Cells["CSI" + k.ToString()], rkData.rkDaten.CfgDataCols[rkData.rkDaten.SiCfgColNr[k]].DataType, rkData.rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.SiObjColNr[k]], rkData.rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.SiObjColNr[k]] != rkData.rkDaten.rkObjList[5][siList[u]].iData[rkData.rkDaten.SiObjColNr[k]]);
                    for (int k = 0; k < rkData.rkDaten.stList.Length; k++)
                    {
                        // The default comes from the stDefaultList[k] expression evaluated for
                        // this security, and is also written back as text into the object's
                        // stObjColNr[k] column.
                        rkDaten.rkWEList[DispObjNr[1]].SiZ_SiDefault[u, k] = rkData.rkDaten.CalcColumnValue(rkData.rkDaten.stDefaultList[k], 5, siList[u]).String2Decimal();
                        rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.stObjColNr[k]] = rkDaten.rkWEList[DispObjNr[1]].SiZ_SiDefault[u, k].ToString();
                        if (siCnt > 0) rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert[u, k] = rkDaten.rkWEList[DispObjNr[1]].SiZ_SiDefault[u, k];
                        dv.Rows[u].Cells["CSIT" + k.ToString()].Value = rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiWert[u, k];
                        // Shown in blue when the default just written differs from the iData
                        // value.
                        bool IsEdit = rkDaten.rkObjList[5][siList[u]].Data[rkData.rkDaten.stObjColNr[k]] != rkDaten.rkObjList[5][siList[u]].iData[rkData.rkDaten.stObjColNr[k]];
                        dv.Rows[u].Cells["CSIT" + k.ToString()].Style.ForeColor = (IsEdit) ? Color.Blue : Color.Black;
                    }
                    // Runs once per row, after that row's values are set and before its free
                    // column is written.
                    CalcSiZuord();
                    for (int k = 0; k < rkData.rkDaten.stList.Length; k++)
                    {
                        // Free amounts are shown as "Bew/IA", e.g. "250/100".
                        dv.Rows[u].Cells["CSITFREI" + k.ToString()].Value = rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiBew[u, k].ToString() +"/"+ rkData.rkDaten.rkWEList[DispObjNr[1]].SiZ_SiFreiIA[u, k].ToString();
                    }
                }
            }
        }
        #endregion SiZ Zuordnung
    }
}
