/*
 * Fills the checklist grid of the Audit form with the answers of one focused object. There are
 * three views: the questions of the selected topic grouped under sub-topic header rows, a summary
 * of items flagged Fazit across all topics, and a memory-marker view handled by another method.
 * tsbShowChkList sets FocusObjType and FocusObjNr, which the other methods then read, so rows and
 * focus agree only after it has run. Each row carries a Tag of the form "CHKTOPIC#..." or
 * "CHKITEM#n", which tsbUpdateChkList and AdjustRefItems parse to map grid rows back to checklist
 * items. Row order comes from sorting the padded CNR text column.
 */
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using TXTextControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace PRILARIX.RK
{
  public partial class Audit : Form
  {
    /// <summary>
    /// Rebuilds the grid for topic tsbSelChkTopic. A value of 0 hands over to the summary view and
    /// -1 to the memory-marker view; both run only after the shared setup above them. Items in
    /// collapsed sub-topics are left out, and the rows end up sorted by number with reference items
    /// adjusted.
    /// </summary>
    public void tsbShowChkList()
    {
      // The focus pair is set before any early return because the summary view, the update and the
      // reference adjustment all index the answers through it.
      FocusObjType = rkData.rkDaten.ChkListDisplayObj[DispObjType];
      FocusObjNr = DispObjNr[FocusObjType];

      #region Spaltenbreite etc.
      DataGridView dgv = dataGridViewChk;
      DataGridViewColumn dgvCI = dgv.Columns["CI"]; // Info (einsehbar, aber nicht änderbar)
      DataGridViewColumn dgvCB = dgv.Columns["CB"]; // Besonderheit
      // The summary view hides these four columns, so they are switched back on here; CI and CB
      // are decided again from the settings further down.
      dgv.Columns["CNA"].Visible = dgv.Columns["CFAZIT"].Visible = dgvCB.Visible = dgvCI.Visible = true; // allgemein eingeblendet
      // An empty setting hides the user column; otherwise the setting's text becomes its header.
      string sPU_ck1 = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkUserCol", true, true, false); dgv.Columns["CUSER"].Visible = !String.IsNullOrEmpty(sPU_ck1); dgv.Columns["CUSER"].HeaderText = sPU_ck1; // 2.1.30, eine User-Spalte, hier evtl. sichtbar geschaltet
      // Checks exactly the toolbar button whose index equals the selected topic, from 0 to
      // ChkTopicAnz inclusive; for -1 no button is checked.
      for (int i = 0; i <= rkData.rkDaten.ChkTopicAnz; i++) tsbChkButtonList[i].Checked = (i == tsbSelChkTopic);
      #endregion

      if (tsbSelChkTopic == 0)          { tsbShowChkFazit(); return; }
      if (tsbSelChkTopic == -1)         { tsbShowChkMemoryMarker(); return; }

      dgv.ReadOnly = !AllowEditObject;
      // Auto-sizing stays off while rows are added so sizes are not recomputed for every row; row
      // sizing is switched back on after the fill.
      dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
      dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

      #region spaltenweise entsprechend UserSettings konfigurieren
      // 1. alle Spalten mit konfigurationsabhängigen Werten laden
      dgv.Columns["CM"].Visible = (AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkMemory").IndexOf("ja") != -1);
      // Settings are matched by substring: "alle" shows every optional column of a group,
      // otherwise marker characters or keywords pick single columns. For example, "!?" shows CI
      // and CB, while "!" shows only CI.
      string sExtraCols = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkExtraCols");
      dgv.Columns["CI"].Visible = (sExtraCols.IndexOf("alle") != -1) || (sExtraCols.IndexOf("!") != -1);
      dgv.Columns["CB"].Visible = (sExtraCols.IndexOf("alle") != -1) || (sExtraCols.IndexOf("?") != -1);
      // Pixel indent for items that carry a RefNr; a value of 0 or less disables the indent
      // further down.
      int iChkRefIndent = RunContext.String2Int(AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkRefIndent"));
      string sChkFestCols = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkFestCols");
      dgv.Columns["CLEVEL"].Visible = (sChkFestCols.IndexOf("alle") != -1) || (sChkFestCols.IndexOf("Klassifizierung") != -1);
      dgv.Columns["CTARGET"].Visible = (sChkFestCols.IndexOf("alle") != -1) || (sChkFestCols.IndexOf("Umsetzung") != -1);
      string sChkRemCols = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkRemCols");
      dgv.Columns["CREM"].Visible = (sChkRemCols.IndexOf("alle") != -1) || (sChkRemCols.IndexOf("Langform") != -1);
      dgv.Columns["CREM2"].Visible = (sChkRemCols.IndexOf("alle") != -1) || (sChkRemCols.IndexOf("Kurzform") != -1);
      #endregion

      dgv.Rows.Clear();
      // With no checklist items at all, the grid is left empty after clearing.
      if (rkData.rkDaten.ChkItemAnz == 0) return;

      dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
      DataGridViewCellStyle dcsImportant = new DataGridViewCellStyle();
      dcsImportant.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Bold);
      // Holds the index of the last added row, because Rows.Add appends at the end until the final
      // sort.
      int iRow = -1;
      // Attachments are read from the object in DispObjNr[1] and then filtered by FocusObjNr
      // below.
      int iObjNr = DispObjNr[1];

      // Sub-topic names and states are pipe-separated per topic. The state list keeps empty
      // entries, so position i is meant to belong to sub-topic i+1, and a state of "+" hides that
      // sub-topic's items.
      string[] sSubTopicList = rkData.rkDaten.ChkSubTopicList[tsbSelChkTopic].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
      string[] sSubTopicState = rkData.rkDaten.ChkSubTopicState[tsbSelChkTopic].Split(new string[] { "|" }, StringSplitOptions.None);
      // Indexed by SubTopicNr, where 0 means an item without a sub-topic, so one slot more than
      // the number of sub-topics.
      int[] iSubTopicItemCount = new int[sSubTopicList.Length + 1];

      for (int i = 0; i < sSubTopicList.Length; i++)
      {
        iRow++;
        dgv.Rows.Add();
        // The extra "#" part marks header rows; methods that look for the "CHKITEM#" prefix skip
        // them.
        dgv.Rows[iRow].Tag = "CHKTOPIC#" + tsbSelChkTopic.ToString() + "#" + i.ToString();
        // For example, the second sub-topic (i = 1) gets "  2". The padding to three characters
        // makes it sort as text directly before its items "  2.01" and so on.
        dgv.Rows[iRow].Cells["CNR"].Value = (i + 1).ToString().PadLeft(3);
        dgv.Rows[iRow].Cells["CI"].Value = sSubTopicState[i];
        dgv.Rows[iRow].Cells["CATTACH"].Value = "";
        dgv.Rows[iRow].Cells["CTXT"].Value = sSubTopicList[i];
        dgv.Rows[iRow].DefaultCellStyle = dcsSubTitle;
        // Header rows get plain text cells in place of checkbox and combo cells, so no controls
        // are drawn and no combo values are checked for them.
        dgv.Rows[iRow].Cells["CJA"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CNEIN"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CNA"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CFEST"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CFAZIT"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CUSER"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CLEVEL"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CTARGET"] = new DataGridViewTextBoxCell();

        dgv.Rows[iRow].ReadOnly = true;
      }

      dgv.Columns["CTXT"].HeaderText = "Fragen (zu " + OBJ.ShortName[FocusObjType] + " " + rkData.rkDaten.rkObjList[FocusObjType][FocusObjNr].DisplayName + ")";

      // Only items of the selected topic that belong to the focused object's type become rows.
      for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++)
        if ((rkData.rkDaten.ChkItemList[i].TopicNr == tsbSelChkTopic) && (rkData.rkDaten.ChkItemList[i].ObjType == FocusObjType))
        {
          int iSubListIndex = rkData.rkDaten.ChkItemList[i].SubTopicNr;
          // Items without a sub-topic are always shown; others are shown only when their sub-topic
          // state, looked up 1-based, is not "+".
          if ((iSubListIndex == 0) || !sSubTopicState[iSubListIndex - 1].Equals("+"))
          {
            iRow++;
            dgv.Rows.Add();
            dgv.Rows[iRow].Tag = "CHKITEM#" + i.ToString();

            // Running number within the sub-topic, counted in item-list order before the sort.
            iSubTopicItemCount[iSubListIndex]++;

            int iAttachCount = 0;
            // Counts attachments linked to both this item and the focused object number.
            for (int j = 0; j < rkData.rkDaten.rkWEList[iObjNr].AttachmentList.Count; j++)
              if ((rkData.rkDaten.rkWEList[iObjNr].AttachmentList[j].ChkItemNr == i) && (rkData.rkDaten.rkWEList[iObjNr].AttachmentList[j].ObjNr == FocusObjNr)) iAttachCount++;
            dgv.Rows[iRow].Cells["CATTACH"].Value = iAttachCount;

            CheckListAnswer chkAns = rkData.rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[i];
            // For example, the third item of sub-topic 2 with ChkItemDigits of 2 becomes "  2.03",
            // which sorts after the header "  2" and before "  3". Items without a sub-topic get "
            // 0.nn" and sort ahead of every header.
            dgv.Rows[iRow].Cells["CNR"].Value = iSubListIndex.ToString().PadLeft(3) + "." + iSubTopicItemCount[iSubListIndex].ToString().PadLeft(ChkItemDigits, '0');
            dgv.Rows[iRow].Cells["CM"].Value = chkAns.MemoryMarker;
            // A memory marker colours the whole row; for reference items, AdjustRefItems later
            // sets the colour again.
            dgv.Rows[iRow].DefaultCellStyle.ForeColor = chkAns.MemoryMarker ? ApplicationData.AppData.ColorMemoryMarker : Color.Black;
            dgv.Rows[iRow].Cells["CI"].Value = rkData.rkDaten.ChkItemList[i].Important ? "!" : "";
            dgv.Rows[iRow].Cells["CB"].Value = "";
            dgv.Rows[iRow].Cells["CTXT"].Value = rkData.rkDaten.ChkItemList[i].Text;
            string[] sAttributList = rkData.rkDaten.ChkItemList[i].AttribList; // nach 2.2.63
            string[] sAttributNameList = rkData.rkDaten.ChkAttribList;
            // The tooltip lists "name: value" for each attribute index that exists in both arrays,
            // up to ChkAttribAnz, then a blank line and the help text. It is only set when the
            // result is not empty.
            StringBuilder sbCheckItemHelp = new StringBuilder();
            for (int j = 0; j < rkData.rkDaten.ChkAttribAnz; j++)
              if ((j < rkData.rkDaten.ChkItemList[i].AttribList.Length) && (j < rkData.rkDaten.ChkAttribList.Length))
                sbCheckItemHelp.AppendLine(rkData.rkDaten.ChkAttribList[j] + ": " + rkData.rkDaten.ChkItemList[i].AttribList[j]);
            if (sbCheckItemHelp.Length > 0) sbCheckItemHelp.AppendLine();
            sbCheckItemHelp.Append(rkData.rkDaten.ChkItemList[i].Help);
            if (sbCheckItemHelp.Length > 0) dgv.Rows[iRow].Cells["CTXT"].ToolTipText = sbCheckItemHelp.ToString();
            // Indents items that refer to another item, so they read as dependent on it.
            if (iChkRefIndent > 0 && rkData.rkDaten.ChkItemList[i].RefNr != 0) dgv.Rows[iRow].Cells["CTXT"].Style.Padding = new Padding(iChkRefIndent, 0, 0, 0);
            if (rkData.rkDaten.ChkItemList[i].Important) dgv.Rows[iRow].Cells["CTXT"].Style = dcsImportant;
            // Items that are not yes/no questions cannot be ticked; their yes/no cells are
            // replaced by text cells further down.
            dgv.Rows[iRow].Cells["CJA"].ReadOnly = rkData.rkDaten.ChkItemList[i].NotBoolean;
            dgv.Rows[iRow].Cells["CNEIN"].ReadOnly = rkData.rkDaten.ChkItemList[i].NotBoolean;
            dgv.Rows[iRow].Cells["CREM"].Value = GetUnformattedText(chkAns.Data);
            dgv.Rows[iRow].Cells["CREM2"].Value = GetUnformattedText(chkAns.Data2);
            // Only values found among the combo items, starting at index 1, are taken here;
            // otherwise the cell stays "". The try blocks below then assign the raw value again
            // and fall back to "" if that assignment throws.
            var chkFestCell = (DataGridViewComboBoxCell)dgv.Rows[iRow].Cells["CLEVEL"];
            dgv.Rows[iRow].Cells["CLEVEL"].Value = "";
            for (int j = 1; j < chkFestCell.Items.Count; j++) if (chkFestCell.Items[j].ToString() == chkAns.Klassifizierung) dgv.Rows[iRow].Cells["CLEVEL"].Value = chkAns.Klassifizierung; // nach 2.3.5 Leermeldung nicht freigeben
            chkFestCell = (DataGridViewComboBoxCell)dgv.Rows[iRow].Cells["CTARGET"];
            dgv.Rows[iRow].Cells["CTARGET"].Value = "";
            for (int j = 1; j < chkFestCell.Items.Count; j++) if (chkFestCell.Items[j].ToString() == chkAns.Umsetzung) dgv.Rows[iRow].Cells["CTARGET"].Value = chkAns.Umsetzung;
            if (rkData.rkDaten.ChkItemList[i].NotBoolean)
            {
              dgv.Rows[iRow].Cells["CJA"] = new DataGridViewTextBoxCell();
              dgv.Rows[iRow].Cells["CNEIN"] = new DataGridViewTextBoxCell();
            }
            else
            {
              // jni carries the answer: +1 ticks CJA, +2 ticks CNEIN and -1 ticks CNA; any other
              // value leaves all three unticked.
              dgv.Rows[iRow].Cells["CJA"].Value = chkAns.jni == +1;
              dgv.Rows[iRow].Cells["CNEIN"].Value = chkAns.jni == +2;
            }
            dgv.Rows[iRow].Cells["CNA"].Value = chkAns.jni == -1;
            dgv.Rows[iRow].Cells["CFEST"].Value = chkAns.Feststellung;
            dgv.Rows[iRow].Cells["CFAZIT"].Value = chkAns.Fazit;
            dgv.Rows[iRow].Cells["CUSER"].Value = chkAns.UserFlag;

            try
            {
              dgv.Rows[iRow].Cells["CLEVEL"].Value = chkAns.Klassifizierung;
            }
            catch
            {
              dgv.Rows[iRow].Cells["CLEVEL"].Value = "";
            }
            try
            {
              dgv.Rows[iRow].Cells["CTARGET"].Value = chkAns.Umsetzung;
            }
            catch
            {
              dgv.Rows[iRow].Cells["CTARGET"].Value = "";
            }

            // CB shows "J" when any answer is set or either remark text is non-empty, otherwise
            // "N".
            dgv.Rows[iRow].Cells["CB"].Value = (chkAns.jni != 0) || (chkAns.Data != "") || (chkAns.Data2 != "") ? "J" : "N";
          }
        }

      // Row heights are computed once after the fill, using the wrap mode set earlier.
      dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;

      // Header rows were added before all items, so this text sort on CNR is what places each item
      // under its sub-topic header.
      dgv.Sort(dgv.Columns["CNR"], ListSortDirection.Ascending);

      // Runs after the sort because it finds rows by their tag, not by position.
      AdjustRefItems();
    }

    /// <summary>
    /// Refreshes the values of existing item rows from the focused object's answers without
    /// rebuilding the grid, so row order, headers and visibility stay as they are. The item number
    /// is read after the 8-character "CHKITEM#" prefix. CNR, attachment counts, tooltips and
    /// read-only state are not touched.
    /// </summary>
    public void tsbUpdateChkList()
    {
      DataGridView dgv = dataGridViewChk;

      for (int iRow = 0; iRow < dgv.Rows.Count; iRow++)
      {
        string sTag = dgv.Rows[iRow].Tag != null ? dgv.Rows[iRow].Tag.ToString() : "";
        if (sTag.StartsWith("CHKITEM#"))
        {
          int iItemNr = RunContext.String2Int(sTag.Substring(8));
          CheckListAnswer chkAns = rkData.rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[iItemNr];
          dgv.Rows[iRow].Cells["CM"].Value = chkAns.MemoryMarker;
          dgv.Rows[iRow].DefaultCellStyle.ForeColor = chkAns.MemoryMarker ? ApplicationData.AppData.ColorMemoryMarker : Color.Black;
          dgv.Rows[iRow].Cells["CI"].Value = rkData.rkDaten.ChkItemList[iItemNr].Important ? "!" : "";
          dgv.Rows[iRow].Cells["CB"].Value = "";
          dgv.Rows[iRow].Cells["CTXT"].Value = rkData.rkDaten.ChkItemList[iItemNr].Text;
          dgv.Rows[iRow].Cells["CREM"].Value = GetUnformattedText(chkAns.Data);
          dgv.Rows[iRow].Cells["CREM2"].Value = GetUnformattedText(chkAns.Data2);
          var chkFestCell = (DataGridViewComboBoxCell)dgv.Rows[iRow].Cells["CLEVEL"];
          // For items that are not yes/no questions, these cells were replaced by text cells
          // during the fill, so they are skipped.
          if (!rkData.rkDaten.ChkItemList[iItemNr].NotBoolean)
          {
            dgv.Rows[iRow].Cells["CJA"].Value = chkAns.jni == +1;
            dgv.Rows[iRow].Cells["CNEIN"].Value = chkAns.jni == +2;
          }
          dgv.Rows[iRow].Cells["CNA"].Value = chkAns.jni == -1;
          dgv.Rows[iRow].Cells["CFEST"].Value = chkAns.Feststellung;
          dgv.Rows[iRow].Cells["CFAZIT"].Value = chkAns.Fazit;
          dgv.Rows[iRow].Cells["CUSER"].Value = chkAns.UserFlag;
          try
          {
            dgv.Rows[iRow].Cells["CLEVEL"].Value = chkAns.Klassifizierung;
          }
          catch
          {
            dgv.Rows[iRow].Cells["CLEVEL"].Value = "";
          }
          try
          {
            dgv.Rows[iRow].Cells["CTARGET"].Value = chkAns.Umsetzung;
          }
          catch
          {
            dgv.Rows[iRow].Cells["CTARGET"].Value = "";
          }

          dgv.Rows[iRow].Cells["CB"].Value = (chkAns.jni != 0) || (chkAns.Data != "") || (chkAns.Data2 != "") ? "J" : "N";
        }
      }
    }

    /// <summary>
    /// For each item row with a RefNr, asks ChkRefState about the focused object. When it returns
    /// true, the row becomes read-only and gray, and it is hidden if the ChkRefDisplay setting
    /// starts with "0"; without that setting such rows stay visible. When it returns false, the row
    /// is set to black, which replaces any memory-marker colour from the fill.
    /// </summary>
    public void AdjustRefItems()
    {
      AppEntry[] ae = AppConfig.AppCfg.GetEntry("UserSettings", "ChkRefDisplay");
      bool ChkRefGrey = false; if (ae.Length > 0) ChkRefGrey = ae[0].Value.StartsWith("0");

      DataGridView dgv = dataGridViewChk;

      for (int iRow = 0; iRow < dgv.Rows.Count; iRow++)
      {
        string sTag = dgv.Rows[iRow].Tag == null ? "" : dgv.Rows[iRow].Tag.ToString();
        if (sTag.StartsWith("CHKITEM#"))
        {
          int iItemNr = RunContext.String2Int(sTag.Substring(8));
          if (rkData.rkDaten.ChkItemList[iItemNr].RefNr != 0)
          {
            bool ReferedItem = rkData.rkDaten.ChkRefState(iItemNr, FocusObjType, FocusObjNr);
            dgv.Rows[iRow].Visible = (!ReferedItem) || (!ChkRefGrey);
            dgv.Rows[iRow].ReadOnly = ReferedItem;
            dgv.Rows[iRow].DefaultCellStyle.ForeColor = ReferedItem ? Color.Gray : Color.Black;
          }
        }
      }
    }

    /// <summary>
    /// Looks up each column's width by case-insensitive name in either the default list ChkStdIS or
    /// the saved list. If several entries match, the last one wins; columns without an entry keep
    /// their width.
    /// </summary>
    public void ChkListApplyIS(bool ResetToDefault) // pauschal alle gespeicherten Breitenwerte anwenden; falls nicht gefunden, dann normal belassen
    {
      DataGridView dgv = dataGridViewChk;
      List<IndividuelleSpaltenbreite> LocalChkIS = ResetToDefault ? ChkStdIS : AppConfig.AppCfg.ChkIS;
      for (int i = 0; i < dgv.Columns.Count; i++)
      {
        for (int j = 0; j < LocalChkIS.Count; j++)
          if (String.Compare(LocalChkIS[j].ColName, dgv.Columns[i].Name, true) == 0) dgv.Columns[i].Width = LocalChkIS[j].ColWidth;
      }
      if (ResetToDefault)
      { // restliche Breite zwischen der Textspalte (CTXT) und der Memospalte (CREM) aufteilen
        // For example, a 1000-pixel grid with a CJA width of 40 gives (1000 - 240) / 2 = 380 for
        // CTXT and for CREM. Six CJA widths are held back for the remaining columns.
        int iTx = (dgv.Width - (dgv.Columns["CJA"].Width * 6)) / 2;
        dgv.Columns["CTXT"].Width = iTx;
        dgv.Columns["CREM"].Width = iTx;
      }
    }

    /// <summary>
    /// Summary view: one header row per topic, followed by the items of the focused object's type
    /// whose answer has Fazit set, except items of closed topics. Unlike the topic view, it sets no
    /// user column, attachment counts, tooltips or indents, and it does not call AdjustRefItems.
    /// </summary>
    public void tsbShowChkFazit()
    {
      DataGridView dgv = dataGridViewChk;
      // Saved column widths are applied each time the summary is shown.
      ChkListApplyIS(false); // gespeicherte Spaltenbreiten anwenden

      #region Spaltenbreite etc.
      DataGridViewColumn dgvCI = dgv.Columns["CI"]; // Info (einsehbar, aber nicht änderbar)
      DataGridViewColumn dgvCB = dgv.Columns["CB"]; // Besonderheit
      dgv.Columns["CNA"].Visible = dgv.Columns["CFAZIT"].Visible = false; // in der Fazit-Sicht ausgeblendet
      dgvCB.Visible = dgvCI.Visible = false;
      for (int i = 0; i <= rkData.rkDaten.ChkTopicAnz; i++) tsbChkButtonList[i].Checked = (i == tsbSelChkTopic);
      #endregion

      dgv.ReadOnly = !AllowEditObject;
      dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
      dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

      dgv.Rows.Clear();
      if (rkData.rkDaten.ChkItemAnz == 0) return;

      dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
      DataGridViewCellStyle dcsImportant = new DataGridViewCellStyle();
      dcsImportant.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Bold);
      int iRow = -1;
      int iObjNr = DispObjNr[1];

      // Topic states are pipe-separated; position i-1 belongs to topic i, and "+" marks a closed
      // topic.
      string[] sTopicState = rkData.rkDaten.ChkTopicState.Split(new string[] { "|" }, StringSplitOptions.None);
      // Running item count per topic, indexed by TopicNr from 0 to ChkTopicAnz.
      int[] iSubTopicItemCount = new int[rkData.rkDaten.ChkTopicAnz+1];

      for (int i = 1; i <= rkData.rkDaten.ChkTopicAnz; i++)
      {
        iRow++;
        dgv.Rows.Add();
        dgv.Rows[iRow].Tag = "CHKTOPIC#" + i.ToString();
        // For example, topic 3 becomes " 3" and sorts before its items " 3.xx.yyy".
        dgv.Rows[iRow].Cells["CNR"].Value = i.ToString().PadLeft(2, ' ');
        dgv.Rows[iRow].Cells["CI"].Value = sTopicState[i-1];
        dgv.Rows[iRow].Cells["CTXT"].Value = rkData.rkDaten.ChkTopicList[i];
        // Items of closed topics are not listed, so the "[+] " prefix shows that the topic still
        // hides Fazit items.
        if (sTopicState[i-1] == "+") // geschlossenes Topic markieren, wenn es Fazit-Einträge enthält
        {
          for (int j = 1; j <= rkData.rkDaten.ChkItemAnz; j++)
            if ((rkData.rkDaten.ChkItemList[j].ObjType == FocusObjType) &&
              rkData.rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[j].Fazit &&
              (rkData.rkDaten.ChkItemList[j].TopicNr == i))
            {
              dgv.Rows[iRow].Cells["CTXT"].Value = "[+] " + rkData.rkDaten.ChkTopicList[i];
              break;
            }
        }
        dgv.Rows[iRow].DefaultCellStyle = dcsTitle;
        dgv.Rows[iRow].Cells["CJA"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CNEIN"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CNA"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CFEST"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CFAZIT"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CLEVEL"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].Cells["CTARGET"] = new DataGridViewTextBoxCell();
        dgv.Rows[iRow].ReadOnly = true;
      }

      for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++)
      {
        CheckListAnswer chkAns = rkData.rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[i];
        if ((rkData.rkDaten.ChkItemList[i].ObjType == FocusObjType) &&
            chkAns.Fazit)
        {
          int iTopicNr = rkData.rkDaten.ChkItemList[i].TopicNr;
          int iSubTopicNr = rkData.rkDaten.ChkItemList[i].SubTopicNr;
          // Items with TopicNr 0 are always shown; they get " 0..." numbers and sort ahead of
          // every topic header.
          if ((iTopicNr == 0) || !sTopicState[iTopicNr-1].Equals("+")) // Items geschlossener Topics werden nicht gezeigt
          {
            iRow++;
            dgv.Rows.Add();
            dgv.Rows[iRow].Tag = "CHKITEM#" + i.ToString();

            iSubTopicItemCount[iTopicNr]++;

            // For example, the fourth Fazit item of topic 3, in sub-topic 2, becomes " 3.02.004".
            // The last part counts per topic, not per sub-topic, so it keeps rising across
            // sub-topics.
            dgv.Rows[iRow].Cells["CNR"].Value = iTopicNr.ToString().PadLeft(2) + "." + iSubTopicNr.ToString().PadLeft(2, '0') + "." + iSubTopicItemCount[iTopicNr].ToString().PadLeft(3, '0');
            dgv.Rows[iRow].Cells["CM"].Value = chkAns.MemoryMarker;
            dgv.Rows[iRow].DefaultCellStyle.ForeColor = chkAns.MemoryMarker ? ApplicationData.AppData.ColorMemoryMarker : Color.Black;
            dgv.Rows[iRow].Cells["CI"].Value = rkData.rkDaten.ChkItemList[i].Important ? "!" : "";
            dgv.Rows[iRow].Cells["CB"].Value = "";
            dgv.Rows[iRow].Cells["CTXT"].Value = rkData.rkDaten.ChkItemList[i].Text;
            if (rkData.rkDaten.ChkItemList[i].Important) dgv.Rows[iRow].Cells["CTXT"].Style = dcsImportant;
            dgv.Rows[iRow].Cells["CJA"].ReadOnly = rkData.rkDaten.ChkItemList[i].NotBoolean;
            dgv.Rows[iRow].Cells["CNEIN"].ReadOnly = rkData.rkDaten.ChkItemList[i].NotBoolean;
            dgv.Rows[iRow].Cells["CREM"].Value = GetUnformattedText(chkAns.Data);
            dgv.Rows[iRow].Cells["CREM2"].Value = GetUnformattedText(chkAns.Data2);
            var chkFestCell = (DataGridViewComboBoxCell)dgv.Rows[iRow].Cells["CLEVEL"];
            dgv.Rows[iRow].Cells["CLEVEL"].Value = "";
            for (int j = 1; j < chkFestCell.Items.Count; j++) if (chkFestCell.Items[j].ToString() == chkAns.Klassifizierung) dgv.Rows[iRow].Cells["CLEVEL"].Value = chkAns.Klassifizierung; // nach 2.3.5 Leermeldung nicht freigeben
            chkFestCell = (DataGridViewComboBoxCell)dgv.Rows[iRow].Cells["CTARGET"];
            dgv.Rows[iRow].Cells["CTARGET"].Value = "";
            for (int j = 1; j < chkFestCell.Items.Count; j++) if (chkFestCell.Items[j].ToString() == chkAns.Umsetzung) dgv.Rows[iRow].Cells["CTARGET"].Value = chkAns.Umsetzung;
            if (rkData.rkDaten.ChkItemList[i].NotBoolean)
            {
              dgv.Rows[iRow].Cells["CJA"] = new DataGridViewTextBoxCell();
              dgv.Rows[iRow].Cells["CNEIN"] = new DataGridViewTextBoxCell();
            }
            else
            {
              dgv.Rows[iRow].Cells["CJA"].Value = chkAns.jni == +1;
              dgv.Rows[iRow].Cells["CNEIN"].Value = chkAns.jni == +2;
            }
            dgv.Rows[iRow].Cells["CNA"].Value = chkAns.jni == -1;
            dgv.Rows[iRow].Cells["CFEST"].Value = chkAns.Feststellung;
            dgv.Rows[iRow].Cells["CFAZIT"].Value = chkAns.Fazit;
            try
            {
              dgv.Rows[iRow].Cells["CLEVEL"].Value = chkAns.Klassifizierung;
            }
            catch
            {
              dgv.Rows[iRow].Cells["CLEVEL"].Value = "";
            }
            try
            {
              dgv.Rows[iRow].Cells["CTARGET"].Value = chkAns.Umsetzung;
            }
            catch
            {
              dgv.Rows[iRow].Cells["CTARGET"].Value = "";
            }

            dgv.Rows[iRow].Cells["CB"].Value = (chkAns.jni != 0) || (chkAns.Data != "") || (chkAns.Data2 != "") ? "J" : "N";
          }
        }
      }

      dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;

      // The sort places items under their topic headers. Without the AdjustRefItems call,
      // reference items keep their normal colour and editability here.
      dgv.Sort(dgv.Columns["CNR"], ListSortDirection.Ascending);
    }
  }
}
