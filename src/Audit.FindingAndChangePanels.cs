/*
 * Fills the shared grid dataGridViewObjList with audit reports and marks objects below a given
 * object for selection. The reports are per-question finding statistics by classification level, a
 * list of single findings and/or Fazit entries, and value-change statistics. Each Fill method
 * reads the tree node name in LastSelNode (a prefix such as NP, NF, NN, NA or NX, optionally
 * followed by '#' and a number) to set the caption and decide which level-1 units take part. Each
 * then calls DisplayColSet to pick the column set before adding rows. The statistics and list
 * panels give every row a CNR text key and sort on it at the end, so topic and subtopic header
 * rows land above their items. ObjSelectChildren works on its own, setting flags in the shared
 * ObjSelected array.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using PRILARIX.RK.Data;

namespace PRILARIX.RK {
    public partial class Audit : Form {

        /// <summary>
        /// Builds one row per checklist item with counts of checked objects, answered objects and
        /// findings per classification level, then one summary row per topic and per subtopic.
        /// Findings are collected per topic and subtopic as unit display names, so the summary rows
        /// can count distinct units. A finding counts as grave when its leading classification
        /// number is at least the ChkLevelG user setting.
        /// </summary>
        public void FillFStatKFPanel() {
            labelObjList.Text = "Feststellungen nach Klassifikation pro Frage";

            // Node names are either a bare prefix or prefix#number. For NP the number indexes
            // AppUserList; without a '#' part Obj stays 0. The other prefixes are matched below
            // against the full name with '#0'.
            var S = LastSelNode.Name.Split('#');
            AppEntry[] A;

            int Obj = S.Length > 1 ? Context.RunContext.String2Int(S[1]) : 0;

            switch (S[0]) {
                case "NP": labelSelObj.Text = $"Prüfer '{AppConfig.AppCfg.AppUserList[Obj].Name}' zugeordnete Engagements"; break;
                case "NF": labelSelObj.Text = "anderen Prüfern zugeordnete Engagements"; break;
                case "NN": labelSelObj.Text = "nicht zugeordnete Engagements"; break;
                case "NA": labelSelObj.Text = "alle Engagements"; break;
                case "NX": labelSelObj.Text = "abgeschlossene Engagements"; break;
            }


            DataGridView DGV = dataGridViewObjList;  // DataGridView
            // Wrapping lets the CRLF-joined unit lists in CENGALL and CENGGRAV show on several
            // lines, with row heights autosized below.
            DGV.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;  

            // Only the number of ';'-separated entries in this setting is used, as the highest
            // classification level AbJahre. The per-item counters and the CF0 to CF{AbJahre}
            // columns therefore span AbJahre + 1 slots. For example, three entries give slots 0 to
            // 3.
            string ABJList = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3];
            string[] ABJ = ABJList.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
            int AbJahre = ABJ.Length;

            DisplayColSet(DGV, "FStatKF");

            DGV.Rows.Clear();

            // Runs before the grid is filled; the topic rows further down read each unit's
            // CLfestLvlAnz counters instead of recounting answers.
            CalcCheckListStatsWE(0);

            A = AppConfig.AppCfg.GetEntry("UserSettings", "ChkLevelG");
            // A missing setting leaves ChkLevelG at 0, so every finding with a non-negative class
            // counts as grave.
            int ChkLevelG = (A.Length > 0) ? Context.RunContext.String2Int(A[0].Value) : 0;

            // All item rows are added up front so row RowNr can be addressed directly; topic and
            // subtopic rows are appended one by one later. Rows.Add does not accept a count of 0,
            // hence the guard.
            if (rkData.rkDaten.ChkItemAnz > 0)
                DGV.Rows.Add(rkData.rkDaten.ChkItemAnz);

            DGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;

            int RowNr = 0;
            // Per-topic sums indexed by TopicNr from 1; slot 0 is unused.
            int[] ObjAnz = new int[rkData.rkDaten.ChkTopicAnz + 1];
            int[] ObjFestAnz = new int[rkData.rkDaten.ChkTopicAnz + 1];

            // Per-topic lists of the names of units with any finding (cE) and with grave findings
            // (cG). Duplicates are kept here and removed only when the summary rows count them.
            var cETopic = new List<string>[rkData.rkDaten.ChkTopicAnz + 1];
            var cGTopic = new List<string>[rkData.rkDaten.ChkTopicAnz + 1];
            for (int topic = 1; topic <= rkData.rkDaten.ChkTopicAnz; ++topic) {
                cETopic[topic] = new List<string>();
                cGTopic[topic] = new List<string>();
            }

            // One list per subtopic within each topic. SubTopicNr indexes it directly, so each
            // array gets one extra slot, and only slots 1 to N are shown in the subtopic rows.
            var cESubTopic = new List<string>[rkData.rkDaten.ChkTopicAnz + 1][];
            var cGSubTopic = new List<string>[rkData.rkDaten.ChkTopicAnz + 1][];
            for (int topic = 1; topic <= rkData.rkDaten.ChkTopicAnz; ++topic) {
                string[] A1 = rkData.rkDaten.ChkSubTopicList[topic].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                cESubTopic[topic] = new List<string>[A1.Length + 1];
                cGSubTopic[topic] = new List<string>[A1.Length + 1];
                for (int subtopic = 0; subtopic < A1.Length + 1; ++subtopic) {
                    cESubTopic[topic][subtopic] = new List<string>();
                    cGSubTopic[topic][subtopic] = new List<string>();
                }
            }

            for (int ItemNr = 1; ItemNr <= rkData.rkDaten.ChkItemAnz; ItemNr++) {
                // The CNR key is the space-padded topic, the zero-padded subtopic and the item
                // number padded to ChkItemDigits. For example, topic 1, subtopic 2 and item 7 with
                // 3 digits give ' 1.02.007'. The topic key ' 1.' and the subtopic key ' 1.02.' are
                // prefixes of it, so the final sort puts the headers first.
                DGV.Rows[RowNr].Cells["CNR"].Value = rkData.rkDaten.ChkItemList[ItemNr].TopicNr.ToString().PadLeft(2, ' ') + "." +
                                                     rkData.rkDaten.ChkItemList[ItemNr].SubTopicNr.ToString().PadLeft(2, '0') + "." +
                                                     ItemNr.ToString().PadLeft(ChkItemDigits, '0');
                DGV.Rows[RowNr].Cells["CRUBRIK"].Value = rkData.rkDaten.ChkTopicList[rkData.rkDaten.ChkItemList[ItemNr].TopicNr];
                DGV.Rows[RowNr].Cells["CTEXT"].Value = rkData.rkDaten.ChkItemList[ItemNr].Text;
                DGV.Rows[RowNr].Cells["COBJTYPE"].Value = OBJ.ShortName[rkData.rkDaten.ChkItemList[ItemNr].ObjType];

                // Checknum counts all objects of the item's type under the selected units and
                // Festnum the answered ones. festnachKlass1Anz counts findings per classification
                // level, from 0 to AbJahre.
                int Festnum = 0, Checknum = 0, festnachKlass0, festnachKlass;
                int[] festnachKlass1Anz = new int[AbJahre + 1];
                string cGrav = "", cEgal = "";

                for (int L1 = 1; L1 <= rkData.rkDaten.rkObjAnz[1]; L1++)  // Wesentliche Einheiten
                {
                    // Unit filter shared by all panels. By default only open units take part. NF#0
                    // keeps assigned units whose ID GetUserByID does not resolve to a positive
                    // index, and NP keeps units assigned to the selected user. NN#0 keeps
                    // unassigned units, NX#0 switches to closed units only, and NA#0 takes every
                    // unit.
                    bool NextWE = false;
                    NextWE = (!rkData.rkDaten.rkWEList[L1].Closed);
                    if (LastSelNode.Name == "NF#0" && (rkData.rkDaten.rkWEList[L1].Zuordnung == "" || AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[L1].Zuordnung) > 0)) NextWE = false;
                    if (S[0] == "NP" && (rkData.rkDaten.rkWEList[L1].Zuordnung != AppConfig.AppCfg.AppUserList[Obj].UserID || rkData.rkDaten.rkWEList[L1].Zuordnung == "")) NextWE = false;
                    if (LastSelNode.Name == "NN#0" && rkData.rkDaten.rkWEList[L1].Zuordnung != "") NextWE = false;
                    if (LastSelNode.Name == "NX#0") NextWE = rkData.rkDaten.rkWEList[L1].Closed;
                    if (LastSelNode.Name == "NA#0") NextWE = true;

                    if (NextWE) {
                        // GetSiblingList(1, L1, type) yields the numbers of this unit's objects of
                        // the item's object type; each one counts as checked.
                        int[] cList = rkData.rkDaten.GetSiblingList(1, L1, rkData.rkDaten.ChkItemList[ItemNr].ObjType);
                        Checknum += cList.Length;
                        ObjAnz[rkData.rkDaten.ChkItemList[ItemNr].TopicNr] += cList.Length;

                        for (int i = 0; i < cList.Length; i++) {
                            // An object counts as answered when it has a jni value or either text
                            // field is non-empty, whether or not it is marked as a finding.
                            if (rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[ItemNr].ObjType][cList[i]].chkListAns[ItemNr].jni != 0 ||
                                !string.IsNullOrEmpty(rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[ItemNr].ObjType][cList[i]].chkListAns[ItemNr].Data) ||
                                !string.IsNullOrEmpty(rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[ItemNr].ObjType][cList[i]].chkListAns[ItemNr].Data2)) {
                                Festnum++;
                                ObjFestAnz[rkData.rkDaten.ChkItemList[ItemNr].TopicNr]++;
                            }
                            if (rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[ItemNr].ObjType][cList[i]].chkListAns[ItemNr].Feststellung) {
                                string klass = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[ItemNr].ObjType][cList[i]].chkListAns[ItemNr].Klassifizierung;
                                int pos = 0;
                                while (pos < klass.Length && Char.IsDigit(klass, pos)) pos++;
                                festnachKlass = Context.RunContext.String2Int(klass.Substring(0, pos));
                                festnachKlass1Anz[festnachKlass]++;

                                // Only the unit name goes into the topic and subtopic lists, so a
                                // unit counts once per topic however many of its objects have
                                // findings.
                                string EWEName = rkData.rkDaten.rkObjList[1][L1].DisplayName;

                                cETopic[rkData.rkDaten.ChkItemList[ItemNr].TopicNr].Add(EWEName);
                                cESubTopic[rkData.rkDaten.ChkItemList[ItemNr].TopicNr][rkData.rkDaten.ChkItemList[ItemNr].SubTopicNr].Add(EWEName);

                                if (festnachKlass >= ChkLevelG) {
                                    cGTopic[rkData.rkDaten.ChkItemList[ItemNr].TopicNr].Add(EWEName);
                                    cGSubTopic[rkData.rkDaten.ChkItemList[ItemNr].TopicNr][rkData.rkDaten.ChkItemList[ItemNr].SubTopicNr].Add(EWEName);
                                }

                                // For objects below the unit level, the text entry also names the
                                // object, as the unit name, '/', the type short name and the
                                // object name.
                                if (rkData.rkDaten.ChkItemList[ItemNr].ObjType != 1)
                                    EWEName += $"/{OBJ.ShortName[rkData.rkDaten.ChkItemList[ItemNr].ObjType]} " + rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[ItemNr].ObjType][cList[i]].DisplayName;

                                // '|' separates the entries while collecting; it becomes CRLF when
                                // the text is written to the cell.
                                cEgal = cEgal + EWEName + "|";
                                if (festnachKlass >= ChkLevelG)
                                    cGrav = cGrav + EWEName + "|";
                            }
                        }
                    }
                    // Written on every unit pass, so after the last unit the cell holds the full
                    // list.
                    DGV.Rows[RowNr].Cells["CENGALL"].Value = cEgal.Replace("|", "\r\n");
                    DGV.Rows[RowNr].Cells["CENGGRAV"].Value = cGrav.Replace("|", "\r\n");
                }
                DGV.Rows[RowNr].Cells["COBJANZ"].Value = Checknum;
                DGV.Rows[RowNr].Cells["CDONE"].Value = Festnum;
                // Each CF column first gets its level count, then CF0 is overwritten with the
                // total over all levels. For example, counts 1, 2, 0 and 3 for levels 0 to 3 show
                // CF0 = 6.
                festnachKlass0 = 0;
                for (int row = 0; row <= AbJahre; row++) {
                    festnachKlass0 += festnachKlass1Anz[row];
                    DGV.Rows[RowNr].Cells["CF" + row].Value = festnachKlass1Anz[row];
                }
                DGV.Rows[RowNr].Cells["CF0"].Value = festnachKlass0;
                RowNr++;
            }

            // Topic rows take their distinct unit counts from the collected name lists and their
            // object totals from ObjAnz and ObjFestAnz. Their level counts are summed from each
            // selected unit's CLfestLvlAnz entry for this topic.
            for (int L1 = 1; L1 <= rkData.rkDaten.ChkTopicAnz; L1++) {
                DGV.Rows.Add(1);
                DGV.Rows[RowNr].Cells["CNR"].Value = L1.ToString().PadLeft(2, ' ') + ".";
                DGV.Rows[RowNr].Cells["CRUBRIK"].Value = rkData.rkDaten.ChkTopicList[L1];
                DGV.Rows[RowNr].Cells["CTEXT"].Value = rkData.rkDaten.ChkTopicList[L1];
                DGV.Rows[RowNr].Cells["COBJTYPE"].Value = "";
                DGV.Rows[RowNr].Cells["CENGALL"].Value = cETopic[L1].Distinct().Count();
                DGV.Rows[RowNr].Cells["CENGGRAV"].Value = cGTopic[L1].Distinct().Count();
                DGV.Rows[RowNr].Cells["COBJANZ"].Value = ObjAnz[L1];
                DGV.Rows[RowNr].Cells["CDONE"].Value = ObjFestAnz[L1];
                DGV.Rows[RowNr].DefaultCellStyle = dcsTitle;
                DGV.Rows[RowNr].Tag = "Topic";
                int[] lTopic = new int[AbJahre + 1];

                // Alle wesentlichen Einheiten durchlaufen        
                for (int L6 = 1; L6 <= rkData.rkDaten.rkObjAnz[1]; L6++) {
                    bool NextWE = false;
                    NextWE = (!rkData.rkDaten.rkWEList[L6].Closed);

                    if (LastSelNode.Name == "NF#0" && (rkData.rkDaten.rkWEList[L6].Zuordnung == "" || AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[L6].Zuordnung) > 0)) NextWE = false;
                    if (S[0] == "NP" && (rkData.rkDaten.rkWEList[L6].Zuordnung != AppConfig.AppCfg.AppUserList[Obj].UserID || rkData.rkDaten.rkWEList[L6].Zuordnung == "")) NextWE = false;
                    if (LastSelNode.Name == "NN#0" && rkData.rkDaten.rkWEList[L6].Zuordnung != "") NextWE = false;
                    if (LastSelNode.Name == "NX#0") NextWE = rkData.rkDaten.rkWEList[L6].Closed;
                    if (LastSelNode.Name == "NA#0") NextWE = true;

                    if (NextWE) {
                        for (int L7 = 0; L7 <= AbJahre; L7++)
                            lTopic[L7] = lTopic[L7] + rkData.rkDaten.rkWEList[L6].CLfestLvlAnz[L1, L7];
                    }
                }
                for (int L7 = 0; L7 <= AbJahre; L7++)
                    DGV.Rows[RowNr].Cells["CF" + L7].Value = lTopic[L7];
                RowNr++;

                // Subtopic names are the '|'-separated entries of ChkSubTopicList. Subtopic row
                // L12 shows list slot L12 + 1, matching the 1-based SubTopicNr. The object count
                // cells stay empty for these rows.
                string[] A1 = rkData.rkDaten.ChkSubTopicList[L1].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                var N = A1.Length;

                for (int L12 = 0; L12 < N; L12++) {
                    DGV.Rows.Add(1);
                    DGV.Rows[RowNr].Cells["CNR"].Value = L1.ToString().PadLeft(2, ' ') + "." + (L12 + 1).ToString().PadLeft(2, '0') + ".";
                    DGV.Rows[RowNr].Cells["CRUBRIK"].Value = rkData.rkDaten.ChkTopicList[L1] + " - " + A1[L12];
                    DGV.Rows[RowNr].Cells["CTEXT"].Value = A1[L12];
                    DGV.Rows[RowNr].Cells["COBJTYPE"].Value = "";
                    DGV.Rows[RowNr].Cells["CENGALL"].Value = cESubTopic[L1][L12 + 1].Distinct().Count();
                    DGV.Rows[RowNr].Cells["CENGGRAV"].Value = cGSubTopic[L1][L12 + 1].Distinct().Count();
                    DGV.Rows[RowNr].Cells["COBJANZ"].Value = "";
                    DGV.Rows[RowNr].Cells["CDONE"].Value = "";
                    DGV.Rows[RowNr].DefaultCellStyle = dcsSubTitle;
                    DGV.Rows[RowNr].Tag = "SubTopic";
                    RowNr++;
                }
            }
            // Sorting on the CNR text merges the appended topic and subtopic rows into the item
            // rows. Column autosizing is switched off, and row heights follow the wrapped text.
            DGV.Sort(DGV.Columns["CNR"], System.ComponentModel.ListSortDirection.Ascending);
            DGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            DGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        }

        /// <summary>
        /// Lists one row per object answer that is a finding and/or a Fazit entry, for every
        /// selected unit, after one header row per topic. ListMode is tested bitwise: bit 1 selects
        /// findings and bit 2 selects Fazit entries. Any value other than 1 to 3 leaves the caption
        /// empty.
        /// </summary>
        public void FillFListPanel(int ListMode) {
            // ListMode: 1 = nur Feststellungen, 2 = nur Faziteinträge, 3 = Feststellungen und Faziteinträge

            switch (ListMode) {
                case 1: labelObjList.Text = "Feststellungen"; break;
                case 2: labelObjList.Text = "Faziteinträge"; break;
                case 3: labelObjList.Text = "Feststellungen und Faziteinträge"; break;
                default: labelObjList.Text = ""; break;
            }

            var S = LastSelNode.Name.Split(new char[] {'#'});
            int Obj = S.Length > 1 ? Context.RunContext.String2Int(S[1]) : 0;

            switch (S[0]) {
                case "NP": labelSelObj.Text = $"Prüfer '{AppConfig.AppCfg.AppUserList[Obj].Name}' zugeordnete Engagements"; break;
                case "NF": labelSelObj.Text = "anderen Prüfern zugeordnete Engagements"; break;
                case "NN": labelSelObj.Text = "nicht zugeordnete Engagements"; break;
                case "NA": labelSelObj.Text = "alle Engagements"; break;
                case "NX": labelSelObj.Text = "abgeschlossene Engagements"; break;
            }

            DataGridView DGV = dataGridViewObjList;  // DataGridView
            DGV.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

            DisplayColSet(DGV, "FList");

            DGV.Rows.Clear();

            // The ChkRemSubst setting is mapped to an option index via GetValIndex. It is 0 when
            // the setting is absent, which turns off the text substitution below.
            var A = AppConfig.AppCfg.GetEntry("UserSettings", "ChkRemSubst");
            var ChkRemSubst = (A.Length > 0) ? AppConfig.AppCfg.GetValIndex("CHK", "ChkRemSubst", A[0].Value) : 0;
            // Topic header rows are preallocated; entry rows are appended one by one as they
            // match.
            if (rkData.rkDaten.ChkTopicAnz > 0)
                DGV.Rows.Add(rkData.rkDaten.ChkTopicAnz);
            DGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;

            int RowNr = 0;
            for (int ThemenNr = 1; ThemenNr <= rkData.rkDaten.ChkTopicAnz; ThemenNr++) {

                DGV.Rows[RowNr].Cells["CNR"].Value = ThemenNr.ToString().PadLeft(2, ' ') + ".";
                DGV.Rows[RowNr].Cells["CRUBRIK"].Value = rkData.rkDaten.ChkTopicList[ThemenNr];
                DGV.Rows[RowNr].Cells["CTEXT"].Value = rkData.rkDaten.ChkTopicList[ThemenNr];
                DGV.Rows[RowNr].DefaultCellStyle = dcsTitle;
                DGV.Rows[RowNr].Tag = "Topic";
                RowNr++;
            }

            for (int ItemNr = 1; ItemNr <= rkData.rkDaten.ChkItemAnz; ItemNr++) {
                for (int L1 = 1; L1 <= rkData.rkDaten.rkObjAnz[1]; L1++) { // Wesentliche Einheiten
                    bool NextWE = false;

                    NextWE = (!rkData.rkDaten.rkWEList[L1].Closed);
                    if (LastSelNode.Name == "NF#0" && (rkData.rkDaten.rkWEList[L1].Zuordnung == "" || AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[L1].Zuordnung) > 0)) NextWE = false;
                    if (S[0] == "NP" && (rkData.rkDaten.rkWEList[L1].Zuordnung != AppConfig.AppCfg.AppUserList[Obj].UserID || rkData.rkDaten.rkWEList[L1].Zuordnung == "")) NextWE = false;
                    if (LastSelNode.Name == "NN#0" && rkData.rkDaten.rkWEList[L1].Zuordnung != "") NextWE = false;
                    if (LastSelNode.Name == "NX#0") NextWE = rkData.rkDaten.rkWEList[L1].Closed;
                    if (LastSelNode.Name == "NA#0") NextWE = true;

                    if (NextWE) {
                        var cList = rkData.rkDaten.GetSiblingList(1, L1, rkData.rkDaten.ChkItemList[ItemNr].ObjType);
                        for (int i = 0; i < cList.Length; i++) {
                            var A1 = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[ItemNr].ObjType][cList[i]].chkListAns[ItemNr];

                            // An answer that is both a finding and a Fazit entry still yields only
                            // one row when ListMode is 3.
                            if (((ListMode & 1) == 1 && A1.Feststellung) || ((ListMode & 2) == 2 && A1.Fazit)) {
                                DGV.Rows.Add(1);

                                DGV.Rows[RowNr].Cells["CNR"].Value = rkData.rkDaten.ChkItemList[ItemNr].TopicNr.ToString().PadLeft(2, ' ') + "." +
                                                                     rkData.rkDaten.ChkItemList[ItemNr].SubTopicNr.ToString().PadLeft(2, '0') + "." +
                                                                     ItemNr.ToString().PadLeft(ChkItemDigits, '0');

                                DGV.Rows[RowNr].Cells["CAUDITOR"].Value = rkData.rkDaten.rkWEList[L1].ZAuditor;
                                // For closed units the user who closed it is shown, otherwise the
                                // assigned user. An index of 0 from GetUserByID leaves the cell
                                // empty.
                                var userid = rkData.rkDaten.rkWEList[L1].Closed ? rkData.rkDaten.rkWEList[L1].ClosedBy : rkData.rkDaten.rkWEList[L1].Zuordnung;
                                var i1 = AppConfig.AppCfg.GetUserByID(userid);
                                DGV.Rows[RowNr].Cells["CLASTEDIT"].Value = i1 == 0 ? "" : AppConfig.AppCfg.AppUserList[i1].Name;
                                DGV.Rows[RowNr].Cells["CNAME"].Value = rkData.rkDaten.rkObjList[1][L1].Name;
                                DGV.Rows[RowNr].Cells["CDNAME"].Value = rkData.rkDaten.rkObjList[1][L1].DisplayName;
                                DGV.Rows[RowNr].Cells["COBJ"].Value = OBJ.ShortName[rkData.rkDaten.ChkItemList[ItemNr].ObjType] + " " + rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[ItemNr].ObjType][cList[i]].DisplayName;
                                DGV.Rows[RowNr].Cells["CRUBRIK"].Value = rkData.rkDaten.ChkTopicList[rkData.rkDaten.ChkItemList[ItemNr].TopicNr];

                                DGV.Rows[RowNr].Cells["CTEXT"].Value = rkData.rkDaten.ChkItemList[ItemNr].Text;

                                // jni is shown as a letter: -1 gives I, 1 gives J, 2 gives N, and
                                // any other value leaves the cell blank.
                                switch (A1.jni) {
                                    case -1: DGV.Rows[RowNr].Cells["CJNI"].Value = "I"; break;
                                    case 1: DGV.Rows[RowNr].Cells["CJNI"].Value = "J"; break;
                                    case 2: DGV.Rows[RowNr].Cells["CJNI"].Value = "N"; break;
                                    default: DGV.Rows[RowNr].Cells["CJNI"].Value = ""; break;
                                }

                                DGV.Rows[RowNr].Cells["CK"].Value = A1.Klassifizierung;

                                DGV.Rows[RowNr].Cells["CTARGET"].Value = A1.Umsetzung;

                                // One column per checklist attribute, from CCHKATTRIB_0 to
                                // CCHKATTRIB_{ChkAttribAnz-1}.
                                for (int i17 = 0; i17 < rkData.rkDaten.ChkAttribAnz; i17++)
                                    DGV.Rows[RowNr].Cells["CCHKATTRIB_" + i17].Value = rkData.rkDaten.ChkItemList[ItemNr].AttribList[i17];

                                var s2 = A1.Data;
                                var s3 = A1.Data2;
                                // RTF text is converted to plain text first, so the empty checks
                                // below test the visible text.
                                if (Context.RunContext.IsRTF(s2)) s2 = Context.RunContext.rtf2text(s2);
                                if (Context.RunContext.IsRTF(s3)) s3 = Context.RunContext.rtf2text(s3);

                                // Substitution follows ChkRemSubst: 1 copies Data into an empty
                                // Data2, 2 copies Data2 into an empty Data, and 3 does both.
                                // Example with 3: Data '' and Data2 'x' give s2 = 'x'; s3 is then
                                // not empty and stays 'x'.
                                if (s2 == "" && (ChkRemSubst == 2 || ChkRemSubst == 3)) s2 = s3;
                                if (s3 == "" && (ChkRemSubst == 1 || ChkRemSubst == 3)) s3 = s2;

                                DGV.Rows[RowNr].Cells["CFEST"].Value = s2;
                                DGV.Rows[RowNr].Cells["CFEST2"].Value = s3;

                                RowNr++;//neues Feld für den Eintrag einer Prüffeststellung
                            }
                        }
                    }
                }
            }
            // Sorting on CNR puts each topic header (' 1.') ahead of its entries (' 1.02.007').
            // Entries for the same question from several units share one key.
            DGV.Sort(DGV.Columns["CNR"], System.ComponentModel.ListSortDirection.Ascending);
            DGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            DGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        }

        /// <summary>
        /// Shows value-change statistics from GetChgValStat, either compared with the last audit or
        /// as changes made by the auditor, depending on VglLastAudit. The unit filter becomes a
        /// flag array that GetChgValStat receives. Its text result has one line per grid row, with
        /// fields separated by '|'.
        /// </summary>
        public void FillChgValStatPanel(bool VglLastAudit) {
            if (VglLastAudit) labelObjList.Text = "Werteänderungen im Vergleich zur letzten Prüfung";
            else labelObjList.Text = "Werteänderungen durch den Prüfer - für";

            var S = LastSelNode.Name.Split(new char[] {'#'});
            int Obj = S.Length > 1 ? Context.RunContext.String2Int(S[1]) : 0;

            switch (S[0]) {
                case "NP": labelSelObj.Text = $"Prüfer '{AppConfig.AppCfg.AppUserList[Obj].Name}' zugeordnete Engagements"; break;
                case "NF": labelSelObj.Text = "anderen Prüfern zugeordnete Engagements"; break;
                case "NN": labelSelObj.Text = "nicht zugeordnete Engagements"; break;
                case "NA": labelSelObj.Text = "alle Engagements"; break;
                case "NX": labelSelObj.Text = "abgeschlossene Engagements"; break;
            }

            DataGridView DGV = dataGridViewObjList;  // DataGridView

            DisplayColSet(DGV, "ChgValStat");

            // Units are numbered from 1, so slot 0 stays false.
            bool[] objSelected = new bool[rkData.rkDaten.rkObjAnz[1] + 1];

            for (int objNr = 1; objNr <= rkData.rkDaten.rkObjAnz[1]; objNr++) {
                objSelected[objNr] = (!rkData.rkDaten.rkWEList[objNr].Closed);
                if (LastSelNode.Name == "NF#0" && (rkData.rkDaten.rkWEList[objNr].Zuordnung == "" || AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[objNr].Zuordnung) > 0))
                    objSelected[objNr] = false;
                if (S[0] == "NP" && (rkData.rkDaten.rkWEList[objNr].Zuordnung != AppConfig.AppCfg.AppUserList[Obj].UserID || rkData.rkDaten.rkWEList[objNr].Zuordnung == ""))
                    objSelected[objNr] = false;
                if (LastSelNode.Name == "NN#0" && rkData.rkDaten.rkWEList[objNr].Zuordnung != "")
                    objSelected[objNr] = false;
                if (LastSelNode.Name == "NX#0")
                    objSelected[objNr] = rkData.rkDaten.rkWEList[objNr].Closed;
                if (LastSelNode.Name == "NA#0")
                    objSelected[objNr] = true;
            }

            var story = rkData.rkDaten.GetChgValStat(VglLastAudit, objSelected);

            // Empty lines are dropped, so each remaining line maps to the grid row with the same
            // index.
            var liste = story.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            DGV.Rows.Clear();
            DGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Rows.Add does not accept a count of 0, hence the guard.
            if (liste.Length > 0)
                DGV.Rows.Add(liste.Length);

            for (int i = 0; i < liste.Length; i++) {
                string[] pieces = liste[i].Split(new string[] { "|" }, StringSplitOptions.None);

                // ObjType, CCol, CCHG, CInc, CDec, CNRList, CNameList, COBJList
                if (pieces.Length >= 8) {
                    DGV.Rows[i].Cells["COBJTYPE"].Value = pieces[0];
                    DGV.Rows[i].Cells["CCOL"].Value = pieces[1];
                    DGV.Rows[i].Cells["CCHG"].Value = pieces[2];
                    DGV.Rows[i].Cells["CINC"].Value = pieces[3];
                    DGV.Rows[i].Cells["CDEC"].Value = pieces[4];
                    // ';'-separated lists inside a field become one entry per line in the cell.
                    DGV.Rows[i].Cells["CNR"].Value = pieces[5].Replace(";", "\n");
                    DGV.Rows[i].Cells["CNAME"].Value = pieces[6].Replace(";", "\r\n");
                    DGV.Rows[i].Cells["COBJ"].Value = pieces[7].Replace(";", "\r\n");
                }
            }
            DGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            DGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Recursively sets ObjSelected to true for every object of type ChildObjType below object
        /// RootObjNr of type RootObjType, walking cList one type level at a time. Type 5 objects
        /// are taken instead from the siList of each visited object. It never clears flags.
        /// ObjSelected is indexed by object number alone, so the caller must know which type the
        /// flags refer to.
        /// </summary>
        public void ObjSelectChildren(int RootObjType, int RootObjNr, int ChildObjType) {
            // The walk ends at once for a root above the child's type number or for object number
            // 0. Types above 6 are outside the handled range.
            if (RootObjType > ChildObjType || RootObjNr == 0) return;

            if (RootObjType > 6) return;
            if (ChildObjType > 6) return;

            // Type 5 is reached through siList. The root's siList entries are marked, and roots of
            // type 1 to 3 also recurse into each child. Example: a type 2 root marks its own
            // siList, then its type 3 children mark theirs, and those recurse into type 4.
            if (ChildObjType == 5) {
                for (int i4 = 0; i4 < rkData.rkDaten.rkObjList[RootObjType][RootObjNr].siAnz; i4++)
                    ObjSelected[rkData.rkDaten.rkObjList[RootObjType][RootObjNr].siList[i4]] = true;
                if (RootObjType < 4) {
                    for (int i5 = 0; i5 < rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cAnz; i5++)
                        ObjSelectChildren(RootObjType + 1, rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cList[i5], ChildObjType);
                }
            }
            else {
                // cList of one type holds objects of the next type, so the level directly above
                // the child marks its cList entries. Example: a type 1 root with child type 3
                // recurses into its type 2 children, and each marks its type 3 cList. Equal root
                // and child types other than 5 recurse one level past the child, hit the early
                // return and mark nothing.
                if (RootObjType == ChildObjType - 1) {
                    for (int i7 = 0; i7 < rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cAnz; i7++)
                        ObjSelected[rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cList[i7]] = true;
                }
                else {
                    for (int i8 = 0; i8 < rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cAnz; i8++)
                        ObjSelectChildren(RootObjType + 1, rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cList[i8], ChildObjType);
                }
            }
        }
    }
}
