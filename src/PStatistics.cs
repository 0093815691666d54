/*
 * Lets the user pick Prüfungen from the loaded list and view their statistics merged across every
 * picked one. The selection view fills dataGridViewPSel from rkData.rkDaten.ppList, filtered by
 * main status, access rights and whether a Statistik.dat file exists, and stores each row's ppList
 * index in the row Tag. Switching to the statistics view runs DisplayPStat, which loads stat info
 * for the selected rows, merges tables that share a token into sInfo, registers a generated column
 * set per table and builds one toolbar button per table. DisplayPStatTable then fills
 * dataGridViewPStat with the table chosen by PStatSelButton, and that grid feeds the copy, report
 * and column selection actions. ColSetNr is shared state that tells the column selection dialogs
 * which column set the visible grid uses.
 */
using PRILARIX.RK.Data;
using PRILARIX.RK.Verwaltung;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PRILARIX.RK.Context;

namespace PRILARIX.RK
{
    public partial class PStatistics : Form
    {
        /// <summary>
        /// Result of CheckPerm("PSTAT"); when true, Prüfungen with AccessMode 0 are still listed
        /// and counted as readable.
        /// </summary>
        public bool PermPStat;
        /// <summary>
        /// 0 shows the selection panel and 1 shows the statistics panel; DisplayUpdate switches the
        /// panels and toolbar checks from this value.
        /// </summary>
        public int DisplayMode;
        /// <summary>
        /// Filters for main status 20, 40 and 60, mirrored onto the tsb20/tsb40/tsb60 check states
        /// by DisplayPList.
        /// </summary>
        public bool Display20, Display40, Display60;
        /// <summary>
        /// Column set number of the grid currently shown, read back from the grid's Tag, so it is 0
        /// when no set matched.
        /// </summary>
        public int ColSetNr;
        /// <summary>
        /// Indexed like ppList (1..ppCount, slot 0 unused); true only for selected rows whose
        /// statistics loaded as Valid.
        /// </summary>
        public bool[] ppSelected;
        /// <summary>
        /// ppSelectedAnz counts selected rows with valid statistics, ppInvalidAnz those whose
        /// statistics could not be loaded; the first also sizes the PSTAT table.
        /// </summary>
        public int ppSelectedAnz, ppInvalidAnz;
        /// <summary>
        /// Index i holds the button for sInfo.Tables[i]; slot 0 stays empty, matching the 1-based
        /// table array.
        /// </summary>
        public ToolStripButton[] PStatButtonList;
        /// <summary>
        /// Index into sInfo.Tables and PStatButtonList of the table on display; 0 means none is
        /// chosen.
        /// </summary>
        public int PStatSelButton;
        /// <summary>
        /// Merged statistics of all selected Prüfungen, rebuilt completely on every DisplayPStat
        /// call.
        /// </summary>
        public StatInfo sInfo;

        public PStatistics()
        {
            InitializeComponent();
        }

