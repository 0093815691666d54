/*
 * Computes checklist statistics for each engagement and renders three statistics views into the
 * shared dataGridViewObjList. CalcCheckListStatsWE stores its counters on rkData.rkDaten: the
 * topic matrices ChkWeTopicFestAnz and ChkWeTopicGravAnz, and per-engagement arrays on the
 * rkWEList entries. Each Fill method calls it with 0 before reading those counters. Each Fill
 * method decodes LastSelNode.Name to pick which engagements count, and calls DisplayColSet before
 * writing cells by column name. The engagement filter is repeated identically in all three Fill
 * methods, so a change to the selection rules must be made in each of them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.AppConfig;

namespace PRILARIX.RK {

    public partial class Audit : Form {

        /// <summary>
        /// Passing 0 reallocates both topic matrices and recomputes every engagement; passing an
        /// engagement number recomputes only that engagement's own counters and adds into the
        /// existing matrices, so a call with 0 must have created them first. Row 0 and column 0 of
        /// every matrix hold running totals.
        /// </summary>
        public void CalcCheckListStatsWE(int weNr) {
            // ngk is the number of non-empty ';'-separated entries in SettingsList[3], e.g.
            // "A;B;;C" gives 3. Finding levels 1..ngk are counted per level, and column 0 of the
            // level dimension holds the topic total.
            int ngk = 0;
            if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3] != "") {
                String[] entskr = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                ngk = entskr.Length;
            }
            // The threshold comes from the first ChkLevelG entry, or 0 when there is none; with 0
            // every counted finding also counts as grave, since lvl is never negative.
            int minFGrav = AppCfg.GetEntry("UserSettings", "ChkLevelG").Length > 0 ? AppCfg.GetEntry("UserSettings", "ChkLevelG")[0].Value.String2Int() : 0;
            if (weNr == 0) {
                // Sizes are count + 1 because engagements and topics are numbered from 1, leaving
                // index 0 free for totals.
                rkData.rkDaten.ChkWeTopicFestAnz = new int[rkData.rkDaten.rkObjAnz[1] + 1, rkData.rkDaten.ChkTopicAnz + 1];
                rkData.rkDaten.ChkWeTopicGravAnz = new int[rkData.rkDaten.rkObjAnz[1] + 1, rkData.rkDaten.ChkTopicAnz + 1];
            }
            for (int i = 1; i <= rkData.rkDaten.rkObjAnz[1]; i++) {
                // A nonzero weNr skips every other engagement, leaving its counters as they were.
                if (weNr != 0 && weNr != i) continue;
                rkData.rkDaten.rkWEList[i].ChkUsedAttribValuesAnz = new int[rkData.rkDaten.ChkAttribAnz][];
                // One counter per used value of each attribute, aligned with the positions in
                // ChkUsedAttribValuesList.
                for (int j = 0; j < rkData.rkDaten.ChkAttribAnz; j++) rkData.rkDaten.rkWEList[i].ChkUsedAttribValuesAnz[j] = new int[rkData.rkDaten.ChkUsedAttribValuesList[j].Count];
                rkData.rkDaten.rkWEList[i].CLMemoryMarkerAnz = 0;
                // Slots: 0 unanswered, 1 answered, 2 jni == 1, 3 jni == 2, 4 jni == -1; slots 2 to
                // 4 overlap with slot 1.
                rkData.rkDaten.rkWEList[i].CLbeantwortetAnz = new int[5];
                rkData.rkDaten.rkWEList[i].CLfestLvlAnz = new int[rkData.rkDaten.ChkTopicAnz + 1, ngk + 1];
                // Sibling lists are cached per object type, 0 to 5, and fetched lazily, so
                // GetSiblingList runs at most once per type for each engagement; an ObjType of 6
                // or more would overflow this array.
                int[][] siblingLists = new int[6][];
                for (int j = 1; j <= rkData.rkDaten.ChkItemAnz; j++) {
                    if (siblingLists[rkData.rkDaten.ChkItemList[j].ObjType] == null) siblingLists[rkData.rkDaten.ChkItemList[j].ObjType] = rkData.rkDaten.GetSiblingList(1, i, rkData.rkDaten.ChkItemList[j].ObjType);
                    for (int k = 0; k < siblingLists[rkData.rkDaten.ChkItemList[j].ObjType].Length; k++) {
                        // Each item is evaluated once for every sibling object of its type under
                        // engagement i, so one item can add several counts.
                        CheckListAnswer cla = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[j].ObjType][siblingLists[rkData.rkDaten.ChkItemList[j].ObjType][k]].chkListAns[j];
                        // An answer counts as answered when jni is not 0, or Data or Data2 is
                        // non-empty; only jni 0 with both texts empty lands in slot 0.
                        if (!(cla.jni == 0 && !(cla.Data != "")) || cla.Data2 != "") rkData.rkDaten.rkWEList[i].CLbeantwortetAnz[1]++; else rkData.rkDaten.rkWEList[i].CLbeantwortetAnz[0]++;
                        if (cla.jni == 1) rkData.rkDaten.rkWEList[i].CLbeantwortetAnz[2]++;
                        if (cla.jni == 2) rkData.rkDaten.rkWEList[i].CLbeantwortetAnz[3]++;
                        if (cla.jni == -1) rkData.rkDaten.rkWEList[i].CLbeantwortetAnz[4]++;
                        if (cla.MemoryMarker) rkData.rkDaten.rkWEList[i].CLMemoryMarkerAnz++;
                        if (cla.Feststellung) {
                            int lvl = 0;
                            // The level is the run of leading digits of Klassifizierung, e.g.
                            // "12x" gives 12 and "3" gives 3; an empty classification keeps level
                            // 0.
                            if (cla.Klassifizierung != "") {
                                int ll = 0;
                                while (ll < cla.Klassifizierung.Length && Char.IsDigit(cla.Klassifizierung, ll)) ll++;
                                lvl = cla.Klassifizierung.Substring(0, ll).String2Int();
                            }
                            // A finding enters the topic statistics only when its level is within
                            // ngk and its item has a topic; e.g. with ngk 3, a level-4 finding is
                            // skipped here but still counted in the total below.
                            if (lvl <= ngk && rkData.rkDaten.ChkItemList[j].TopicNr > 0) {
                                // Level-0 findings add only to the topic total column, not to any
                                // level column; [0, lvl] accumulates each level across all topics.
                                if (lvl > 0) {
                                    rkData.rkDaten.rkWEList[i].CLfestLvlAnz[0, lvl]++;
                                    rkData.rkDaten.rkWEList[i].CLfestLvlAnz[rkData.rkDaten.ChkItemList[j].TopicNr, lvl]++;
                                }
                                rkData.rkDaten.rkWEList[i].CLfestLvlAnz[rkData.rkDaten.ChkItemList[j].TopicNr, 0]++;
                                // Four increments keep the engagement row total, the topic column
                                // total and the grand total [0, 0] in step with the cell.
                                rkData.rkDaten.ChkWeTopicFestAnz[i, rkData.rkDaten.ChkItemList[j].TopicNr]++;
                                rkData.rkDaten.ChkWeTopicFestAnz[i, 0]++;
                                rkData.rkDaten.ChkWeTopicFestAnz[0, rkData.rkDaten.ChkItemList[j].TopicNr]++;
                                rkData.rkDaten.ChkWeTopicFestAnz[0, 0]++;
                                // Grave counts use the same four-way update, but only for levels
                                // at or above the threshold.
                                if (lvl >= minFGrav) {
                                    rkData.rkDaten.ChkWeTopicGravAnz[i, rkData.rkDaten.ChkItemList[j].TopicNr]++;
                                    rkData.rkDaten.ChkWeTopicGravAnz[i, 0]++;
                                    rkData.rkDaten.ChkWeTopicGravAnz[0, rkData.rkDaten.ChkItemList[j].TopicNr]++;
                                    rkData.rkDaten.ChkWeTopicGravAnz[0, 0]++;
                                }
                            }
                            // This total counts every finding, including those filtered out above,
                            // so it can exceed the sum of the topic rows.
                            rkData.rkDaten.rkWEList[i].CLfestLvlAnz[0, 0]++;
                            // The finding is counted under every used value equal to the item's
                            // value for that attribute.
                            for (int ca = 0; ca < rkData.rkDaten.ChkAttribAnz; ca++) {
                                for (int cv = 0; cv < rkData.rkDaten.ChkUsedAttribValuesList[ca].Count; cv++) if (rkData.rkDaten.ChkItemList[j].AttribList[ca] == rkData.rkDaten.ChkUsedAttribValuesList[ca][cv]) rkData.rkDaten.rkWEList[i].ChkUsedAttribValuesAnz[ca][cv]++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>FillEStatKRListPanel füllt die Engagementstatistik als Rubrikenliste in den DataView</summary>
        public void FillEStatKRListPanel() {
            labelObjList.Text = "Engagementstatistik";
            // The node name has the form prefix#number; the number selects the user for "NP" and
            // defaults to 0 when missing.
            String[] fStr = LastSelNode.Name.Split(new char[] { '#' });
            int uSel = fStr.Length > 1 ? fStr[1].String2Int() : 0;
            // An unrecognized prefix leaves labelSelObj unchanged.
            switch (fStr[0]) {
                case "NP":
                    labelSelObj.Text = "Prüfer '" + AppCfg.AppUserList[uSel].Name + "' zugeordnete Engagements";
                    break;
                case "NF":
                    labelSelObj.Text = "anderen Prüfern zugeordnete Engagements";
                    break;
                case "NN":
                    labelSelObj.Text = "nicht zugeordnete Engagements";
                    break;
                case "NA":
                    labelSelObj.Text = "alle Engagements";
                    break;
                case "NX":
                    labelSelObj.Text = "abgeschlossene Engagements";
                    break;
            }
            DataGridView gridView = dataGridViewObjList;
            // The column set has to be in place before cells are addressed by name below,
            // including CF0 to CF plus ngk.
            DisplayColSet(gridView, "EStatKR");
            String entskrS = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3];
            String[] entskr = entskrS.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            int ngk = entskr.Length;
            // Refreshes every engagement's counters and both matrices before they are read.
            CalcCheckListStatsWE(0);

            // Counts items per topic number; the array is sized by item count, so topic numbers
            // must not exceed ChkItemAnz. Index 0 is then set to the overall item count.
            int[] themenAnzRub = new int[rkData.rkDaten.ChkItemAnz + 1];
            for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++) themenAnzRub[rkData.rkDaten.ChkItemList[i].TopicNr]++;
            themenAnzRub[0] = rkData.rkDaten.ChkItemAnz;
            gridView.Rows.Clear();
            int ri = -1;
            // By default only open engagements count. "NF#0" drops unassigned ones and those whose
            // assignment resolves to a known user. "NP" keeps only those assigned to the selected
            // user. "NN#0" keeps only unassigned ones. "NX#0" switches to closed ones only, and
            // "NA#0" accepts all.
            for (int we = 1; we <= rkData.rkDaten.rkObjAnz[1]; we++) {
                bool weOK = !rkData.rkDaten.rkWEList[we].Closed;
                if (LastSelNode.Name == "NF#0" && (rkData.rkDaten.rkWEList[we].Zuordnung == "" || AppCfg.GetUserByID(rkData.rkDaten.rkWEList[we].Zuordnung) > 0)) weOK = false;
                if (fStr[0] == "NP" && (rkData.rkDaten.rkWEList[we].Zuordnung != AppCfg.AppUserList[uSel].UserID || rkData.rkDaten.rkWEList[we].Zuordnung == "")) weOK = false;
                if (LastSelNode.Name == "NN#0" && rkData.rkDaten.rkWEList[we].Zuordnung != "") weOK = false;
                if (LastSelNode.Name == "NX#0") weOK = rkData.rkDaten.rkWEList[we].Closed;
                if (LastSelNode.Name == "NA#0") weOK = true;
                if (weOK) {
                    // One row per topic for each accepted engagement; ri tracks the index of the
                    // row just added.
                    for (int i = 1; i <= rkData.rkDaten.ChkTopicAnz; i++) {
                        gridView.Rows.Add(1); ri++;
                        gridView.Rows[ri].Cells["CNAME"].Value = rkData.rkDaten.rkObjList[1][we].Name;
                        gridView.Rows[ri].Cells["CDNAME"].Value = rkData.rkDaten.rkObjList[1][we].DisplayName;
                        gridView.Rows[ri].Cells["CRUBRIK"].Value = rkData.rkDaten.ChkTopicList[i];
                        // CF0 receives the topic's finding total, and CF1 to CF plus ngk the
                        // counts per level.
                        for (int j = ngk; j >= 0; j--) gridView.Rows[ri].Cells["CF" + j.ToString()].Value = rkData.rkDaten.rkWEList[we].CLfestLvlAnz[i, j];
                    }
                }
            }
            // Rows size to their content while column widths stay fixed.
            gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            gridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        }

        /// <summary>
        /// Builds one row per topic plus a row 0 for the whole checklist, summing the counts of all
        /// engagements accepted by the same node filter used in the other panels.
        /// </summary>
        public void FillFStatKRListPanel() {
            labelObjList.Text = "Feststellungsstatistik";
            String[] fStr = LastSelNode.Name.Split(new char[] { '#' });
            int uSel = fStr.Length > 1 ? fStr[1].String2Int() : 0;
            switch (fStr[0]) {
                case "NP":
                    labelSelObj.Text = "Prüfer '" + AppCfg.AppUserList[uSel].Name + "' zugeordnete Engagements";
                    break;
                case "NF":
                    labelSelObj.Text = "anderen Prüfern zugeordnete Engagements";
                    break;
                case "NN":
                    labelSelObj.Text = "nicht zugeordnete Engagements";
                    break;
                case "NA":
                    labelSelObj.Text = "alle Engagements";
                    break;
                case "NX":
                    labelSelObj.Text = "abgeschlossene Engagements";
                    break;
            }
            DataGridView gridView = dataGridViewObjList;
            DisplayColSet(gridView, "FStatKR");
            String entskrS = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3];
            String[] entskr = entskrS.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            int ngk = entskr.Length;
            CalcCheckListStatsWE(0);

            int[] themenAnzRub = new int[rkData.rkDaten.ChkItemAnz + 1];
            for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++) themenAnzRub[rkData.rkDaten.ChkItemList[i].TopicNr]++;
            themenAnzRub[0] = rkData.rkDaten.ChkItemAnz;
            gridView.Rows.Clear();
            // With no topics the grid is left empty.
            if (rkData.rkDaten.ChkTopicAnz > 0) {
                // Rows are added in one block so that row index i equals topic number i.
                gridView.Rows.Add(rkData.rkDaten.ChkTopicAnz + 1);
                for (int i = 0; i <= rkData.rkDaten.ChkTopicAnz; i++) {
                    gridView.Rows[i].Cells["CRUBRIK"].Value = (i == 0 ? "Gesamtcheckliste (alle Rubriken)" : rkData.rkDaten.ChkTopicList[i]);
                    int[] feststellungenAnzahl = new int[ngk + 1];
                    String engAllgList = ""; String engGrav = "";
                    int[] abgearbeiteteAnzahl = new int[5];
                    for (int we = 1; we <= rkData.rkDaten.rkObjAnz[1]; we++) {
                        bool weOK = !rkData.rkDaten.rkWEList[we].Closed;
                        if (LastSelNode.Name == "NF#0" && (rkData.rkDaten.rkWEList[we].Zuordnung == "" || AppCfg.GetUserByID(rkData.rkDaten.rkWEList[we].Zuordnung) > 0)) weOK = false;
                        if (fStr[0] == "NP" && (rkData.rkDaten.rkWEList[we].Zuordnung != AppCfg.AppUserList[uSel].UserID || rkData.rkDaten.rkWEList[we].Zuordnung == "")) weOK = false;
                        if (LastSelNode.Name == "NN#0" && rkData.rkDaten.rkWEList[we].Zuordnung != "") weOK = false;
                        if (LastSelNode.Name == "NX#0") weOK = rkData.rkDaten.rkWEList[we].Closed;
                        if (LastSelNode.Name == "NA#0") weOK = true;
                        if (weOK) {
                            // For row 0 this reads CLfestLvlAnz row 0, whose column 0 counts every
                            // finding of the engagement.
                            for (int j = ngk; j >= 0; j--) feststellungenAnzahl[j] += rkData.rkDaten.rkWEList[we].CLfestLvlAnz[i, j];
                            String wen = rkData.rkDaten.rkObjList[1][we].DisplayName;
                            // Engagement names are collected with '|' separators and turned into
                            // line breaks when written to the cell.
                            if (rkData.rkDaten.ChkWeTopicFestAnz[we, i] > 0) engAllgList += wen + "|";
                            if (rkData.rkDaten.ChkWeTopicGravAnz[we, i] > 0) engGrav += wen + "|";
                            // Row 0 takes every item; other rows take only items of that topic.
                            // Sibling lists are fetched again for each item here rather than
                            // cached.
                            for (int j = 1; j <= rkData.rkDaten.ChkItemAnz; j++) if (i == 0 || rkData.rkDaten.ChkItemList[j].TopicNr == i) {
                                    var sibList = rkData.rkDaten.GetSiblingList(1, we, rkData.rkDaten.ChkItemList[j].ObjType);
                                    for (int k = 0; k < sibList.Length; k++) {
                                        CheckListAnswer cla = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[j].ObjType][sibList[k]].chkListAns[j];
                                        // Uses the same answered rule as CalcCheckListStatsWE.
                                        if (!(cla.jni == 0 && !(cla.Data != "")) || cla.Data2 != "") abgearbeiteteAnzahl[1]++; else abgearbeiteteAnzahl[0]++;
                                        if (cla.jni == 1) abgearbeiteteAnzahl[2]++;
                                        if (cla.jni == 2) abgearbeiteteAnzahl[3]++;
                                        if (cla.jni == -1) abgearbeiteteAnzahl[4]++;
                                    }
                                }
                        }
                    }
                    for (int j = ngk; j >= 0; j--) gridView.Rows[i].Cells["CF" + j.ToString()].Value = feststellungenAnzahl[j];
                    gridView.Rows[i].Cells["CQANZ"].Value = themenAnzRub[i];
                    // Answered plus unanswered equals the number of item and object pairs
                    // evaluated for the row.
                    gridView.Rows[i].Cells["CQANZOBJ"].Value = abgearbeiteteAnzahl[0] + abgearbeiteteAnzahl[1];
                    gridView.Rows[i].Cells["CQANZBEANTW"].Value = abgearbeiteteAnzahl[1];
                    gridView.Rows[i].Cells["CQANZUNBEANTW"].Value = abgearbeiteteAnzahl[0];
                    gridView.Rows[i].Cells["CQANZJA"].Value = abgearbeiteteAnzahl[2];
                    gridView.Rows[i].Cells["CQANZNEIN"].Value = abgearbeiteteAnzahl[3];
                    gridView.Rows[i].Cells["CQANZNA"].Value = abgearbeiteteAnzahl[4];
                    gridView.Rows[i].Cells["CENGALL"].Value = engAllgList.Replace("|", "\r\n");
                    gridView.Rows[i].Cells["CENGGRAV"].Value = engGrav.Replace("|", "\r\n");
                    // Leading and trailing '|' are trimmed and the remaining separators become ",
                    // ", e.g. "|a|b|" gives "a, b"; row 0 has no subtopics.
                    gridView.Rows[i].Cells["CUR"].Value = i == 0 ? "" : rkData.rkDaten.ChkSubTopicList[i].Trim(new char[] { ("|")[0] }).Replace("|", ", ");
                }
                // Row 0 is set in bold as the overall line, and column CF0 is bold and aligned top
                // right to mark the totals.
                var gvrow1cellstyle = new DataGridViewCellStyle();
                var gvrow0cellstyle = new DataGridViewCellStyle();
                gvrow1cellstyle.Font = new Font(gridView.DefaultCellStyle.Font, FontStyle.Bold);
                gvrow0cellstyle.Font = new Font(gridView.DefaultCellStyle.Font, FontStyle.Bold);
                gvrow0cellstyle.Alignment = DataGridViewContentAlignment.TopRight;
                gridView.Rows[0].DefaultCellStyle = gvrow1cellstyle;
                gridView.Columns["CF0"].DefaultCellStyle = gvrow0cellstyle;
                gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                gridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            }
        }

        /// <summary>
        /// Lists one row per accepted engagement, showing its grave finding counts per topic from
        /// ChkWeTopicGravAnz, with CF0 as the engagement total.
        /// </summary>
        public void FillFStatREListPanel() {
            labelObjList.Text = "Gravierende Feststellungen nach Rubriken";
            String[] fStr = LastSelNode.Name.Split(new char[] { '#' });
            int uSel = fStr.Length > 1 ? fStr[1].String2Int() : 0;
            switch (fStr[0]) {
                case "NP":
                    labelSelObj.Text = "Prüfer '" + AppCfg.AppUserList[uSel].Name + "' zugeordnete Engagements";
                    break;
                case "NF":
                    labelSelObj.Text = "anderen Prüfern zugeordnete Engagements";
                    break;
                case "NN":
                    labelSelObj.Text = "nicht zugeordnete Engagements";
                    break;
                case "NA":
                    labelSelObj.Text = "alle Engagements";
                    break;
                case "NX":
                    labelSelObj.Text = "abgeschlossene Engagements";
                    break;
            }
            DataGridView gridView = dataGridViewObjList;
            gridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            DisplayColSet(gridView, "FStatRE");

            // "keine" is placed before the configured classes, so class 0 maps to it and class n
            // to the nth entry; e.g. "A;B" with RisikoKlasse 2 gives "B". With no configuration
            // the array stays empty and the column is blank.
            String[] riskStr = new String[0];
            if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0] != "") {
                comboBoxRisiko2.Enabled = comboBoxRisiko3.Enabled = comboBoxRisiko1.Enabled = true;
                String riskStrS = "keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0];
                riskStr = riskStrS.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            CalcCheckListStatsWE(0);
            int minFGrav = AppCfg.GetEntry("UserSettings", "ChkLevelG").Length > 0 ? AppCfg.GetEntry("UserSettings", "ChkLevelG")[0].Value.String2Int() : 0;

            gridView.Rows.Clear();
            // ri counts the rows added, so the current row is ri - 1.
            int ri = 0;
            for (int we = 1; we <= rkData.rkDaten.rkObjAnz[1]; we++) {
                bool weOK = !rkData.rkDaten.rkWEList[we].Closed;
                if (LastSelNode.Name == "NF#0" && (rkData.rkDaten.rkWEList[we].Zuordnung == "" || AppCfg.GetUserByID(rkData.rkDaten.rkWEList[we].Zuordnung) > 0)) weOK = false;
                if (fStr[0] == "NP" && (rkData.rkDaten.rkWEList[we].Zuordnung != AppCfg.AppUserList[uSel].UserID || rkData.rkDaten.rkWEList[we].Zuordnung == "")) weOK = false;
                if (LastSelNode.Name == "NN#0" && rkData.rkDaten.rkWEList[we].Zuordnung != "") weOK = false;
                if (LastSelNode.Name == "NX#0") weOK = rkData.rkDaten.rkWEList[we].Closed;
                if (LastSelNode.Name == "NA#0") weOK = true;
                if (weOK) {
                    gridView.Rows.Add(1); ri++;
                    gridView.Rows[ri - 1].Cells["CNAME"].Value = rkData.rkDaten.rkObjList[1][we].Name;
                    gridView.Rows[ri - 1].Cells["CDNAME"].Value = rkData.rkDaten.rkObjList[1][we].DisplayName;
                    gridView.Rows[ri - 1].Cells["CAUDITOR"].Value = rkData.rkDaten.rkWEList[we].ZAuditor;
                    // The last editor is ClosedBy for closed engagements and the assignment
                    // otherwise; an ID that GetUserByID resolves to 0 shows as blank.
                    String lastedit = rkData.rkDaten.rkWEList[we].Closed ? rkData.rkDaten.rkWEList[we].ClosedBy : rkData.rkDaten.rkWEList[we].Zuordnung;
                    int luser = AppCfg.GetUserByID(lastedit);
                    gridView.Rows[ri - 1].Cells["CLASTEDIT"].Value = luser == 0 ? "" : AppCfg.AppUserList[luser].Name;
                    gridView.Rows[ri - 1].Cells["CSTATUS"].Value = rkData.rkDaten.rkWEList[we].Closed ? "abgeschlossen" : "offen";
                    gridView.Rows[ri - 1].Cells["CDAT"].Value = rkData.rkDaten.rkWEList[we].DatumEP;
                    // Classes beyond the configured list are shown blank rather than indexed.
                    gridView.Rows[ri - 1].Cells["CRISKLEVEL"].Value = rkData.rkDaten.rkWEList[we].RisikoKlasse < riskStr.Length ? riskStr[rkData.rkDaten.rkWEList[we].RisikoKlasse] : "";
                    // Shows the answered count from slot 1 of the counters filled by
                    // CalcCheckListStatsWE.
                    gridView.Rows[ri - 1].Cells["CDONE"].Value = rkData.rkDaten.rkWEList[we].CLbeantwortetAnz[1];
                    // Column CF plus j shows topic j, and CF0 shows the row total kept in column 0
                    // of the matrix.
                    for (int j = 0; j <= rkData.rkDaten.ChkTopicAnz; j++) gridView.Rows[ri - 1].Cells["CF" + j.ToString()].Value = rkData.rkDaten.ChkWeTopicGravAnz[we, j];
                }
            }
            gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Rows keep a fixed height here, unlike the other two panels.
            gridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

        }

    }

}