        private void PStatistics_Load(object sender, EventArgs e)
        {
            // Evaluated once per load, so a permission change only takes effect when the window is
            // reopened.
            PermPStat = AppConfig.AppCfg.CheckPerm("PSTAT");

            // Starts with status 20 hidden and 40/60 shown, overriding the all-checked state the
            // designer sets.
            tsb20.Checked = Display20 = false;
            tsb40.Checked = Display40 = true;
            tsb60.Checked = Display60 = true;

            // Gives the selection grid its columns and its Tag before Shown fills rows, since
            // DisplayPList addresses cells by column name and DisplayUpdate reads the Tag.
            DisplayColSet(dataGridViewPSel, "PSTAT_PSEL");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void DisplayUpdate()
        {
            // Each assignment sets a panel's visibility and its toolbar check together, so exactly
            // one panel is visible for mode 0 or 1.
            tsbPSel.Checked = panelPSel.Visible = DisplayMode == 0;
            tsbPStat.Checked = panelPStat.Visible = DisplayMode == 1;

            // Must run before the Tag read below: DisplayPStat ends in DisplayColSet on
            // dataGridViewPStat, which is what sets that grid's Tag.
            if (DisplayMode == 1) DisplayPStat();

            // Keeps ColSetNr on the column set of whichever grid is now visible, for the SelCol
            // dialogs.
            ColSetNr = RunContext.String2Int(DisplayMode == 0 ? dataGridViewPSel.Tag.ToString() : dataGridViewPStat.Tag.ToString());
        }

        private void tsb20_Click(object sender, EventArgs e)
        {
            // Each status button only flips its flag; DisplayPList redraws the list and copies the
            // flags back onto the button checks.
            Display20 = !Display20;
            DisplayPList();
        }

        private void tsb40_Click(object sender, EventArgs e)
        {
            Display40 = !Display40;
            DisplayPList();
        }

        private void tsb60_Click(object sender, EventArgs e)
        {
            Display60 = !Display60;
            DisplayPList();
        }

        public void DisplayColSet(DataGridView dgv, string csToken)
        {
            // Removes all columns first, so an unknown token leaves the grid with no columns at
            // all.
            dgv.Columns.Clear();
            ColSetNr = 0;
            // Compares tokens case-insensitively over slots 1..ColSetAnz; if several match, the
            // last one wins.
            for (int i = 1; i <= AppConfig.AppCfg.ColSetAnz; i++) if (String.Compare(AppConfig.AppCfg.ColSetList[i].Token, csToken, true) == 0) ColSetNr = i;
            // The grid carries its column set number in Tag, where DisplayUpdate reads it back.
            dgv.Tag = ColSetNr;
            if (ColSetNr == 0) return;

            // Adds the column objects held by the column set itself, so a column set's settings
            // show directly in this grid.
            dgv.Columns.AddRange(AppConfig.AppCfg.ColSetList[ColSetNr].ColList);
        }
        public void DisplayPList()
        {
            tsb20.Checked = Display20;
            tsb40.Checked = Display40;
            tsb60.Checked = Display60;

            int accDenyCount = 0;
            // Counts Prüfungen with AccessMode 0, used only for the permission message above the
            // list.
            for (int i = 1; i <= rkData.rkDaten.ppCount; i++) if (rkData.rkDaten.ppList[i].AccessMode == 0) accDenyCount++;
            // With the global permission, or when nothing is denied, the message states full read
            // access; otherwise it reports how many of ppCount are unavailable.
            if (PermPStat || accDenyCount == 0) labelPerm.Text = "Sie haben Lesezugriff auf die Statistiken aller " + rkData.rkDaten.ppCount.ToString() + " Prüfungen.";
            else labelPerm.Text = "Die Statistiken für " + accDenyCount.ToString() + " von " + rkData.rkDaten.ppCount.ToString() + " Prüfungen stehen Ihnen nicht zur Verfügung, weil Sie für diese Prüfungen weder als Prüfer noch als Leseberechtigter eingetragen sind und nicht das Leserecht auf Statistiken aller Prüfungen haben.";

            DataGridView dgv = dataGridViewPSel;
            Debug.Print(dgv.Columns.Count.ToString());
            // The list is rebuilt from scratch each time a filter changes, so previously selected
            // rows lose their selection.
            dgv.Rows.Clear();
            // Row index of the last added grid row; it lags behind i because filtered Prüfungen
            // add no row.
            int zeile = -1;
            for (int i = 1; i <= rkData.rkDaten.ppCount; i++)
            {
                // Each Prüfung keeps its statistics in Statistik.dat inside its own Path; the
                // file's existence decides the icon, tooltip and the file-only filter.
                string statFile = Path.Combine(rkData.rkDaten.ppList[i].Path, "Statistik.dat");

                bool RelDisp = true;
                // Only main status 20, 40 or 60 is filtered; any other main status keeps RelDisp
                // true unless the rights or file checks below clear it.
                if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[i].Status) == 20) RelDisp = Display20;
                if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[i].Status) == 40) RelDisp = Display40;
                if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[i].Status) == 60) RelDisp = Display60;
                // Without the global permission, Prüfungen with AccessMode 0 are hidden whatever
                // their status.
                if (!PermPStat && rkData.rkDaten.ppList[i].AccessMode == 0) RelDisp = false;
                // With the checkbox set, Prüfungen lacking Statistik.dat are hidden too.
                if (checkBoxStatFileOnly.Checked && !File.Exists(statFile)) RelDisp = false;

                if (RelDisp)
                {
                    zeile++;
                    dgv.Rows.Add(1);
                    // Stores the ppList index so DisplayPStat and tsbPSearch can map a selected
                    // row back to its Prüfung.
                    dgv.Rows[zeile].Tag = i;
                    // Cells are addressed by name, so the PSTAT_PSEL column set must define
                    // columns P, R, STATUS, NR, NAME, STANDORT, the date columns, SELDATA,
                    // CHKLIST, USERS, READ and DESC.
                    dgv.Rows[zeile].Cells["P"].Value = File.Exists(statFile) ? imageList1.Images["list.ico"] : imageList1.Images["listMissing.ico"];
                    dgv.Rows[zeile].Cells["P"].ToolTipText = "Datei mit Statistikdaten für diese Prüfung " + (File.Exists(statFile) ? "vorhanden" : "fehlt");
                    dgv.Rows[zeile].Cells["R"].Value = rkData.rkDaten.ppList[i].RSync ? "*" : "";
                    // Shows StatusTextRedis when present; otherwise builds "status - name" from
                    // PPStatusName, for example status 40 gives "40 - " plus PPStatusName[40].
                    dgv.Rows[zeile].Cells["STATUS"].Value = String.IsNullOrEmpty(rkData.rkDaten.ppList[i].StatusTextRedis) ? rkData.rkDaten.ppList[i].Status.ToString() + " - " + AppConfig.AppCfg.PPStatusName[rkData.rkDaten.ppList[i].Status] : rkData.rkDaten.ppList[i].StatusTextRedis;
                    dgv.Rows[zeile].Cells["NR"].Value = rkData.rkDaten.ppList[i].Nr;
                    dgv.Rows[zeile].Cells["NAME"].Value = rkData.rkDaten.ppList[i].Name;
                    dgv.Rows[zeile].Cells["STANDORT"].Value = rkData.rkDaten.ppList[i].Standort;
                    // DateTime.MinValue marks an unset date; such cells stay empty instead of
                    // showing the minimum date.
                    if (rkData.rkDaten.ppList[i].StartDate != DateTime.MinValue) dgv.Rows[zeile].Cells["STARTDATE"].Value = rkData.rkDaten.ppList[i].StartDate;
                    if (rkData.rkDaten.ppList[i].StartAudit != DateTime.MinValue) dgv.Rows[zeile].Cells["STARTAUDIT"].Value = rkData.rkDaten.ppList[i].StartAudit;
                    if (rkData.rkDaten.ppList[i].FinishedDate != DateTime.MinValue) dgv.Rows[zeile].Cells["FINISHEDDATE"].Value = rkData.rkDaten.ppList[i].FinishedDate;
                    dgv.Rows[zeile].Cells["SELDATA"].Value = rkData.rkDaten.ppList[i].SelData;
                    if (rkData.rkDaten.ppList[i].DataDate != DateTime.MinValue) dgv.Rows[zeile].Cells["DATADATE"].Value = rkData.rkDaten.ppList[i].DataDate;
                    // The stored lists are pipe-separated; they are shown with semicolons instead.
                    dgv.Rows[zeile].Cells["CHKLIST"].Value = rkData.rkDaten.ppList[i].ChkListFiles.Replace("|",";");
                    dgv.Rows[zeile].Cells["USERS"].Value = rkData.rkDaten.ppList[i].Users.Replace("|", ";");
                    dgv.Rows[zeile].Cells["READ"].Value = rkData.rkDaten.ppList[i].Readers.Replace("|", ";");
                    dgv.Rows[zeile].Cells["DESC"].Value = rkData.rkDaten.ppList[i].Desc;
                }
            }

            // Reports visible rows against ppCount plus the selected count;
            // dataGridViewPSel_SelectionChanged keeps the selected count current afterwards.
            tslSelection.Text = dataGridViewPSel.Rows.Count.ToString() + "/" + rkData.rkDaten.ppCount.ToString() + " Prüfungen angezeigt, davon " + dataGridViewPSel.SelectedRows.Count.ToString() + " ausgewählt";
        }

        public void DisplayPStat()
        {
            ppSelectedAnz = 0;
            ppInvalidAnz = 0;
            // Sized ppCount+1 because ppList is indexed from 1.
            ppSelected = new bool[rkData.rkDaten.ppCount+1];
            DataGridView dgv = dataGridViewPSel;
            for (int i = 0; i < dgv.Rows.Count; i++) if (dgv.Rows[i].Selected)
                {
                    // Maps the grid row back to its ppList index through the Tag set in
                    // DisplayPList.
                    int nr = dgv.Rows[i].Tag != null ? RunContext.String2Int(dgv.Rows[i].Tag.ToString()) : 0;
                    // Statistics are read lazily and only once; Prüfungen already Valid are not
                    // read again.
                    if (!rkData.rkDaten.ppList[nr].Statistics.Valid) rkData.rkDaten.ReadStatInfo(nr);
                    if (rkData.rkDaten.ppList[nr].Statistics.Valid)
                    {
                        ppSelectedAnz++;
                        ppSelected[nr] = true;
                    }
                    else ppInvalidAnz++;
                    }

            labelStat.Text = "Daten von " + ppSelectedAnz.ToString() + " ausgewählten Prüfungen wurden geladen";
            if (ppInvalidAnz > 0) labelStat.Text += " (für " + ppInvalidAnz.ToString() + " weitere ausgewählte Prüfungen konnten die Statistikdateien nicht geladen werden)";

            sInfo = new StatInfo();
            // Builds a pipe-delimited token set, searching for "|token|" to skip duplicates; PSTAT
            // is seeded first so it always becomes table 1. Example: selections with ELIST, FLIST
            // and ELIST give "PSTAT|ELIST|FLIST|".
            string s = "PSTAT|";
            for (int i = 1; i <= rkData.rkDaten.ppCount; i++) if (ppSelected[i])
                    for (int j = 1; j < rkData.rkDaten.ppList[i].Statistics.Tables.Length; j++)
                        if (s.IndexOf("|" + rkData.rkDaten.ppList[i].Statistics.Tables[j].Token + "|") == -1) s += rkData.rkDaten.ppList[i].Statistics.Tables[j].Token + "|";

            // RemoveEmptyEntries drops the pieces before the leading and after the trailing pipe;
            // the example yields three tokens and Tables of length 4, slot 0 unused.
            string[] stables = s.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            sInfo.Tables = new StatInfoTable[stables.Length + 1];
            for (int i = 0; i < stables.Length; i++)
            {
                sInfo.Tables[i + 1] = new StatInfoTable();
                sInfo.Tables[i + 1].Token = stables[i];
            }

            PStatButtonList = new ToolStripButton[sInfo.Tables.Length];

            // Per table, the total number of source rows across the selected Prüfungen, used to
            // size the merged Data array.
            int [] datalen = new int[sInfo.Tables.Length];

            for (int i = 1; i < sInfo.Tables.Length; i++)
            {
                // Every merged table starts with the Prüfung number and title as text columns 0
                // and 1; PSTAT adds the engagement count as numeric column 2.
                string colNames = "PPNR|PPNAME|";
                string colDNames = "Prüfungsnummer|Prüfungstitel|";
                string colTypes = "T|T|";
                if (sInfo.Tables[i].Token == "PSTAT") 
                { 
                    colNames += "EANZ|";
                    colDNames += "Engagements|";
                    colTypes += "N|";
                }
                for (int j = 1; j <= rkData.rkDaten.ppCount; j++) if (ppSelected[j])
                    {
                        for (int k = 1; k < rkData.rkDaten.ppList[j].Statistics.Tables.Length; k++)
                        {
                            // For an ordinary table, columns are united in first-seen order, so a
                            // column present in only some Prüfungen still gets one slot and stays
                            // empty elsewhere.
                            if (rkData.rkDaten.ppList[j].Statistics.Tables[k].Token == sInfo.Tables[i].Token)
                            {
                                datalen[i] += rkData.rkDaten.ppList[j].Statistics.Tables[k].Data.GetLength(0);
                                string[] stlcolNames = rkData.rkDaten.ppList[j].Statistics.Tables[k].CName;
                                for (int l = 0; l < stlcolNames.Length; l++) if (colNames.IndexOf("|" + stlcolNames[l] + "|") == -1)
                                {
                                    colNames += stlcolNames[l] + "|";
                                    colDNames += rkData.rkDaten.ppList[j].Statistics.Tables[k].CDName[l] + "|";
                                    colTypes += rkData.rkDaten.ppList[j].Statistics.Tables[k].CDType[l] + "|";
                                }
                                    
                            }
                            // For PSTAT, each ELIST contributes only its N, F and W columns, named
                            // "name#displayname", so equal names with different display names stay
                            // separate sums; for example X shown as Y becomes "X#Y".
                            if (rkData.rkDaten.ppList[j].Statistics.Tables[k].Token == "ELIST" && sInfo.Tables[i].Token == "PSTAT")
                            {
                                datalen[i] += rkData.rkDaten.ppList[j].Statistics.Tables[k].Data.GetLength(0);
                                string[] stlcolNames = rkData.rkDaten.ppList[j].Statistics.Tables[k].CName;
                                string[] stlcolTypes = rkData.rkDaten.ppList[j].Statistics.Tables[k].CDType;
                                for (int l = 0; l < stlcolNames.Length; l++) if (colNames.IndexOf("|" + stlcolNames[l] + "#" + rkData.rkDaten.ppList[j].Statistics.Tables[k].CDName[l] + "|") == -1 && "NFW".IndexOf(stlcolTypes[l]) != -1)
                                {
                                    colNames += stlcolNames[l] + "#" + rkData.rkDaten.ppList[j].Statistics.Tables[k].CDName[l] + "|";
                                    colDNames += rkData.rkDaten.ppList[j].Statistics.Tables[k].CDName[l] + "|";
                                    colTypes += rkData.rkDaten.ppList[j].Statistics.Tables[k].CDType[l] + "|";
                                }

                            }
                        }
                    }

                // The three strings were built in step, so CName, CDName and CDType line up by
                // position.
                sInfo.Tables[i].CName = colNames.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                sInfo.Tables[i].CDName = colDNames.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                // Replaces known raw display names with readable headers through GetStatColName;
                // unknown names pass through.
                for (int j = 0; j < sInfo.Tables[i].CName.Length; j++) sInfo.Tables[i].CDName[j] = GetStatColName(sInfo.Tables[i].CDName[j]);            

                sInfo.Tables[i].CDType = colTypes.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                // Registers or reuses the column set "PSTAT-token", which DisplayPStatTable later
                // selects through DisplayColSet with the same token.
                int colsetNr = AppConfig.AppCfg.AddColSet("PSTAT-"+sInfo.Tables[i].Token);
                AppConfig.AppCfg.ColSetList[colsetNr].DisplayName = "Prüfungsstatistik " + sInfo.Tables[i].Token;
                AppConfig.AppCfg.ColSetList[colsetNr].ColAnz = sInfo.Tables[i].CName.Length;
                AppConfig.AppCfg.ColSetList[colsetNr].ColList = new DataGridViewColumn[AppConfig.AppCfg.ColSetList[colsetNr].ColAnz];
                for (int j = 0; j < sInfo.Tables[i].CName.Length; j++)
                {
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.Name = sInfo.Tables[i].CName[j];
                    col.HeaderText = sInfo.Tables[i].CDName[j];
                    col.ReadOnly = true;
                    // The type code sets value type, alignment and format; any other code, such as
                    // the text type T, keeps a plain text column.
                    switch (sInfo.Tables[i].CDType[j])
                    {
                        case "N":   // Long
                            col.ValueType = typeof(int);
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.DefaultCellStyle.Format = "N0";
                            break;
                        case "W":   // Währung
                            col.ValueType = typeof(decimal);
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.DefaultCellStyle.Format = "C";
                            break;
                        case "F":   // Float
                            col.ValueType = typeof(decimal);
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "D":   // Datum                    
                            col.ValueType = typeof(DateTime);
                            col.DefaultCellStyle.Format = "d";
                            break;
                    }
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    AppConfig.AppCfg.ColSetList[colsetNr].ColList[j] = col;
                }
                for (int j = 0; j < sInfo.Tables[i].CName.Length; j++)
                {
                    // Every generated column starts visible in merge order, with a 1-based Tag.
                    AppConfig.AppCfg.ColSetList[colsetNr].ColList[j].Visible = true;
                    AppConfig.AppCfg.ColSetList[colsetNr].ColList[j].DisplayIndex = j;
                    AppConfig.AppCfg.ColSetList[colsetNr].ColList[j].Tag = j + 1;
                }

                Image statIcon = null;
                // Falls back to a button without an image when the icon key is missing from
                // imageList1.
                if (imageList1.Images.ContainsKey("PStat.ico")) statIcon = imageList1.Images["PStat.ico"];
                // Each button is named tsb_i and carries its table token in Tag, which marks it as
                // a dynamic button for removal on the next rebuild.
                PStatButtonList[i] = new ToolStripButton(GetStatRName(sInfo.Tables[i].Token), statIcon, tsbDynamic_Click, "tsb_" + i.ToString());
                PStatButtonList[i].Tag = sInfo.Tables[i].Token;
                PStatButtonList[i].ToolTipText = GetStatRTooltip(sInfo.Tables[i].Token);
                // CheckOnClick toggles the button itself; tsbDynamic_Click and DisplayPStatTable
                // then enforce that only the chosen one stays checked.
                PStatButtonList[i].CheckOnClick = true;

            }

            for (int i = 1; i < sInfo.Tables.Length; i++) if (sInfo.Tables[i].Token != "PSTAT") // Tabelle PSTAT wird getrennt behandelt (ihre Spalten werden aus ELIST summiert)
            {
                    // 1. Vorbereitung: Anzahl Datenzeilen ermitteln und die Datenstruktur für sInfo initialisieren
                    sInfo.Tables[i].Data = new string[datalen[i]][];
                    // Each row gets one slot per merged column; columns a given Prüfung lacks
                    // remain null.
                    for (int j = 0; j < datalen[i]; j++) sInfo.Tables[i].Data[j] = new string[sInfo.Tables[i].CName.Length];

                    // 2. Füllen der sInfo-Datenstruktur
                    int round = 0;
                    for (int j = 1; j <= rkData.rkDaten.ppCount; j++) if (ppSelected[j])
                            for (int k = 1; k < rkData.rkDaten.ppList[j].Statistics.Tables.Length; k++) if (rkData.rkDaten.ppList[j].Statistics.Tables[k].Token == sInfo.Tables[i].Token)
                                {
                                    // pos maps each source column to its position in the merged
                                    // column list, found by exact name.
                                    int[] pos = new int[rkData.rkDaten.ppList[j].Statistics.Tables[k].CName.Length];
                                    for (int m = 0; m < rkData.rkDaten.ppList[j].Statistics.Tables[k].CName.Length; m++)
                                    {
                                        for (int n = 0; n < sInfo.Tables[i].CName.Length; n++) if (rkData.rkDaten.ppList[j].Statistics.Tables[k].CName[m] == sInfo.Tables[i].CName[n])
                                            {
                                                pos[m] = n;
                                                break;
                                            }
                                    }
                                    for (int m = 0; m < rkData.rkDaten.ppList[j].Statistics.Tables[k].Data.GetLength(0); m++)
                                    {
                                        // Source rows carry no Prüfung identity, so number and
                                        // name are written into columns 0 and 1 of each merged
                                        // row.
                                        sInfo.Tables[i].Data[round][0] = rkData.rkDaten.ppList[j].Nr;
                                        sInfo.Tables[i].Data[round][1] = rkData.rkDaten.ppList[j].Name;
                                        string[] zeile = rkData.rkDaten.ppList[j].Statistics.Tables[k].Data[m];
                                        for (int n = 0; n < zeile.Length; n++) sInfo.Tables[i].Data[round][pos[n]] = zeile[n];
                                        round++;
                                    }
                                }
                    

                    // 3. In der sInfo-Datenstruktur stehen die Coded-Values am Anfang, hier ersetzen wir sie durch die written-values
                    for (int j = 0; j < sInfo.Tables[i].CName.Length; j++)
                    {
                        // The jni column holds coded answers: -1 becomes Irrelevant, 1 Ja, 2 Nein,
                        // and every other value an empty string.
                        if (sInfo.Tables[i].CName[j] == "jni")
                        {
                            for (int m = 0; m < sInfo.Tables[i].Data.GetLength(0); m++)
                            {
                                int val = RunContext.String2Int(sInfo.Tables[i].Data[m][j]);
                                switch (val)
                                {
                                    case -1:
                                        sInfo.Tables[i].Data[m][j] = "Irrelevant";
                                        break;
                                    case 1:
                                        sInfo.Tables[i].Data[m][j] = "Ja";
                                        break;
                                    case 2:
                                        sInfo.Tables[i].Data[m][j] = "Nein";
                                        break;
                                    default:
                                        sInfo.Tables[i].Data[m][j] = "";
                                        break;
                                }
                            }
                        }
                        if (sInfo.Tables[i].CName[j] == "ObjType")
                        {
                            for (int m = 0; m < sInfo.Tables[i].Data.GetLength(0); m++)
                            {
                                int val = RunContext.String2Int(sInfo.Tables[i].Data[m][j]);
                                // Codes below 6 are replaced by their OBJ.Name entry; other values
                                // keep their coded text.
                                if (val < 6) sInfo.Tables[i].Data[m][j] = OBJ.Name[val];
                            }
                        }
                    }
                }
                else // Daten-Tabelle "PSTAT"
                {
                    // 1. Vorbereitung: Anzahl Datenzeilen in der Tabelle ist gleich Anzahl ausgewählter Prüfungen
                    sInfo.Tables[i].Data = new string[ppSelectedAnz][];
                    // One row per Prüfung with valid statistics, since ppSelected is true exactly
                    // for those counted in ppSelectedAnz.
                    for (int j = 0; j < ppSelectedAnz; j++) sInfo.Tables[i].Data[j] = new string[sInfo.Tables[i].CName.Length];

                    // 2. Für jede Zeile der PSTAT-Datenstruktur wird die zugehörige Tabelle "ELIST" summiert.
                    // Die 3. Spalte enthält die Anzahl Engagements in der Tabelle
                    int round = 0;
                    for (int j = 1; j <= rkData.rkDaten.ppCount; j++) if (ppSelected[j])
                            {
                                // Holds one running sum per merged column; slots 0 to 2 are never
                                // read, as the copy below starts at 3.
                                decimal[] sum = new decimal[sInfo.Tables[i].CName.Length];
                                for (int k = 1; k < rkData.rkDaten.ppList[j].Statistics.Tables.Length; k++)
                                    if (rkData.rkDaten.ppList[j].Statistics.Tables[k].Token == "ELIST")
                                    {
                                        int[] pos = new int[rkData.rkDaten.ppList[j].Statistics.Tables[k].CName.Length];
                                        for (int m = 0; m < rkData.rkDaten.ppList[j].Statistics.Tables[k].CName.Length; m++)
                                        {
                                            // A source column maps either by plain name or by the
                                            // "name#displayname" form used when the PSTAT columns
                                            // were built.
                                            for (int n = 0; n < sInfo.Tables[i].CName.Length; n++) { 
                                                if (rkData.rkDaten.ppList[j].Statistics.Tables[k].CName[m] == sInfo.Tables[i].CName[n])
                                                {
                                                    pos[m] = n;
                                                    break;
                                                }
                                                if (rkData.rkDaten.ppList[j].Statistics.Tables[k].CName[m]+"#"+rkData.rkDaten.ppList[j].Statistics.Tables[k].CDName[m] == sInfo.Tables[i].CName[n])
                                                {
                                                    pos[m] = n;
                                                    break;
                                                }
                                            }
                                        }

                                        sInfo.Tables[i].Data[round][0] = rkData.rkDaten.ppList[j].Nr;
                                        sInfo.Tables[i].Data[round][1] = rkData.rkDaten.ppList[j].Name;
                                        // The engagement count is the number of ELIST rows of this
                                        // Prüfung.
                                        sInfo.Tables[i].Data[round][2] = rkData.rkDaten.ppList[j].Statistics.Tables[k].Data.GetLength(0).ToString();

                                        for (int m = 0; m < rkData.rkDaten.ppList[j].Statistics.Tables[k].Data.GetLength(0); m++)
                                        {
                                                string[] zeile = rkData.rkDaten.ppList[j].Statistics.Tables[k].Data[m];
                                                // Every ELIST column is parsed as a decimal and
                                                // added into its mapped slot, and only slots 3 and
                                                // up are copied out. Example: amounts 10 and 5.5 in
                                                // one column give 15.5.
                                                for (int n = 0; n < zeile.Length; n++) sum[pos[n]] += RunContext.String2Decimal(zeile[n]);
                                       }
                                        for (int m = 3; m < sInfo.Tables[i].CName.Length; m++) sInfo.Tables[i].Data[round][m] = sum[m].ToString();
                                    }
                                // Advances once per selected Prüfung, keeping rows aligned with
                                // the ppSelected order.
                                round++;
                            }
                }

            // Iterates backwards so removing an item does not shift the indices still to be
            // visited.
            for (int i = toolStripPStat.Items.Count - 1; i >= 0; i--) // Buttons, die ein Tag haben, sind die dynamischen Buttons, die hier entfernt werden
                if (toolStripPStat.Items[i].Tag != null) toolStripPStat.Items.RemoveAt(i);

            // After removal the static items are copy, column select, report, separator, separator
            // and label, so inserting at 3+i places button 1 at index 4 between the two
            // separators, button 2 after it, and so on.
            for (int i = 1; i < PStatButtonList.Length; i++) toolStripPStat.Items.Insert(3 + i, PStatButtonList[i]);
            // Selects the first table, which is PSTAT, after every rebuild.
            if (PStatButtonList.Length != 0) PStatSelButton = 1;

            DisplayPStatTable();            
        }

        private void tsbDynamic_Click(object sender, EventArgs e)
        {
            // Moves focus to the toolbar before the grid is rebuilt beneath it.
            toolStripPStat.Focus();
            // Cleared here; DisplayColSet in DisplayPStatTable sets it again for the newly chosen
            // table.
            ColSetNr = 0;

            ToolStripButton tsb = (ToolStripButton)sender;
            Debug.Print("Clicked: " + tsb.Name + " Tag: " + tsb.Tag?.ToString());
            
            // Records the clicked button's index and unchecks all others; a click that unchecks
            // the current button is undone by DisplayPStatTable.
            for (int i = 1; i < PStatButtonList.Length; i++) if (tsb == PStatButtonList[i]) PStatSelButton = i; else PStatButtonList[i].Checked = false;

            DisplayPStatTable();
        }

        public void DisplayPStatTable()
        {
            tslStatistics.Text = "";
            // The check state always follows PStatSelButton.
            for (int i = 1; i < PStatButtonList.Length; i++) PStatButtonList[i].Checked = PStatSelButton == i;
            // Without merged data or a valid choice the grid is left unchanged and the label stays
            // empty.
            if (sInfo == null || PStatButtonList.Length == 0 || PStatSelButton == 0 || PStatSelButton >= sInfo.Tables.Length) return;

            // Reloads the columns for this table; DisplayColSet clears the old columns, which also
            // drops the old rows.
            DisplayColSet(dataGridViewPStat, "PSTAT-" + sInfo.Tables[PStatSelButton].Token);
            if (sInfo.Tables[PStatSelButton].Data.GetLength(0) == 0) return;
            // Adds all rows at once and then fills them by index.
            dataGridViewPStat.Rows.Add(sInfo.Tables[PStatSelButton].Data.GetLength(0));
            for (int i = 0; i < sInfo.Tables[PStatSelButton].Data.GetLength(0); i++) {
                // Stops at the shorter of the data row and the grid's column count, which guards
                // against a column set holding fewer columns.
                for (int j = 0; j < sInfo.Tables[PStatSelButton].Data[i].Length && j < dataGridViewPStat.Columns.Count; j++)
                {
                    string value = sInfo.Tables[PStatSelButton].Data[i][j];
                    // Converts the stored strings into the column value types; dates equal to
                    // DateTime.MinValue stay empty.
                    switch (sInfo.Tables[PStatSelButton].CDType[j])
                    {
                        case "D":
                            DateTime d = RunContext.String2DateTime(value);
                            if (d != DateTime.MinValue) dataGridViewPStat.Rows[i].Cells[j].Value = d;
                            break;
                        case "F":
                        case "W":
                            dataGridViewPStat.Rows[i].Cells[j].Value = RunContext.String2Decimal(value);
                            break;
                        case "N":
                            dataGridViewPStat.Rows[i].Cells[j].Value = RunContext.String2Int(value);
                            break;
                        default:
                            dataGridViewPStat.Rows[i].Cells[j].Value = value;
                            break;
                    }
                }
           }
            // The label shows the table's tooltip text with the row count in parentheses, for
            // example "Engagementdaten der ausgewählten Prüfungen (12)".
            tslStatistics.Text = GetStatRTooltip(sInfo.Tables[PStatSelButton].Token)+" ("+dataGridViewPStat.Rows.Count.ToString()+")";
        }

        public string GetStatColName(string s)
        {
            // Maps raw statistic column names to German headers; WeNr and WeName take their prefix
            // from OBJ.ShortName[1].
            switch (s)
            {
                case "WeNr":
                    return OBJ.ShortName[1] + "-Nr";
                case "WeName":
                    return OBJ.ShortName[1] + "-Name";
                case "ObjType":
                    return "Objekttyp";
                case "ObjNr":
                    return "Objekt-Nr";
                case "ObjName":
                    return "Objektname";
                case "clTopic":
                    return "Checklistenrubrik";
                case "clFrage":
                    return "Checklistenfrage";
                case "jni":
                    return "Antwort";
                case "ZAuditor":
                    return "Prüfer";
                case "LastEdit":
                    return "Letzer Bearbeiter";
            }
            return s; 
        }
        public string GetStatRName(string s)
        {
            // Maps known table tokens to button captions; unknown tokens are shown as they stand.
            switch (s)
            {
                case "PSTAT":
                    return "Prüfungen";
                case "ELIST":
                    return "Engagements";
                case "FLIST":
                    return "Feststellungen";
            }
            return s;
        }

        /// <summary>
        /// Falls back to the caption from GetStatRName for unknown tokens.
        /// </summary>
        public string GetStatRTooltip(string s)
        {
            switch (s)
            {
                case "PSTAT":
                    return "Summierte Daten der ausgewählten Prüfungen";
                case "ELIST":
                    return "Engagementdaten der ausgewählten Prüfungen";
                case "FLIST":
                    return "Feststellungsdaten der ausgewählten Prüfungen";
            }
            return GetStatRName(s);
        }

        private void tsbSelCol_Click(object sender, EventArgs e)
        {
            SelCol sc = new SelCol();
            sc.ObjType = 0;
            sc.ObjMode = 2;
            // Opens the column selection on the set of the grid shown when DisplayUpdate last ran.
            sc.CurrSelColSet = ColSetNr;
            sc.ShowDialog(this);
        }

        private void PStatistics_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the application's reference to this window so it is not reused after closing.
            RunContext.MDIPStat = null;
        }

        private void PStatistics_Shown(object sender, EventArgs e)
        {
            // Resizes to 1000 by 670 on first display, then opens on the selection view.
            WinData.MDIData.SetWinSize(this, 1000, 670);
            DisplayMode = 0;
            DisplayUpdate();
            DisplayPList();
            // Passes true here, whereas the help button and F1 pass false.
            AppConfig.AppCfg.ShowTutorial("PSTAT", "Prüfungsübergreifende Statistiken", true);
        }

        private void tsbPSel_Click(object sender, EventArgs e)
        {
            DisplayMode = 0;
            DisplayUpdate();
        }

        private void tsbPStat_Click(object sender, EventArgs e)
        {
            DisplayMode = 1;
            DisplayUpdate();
        }

        private void tsbRep_Click(object sender, EventArgs e)
        {
            // LastGRepTool decides which report tool opens first.
            if (AppConfig.AppCfg.LastGRepTool == 2) StartGRepDesign();
            else StartGRepEdit();
        }
        public void StartGRepDesign()
        {
            GRepDesign gd = new GRepDesign();
            // Both report tools receive the live statistics grid and read from its current
            // contents.
            gd.RepDGV = dataGridViewPStat;
            gd.RepTitle = GetStatRName(sInfo.Tables[PStatSelButton].Token);
            string subtitle = tslStatistics.Text;
            int p = subtitle.LastIndexOf('(');
            // Cuts the label at its last "(" to drop the row count. Example: "Feststellungsdaten
            // der ausgewählten Prüfungen (7)" becomes "Feststellungsdaten der ausgewählten
            // Prüfungen".
            if (p!=-1) subtitle = subtitle.Substring(0,p).Trim();
            gd.RepSubTitle = subtitle;
            gd.RepTableName = subtitle;
            gd.ShowDialog(this);
            // When the user asks to switch tools, the other tool opens, and it may switch back in
            // turn, so calls alternate until one closes without switching.
            if (gd.SwitchTool) StartGRepEdit();
        }
        public void StartGRepEdit()
        {
            RepEdit re = new RepEdit();
            re.RepDGV = dataGridViewPStat;
            re.RepTitel = GetStatRName(sInfo.Tables[PStatSelButton].Token);
            re.ShowDialog(this);            
            if (re.SwitchTool) StartGRepDesign();
        }

        private void dataGridViewPSel_SelectionChanged(object sender, EventArgs e)
        {
            // Same text as at the end of DisplayPList, refreshed on every change of the selection.
            tslSelection.Text = dataGridViewPSel.Rows.Count.ToString() + "/" + rkData.rkDaten.ppCount.ToString() + " Prüfungen angezeigt, davon " + dataGridViewPSel.SelectedRows.Count.ToString() + " ausgewählt";
        }

        private void tsbSelCol2_Click(object sender, EventArgs e)
        {
            SelCol sc = new SelCol();
            sc.ObjType = 0;
            sc.ObjMode = 2;
            sc.CurrSelColSet = ColSetNr;
            sc.ShowDialog(this);
        }

        private void tbsCopy_Click(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridViewPStat;
            string dgTab = "";
            if (dgv != null)
            {
                // Output is tab-separated with a header line and CRLF line ends; null headers and
                // values become empty fields.
                if (dgv.SelectedRows.Count == 0) // Es sind keine Zeilen markiert, also kopieren wir die gesamte Tabelle
                {
                    for (int i = 0; i < dgv.Columns.Count; i++) dgTab += (i == 0 ? "" : "\t") + (dgv.Columns[i].HeaderText == null ? "" : dgv.Columns[i].HeaderText);
                    dgTab += "\r\n";
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgv.Columns.Count; j++) dgTab += (j == 0 ? "" : "\t") + (dgv.Rows[i].Cells[j].Value == null ? "" : dgv.Rows[i].Cells[j].Value.ToString());
                        dgTab += "\r\n";
                    }
                    // Copies the whole grid, header included, when no row is selected.
                    Clipboard.SetText(dgTab);
                    MessageBox.Show("Gesamte Tabelle in die Zwischenablage kopiert", "Kopieren", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else  // Wir kopieren nur die markierten Zeilen
                {
                    for (int i = 0; i < dgv.Columns.Count; i++) dgTab += (i == 0 ? "" : "\t") + (dgv.Columns[i].HeaderText == null ? "" : dgv.Columns[i].HeaderText);
                    dgTab += "\r\n";
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        // Only selected rows follow the header, in grid order rather than
                        // selection order.
                        if (dgv.Rows[i].Selected)
                        {
                            for (int j = 0; j < dgv.Columns.Count; j++) dgTab += (j == 0 ? "" : "\t") + (dgv.Rows[i].Cells[j].Value == null ? "" : dgv.Rows[i].Cells[j].Value.ToString());
                            dgTab += "\r\n";
                        }
                    }
                    Clipboard.SetText(dgTab);
                    MessageBox.Show("Markierte Zeilen in die Zwischenablage kopiert", "Kopieren", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            AppConfig.AppCfg.ShowTutorial("PSTAT", "Prüfungsübergreifende Statistiken", false);
        }

        private void PStatistics_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is enabled on the form, so F1 reaches this handler whichever control has
            // focus.
            if (e.KeyCode == Keys.F1)
            {
                AppConfig.AppCfg.ShowTutorial("PSTAT", "Prüfungsübergreifende Statistiken", false);
                // Stops the focused control from also handling the F1 key.
                e.SuppressKeyPress = true;
            }
        }

        private void checkBoxStatFileOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the list so the file-only filter applies at once.
            DisplayPList();
        }

        private void tsbPSearch_Click(object sender, EventArgs e)
        {
            PQuery pq = new PQuery();
            pq.ppDirList = new List<string>();
            pq.clfList = new List<string>();
            DataGridView dgv = dataGridViewPSel;
            // Collects each selected Prüfung's folder and its checklist files for the search
            // dialog.
            for (int i = 0; i < dgv.Rows.Count; i++) if (dgv.Rows[i].Selected)
                {
                    int nr = dgv.Rows[i].Tag != null ? RunContext.String2Int(dgv.Rows[i].Tag.ToString()) : 0;
                    Debug.Print(rkData.rkDaten.ppList[nr].Nr + "," + rkData.rkDaten.ppList[nr].Name + ":" + rkData.rkDaten.ppList[nr].Path);
                    pq.ppDirList.Add(rkData.rkDaten.ppList[nr].Path);
                    // ChkListFiles is pipe-separated; each name is resolved under the Prüfung's
                    // ImportDaten folder, so "a|b" in folder X gives X\ImportDaten\a and
                    // X\ImportDaten\b.
                    string[] clfs = rkData.rkDaten.ppList[nr].ChkListFiles.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    string iddir = Path.Combine(rkData.rkDaten.ppList[nr].Path, "ImportDaten");
                    for (int j = 0; j < clfs.Length; j++) pq.clfList.Add(Path.Combine(iddir, clfs[j]));                    
                }
            pq.ShowDialog();
        }
    }
}
