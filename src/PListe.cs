/*
 * Manages the list of audit projects: it scans the working folder for project folders, parses each
 * folder's Prüfung.ini into a PrüfProjekt, and keeps these in the shared 1-based array
 * rkData.rkDaten.ppList, counted by ppCount. The projects are shown in a filterable grid with a
 * details panel below it. Every grid row carries its list index in Tag, so each handler maps a row
 * back to ppList through String2Int(Tag). Edits are flagged through IsModified and written by
 * GetPPChanges or WritePPList via WritePrüfInfo. Adding, deleting, archiving and Redis imports
 * follow a write, re-read (ReadPPList), redraw (DisplayPPList) sequence, because list indices are
 * reassigned on every read. Opening a project switches rkData.rkDaten.CurrentPP and loads that
 * project's data.
 */
using System;
using System.Text;
using System.Windows.Forms;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.ApplicationData;
using static PRILARIX.RK.Data.WinData;
using PRILARIX.RK.Verwaltung;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;

#region summary

/* <summary>
 * definiert eine form-Klasse für das Anzeigen und Ändern von Prüfungsprojektinformationen.
 * </summary>
 */

#endregion

namespace PRILARIX.RK
{
    #region summary

    /* <summary>
     * definiert die 'PListe'-Klasse
     * </summary>
     */

    #endregion

    public partial class PListe : Form
    {

        #region Variables

        /// <summary>
        /// Maps a status code (0 to 98) to the position of its entry in the STATUS combo column.
        /// PListe_Load fills it in ascending code order. For example, if names exist only for 20,
        /// 40 and 60, the entries 20, 40 and 60 get positions 0, 1 and 2.
        /// </summary>
        private int[] Status2Index;
        /// <summary>
        /// Start folder of the import file dialog. It is static, so every PListe instance shares
        /// it.
        /// </summary>
        static private string LastImportPath = "";
        /// <summary>
        /// Static guard that shows the archive reminder in PPCheckRemAge at most once per process.
        /// It is set only after the reminder actually listed at least one project.
        /// </summary>
        static private bool RemAgeDone = false;
        /// <summary>
        /// Cell text captured in CellBeginEdit (null for an empty cell). CellEndEdit compares
        /// against it to tell a real change from leaving the cell untouched. Being static, it
        /// tracks only one edit at a time.
        /// </summary>
        static private string EditValue = "";

        #endregion

        #region Windows

        private Button buttonOK;
        private Button buttonAbbruch;
        private DataGridView dataGridView1;
        private Button buttonPLIST;
        private ImageList imageList1;
        /// <summary>
        /// Container that owns imageList1 and toolTip1; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxDetails;
        private TextBox textBoxDataFiles;
        private PictureBox pictureBoxDataFiles;
        private Label label2;
        private Button buttonIMPORT;
        private TextBox textBoxPSel;
        private Label label3;
        private PictureBox pictureBoxPSel;
        private TextBox textBoxPListR;
        private Label label5;
        private TextBox textBoxPList;
        private Label label4;
        private PictureBox pictureBoxPList;
        private Button buttonCHK;
        private TextBox textBoxChkList;
        private Label label6;
        private PictureBox pictureBoxChkList;
        private Button buttonPLISTR;
        private Button buttonCFG;
        private TextBox textBoxCfgFile;
        private Label label7;
        private PictureBox pictureBoxCfgFile;
        private Label labelErr;
        private ToolTip toolTip1;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbADD;
        private ToolStripButton tsbDEL;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsb20;
        private ToolStripButton tsb40;
        private ToolStripButton tsb60;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbRSync;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel tslSelect;
        private Button buttonIMPORTClear;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbA;
        private ToolStripButton tsbR;
        private ToolStripButton tsbN;
        private ToolStripButton tsbHelp;
        private ToolStripButton tsbEdit;
        private Label labelDesc;
        private ToolStripButton tsbARCHIV;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbA0;
        private ToolStripButton tsbA1;
        private ToolStripButton tsbARCHIV2;
        /// <summary>
        /// Grid columns. Their Name values (ARCHIV, STATUS, NR and so on) are the string keys in
        /// every Cells[...] and Columns[...] lookup below, so renaming a column breaks those
        /// lookups at run time, not at compile time.
        /// </summary>
        private DataGridViewImageColumn ARCHIV;
        private DataGridViewTextBoxColumn RSYNC;
        private DataGridViewComboBoxColumn STATUS;
        private DataGridViewTextBoxColumn NR;
        private DataGridViewTextBoxColumn NAME;
        private DataGridViewTextBoxColumn STANDORT;
        private DataGridViewTextBoxColumn STARTDATE;
        private DataGridViewTextBoxColumn STARTAUDIT;
        private DataGridViewTextBoxColumn MODIFIEDDATE;
        private DataGridViewTextBoxColumn FILES;
        private DataGridViewTextBoxColumn SELDATA;
        private DataGridViewTextBoxColumn DATADATE;
        private DataGridViewTextBoxColumn CHKLIST;
        private DataGridViewTextBoxColumn USERS;
        private DataGridViewTextBoxColumn READ;
        private DataGridViewTextBoxColumn FINISHEDDATE;
        private DataGridViewTextBoxColumn DESC;

        #endregion

        #region Constructor

        #region summary

        /* <summary>
         * Konstruktor der Klasse 'PListe'
         * Initialisiert die Form
         * </summary>
         */

        #endregion

        public PListe()
        {
            InitializeComponent();
        }

        #endregion

        #region Form und ListView-Ereignisse


        /// <summary>
        /// OpenPP first persists pending grid edits and switches the current project only when its
        /// checks pass. The list is closed afterwards either way.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            OpenPP();
            Close();

        }


        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            // Closing here leaves CurrentPP unchanged, and grid edits that were not yet saved are
            // not written.
            Close();
        }


        private void PListe_Load(object sender, EventArgs e)
        {
            // Each filter group (status 20/40/60, access A/R/N, archive A0/A1) is reset to show
            // everything when all of its flags are off, because such a group would hide every
            // project and leave an empty grid.
            if (!Context.RunContext.Display20 && !Context.RunContext.Display40 && !Context.RunContext.Display60)
            {
                Context.RunContext.Display20 = Context.RunContext.Display40 = Context.RunContext.Display60 = true;
            }
            if (!Context.RunContext.DisplayA && !Context.RunContext.DisplayN && !Context.RunContext.DisplayR)
            {
                Context.RunContext.DisplayA = Context.RunContext.DisplayN = Context.RunContext.DisplayR = true;
            }
            if (!Context.RunContext.DisplayA0 && !Context.RunContext.DisplayA1)
            {
                Context.RunContext.DisplayA0 = Context.RunContext.DisplayA1 = true;
            }

            // Mono makes the BindingContext on first use, i.e. on the first status edit, and ends that edit.
            this.BindingContext = new BindingContext();
            this.labelErr.Text = "";
            // Toolbar buttons follow the user's permissions. DisplayPPList and DisplayPPDetails
            // later refine the archive buttons per selected project.
            this.tsbADD.Enabled = AppConfig.AppCfg.CheckPerm("PPADD");
            this.tsbARCHIV.Enabled = this.tsbARCHIV2.Enabled = AppConfig.AppCfg.CheckPerm("PPARCHIV");
            this.tsbDEL.Enabled = AppConfig.AppCfg.CheckPerm("PPDEL");
            // Manual Redis sync is unavailable in demo licence mode.
            tsbRSync.Enabled = Context.RunContext.LizMode != Context.LizModes.Demo;

            // Each configured status name becomes a combo item "code - name", the same text
            // DisplayPPList writes into the STATUS cell, so the combo can match the cell value.
            // GetPPChanges and CellEndEdit later read the first two characters of that text back
            // as the status code.
            Status2Index = new int[100];
            DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)this.dataGridView1.Columns["STATUS"];
            column.Items.Clear();
            int h = 0;
            for (int i = 0; i < 99; i++)
            {
                if (AppConfig.AppCfg.PPStatusName[i] != null)
                {
                    column.Items.Add(i.ToString() + " - " + AppConfig.AppCfg.PPStatusName[i]);
                    Status2Index[i] = h;
                    h++;
                }
            }
            // The list must be loaded before the Redis sync below, because RedisSyncPPList looks
            // up existing projects by number in ppList.
            ReadPPList();

            // Sichtbarkeit von Redis-Sync-Button

            AppEntry[] ae = AppConfig.AppCfg.GetEntry("UserSettings", "RedisSyncMode");
            // A missing RedisSyncMode entry counts as empty, which leaves the button visible and
            // runs no automatic sync. The value "nie" hides the button, compared
            // case-insensitively. Any value containing "Auto" runs RedisSyncPPList on every load
            // of this form.
            string syncmode = (ae.Length > 0) ? ae[0].Value : "";
            tsbRSync.Visible = string.Compare(syncmode, "nie", true) != 0;

            if (syncmode.IndexOf("Auto", StringComparison.OrdinalIgnoreCase) != -1) RedisSyncPPList();

            // Preselects the currently opened project. PListe_Shown redraws once more, falling
            // back to the last used project number.
            DisplayPPList(rkData.rkDaten.CurrentPP);
        }


        /// <summary>
        /// Lists finished projects (main status 60) whose release lies further back than the
        /// configured PPRemAge in years. They are shown once per process as an archive reminder.
        /// </summary>
        public void PPCheckRemAge()
        {
            if (RemAgeDone) return;

            // Any exception during the scan is swallowed, which just skips the reminder.
            try
            {
                AppEntry[] ae = AppConfig.AppCfg.GetEntry("UserSettings", "PPRemAge");
                // The age is in whole years. A missing entry or a value of 0 disables the check.
                int age = (ae.Length == 0) ? 0 : Context.RunContext.String2Int(ae[0].Value);
                int n = 0;
                string s = "";
                if (age > 0)
                {
                    #region durchsuchen der Prüfungsliste

                    // ppList is 1-based; slot 0 is never filled.
                    for (int i = 1; i <= rkData.rkDaten.ppCount; i++)
                    {
                        if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[i].Status) == 60)
                        {

                                DateTime ft = rkData.rkDaten.ppList[i].FinishedDate;
                                // Projects without a release date (DateTime.MinValue) are skipped.
                                if (ft != DateTime.MinValue)
                                {
                                    // Years are approximated as 365 days. With age 5, a release
                                    // 2000 days ago gives 2000 / 365 = 5.48, which is above 5, so
                                    // the project is listed. After 1800 days (4.93) it is not.
                                    double daynum = (DateTime.Now.Subtract(ft)).TotalDays / 365.0;
                                    if (daynum > age)
                                    {
                                        n++;
                                        s += rkData.rkDaten.ppList[i].Nr + " - " + rkData.rkDaten.ppList[i].Name + "\r\n";
                                    }
                                }
                        }

                    }
                    #endregion

                    if (n > 0)
                    {
                        MessageBox.Show("Die Prüfungsliste enthält Prüfungen, die vor mehr als "+age.ToString() + " Jahren abgeschlossen wurden:\r\n" + s, "Archivierungserinnerung", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The flag is set only when a message appeared, so a later call scans
                        // again if nothing was due.
                        RemAgeDone = true;
                    }
                }
            }
            catch { }
        }


        #region summary

        /* <summary>
         * zeigt die Prüfungsliste im GridView an
         * </summary>
         * <parm name="ppNr">Prüfungsnummer der innerhalb des Gridviews zu selektierenden Prüfung</param>
         */

        #endregion

        public void DisplayPPList(int CppNr)
        {
            #region Anzeigeoptionen

            // The toolbar check marks mirror the shared filter flags in RunContext, which the
            // toggle handlers flip before calling this method.
            this.tsb20.Checked = Context.RunContext.Display20;
            this.tsb40.Checked = Context.RunContext.Display40;
            this.tsb60.Checked = Context.RunContext.Display60;

            this.tsbA.Checked = Context.RunContext.DisplayA;
            this.tsbR.Checked = Context.RunContext.DisplayR;
            this.tsbN.Checked = Context.RunContext.DisplayN;

            this.tsbA0.Checked = Context.RunContext.DisplayA0;
            this.tsbA1.Checked = Context.RunContext.DisplayA1;
            #endregion

            DataGridView gridview = this.dataGridView1;
            #region Berechtigungen
           
            this.tsbADD.Enabled = AppConfig.AppCfg.CheckPerm("PPADD");
            this.tsbDEL.Enabled = AppConfig.AppCfg.CheckPerm("PPDEL");
           
            // Permissions are re-applied on every redraw. STATUS needs PPSTATUS. STANDORT,
            // DATADATE, DESC and the detail buttons need PPEDIT. CellBeginEdit enforces the same
            // split for each single edit.
            gridview.Columns["STATUS"].ReadOnly = !AppConfig.AppCfg.CheckPerm("PPSTATUS");
            DataGridViewColumn standortColumn = gridview.Columns["STANDORT"];
            DataGridViewColumn StartdateColumn = gridview.Columns["DATADATE"];
            gridview.Columns["DESC"].ReadOnly = StartdateColumn.ReadOnly = standortColumn.ReadOnly = !AppConfig.AppCfg.CheckPerm("PPEDIT");

            this.buttonIMPORT.Enabled = this.buttonIMPORTClear.Enabled = this.buttonPLIST.Enabled = this.buttonPLISTR.Enabled = this.buttonCHK.Enabled = this.buttonCFG.Enabled = AppConfig.AppCfg.CheckPerm("PPEDIT");

            #endregion

            // Remembers the list index of the row selected before the grid is cleared. That way a
            // redraw with CppNr 0 (as after a filter toggle or import) keeps the selection on the
            // same project.
            int CpsNr = 0;
            if (gridview.Rows.Count > 0)
            {
                if (gridview.SelectedRows.Count > 0)
                {
                    CpsNr = Context.RunContext.String2Int(gridview.SelectedRows[0].Tag.ToString());
                }
            }

            #region Anzeigeliste erzeugen

            gridview.Rows.Clear();
            int k = 0;
            // Each project passes three filters in turn: main status, access, and archive state. A
            // project whose main status is not 20, 40 or 60 starts out visible in the first
            // filter.
            for (int i = 1; i <= rkData.rkDaten.ppCount; i++)
            {
                #region Anzeigefilter 20,40,60

                bool display = true;

                if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[i].Status) == 20) display = Context.RunContext.Display20;
                if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[i].Status) == 40) display = Context.RunContext.Display40;
                if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[i].Status) == 60) display = Context.RunContext.Display60;

                #endregion

                #region Anzeigefilter A,R,N

                if (display)
                {
                    // For main status 20, the PPSEL permission replaces the access mode: users
                    // with PPSEL see such projects under A, others under R. Otherwise AccessMode
                    // 0, 1 and 2 map to the N, R and A flags. For example, main status 40 with
                    // AccessMode 1 is shown only while DisplayR is on.
                    if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[i].Status) == 20)
                    {
                        if (AppConfig.AppCfg.CheckPerm("PPSEL")) display = Context.RunContext.DisplayA; else display = Context.RunContext.DisplayR;
                    }
                    else
                    {
                        if (rkData.rkDaten.ppList[i].AccessMode == 0) display = Context.RunContext.DisplayN;
                        if (rkData.rkDaten.ppList[i].AccessMode == 1) display = Context.RunContext.DisplayR;
                        if (rkData.rkDaten.ppList[i].AccessMode == 2) display = Context.RunContext.DisplayA;
                    }
                }

                #endregion

                #region Anzeigefilter A0,A1

                if (display)
                {
                   // Active projects need DisplayA0 and archived ones need DisplayA1.
                   if (!rkData.rkDaten.ppList[i].Archiviert && ! Context.RunContext.DisplayA0) display = false;
                    if (rkData.rkDaten.ppList[i].Archiviert && ! Context.RunContext.DisplayA1) display = false;
                }

                #endregion

                if (display)
                {
                    // k counts displayed rows, so the new row is k - 1. Its Tag holds the ppList
                    // index i, which every handler reads back.
                    k++;
                    gridview.Rows.Add(1);
                    gridview.Rows[k - 1].Tag = i;
                    #region Datenfelder einrichten

                    // Datentanzeige

                    if (!rkData.rkDaten.ppList[i].ReadOK)
                    {
                        // Projects whose integrity check failed in ReadPrüfInfo are drawn in red.
                        // The collected reason appears as tooltip on the STATUS and NR cells
                        // (indices 2 and 3).
                        gridview.Rows[k - 1].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        gridview.Rows[k - 1].Cells[2].ToolTipText = gridview.Rows[k - 1].Cells[3].ToolTipText =  rkData.rkDaten.ppList[i].ReadErrorText;
                    }

                    // The archive column reuses the images of the tsbA1 and tsbA0 toolbar buttons,
                    // so grid and filter buttons look alike.
                    gridview.Rows[k - 1].Cells["ARCHIV"].Value = (rkData.rkDaten.ppList[i].Archiviert) ? tsbA1.Image : tsbA0.Image;
                    gridview.Rows[k - 1].Cells["ARCHIV"].ToolTipText = (rkData.rkDaten.ppList[i].Archiviert) ? "archivierte Prüfung" : "Prüfung im aktiven Bestand";


                    gridview.Rows[k - 1].Cells["RSYNC"].Value = (rkData.rkDaten.ppList[i].RSync) ? "*" : "";

                    // Redis-synced rows get a plain text cell instead of the combo cell, so their
                    // status cannot be picked locally. The text is the stored Redis status text,
                    // or "code - name" when none was stored.
                    if (rkData.rkDaten.ppList[i].RSync)
                    {
                        gridview.Rows[k - 1].Cells["STATUS"] = new DataGridViewTextBoxCell();
                        gridview.Rows[k - 1].Cells["STATUS"].Value = (String.IsNullOrEmpty(rkData.rkDaten.ppList[i].StatusTextRedis)) ? rkData.rkDaten.ppList[i].Status.ToString() +" - "+AppConfig.AppCfg.PPStatusName[rkData.rkDaten.ppList[i].Status] : rkData.rkDaten.ppList[i].StatusTextRedis;
                    }
                    else
                    {
                        gridview.Rows[k - 1].Cells["STATUS"].Value = rkData.rkDaten.ppList[i].Status.ToString() + " - " + AppConfig.AppCfg.PPStatusName[rkData.rkDaten.ppList[i].Status];
                    }

                    gridview.Rows[k - 1].Cells["NR"].Value = rkData.rkDaten.ppList[i].Nr;

                    gridview.Rows[k - 1].Cells["NAME"].Value = rkData.rkDaten.ppList[i].Name;


                    gridview.Rows[k - 1].Cells["STANDORT"].Value = rkData.rkDaten.ppList[i].Standort;

                    // Lists are stored "|"-separated. Users and readers are shown ";"-separated,
                    // files and checklists ", "-separated. buttonPLIST_Click and
                    // buttonPLISTR_Click parse the ";" form back out of these cells.
                    gridview.Rows[k - 1].Cells["USERS"].Value = rkData.rkDaten.ppList[i].Users.Replace("|", ";");
                    gridview.Rows[k - 1].Cells["READ"].Value = rkData.rkDaten.ppList[i].Readers.Replace("|", ";");
                    gridview.Rows[k - 1].Cells["FILES"].Value = rkData.rkDaten.ppList[i].DataFiles.Replace("|", ", ");
                    gridview.Rows[k - 1].Cells["CHKLIST"].Value = rkData.rkDaten.ppList[i].ChkListFiles.Replace("|", ", ");
                    gridview.Rows[k - 1].Cells["SELDATA"].Value = rkData.rkDaten.ppList[i].SelData;
                    // DateTime.MinValue marks an unset date. Such cells get null so they stay
                    // blank instead of showing the minimum date.
                    if (rkData.rkDaten.ppList[i].StartDate == DateTime.MinValue) gridview.Rows[k - 1].Cells["STARTDATE"].Value = null; else gridview.Rows[k - 1].Cells["STARTDATE"].Value = rkData.rkDaten.ppList[i].StartDate;
                    if (rkData.rkDaten.ppList[i].StartAudit == DateTime.MinValue) gridview.Rows[k - 1].Cells["STARTAUDIT"].Value = null; else gridview.Rows[k - 1].Cells["STARTAUDIT"].Value = rkData.rkDaten.ppList[i].StartAudit;
                    if (rkData.rkDaten.ppList[i].ModifiedDate == DateTime.MinValue) gridview.Rows[k - 1].Cells["MODIFIEDDATE"].Value = null; else gridview.Rows[k - 1].Cells["MODIFIEDDATE"].Value = rkData.rkDaten.ppList[i].ModifiedDate;
                    if (rkData.rkDaten.ppList[i].FinishedDate == DateTime.MinValue) gridview.Rows[k - 1].Cells["FINISHEDDATE"].Value = null; else gridview.Rows[k - 1].Cells["FINISHEDDATE"].Value = rkData.rkDaten.ppList[i].FinishedDate;
                    if (rkData.rkDaten.ppList[i].DataDate == DateTime.MinValue) gridview.Rows[k - 1].Cells["DATADATE"].Value = null; else gridview.Rows[k - 1].Cells["DATADATE"].Value = rkData.rkDaten.ppList[i].DataDate;

                    gridview.Rows[k - 1].Cells["DESC"].Value = rkData.rkDaten.ppList[i].Desc;
                    // Restores the previous selection and scrolls it into view. This happens
                    // before sorting, so the row may still move afterwards.
                    if (CpsNr == i)
                    {
                        gridview.Rows[k - 1].Selected = true;
                        DisplayPPDetails(i);
                        gridview.FirstDisplayedScrollingRowIndex = k - 1;
                    }

                    #endregion
                }
            }

            #endregion

            #region ...
            // wenn noch keine Zeile ausgewählt ist, die erste Zeile auswählen 

            if (CpsNr == 0 && CppNr == 0) gridview.Select();

            #endregion

            // Sorts newest modification first only while no column is sorted yet, so a column the
            // user sorted by is kept.
            if (gridview.SortedColumn == null) gridview.Sort(gridview.Columns["MODIFIEDDATE"], ListSortDirection.Descending);

            #region ...

            // Selects the requested project CppNr after sorting, so index i is already final.
            // CppNr 0 matches no row because list indices start at 1. With MultiSelect off, this
            // replaces any selection restored from CpsNr.
            for (int i = 0; i < gridview.Rows.Count; i++)
            {
               int ccnr =  Context.RunContext.String2Int(gridview.Rows[i].Tag.ToString());
               if (ccnr  == CppNr)
                {
                    gridview.Rows[i].Selected = true;
                    DisplayPPDetails(ccnr);
                    gridview.FirstDisplayedScrollingRowIndex = i;
                }
            }
            #endregion

            // Anzeigedetails füllen

            #region ...Details

            if (gridview.SelectedRows.Count > 0 && gridview.SelectedRows[0].Tag != null)
            {
                // The details panel follows whatever row ended up selected. Without a selection,
                // only the toolbar label is refreshed, from the opened project CurrentPP.
                int kk = Context.RunContext.String2Int(gridview.SelectedRows[0].Tag.ToString());
                DisplayPPDetails(kk);
            }
            else
            {
                if (rkData.rkDaten.CurrentPP == 0 || rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP] == null)
                    this.tslSelect.Text = ""; else
                    this.tslSelect.Text = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr + " - " + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name;
            }

            #endregion

        }


        #region summary

        /* <summary>
         * zeigt die Details der ausgewählten Prüfung unten im Form an.
         * Ermöglicht die Änderung der entsprechenden Details, 
         * wenn die jeweilige Bearbeitungserlaubnis vorhanden ist
         * </summary>
         * <parm name="ppNr">Prüfungsnummer, deren Detailinformationen angezeigt werden sollen</param>
         */

        #endregion

        public void DisplayPPDetails(int ppNr)
        {
            #region Buttons

            // Only one of the two archive buttons is visible: archive for an active project,
            // restore for an archived one. Either also needs PPARCHIV to be enabled.
            this.tsbARCHIV.Enabled = AppConfig.AppCfg.CheckPerm("PPARCHIV") && ! rkData.rkDaten.ppList[ppNr].Archiviert;
            this.tsbARCHIV2.Enabled = AppConfig.AppCfg.CheckPerm("PPARCHIV") && rkData.rkDaten.ppList[ppNr].Archiviert;
            this.tsbARCHIV.Visible = !rkData.rkDaten.ppList[ppNr].Archiviert;
            this.tsbARCHIV2.Visible = rkData.rkDaten.ppList[ppNr].Archiviert;


            // A project can be opened while its main status is at most 20, or while the user has
            // read or edit access (AccessMode above 0).
            this.tsbOpen.Enabled = AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[ppNr].Status) <= 20 || rkData.rkDaten.ppList[ppNr].AccessMode > 0;
            switch (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[ppNr].Status))
            {
                case 20: this.tslSelect.ToolTipText = "Zur Datenselektion ausgewählte Prüfung"; break;
                case 40: this.tslSelect.ToolTipText = "Zur Bearbeitung ausgewählte Prüfung"; break;
                case 60: this.tslSelect.ToolTipText = "Zur Ansicht ausgewählte Prüfung"; break;
                default: this.tslSelect.ToolTipText = "ausgewählte Prüfung"; break;
            }

            // The label shows "Nr - Name" of the project passed in, which is the grid selection
            // rather than necessarily the opened project.
            if (ppNr == 0 || rkData.rkDaten.ppList[ppNr] == null)
                this.tslSelect.Text = ""; else
                this.tslSelect.Text = rkData.rkDaten.ppList[ppNr].Nr + " - " + rkData.rkDaten.ppList[ppNr].Name;

            #endregion

            // PPCheckAuditReady returns an empty string when the project is ready. Otherwise its
            // text is shown in red, prefixed with "Hinweis".
            string s = rkData.rkDaten.PPCheckAuditReady(ppNr);
            this.labelErr.ForeColor = (s == "") ? System.Drawing.Color.Blue : System.Drawing.Color.Red;

            if (s == "")
            {
                // A ready project still in main status 20 gets a blue hint naming status
                // DEF.PPSTATUSAUD as the next step. Redis-synced projects must be switched in
                // Redis, because their local status cell is plain text.
                if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[ppNr].Status) == 20)
                {
                   string ss = DEF.PPSTATUSAUD.ToString() + " - " + AppConfig.AppCfg.PPStatusName[DEF.PPSTATUSAUD];
                   if (rkData.rkDaten.ppList[ppNr].RSync)
                        s = "Hinweis:\n\nDie Prüfung wurde aus Redis übernommen. Um mit der Engagementprüfung zu beginnen, müssen Sie den Status der Prüfung in Redis auf '" + ss + "' setzen.";
                    else
                        s = "Hinweis:\n\nUm mit der Engagementprüfung zu beginnen, müssen Sie den Status der Prüfung auf '" + ss + "' setzen"; 
                }
            }
            else
            {
                s = "Hinweis:\n\n" + s;
            }

            this.labelErr.Text = s;

            #region ...

            this.groupBoxDetails.Text = "Prüfungsdetails";
            // Index 0 stands for no project. The panel keeps its plain title, and the fields below
            // keep their previous contents.
            if (ppNr == 0) return;

            this.groupBoxDetails.Text = this.groupBoxDetails.Text + " für '" + rkData.rkDaten.ppList[ppNr].Name + "'";
            this.labelDesc.Text = rkData.rkDaten.ppList[ppNr].Desc;

            #endregion

            #region Datendateien

            // Missing data files only warn, because CheckDataFiles lets a project be audited
            // without import data. A missing selection, missing users, checklists or config info
            // show the error icon.
            this.pictureBoxDataFiles.Image = (rkData.rkDaten.ppList[ppNr].DataFiles == "") ? imageList1.Images["warn.ico"] : imageList1.Images["ok.ico"];
            this.textBoxDataFiles.Text = rkData.rkDaten.ppList[ppNr].DataFiles.Replace("|", ", ");

            #endregion

            #region Datenselektion

            this.pictureBoxPSel.Image = (rkData.rkDaten.ppList[ppNr].SelData == "") ? imageList1.Images["error.ico"] : imageList1.Images["ok.ico"];
            // The selection icon is hidden while there are no data files, since no selection can
            // exist without them.
            this.pictureBoxPSel.Visible = (rkData.rkDaten.ppList[ppNr].DataFiles != "");
            this.textBoxPSel.Text = rkData.rkDaten.ppList[ppNr].SelData;

            #endregion

            #region Prüferliste

            this.pictureBoxPList.Image = (rkData.rkDaten.ppList[ppNr].Users == "") ? imageList1.Images["error.ico"] : imageList1.Images["ok.ico"];
            this.textBoxPList.Text = rkData.rkDaten.ppList[ppNr].Users.Replace("|", ";");
            this.textBoxPListR.Text = rkData.rkDaten.ppList[ppNr].Readers.Replace("|", ";");
            // Users of Redis-synced projects are maintained in Redis, so the button stays disabled
            // for them even with PPEDIT.
            this.buttonPLIST.Enabled = (!rkData.rkDaten.ppList[ppNr].RSync && AppConfig.AppCfg.CheckPerm("PPEDIT"));

            #endregion

            #region Checklisten

            this.pictureBoxChkList.Image = (rkData.rkDaten.ppList[ppNr].ChkListFiles == "") ? imageList1.Images["error.ico"] : imageList1.Images["ok.ico"];
            this.textBoxChkList.Text = rkData.rkDaten.ppList[ppNr].ChkListFiles.Replace("|", ", ");

            #endregion

            #region Konfigurationsdatei

            // GetCfgFileInfo yields an empty string when the config file has no info or the wrong
            // format. ReadPPList and buttonCFG_Click fill this field.
            this.textBoxCfgFile.Text = (rkData.rkDaten.ppList[ppNr].CfgFileInfo == "") ? "Info fehlt oder falsches Dateiformat" : rkData.rkDaten.ppList[ppNr].CfgFileInfo;
            this.pictureBoxCfgFile.Image = (rkData.rkDaten.ppList[ppNr].CfgFileInfo == "") ? imageList1.Images["error.ico"] : imageList1.Images["ok.ico"];

            #endregion

        }



        #region summary

        /* <summary>
         * liest alle im Datenpfad vorhandenen Prüfungsverzeichnisse
         * liest ihre Prüfungsinformationen 
         * und füllt die interne Prüfungsliste
         * </summary>
         */

        #endregion

        public void ReadPPList()
        {
            // In work modes above 1 no projects are listed; the list is just emptied and the grid
            // will be blank.
            if (Context.RunContext.WorkMode > 1)
            {
                rkData.rkDaten.ppCount = 0;
                return;
            }
            #region Wartecursor

            this.Cursor = Cursors.WaitCursor;

            #endregion

            #region Verzeichnisnamen ermitteln

            string[] DirList = new string[0];
            try
            {
                // Every subfolder of WorkVz is a candidate project. Folders without Prüfung.ini,
                // or rejected by ReadPrüfInfo, are skipped below.
                DirList = System.IO.Directory.GetDirectories(Context.RunContext.WorkVz);
                rkData.rkDaten.ppCount = DirList.Length;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Fehler bei der Ermittlung der Unterverzeichnisse in '" + Context.RunContext.WorkVz + "':\r\n" + ex.Message, "Prüfungsliste lesen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                rkData.rkDaten.ppCount = 0;
                return;
            }

            #endregion

            #region Tabelle löschen

            // Slot 0 stays unused, and one spare slot follows the last possible entry, so
            // ppList[ppCount + 1] exists right after a read. tsbADD_Click and RedisSyncPPList put
            // a new project there and then write and re-read.
            rkData.rkDaten.ppList = new PrüfProjekt[rkData.rkDaten.ppCount + 2];

            #endregion

            #region Projektinformationen einlesen

            int j = 0;
            foreach (string s in DirList)
            {
                // ReadPrüfInfo may rename an old-format folder, so the path is taken from the
                // returned project rather than from s.
                PrüfProjekt NewProject = ReadPrüfInfo(s);
                if (NewProject != null)
                {
                    // j counts accepted projects only, so indices stay dense. They shift whenever
                    // folders appear or vanish, which is why callers look projects up again by Nr
                    // after a re-read.
                    j++;
                    rkData.rkDaten.ppList[j] = NewProject;
                    string pPath = NewProject.Path;

                    #region ImportDaten lesen

                    string FilePath = Path.Combine(pPath, "ImportDaten");
                    string DF = "";
                    if (Directory.Exists(FilePath))
                    {

                        foreach (string t in Directory.GetFiles(FilePath, "*.*"))
                        {
                           // IsImportFile decides which files count as data files. Their names are
                           // joined with "|", so a.csv and b.txt give "a.csv|b.txt".
                           if (rkData.rkDaten.IsImportFile(t)) DF = DF + ((DF != "") ? "|" : "") + Path.GetFileName(t);
                        }
                    }
                    rkData.rkDaten.ppList[j].DataFiles = DF;
                    #endregion

                    #region Auswahl

                    // The selection is reported as the number of "*.we" files anywhere below
                    // PrüfungsDaten, for example "12 Engagements". A missing folder gives an empty
                    // string, which DisplayPPDetails shows as an error.
                    string FilePath2 = Path.Combine(pPath, "PrüfungsDaten");
                    if (Directory.Exists(FilePath2))

                        rkData.rkDaten.ppList[j].SelData = Directory.GetFiles(FilePath2, "*.we", SearchOption.AllDirectories).Length.ToString() + " Engagements";

                    else
                        rkData.rkDaten.ppList[j].SelData = "";
                    #endregion

                    #region Checklisten

                    // Checklists are the "*.chk" files directly in the import folder, joined with
                    // "|".
                    FilePath2 = "";
                    string FilePath3 = Path.Combine(pPath, "ImportDaten");
                    if (Directory.Exists(FilePath3))
                    {
                        foreach (string t in Directory.GetFiles(FilePath3, "*.chk"))
                        {
                            if (FilePath2 == "") FilePath2 = Path.GetFileName(t); else FilePath2 = FilePath2 + "|" + Path.GetFileName(t);
                        }
                    }
                    rkData.rkDaten.ppList[j].ChkListFiles = FilePath2;
                    #endregion

                    rkData.rkDaten.ppList[j].CfgFileInfo = rkData.rkDaten.GetCfgFileInfo(Path.Combine(pPath, Context.RunContext.CFGFILENAME));

                    // The access mode depends on Users and Readers, so it is computed after all
                    // fields are set.
                    rkData.rkDaten.ppList[j].CalcAccessMode();
                }
            }

            // Slots above j stay null when folders were rejected.
            rkData.rkDaten.ppCount = j;

            #endregion

            // A freshly read list has no unsaved grid edits, so Save is disabled.
            this.tsbSave.Enabled = false;
            this.Cursor = Cursors.Default;

        }


        #region summary

        /* <summary>
         * schreibt alle modifizierten Prüfungsinformationen 
         * </summary>
         */

        #endregion

        public void WritePPList()
        {
            // Writes back every project whose IsModified is not 0. Callers run it before
            // ReadPPList so new or changed projects survive the re-read.
            for (int i = 1; i <= rkData.rkDaten.ppCount; i++)
            {
                if (rkData.rkDaten.ppList[i].IsModified != 0)
                    rkData.rkDaten.WritePrüfInfo(ref rkData.rkDaten.ppList[i]);
            }
        }

        #region summary

        /* <summary>
         * liest eine Prüfungsinformationsdatei
         * </summary>
         * <parm name="DirName">Name der Prüfung</param>
         * <returns>PrüfProjekt-Objekt</returns>
         */

        #endregion

        public PrüfProjekt ReadPrüfInfo(string DirName)
        {
            #region Management der Dateinamenskonventionen 
            // Parses one project folder into a PrüfProjekt. Returns null when the folder or
            // Prüfung.ini is missing, when the file can't be read, when the user declines a
            // project with a failed integrity check, or when the folder belongs to another
            // project.
            if (!System.IO.Directory.Exists(DirName)) return null;
            string p = Path.GetDirectoryName(DirName);
            string n = Path.GetFileName(DirName);

            PrüfProjekt ppn = null;

            // Folder naming: "_Nr" holds a project whose number is the rest of the name, used as
            // both number and provisional name. Any other folder is in the old format and gets the
            // hex of GetHashCode32 of its name as provisional number. Values from the file
            // override both.
            if (n.StartsWith("_"))
            {
                n = n.Substring(1);
                ppn = new PrüfProjekt(n, n);
            }
            else ppn = new PrüfProjekt(Context.RunContext.GetHashCode32(n).ToString("X"), n);        
            ppn.Path = DirName;

            #endregion

            string FileName = DirName + "\\Prüfung.ini";
            if (!File.Exists(FileName)) return null;

            #region Einlesen und Auswertung

            string[] lines = null;
            try
            {
                lines = File.ReadAllLines(FileName, Encoding.Default);
            }
            catch
            {
                MessageBox.Show("Fehler beim Lesen der Datei '" + FileName+"'", "Prüfungsinformationen einlesen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null; 
            }

            // Integrity check: every line that is neither a "#" comment nor the "<...>" checksum
            // line adds GetHashCode32 of the raw, untrimmed line to chksum. The sum wraps on
            // overflow in C#'s default unchecked context. It is then compared as uppercase hex
            // with the text between "<" and ">". Reordering lines does not change the sum.
            int chksum = 0;
            string checksum = "";
            string checksumstr = "";

            // Dates start at MinValue, the "unset" marker that DisplayPPList and the status logic
            // rely on.
            ppn.Nr = "";
            ppn.StartDate = DateTime.MinValue;
            ppn.StartAudit = DateTime.MinValue;
            ppn.FinishedDate = DateTime.MinValue;

            for (int i = 0; i < lines.Length; i++)
                {
                    string s = lines[i].Trim();
                   if (!s.StartsWith("#"))
                   {
                        if (s.StartsWith("<") && s.EndsWith(">"))
                            checksum = s.Substring(1, s.Length - 2);
                        else
                        {
                            chksum += Context.RunContext.GetHashCode32(lines[i]);
                            #region Dateiattribute

                            // Only the first "=" splits, so values may contain "=". Keys are
                            // case-insensitive and unknown keys are ignored. A repeated key
                            // overwrites the earlier value.
                            int pos = s.IndexOf("=");
                            if (pos != -1)
                            {
                                string key = s.Substring(0, pos);
                                string value = s.Substring(pos + 1);
                                switch (key.ToUpper())
                                {
                                    case "NR": ppn.Nr = value; break;
                                    #region keys
                                    case "STANDORT": ppn.Standort = value; break;
                                    case "ARCHIVIERT":
                                        // Flags are true only for the exact value "1".
                                        ppn.Archiviert = (value == "1");
                                        break;
                                    case "USERS": ppn.Users = value; break;
                                    case "READERS": ppn.Readers = value; break;
                                    case "STARTDATE": ppn.StartDate = Context.RunContext.String2DateTime(value); break;
                                    case "STARTAUDIT": ppn.StartAudit = Context.RunContext.String2DateTime(value); break;
                                    case "MODIFYDATE": ppn.ModifiedDate = Context.RunContext.String2DateTime(value); break;
                                    case "FINISHEDDATE": ppn.FinishedDate = Context.RunContext.String2DateTime(value); break;
                                    case "DATADATE": ppn.DataDate = Context.RunContext.String2DateTime(value); break;
                                    case "DESC":
                                        ppn.Desc = value; break;
                                    case "RSYNC":
                                        ppn.RSync = (value == "1");
                                        break;
                                    case "REDISID":
                                        ppn.RedisID = value; break;
                                    case "STATUS": 
                                        // STATUS accepts either a number or a configured status
                                        // name. When String2Int yields 0, the names 0 to 98 are
                                        // compared case-insensitively and the last match wins. The
                                        // result is clamped to 20..99, so an unknown name or 5
                                        // ends up as 20, and 150 as 99.
                                        ppn.Status = Context.RunContext.String2Int(value);
                                        if (ppn.Status == 0)
                                        {
                                            for (int j = 0; j < 99; j++)
                                            {
                                                if (AppConfig.AppCfg.PPStatusName[j] != null && String.Compare(AppConfig.AppCfg.PPStatusName[j], value, true) == 0) ppn.Status = j;
                                            }
                                        }
                                        if (ppn.Status > 99) ppn.Status = 99;
                                        if (ppn.Status < 20) ppn.Status = 20;
                                        break;
                                    case "STATUSTEXTREDIS": ppn.StatusTextRedis = value; break;
                                    case "NAME":
                                        ppn.Name = value; break;
                                    // SettingsList slots: 0 to 2 hold CHKENG to CHKENG3, 3
                                    // CHKLEVEL, 4 CHKTARGET, 5 CHKTXT, 6 ALLTXT. tsbADD_Click and
                                    // RedisSyncPPList fill the same slots from UserSettings.
                                    case "CHKENG":
                                        ppn.SettingsList[0] = value; break;
                                    case "CHKENG2":
                                        ppn.SettingsList[1] = value; break;
                                    case "CHKENG3":
                                        ppn.SettingsList[2] = value; break;
                                    case "ALLTXT":
                                        ppn.SettingsList[6] = value; break;
                                    case "CHKTXT":
                                        ppn.SettingsList[5] = value; break;
                                    case "CHKLEVEL":
                                        ppn.SettingsList[3] = value; break;
                                    case "CHKTARGET":
                                        ppn.SettingsList[4] = value; break;
                                    #endregion
                                }
                            }
                            #endregion
                        }
                    }
                }

            #endregion

                #region Nachbehandlungen

                // A file without NR gets the hex hash of the project name as its number.
                if (ppn.Nr == "") ppn.Nr = Context.RunContext.GetHashCode32(ppn.Name).ToString("X");

                // ModifiedDate becomes the latest of MODIFYDATE, STARTDATE and the last write time
                // of any file in a subfolder. Files directly in the project folder, Prüfung.ini
                // among them, don't count, so rewriting the info file does not move the date.
                DateTime dt = ppn.ModifiedDate;
                DateTime dt1 = ppn.StartDate;
                if (dt == DateTime.MinValue) dt = dt1;
                if (DateTime.Compare(dt, dt1) < 0) dt = dt1;

                string[] scan = System.IO.Directory.GetFiles(DirName, "*", System.IO.SearchOption.AllDirectories);
                for (int i = 0; i < scan.Length; i++)
                {
                    if (Path.GetDirectoryName(scan[i]) != DirName)
                    {
                        DateTime dt2 = System.IO.File.GetLastWriteTime(scan[i]);
                        if (DateTime.Compare(dt, dt2) < 0) dt = dt2;
                    }
                }
                
                if (dt != DateTime.MinValue) ppn.ModifiedDate = dt;
                 // In demo licence mode the current user becomes the only auditor, replacing the
                 // USERS value.
                 if (Context.RunContext.LizMode == Context.LizModes.Demo) ppn.Users = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID;

                string checksumstr2 = chksum.ToString("X");
                // A missing or mismatching checksum marks the project red (ReadOK false, reason
                // appended) and asks whether to load it anyway. Any answer other than Yes drops it
                // from the list.
                if (checksum == "") 
                {
                    ppn.ReadOK = false;
                    ppn.ReadErrorText += "Fehlende Integritätssicherung - möglicherweise ist die Datei defekt oder manipuliert.\r\n";
                    DialogResult dr = MessageBox.Show("Die Integritätssicherung der Prüfung '"+DirName + "' fehlt - möglicherweise ist die Datei defekt oder manipuliert.\r\n\r\nPrüfung trotzdem einlesen?", "Prüfungsinformationen einlesen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (dr != DialogResult.Yes) return null;    
                }
                     
                
                else
                {
                    if (checksum != checksumstr2)
                    {
                      ppn.ReadOK = false;
                       ppn.ReadErrorText += "Die Integritätssicherung zeigt eine Veränderung des Dateiinhalts an - wahrscheinlich ist die Datei defekt oder manipuliert.\r\n";
                      DialogResult dr = MessageBox.Show("Die Integritätssicherung der Prüfung '" + DirName + "' zeigt eine Veränderung des Dateiinhalts an - wahrscheinlich ist die Datei defekt oder manipuliert.\r\n\r\nPrüfung trotzdem einlesen?", "Prüfungsinformationen einlesen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                      if (dr != DialogResult.Yes) return null;  
                    }
                }


                // Compares the folder name, without "_", to the number. An old-format folder named
                // after the project title is renamed to "_Nr" and the path updated; for example,
                // folder Kredit with NAME=Kredit and NR=K1 becomes _K1. If the move fails, or the
                // name matches neither number nor title, the project is not loaded.
                if (String.Compare(n, ppn.Nr, true) != 0)
                {
                    #region Umschlüsselung
                    if (String.Compare(n, ppn.Name, true) == 0)
                    {
                        string q = System.IO.Path.GetDirectoryName(DirName);
                        q = System.IO.Path.Combine(q, "_" + ppn.Nr);
                        try
                        {
                            System.IO.Directory.Move(DirName, q);
                            ppn.Path = q;
                        }
                        catch (Exception ex1)
                        {
                            DialogResult dr = System.Windows.Forms.MessageBox.Show("Die Prüfung im Verzeichnis'" + DirName + "' ist noch im alten Format gespeichert. Die Umstellung auf das neue Format ist fehlgeschlagen (" + ex1.Message+"), die Daten werden daher nicht geladen.", "Prüfungsinformationen einlesen", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return null;
                        }
                    }
                    else
                    {
                        DialogResult dr = System.Windows.Forms.MessageBox.Show("Die Prüfungsdatei im Verzeichnis '" + DirName + "' stammt von einer anderen Prüfung - die Daten werden nicht geladen.", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return null;
                    }
                    #endregion
                }

                #endregion

                return ppn;
        }


        #region summary

        /* <summary>
         * liest eine Prüfungsinformationsdatei (Alte Version ab RK1.7?)
         * </summary>
         * <parm name="DirName">Name der Prüfung</param>
         * <returns>PrüfProjekt-Objekt</returns>
         */

        #endregion

        public PrüfProjekt ReadPrüfInfo_ALTE_VERSION(string DirName)
        {
            // Older parser for Prüfung.ini. It has no checksum and no folder renaming, and NAME
            // serves only a consistency check, so Name keeps the folder name given to the
            // constructor.
            if (!System.IO.Directory.Exists(DirName)) return null;
            string p = Path.GetDirectoryName(DirName);
            string n = Path.GetFileName(DirName);
            string oldnormname = "";

            // The number starts as the hex hash of the folder name and is replaced when the file
            // has an NR entry.
            PrüfProjekt ppn = new PrüfProjekt(Context.RunContext.GetHashCode32(n).ToString("X"), n);
            ppn.Path = DirName;

            string FileName = DirName + "\\Prüfung.ini";
            if (!File.Exists(FileName)) return null;

            // The using block closes the reader on every return path inside it.
            using (StreamReader sr = new StreamReader(FileName, Encoding.Default))
            {

                ppn.StartDate = DateTime.MinValue;
                ppn.StartAudit = DateTime.MinValue;
                ppn.FinishedDate = DateTime.MinValue;

                while (!sr.EndOfStream)
                {
                    string s = sr.ReadLine().Trim();
                    if (!s.StartsWith("#"))
                    {
                        int pos = s.IndexOf("=");
                        if (pos != -1)
                        {
                            string key = s.Substring(0, pos);
                            string value = s.Substring(pos + 1);

                            switch (key.ToUpper())
                            {
                                case "NR": ppn.Nr = value; break;
                                case "STANDORT": ppn.Standort = value; break;
                                case "USERS": ppn.Users = value; break;
                                case "READERS": ppn.Readers = value; break;
                                case "STARTDATE": ppn.StartDate = Context.RunContext.String2DateTime(value); break;
                                case "STARTAUDIT": ppn.StartAudit = Context.RunContext.String2DateTime(value); break;
                                case "MODIFYDATE": ppn.ModifiedDate = Context.RunContext.String2DateTime(value); break;
                                case "FINISHEDDATE": ppn.FinishedDate = Context.RunContext.String2DateTime(value); break;
                                case "DESC": ppn.Desc = value; break;
                                case "RSYNC":
                                    ppn.RSync = (value == "1");
                                    break;
                                case "NAME":
                                    oldnormname = value; break;
                                case "CHKENG":
                                    ppn.SettingsList[0] = value; break;
                                case "CHKTXT":
                                    ppn.SettingsList[5] = value; break;
                                case "CHKLEVEL":
                                    ppn.SettingsList[3] = value; break;
                                case "CHKTARGET":
                                    ppn.SettingsList[4] = value; break;
                            }

                        }
                    }
                }

                // Same ModifiedDate rule as in ReadPrüfInfo: the latest of the stored dates and of
                // any file write time in subfolders.
                DateTime dt = ppn.ModifiedDate;
                DateTime dt1 = ppn.StartDate;
                if (dt == DateTime.MinValue) dt = dt1;
                if (DateTime.Compare(dt, dt1) < 0) dt = dt1;

                string[] scan = System.IO.Directory.GetFiles(DirName, "*", System.IO.SearchOption.AllDirectories);
                for (int i = 0; i < scan.Length; i++)
                {
                    if (Path.GetDirectoryName(scan[i]) != DirName)
                    {
                        DateTime dt2 = System.IO.File.GetLastWriteTime(scan[i]);
                        if (DateTime.Compare(dt, dt2) < 0) dt = dt2;
                    }
                }

                if (dt != DateTime.MinValue) ppn.ModifiedDate = dt;


                // The folder name must end with the NAME value, case-insensitively. A missing NAME
                // leaves an empty string, which every name ends with, so the check passes.
                // Otherwise the user decides whether to load.
                if (!n.ToUpper().EndsWith(oldnormname.ToUpper()))
                {
                    DialogResult dr = MessageBox.Show("Namenskonflikt in der Info-Datei '" + DirName + "\\Prüfung.ini' - die Prüfungsdatei könnte defekt sein. Trotzdem laden?", "Fehler", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
                    if (dr != DialogResult.Yes) return null; 
                }
                return ppn;
            }
        }

        #region Hilfsmethoden

        #region summary

        /* <summary>
         * prüft ein Objekt darauf, ob es sich um ein Datum handeln könnte 
         * </summary>
         * <parm name="obj">Zu prüfendes Objekt</param>
         * <returns>Wahrheitswert</returns>
         */

        #endregion

        public static bool IsDate(Object obj)
        {
            // obj must not be null. ToString runs before the try, so null throws instead of
            // returning false.
            string strDate = obj.ToString();
            try
            {
                DateTime dt = DateTime.Parse(strDate);
                // Parsing follows the current culture. The minimum and maximum DateTime both count
                // as "no date".
                if (dt == DateTime.MinValue || dt == DateTime.MaxValue) return false; else return true;
            }
            catch
            {
                return false;
            }

        }

        #region summary

        /* <summary>
         * holt die Prüfungsdetails vom Dashboard, prüft ob sich irgendwelche Informationen verändert haben - und wenn ja, schreibt sie zurück in die Prüfung
         * </summary>
         */

        #endregion

        public void GetPPChanges()
        {
            // Copies edited grid values back into ppList and writes each changed project. Only
            // rows flagged IsModified == 1 are touched; CellEndEdit and the user dialogs set that
            // flag. Without PPEDIT or PPSTATUS nothing is compared, but Save is still disabled at
            // the end.
            if (AppConfig.AppCfg.CheckPerm("PPEDIT") || AppConfig.AppCfg.CheckPerm("PPSTATUS"))
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Tag != null)
                    {
                        int pnr = Context.RunContext.String2Int(dataGridView1.Rows[i].Tag.ToString());
                        if (rkData.rkDaten.ppList[pnr].IsModified == 1)
                        {
                            if (dataGridView1.Rows[i].Cells["STANDORT"].Value != null)
                            {
                                // Each field change is logged with its new and old value. Null
                                // cells are skipped, so a blank cell never overwrites a stored
                                // value.
                                string n = dataGridView1.Rows[i].Cells["STANDORT"].Value.ToString();
                                string o = rkData.rkDaten.ppList[pnr].Standort;
                                if (n != o)
                                {
                                    rkData.rkDaten.ppList[pnr].Standort = n;
                                    Context.RunContext.LogOp("Prüfung '" + rkData.rkDaten.ppList[pnr].Nr + "' - Standort geändert in '" + n + "' (zuvor:'" + o + "')");
                                }

                            }

                            if (dataGridView1.Rows[i].Cells["STATUS"].Value != null)
                            {
                                // The code is read from the first two characters of the "code -
                                // name" text, so "40 - ..." gives 40. This relies on two-digit
                                // codes, which ReadPrüfInfo's clamp to 20..99 keeps for loaded
                                // projects.
                                int n = Context.RunContext.String2Int(dataGridView1.Rows[i].Cells["STATUS"].Value.ToString().Substring(0,2));
                                int o = rkData.rkDaten.ppList[pnr].Status;
                                string ns = dataGridView1.Rows[i].Cells["STATUS"].Value.ToString();
                                string os = o.ToString() + " - " + AppConfig.AppCfg.PPStatusName[o];
                                if (n != o)
                                {
                                    rkData.rkDaten.ppList[pnr].Status = n;
                                    Context.RunContext.LogOp("Prüfung '" + rkData.rkDaten.ppList[pnr].Nr + "' - Status geändert in '" + ns + "' (zuvor:'" + os + "')");
                                }

                            }
                            if (dataGridView1.Rows[i].Cells["NAME"].Value != null)
                            {
                                string n = dataGridView1.Rows[i].Cells["NAME"].Value.ToString();
                                string o = rkData.rkDaten.ppList[pnr].Name;
                                if (n != o)
                                {
                                    rkData.rkDaten.ppList[pnr].Name = n;
                                    Context.RunContext.LogOp("Prüfung '" + rkData.rkDaten.ppList[pnr].Nr + "' - Prüfungstitel geändert in '" + n + "' (zuvor:'" + o + "')");
                                }

                            }
                            if (dataGridView1.Rows[i].Cells["DESC"].Value != null)
                            {
                                string n = dataGridView1.Rows[i].Cells["DESC"].Value.ToString();
                                string o = rkData.rkDaten.ppList[pnr].Desc;
                                if (n != o)
                                {
                                    rkData.rkDaten.ppList[pnr].Desc = n;
                                    Context.RunContext.LogOp("Prüfung '" + rkData.rkDaten.ppList[pnr].Nr + "' - Beschreibung geändert in '" + n + "' (zuvor:'" + o + "')");
                                }
                            }
                            // STARTAUDIT and FINISHEDDATE are read-only columns. CellEndEdit fills
                            // them when the status crosses 40 or 60, and here the cell text is
                            // parsed back with String2DateTime.
                            if (dataGridView1.Rows[i].Cells["STARTAUDIT"].Value != null)
                            {
                                DateTime n = Context.RunContext.String2DateTime(dataGridView1.Rows[i].Cells["STARTAUDIT"].Value.ToString());
                                DateTime o = rkData.rkDaten.ppList[pnr].StartAudit;
                                if (n != o)
                                {
                                    rkData.rkDaten.ppList[pnr].StartAudit = n;
                                    Context.RunContext.LogOp("Prüfung '" + rkData.rkDaten.ppList[pnr].Nr + "' - Engagementprüfung gestartet am "+n.ToString());
                                }
                            }
                            if (dataGridView1.Rows[i].Cells["DATADATE"].Value != null)
                            {
                                DateTime n = Context.RunContext.String2DateTime(dataGridView1.Rows[i].Cells["DATADATE"].Value.ToString());
                                DateTime o = rkData.rkDaten.ppList[pnr].DataDate;
                                if (n != o)
                                {
                                    rkData.rkDaten.ppList[pnr].DataDate = n;
                                    Context.RunContext.LogOp("Prüfung '" + rkData.rkDaten.ppList[pnr].Nr + "' - Stichtag auf " + n.ToString() + " gesetzt");
                                }
                            }
                            if (dataGridView1.Rows[i].Cells["FINISHEDDATE"].Value != null)
                            {
                                DateTime n = Context.RunContext.String2DateTime(dataGridView1.Rows[i].Cells["FINISHEDDATE"].Value.ToString());
                                DateTime o = rkData.rkDaten.ppList[pnr].FinishedDate;
                                if (n != o)
                                {
                                    rkData.rkDaten.ppList[pnr].FinishedDate = n;
                                }
                            }

                            // A flagged project is written even if no field actually differed.
                            rkData.rkDaten.WritePrüfInfo(ref rkData.rkDaten.ppList[pnr]);
                        }
                    }
                }
            }
            this.tsbSave.Enabled = false;
        }

        #endregion

        #region GridView-Ereignisse

        #region summary

        /* <summary>
         * prüft ob eine Zeile im Gridview ausgewählt wurde und zeigt ggf. die Details der ausgewählten Prüfung an
         * </summary>
         * <parm name="sender">Verursacher des Ereignisses</param>
         * <parm name="e">Ereignisparameter</param>
         */

        #endregion

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Rows without a Tag fall back to showing the opened project CurrentPP in the toolbar
            // label.
            if (dataGridView1.Rows[e.RowIndex].Tag != null)
            {
                int ppNr = Context.RunContext.String2Int(dataGridView1.Rows[e.RowIndex].Tag.ToString());
                DisplayPPDetails(ppNr);
            }
            else
            {
                if (rkData.rkDaten.CurrentPP == 0 || rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP] == null)
                    this.tslSelect.Text = ""; else
                    this.tslSelect.Text = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr + " - " + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name;            
            }
        }



        #region summary

        /* <summary>
         * prüft ob Änderungen durchgeführt werden dürfen
         * </summary>
         * <parm name="sender">Verursacher des Ereignisses</param>
         * <parm name="e">Ereignisparameter</param>
         */

        #endregion

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The STATUS column needs PPSTATUS and all other columns need PPEDIT. Cancelling
            // leaves the cell unchanged.
            if (e.ColumnIndex == dataGridView1.Columns["STATUS"].Index)
                e.Cancel = !AppConfig.AppCfg.CheckPerm("PPSTATUS");
            else
                e.Cancel = !AppConfig.AppCfg.CheckPerm("PPEDIT");

            // Redis-synced rows (RSYNC "*") block NR, NAME, STATUS, USERS and READ with a message.
            // The column name is looked up inside the comma list text, so any name contained in it
            // matches.
            if (dataGridView1.Rows[e.RowIndex].Cells["RSYNC"].Value.ToString() == "*")
                if ("NR,NAME,STATUS,USERS,READ".IndexOf(dataGridView1.Columns[e.ColumnIndex].Name) != -1)
                {
                    System.Windows.Forms.MessageBox.Show("Diese Prüfung wurde aus Redis übernommen - die Verwaltung muß in Redis vorgenommen werden.", "Prüfung aus Redis ändern", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            
            // Stores the value before editing for CellEndEdit. It is stored even when the edit was
            // cancelled above.
            if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) EditValue = null; else EditValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
           

        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Rows[e.RowIndex].Tag != null)
            {
                int pnr = Context.RunContext.String2Int(dataGridView1.Rows[e.RowIndex].Tag.ToString());

                // A null value after editing is ignored and leaves the project unflagged.
                if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    if (EditValue != dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                    {
                        // Marks the project dirty and enables Save. Changes to ordinary fields
                        // wait for Save or OpenPP.
                        rkData.rkDaten.ppList[pnr].IsModified = 1;
                        tsbSave.Enabled = true;
                        if (dataGridView1.Columns[e.ColumnIndex].Name == "STATUS")
                        {
                            // A status change stamps dates in the row first: crossing 40 sets
                            // STARTAUDIT and crossing 60 sets FINISHEDDATE, so going from 20 to 60
                            // sets both. The comparisons use the stored Status, which GetPPChanges
                            // updates only afterwards.
                            int s = Context.RunContext.String2Int(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Substring(0,2));
                            if (s >= 40 && rkData.rkDaten.ppList[pnr].Status < 40) dataGridView1.Rows[e.RowIndex].Cells["STARTAUDIT"].Value = DateTime.Now;
                            if (s >= 60 && rkData.rkDaten.ppList[pnr].Status < 60) dataGridView1.Rows[e.RowIndex].Cells["FINISHEDDATE"].Value = DateTime.Now;

                            if (s != rkData.rkDaten.ppList[pnr].Status)
                            {
                                // Status changes are saved at once. GetPPChanges writes every
                                // flagged row, not just this one, and the details are refreshed
                                // for the new status.
                                GetPPChanges();
                                DisplayPPDetails(pnr);
                            }
                        }
                    }
            }
        }

        #region summary

        /* <summary>
         * öffnet die im Gridview selektierte Prüfung
         * </summary>
         * <parm name="sender">Verursacher des Ereignisses</param>
         * <parm name="e">Ereignisparameter</param>
         */

        #endregion

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Follows the same open rule as the toolbar button, which DisplayPPDetails sets
            // through tsbOpen.Enabled.
            if (this.tsbOpen.Enabled) OpenPP();
        }

        #region summary

        /* <summary>
         * öffnet die in der Prüfungsliste selektierte Prüfung
         * </summary>
         */

        #endregion

        public void OpenPP()
        {
            // Grid edits are saved first, because the list is left after a successful open.
            GetPPChanges();

            if (dataGridView1.SelectedRows.Count > 0)
            {
                if (dataGridView1.SelectedRows[0].Tag != null)
                {
                    // The opened project is written out (search and statistics info) when its
                    // status lies in DEF.PPSTATUSAUD up to, but not including, DEF.PPSTATUSEND.
                    if (rkData.rkDaten.CurrentPP != 0 && rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Status >= DEF.PPSTATUSAUD && rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Status < DEF.PPSTATUSEND) { rkData.rkDaten.WriteSuchInfo(); rkData.rkDaten.WriteStatInfo(); }
                    int oldPP = rkData.rkDaten.CurrentPP;
                    // CurrentPP is set to the selection first because CheckDataFiles reads status
                    // and path through CurrentPP.
                    rkData.rkDaten.CurrentPP = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
                    if (CheckDataFiles(rkData.rkDaten.CurrentPP))
                    {
                        // The old project is put back while the MDI children close, so they finish
                        // on their own project. Then the new one becomes current and its data are
                        // read in work mode 0. If CheckDataFiles refuses, the previous project
                        // stays current.
                        int newPP = rkData.rkDaten.CurrentPP;
                        rkData.rkDaten.CurrentPP = oldPP;
                        Context.RunContext.MDIMain.CloseMDIChildren();
                        rkData.rkDaten.CurrentPP = newPP;
                        this.Cursor = Cursors.WaitCursor;
                        rkData.rkDaten.CurrentWorkMode = 0;
                        rkData.rkDaten.ReadProjectData();
                        this.Cursor = Cursors.Default;
                        this.Close();
                    }
                    else rkData.rkDaten.CurrentPP = oldPP;
                }
            }
            // Menus are updated on every call, even when nothing was opened.
            Context.RunContext.MDIMain.UpdateMenus();
        }

        #region summary

        /* <summary>
         * prüft, ob Importdaten geladen wurden - wenn ja, wird geprüft ob min. eine Datei selektiert ist (wenn nicht, wird sie aus dem Importpfad selektiert)
         * prüft, ob die Prüfung zur Engagementprüfung geöffnet werden soll - wenn ja, muß bereits die Engagementselektion erfolgt sein
         * dient in Kombination mit den UI-Details im ppProjekt als Abnahmehürde in Prüfungsstufen
         * </summary>
         * <parm name="ppNr">Nummer der Prüfung die geöffnet werden soll</param>
         * <returns>Wahrheitswert: Anzeigestatus</returns>
         */

        #endregion

        public bool CheckDataFiles(int ppNr)
        {
            #region 20 - Datenselektion

            // Decides whether the project may be opened, and may create its PrüfungsDaten folder.
            // It reads both ppNr and CurrentPP, so the caller must have set CurrentPP to ppNr
            // first, as OpenPP does. Main status 20 needs data files; otherwise a warning explains
            // where they belong and the result is false.
            if (AppConfig.AppCfg.GetMainStatus(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Status) == 20)
            {
                if (rkData.rkDaten.ppList[ppNr].DataFiles == "")
                {
                    string FilePath2 = Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "ImportDaten");
                    string Message2 = "Für die Prüfung '" + rkData.rkDaten.ppList[ppNr].Name + "' sind noch keine Datendateien hinterlegt.\n";
                    Message2 += "Datendateien enthalten Informationen über Engagements die für die Prüfung selektiert werden können.\n";
                    Message2 += "Die Datendateien müssen im Verzeichnis '" + FilePath2 + "' abgelegt werden.\n\n";
                    Message2 += "Wenn Sie die Prüfung ohne Importdaten vornehmen möchten (alle Engagements müssen dann manuell hinzugefügt werden),\n";
                    Message2 += "dann benötigen Sie keine Datenselektion und können den Status der Prüfung direkt auf '"+ DEF.PPSTATUSAUD.ToString() + " - " + AppConfig.AppCfg.PPStatusName[DEF.PPSTATUSAUD] + "' setzen";
                    DialogResult drmm = MessageBox.Show(Message2, "Prüfung zur Datenselektion öffnen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else return true;
            }

            #endregion

            // From DEF.PPSTATUSAUD on, an existing PrüfungsDaten folder is enough. Without it, a
            // project lacking data files or a selection can still be opened without import data if
            // the user answers Yes. That answer creates the folder, so the question is not asked
            // again.
            if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Status >= DEF.PPSTATUSAUD)
            {
                string filePath3 = Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "PrüfungsDaten");
                if (!Directory.Exists(filePath3))
                {
                    if (rkData.rkDaten.ppList[ppNr].DataFiles == "")
                    {
                        string filePath2 = Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "ImportDaten");
                        string Message2 = "Für die Prüfung '" + rkData.rkDaten.ppList[ppNr].Name + "' sind noch keine Datendateien hinterlegt.\n";
                        Message2 += "Datendateien enthalten Informationen über Engagements die für die Prüfung selektiert werden können.\n";
                        Message2 += "Möchten Sie die Prüfung ohne Importdaten vornehmen (alle Engagements müssen dann manuell hinzugefügt werden)?";
                        DialogResult drmm = MessageBox.Show(Message2, "Prüfung öffnen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        if (drmm == DialogResult.Yes) Directory.CreateDirectory(filePath3);
                        return (drmm == DialogResult.Yes);
                    }
                    else
                    {
                        if (rkData.rkDaten.ppList[ppNr].SelData == "")
                        {
                            string filePath2 = Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "ImportDaten");
                            string Message2 = "Für die Prüfung '" + rkData.rkDaten.ppList[ppNr].Name + "' ist noch keine Datenselektion erfolgt.\n";
                            Message2 += "Im Zuge der Datenselektion werden die Engagements die Gegenstand der Prüfung sein sollen aus den Importdaten ausgewählt.\n";
                            Message2 += "Möchten Sie die Prüfung ohne Importdaten vornehmen (alle Engagements müssen dann manuell hinzugefügt werden)?";
                            DialogResult drmm = MessageBox.Show(Message2, "Prüfung öffnen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                            if (drmm == DialogResult.Yes) Directory.CreateDirectory(filePath3);
                            return (drmm == DialogResult.Yes);
                        }
                        else return true;
                    }
                }
                else return true;
            }
            // Statuses whose main status is not 20 and that lie below DEF.PPSTATUSAUD cannot be
            // opened.
            return false;
        }

        #endregion

        #region Button-Ereignisse

        #region summary

        /* <summary>
         * ascannt die Objektnamen aus dem Nutzerverzeichnis in ein Listobjekt
         * Öffnet einen Selektdialog, in dem der Nutzer zugriffsberechtigte Anwender auswählen kann
         * </summary>
         * <parm name="sender">Verursacher des Ereignisses</param>
         * <parm name="e">Ereignisparameter</param>
         */

        #endregion

        private void buttonPLIST_Click(object sender, EventArgs e)
        {
            // Works on the selected row, whose Tag DisplayPPList always sets.
            if (dataGridView1.SelectedRows.Count == 0) return;
            int ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());

            LSelect dlg = new LSelect();
            dlg.lsTitle = "Prüfer für Prüfung '" + rkData.rkDaten.ppList[ppNr].Name + "' festlegen.";
            dlg.lsHeader = "Wählen Sie die Prüfer für die Prüfung aus (nur diese Prüfer können Prüfungshandlungen vornehmen).\r\n" +
                "Wichtig: Es können nur Prüfer ausgewählt werden, für die ein Anmeldename hinterlegt ist.";
            dlg.lsColumns = "Anmeldename|Anzeigename";

            // AppUserList is 1-based, so dialog item i belongs to user i + 1.
            dlg.lsItems = new string[AppConfig.AppCfg.AppUserAnz];
            dlg.lsResult = new bool[AppConfig.AppCfg.AppUserAnz];
            dlg.lsDisabled = new bool[AppConfig.AppCfg.AppUserAnz];

            // The USERS cell holds ";"-separated IDs. Wrapping it in ";" lets each ID be found as
            // ";ID;" without hitting part of a longer ID: the cell "ab;xy" gives ";ab;xy;", where
            // ";xy;" matches and ";x;" does not. Case is ignored.
            string us = ";" + dataGridView1.SelectedRows[0].Cells["USERS"].Value.ToString() + ";";

            for (int i = 0; i < AppConfig.AppCfg.AppUserAnz; i++)
            {
                dlg.lsItems[i] = AppConfig.AppCfg.AppUserList[i + 1].UserID + "|" + AppConfig.AppCfg.AppUserList[i + 1].Name;
                dlg.lsResult[i] = (us.IndexOf(";" + AppConfig.AppCfg.AppUserList[i + 1].UserID + ";", StringComparison.OrdinalIgnoreCase) != -1) && (AppConfig.AppCfg.AppUserList[i + 1].UserID != "");
                // Users without a login ID cannot be chosen and are never preselected.
                dlg.lsDisabled[i] = (AppConfig.AppCfg.AppUserList[i + 1].UserID == "");
            }
            dlg.lsSingleSelect = false;
            dlg.ShowDialog();

            // A null lsResult means the dialog gave no result. Otherwise the checked IDs are
            // joined with ";" and stored in the grid, the text box and the project. The project is
            // flagged dirty and its access mode recomputed.
            if (dlg.lsResult != null)
            {
                string us2 = "";
                for (int i = 0; i < AppConfig.AppCfg.AppUserAnz; i++)
                    if (dlg.lsResult[i]) us2 += AppConfig.AppCfg.AppUserList[i + 1].UserID + ";";
                dataGridView1.SelectedRows[0].Cells["USERS"].Value = us2.Trim(';');
                textBoxPList.Text = us2.Trim(';');

                rkData.rkDaten.ppList[ppNr].Users = us2.Trim(';');
                rkData.rkDaten.ppList[ppNr].IsModified = 1;
                tsbSave.Enabled = true;
                rkData.rkDaten.ppList[ppNr].CalcAccessMode();
                DisplayPPDetails(ppNr);
            }
        }

        /// <summary>
        /// Same flow as buttonPLIST_Click, but for the readers in the READ column. Preselection
        /// here does not test for an empty ID, though such users stay disabled.
        /// </summary>
        private void buttonPLISTR_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0) return;
            int ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());

            LSelect dlg = new LSelect();
            dlg.lsTitle = "Leseberechtigte für Prüfung '" + rkData.rkDaten.ppList[ppNr].Name + "' festlegen.";
            dlg.lsHeader = "Wählen Sie die Leseberechtigten für die Prüfung aus.\nDiese Personen können Einsicht in die Prüfung nehmen.";
            dlg.lsColumns = "Benutzer-ID|Name";

            dlg.lsItems = new string[AppConfig.AppCfg.AppUserAnz];
            dlg.lsResult = new bool[AppConfig.AppCfg.AppUserAnz];
            dlg.lsDisabled = new bool[AppConfig.AppCfg.AppUserAnz];

            string us = ";" + dataGridView1.SelectedRows[0].Cells["READ"].Value.ToString() + ";";

            for (int i = 0; i < AppConfig.AppCfg.AppUserAnz; i++)
            {
                dlg.lsItems[i] = AppConfig.AppCfg.AppUserList[i + 1].UserID + "|" + AppConfig.AppCfg.AppUserList[i + 1].Name;
                dlg.lsResult[i] = (us.IndexOf(";" + AppConfig.AppCfg.AppUserList[i + 1].UserID + ";", StringComparison.OrdinalIgnoreCase) != -1);
                dlg.lsDisabled[i] = (AppConfig.AppCfg.AppUserList[i + 1].UserID == "");
            }
            dlg.lsSingleSelect = false;
            dlg.ShowDialog();

            if (dlg.lsResult != null)
            {
                string us2 = "";
                for (int i = 0; i < AppConfig.AppCfg.AppUserAnz; i++)
                    if (dlg.lsResult[i]) us2 += AppConfig.AppCfg.AppUserList[i + 1].UserID + ";";

                dataGridView1.SelectedRows[0].Cells["READ"].Value = us2.Trim(';');
                textBoxPListR.Text = us2.Trim(';');

                rkData.rkDaten.ppList[ppNr].Readers = us2.Trim(';');
                rkData.rkDaten.ppList[ppNr].IsModified = 1;
                tsbSave.Enabled = true;
                rkData.rkDaten.ppList[ppNr].CalcAccessMode();
                DisplayPPDetails(ppNr);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to column 0 (ARCHIV) of rows with a non-negative index and a Tag.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                if (dataGridView1.Rows[e.RowIndex].Tag != null )
                {
                    int pnr = Context.RunContext.String2Int(dataGridView1.Rows[e.RowIndex].Tag.ToString());
                    if (dataGridView1.Rows[e.RowIndex].Cells["STATUS"].Value != null)
                    {
                        int status = Context.RunContext.String2Int(dataGridView1.Rows[e.RowIndex].Cells["STATUS"].Value.ToString().Substring(0, 2));
                    }
                }
            }
        }

        #endregion


        #region summary

        /*<summary>
         * setzt die Fenstergröße.
         * versucht die (global) zuletzt in einer Prüfung selektierte Prüfung im Gridview zu markieren - wenn keine Prüfung zuletzt selektiert wurde, wird die erste Prüfung markiert
         * </summary>
         */

        #endregion

        private void PListe_Shown(object sender, EventArgs e)
        {
            // Runs after Load. It applies the window size and redraws with the opened project or,
            // if none is open, the last used project number from the configuration.
            MDIData.SetWinSize(this, 1000, 655);
            int LastPP = AppConfig.AppCfg.LastPPNr;
            if (rkData.rkDaten.CurrentPP != 0) LastPP = rkData.rkDaten.CurrentPP;
            DisplayPPList(LastPP);
            // Explains an empty grid when projects exist but every one is filtered out.
            if (this.dataGridView1.Rows.Count == 0 && rkData.rkDaten.ppCount > 0)
                MessageBox.Show("Von den vorhandenen Prüfungen erfüllt keine die eingestellten Anzeigefilter. Ändern Sie ggf. die Anzeigeoptionen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The archive reminder comes last, so it appears over the filled list.
            PPCheckRemAge();
        }

        #endregion

        #region summary

        /* <summary>
         * Importiert Datendatei (csv or txt) in das Prüfungsverzeichnis der Prüfung
         * Wenn Importprogramm definiert ist, wird das Programm mit Prüfungsimportparameter (Verzeichnis) gestartet
         * (der eigentliche Import wird dort durchgeführt)
         * Das Zielverzeichnis Importverzeichnis wird als Attribut an den Aufruf mitgegeben (%D im Parameter)
         * </summary>
         */

        #endregion

        private void buttonIMPORT_Click(object sender, EventArgs e)
        {

            if (dataGridView1.SelectedRows.Count == 0) return;
            int ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
            string ImportDir = Path.Combine(rkData.rkDaten.ppList[ppNr].Path, "ImportDaten");

            // Reads all UserSettings entries. In ImportCmdParam, %d or %D is replaced by the
            // project's import folder.
            AppEntry[] as1 = AppConfig.AppCfg.GetEntry("UserSettings", "");

            string cmd = "";
            string cmdpar = "";
            string defdir = "";

            for (int i = 0; i < as1.Length; i++)
            {
                if (as1[i].Key == "ImportCmd") cmd = as1[i].Value;
                if (as1[i].Key == "ImportCmdParam") cmdpar = as1[i].Value.Replace("%d", ImportDir).Replace("%D", ImportDir);
            }

            defdir = AppConfig.AppCfg.GetSingleEntry("UserSettings", "DefaultImportDir", true, false, true,"");
           
            // With an import command configured, the call is shown, then the program is started
            // and waited for. The UI stays blocked until it exits, and that program fills the
            // import folder itself.
            if (cmd != "")
            {

                MessageBox.Show("Aufruf:\n" + cmd + " " + cmdpar);
                System.Diagnostics.Process p1 = new System.Diagnostics.Process();
                p1.StartInfo.FileName = cmd;
                p1.StartInfo.Arguments = cmdpar;
                p1.Start();
                p1.WaitForExit();
            }
            else
            {
                // Otherwise the user picks files. DefaultImportDir, when set, replaces
                // LastImportPath as the start folder.
                OpenFileDialog fd = new OpenFileDialog();
                fd.InitialDirectory = LastImportPath;
                fd.Filter = Context.RunContext.ProgName + " Importdaten (*.txt;*.csv)|*.txt;*.csv|Alle Dateien (*.*)|*.*";
                fd.Multiselect = true;
                if (defdir != "")
                {
                    try
                    {
                        fd.InitialDirectory = defdir;
                    } catch { }
                }

                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    for (int i = 0; i < fd.FileNames.Length; i++)
                    {
                        #region Datenimport

                        // Only files accepted by IsImportFile are copied, overwriting files of the
                        // same name. The folder is created on demand, and a failed create or copy
                        // is reported per file.
                        string cfn = fd.FileNames[i];
                        // import - copy all files to import-dir
                        if (rkData.rkDaten.IsImportFile(cfn))
                        {
                            string fName = Path.Combine(ImportDir, Path.GetFileName(cfn));
                            if (!Directory.Exists(ImportDir))
                            {
                                try
                                {
                                    Directory.CreateDirectory(ImportDir);
                                }
                                catch
                                {
                                    MessageBox.Show("Importverzeichnis '" + ImportDir + "' konnte nicht angelegt werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                            if (Directory.Exists(ImportDir))
                            {
                                try
                                {
                                    File.Copy(cfn, fName, true);
                                }
                                catch
                                {
                                    MessageBox.Show("Importdatei '" + cfn + "' konnte nicht nach '" + ImportDir + "' kopiert werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }

                        #endregion
                    }
                }
            }
            #region Aktualisierung in Prüfungsliste

            // The data file list is rebuilt from the folder, so it reflects what actually arrived,
            // whichever import path ran.
            string s1 = "";
            if (Directory.Exists(ImportDir))
            {
                foreach (string s2 in Directory.GetFiles(ImportDir,"*.*"))
                    if (rkData.rkDaten.IsImportFile(s2))
                        {
                            if (s1 == "") s1 = Path.GetFileName(s2); else s1 = s1 + "|" + Path.GetFileName(s2);
                        }
            }
            rkData.rkDaten.ppList[ppNr].DataFiles = s1;

            #endregion

            // Redrawing with 0 keeps the current selection through the row DisplayPPList
            // remembers.
            DisplayPPList(0);
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Conversion errors only go to the debug output. Handling the event keeps the grid
            // from showing its own error dialog.
            Debug.Print(e.ColumnIndex.ToString() + " - " + e.RowIndex.ToString());
        }


        private void buttonCHK_Click(object sender, EventArgs e)
        {
              if (dataGridView1.SelectedRows.Count == 0) return;
            int ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
            string ImportDir = Path.Combine(rkData.rkDaten.ppList[ppNr].Path, "ImportDaten");
           
                // SelChkLists edits the project's checklist files. Only when it reports changes is
                // the "*.chk" list rebuilt from the import folder and the grid redrawn.
                SelChkLists sc = new SelChkLists();
                sc.ppNr = ppNr;
                sc.ShowDialog();
                if (sc.IsModified)
                {
                    string s2 = "";
                    if (Directory.Exists(ImportDir))
                    {
                        foreach (string s3 in Directory.GetFiles(ImportDir, "*.chk"))
                        {
                            if (s2 == "") s2 = Path.GetFileName(s3); else s2 = s2 + "|" + Path.GetFileName(s3);
                        }
                    }
                    rkData.rkDaten.ppList[ppNr].ChkListFiles = s2;
                    DisplayPPList(ppNr);
                    DisplayPPDetails(ppNr);
                }
        }

        private void buttonCFG_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0) return;
            int ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
            OpenFileDialog fd = new OpenFileDialog();
            // The chosen file is copied over the project's config file CFGFILENAME, and its info
            // is read from the source file, whose content the copy shares. A failed copy leaves
            // the previous info in place.
            string scfg = System.IO.Path.Combine(rkData.rkDaten.ppList[ppNr].Path, Context.RunContext.CFGFILENAME);

            fd.CheckFileExists = true;
            fd.DefaultExt = "*.cfg";
            fd.FileName = "";
            fd.InitialDirectory = Context.RunContext.WorkVz;
            fd.Filter = Context.RunContext.ProgName + " Konfigurationsdateien (*.cfg)|*.cfg";

            fd.FilterIndex = 0;
            fd.Multiselect = false;
            fd.Title = "Konfigurationsdatei für Prüfung '" + rkData.rkDaten.ppList[ppNr].Name + "' auswählen.";

            DialogResult dr = fd.ShowDialog();
            if (dr == DialogResult.OK)
            {
                try
                {
                    File.Copy(fd.FileName, scfg, true);
                    rkData.rkDaten.ppList[ppNr].CfgFileInfo = rkData.rkDaten.GetCfgFileInfo(fd.FileName);
                    this.textBoxCfgFile.Text = (rkData.rkDaten.ppList[ppNr].CfgFileInfo == "") ? "Info fehlt oder falsches Dateiformat" : rkData.rkDaten.ppList[ppNr].CfgFileInfo;
                    this.pictureBoxCfgFile.Image = (rkData.rkDaten.ppList[ppNr].CfgFileInfo == "") ? imageList1.Images["error.ico"] : imageList1.Images["ok.ico"];
                }
                catch
                {
                    MessageBox.Show("Die Importdatendatei '" + fd.FileName + "' konnte nicht nach '" + scfg + "' kopiert werden", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }



        #region summary

        /* <summary>
         * Aktualisiert die (sich von RedisImport herleitenden Dateien)
         * Prüft ob Importdatei geladen wurde
         * Holt Daten aus AppConfig ein
         * initialisiert nach Import den internen Speicher und die Anzeige
         * </summary>
         */

        #endregion

        public void RedisSyncPPList()
        {
            // Imports projects listed in rediskexp.csv in the RedisImportDir folder. A marker file
            // next to the log file stores the hash of the last imported content, so an unchanged
            // export is skipped.
            string FileName2 = AppConfig.AppCfg.GetSingleEntry("UserSettings", "RedisImportDir", true, false, true, "");
            string FileName = Path.Combine(FileName2, "rediskexp.csv");

            string s = Path.GetDirectoryName(Context.RunContext.LogFileName);
            // The marker file takes the export's base name with ".mrk" and sits in the log file's
            // folder, so a log in folder L gives L\rediskexp.mrk.
            string w = Path.GetFileNameWithoutExtension(FileName);
            string AppDataFileName = Path.Combine(s, w + ".mrk");

            if (!File.Exists(FileName))
            {
                Context.RunContext.LogRedisImportOp("Importdatei '" + FileName + "' nicht gefunden.", true);
                return;
            }

            String txm = (File.Exists(AppDataFileName)) ? File.ReadAllText(AppDataFileName, Encoding.Default) : "";

            string[] lines = null;
            try
            {
                lines = File.ReadAllLines(FileName, Encoding.Default);
            }
            catch
            {
                Context.RunContext.LogRedisImportOp("Importdatei '" + FileName + "' konnte nicht gelesen werden.", true);
                MessageBox.Show("Die Importdatei '" + FileName + "' konnte nicht gelesen werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Same additive line hash as the Prüfung.ini check. It changes when any line changes,
            // but not when lines are only reordered.
            int hashsum = 0;
            for (int i = 0; i < lines.Length; i++) hashsum += Context.RunContext.GetHashCode32(lines[i]);
            string check = hashsum.ToString("X");

            if (txm == check)
            {
                Context.RunContext.LogRedisImportOp("Importdatei '" + FileName + "' wurde bereits importiert (Stand: " + File.GetLastWriteTime(AppDataFileName).ToString() + ")", true);
            }
            else
            {
                string note = (txm == "") ? "(Erstimport)" : "(Stand: " + File.GetLastWriteTime(AppDataFileName).ToString() + ")";
                Context.RunContext.LogRedisImportOp("Importdatei '" + FileName + "' wird importiert " + note + "...", true);

                for (int i = 0; i < lines.Length; i++)
                {
                    // Fields are separated by "~@~", and only lines with exactly 7 fields count.
                    // Field 1 is the project number, field 2 the title, field 4 the audit start
                    // date.
                    string[] a = lines[i].Split(new string[] { "~@~" }, StringSplitOptions.None);
                    if (a.Length == 7)
                    {
                        #region lookfor
                        // Case-insensitive lookup by number. Existing projects are left untouched;
                        // only unknown numbers are created.
                        int fnd = 0;
                        for (int j = 1; j <= rkData.rkDaten.ppCount; j++)
                            if (String.Compare(rkData.rkDaten.ppList[j].Nr, a[1], true) == 0) fnd = j;

                        #endregion

                        // The number becomes part of the folder name, so numbers containing
                        // characters invalid in file names are refused and logged.
                        if (fnd == 0 && a[1].IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                        {
                            Context.RunContext.LogRedisImportOp("Prüfung " + a[1] + " (" + a[2] + ")... Import fehlgeschlagen", false);
                        }
                        else if (fnd == 0)
                        {
                            string nPath = Path.Combine(Context.RunContext.WorkVz, "_" + a[1]);
                            try
                            {
                                // The new entry takes slot ppCount + 1, which ReadPPList keeps
                                // free. It starts at DEF.PPSTATUSSEL with RSync set and default
                                // settings from UserSettings. It is flagged modified so
                                // WritePPList creates its Prüfung.ini.
                                rkData.rkDaten.ppCount++;
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount] = new PrüfProjekt(a[1], a[2]);
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].RSync = true;
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].StartDate = System.DateTime.Now;
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].StartAudit = Context.RunContext.String2DateTime(a[4]);
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].FinishedDate = System.DateTime.MinValue;
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].IsModified = 1;
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Path = nPath;
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Status = DEF.PPSTATUSSEL;
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[0] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkEng", false, false, false, "");
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[1] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkEng2", false, false, false, "");
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[2] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkEng3", false, false, false, "");
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[6] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "AllTxt", false, false, false, "");
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[5] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkTxt", false, false, false, "");
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[3] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkLevel", false, false, false, "");
                                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[4] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkTarget", false, false, false, "");
                                Directory.CreateDirectory(nPath);
                                try
                                {
                                    File.Copy(AppData.CfgFileName, Path.Combine(nPath, Context.RunContext.CFGFILENAME), true);
                                }
                                catch
                                {
                                    MessageBox.Show("Die Konfigurationsdatei '" + Context.RunContext.CFGFILENAME + "' konnte nicht nach '" + nPath + "'kopiert werden", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                Context.RunContext.LogRedisImportOp("Prüfung " + a[1] + " (" + a[2] + ")... neu angelegt", false);
                            }
                            catch
                            {
                                Context.RunContext.LogRedisImportOp("Prüfung " + a[1] + " (" + a[2] + ")... Import fehlgeschlagen", false);
                            }

                        }
                        // Every 7-field line writes, re-reads and redraws at once, so the next
                        // line's lookup and its spare slot use a freshly read list.
                        WritePPList();
                        ReadPPList();
                        DisplayPPList(0);
                    }
                }
                // The marker is updated after the loop even when single projects failed, so the
                // same export is not imported again.
                File.WriteAllText(AppDataFileName, check, Encoding.Default);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            CommitChanges();
        }
        /// <summary>
        /// Saves grid edits and redraws while keeping the selected project. It expects a selected
        /// row with a Tag.
        /// </summary>
        public void CommitChanges()
        {
            GetPPChanges();
            int ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
            DisplayPPList(ppNr);
            tsbSave.Enabled = false;
        }
        private void tsbSave_Click(object sender, EventArgs e)
        {
            CommitChanges();
        }

        private void tsbRSync_Click(object sender, EventArgs e)
        {
            // The RedisSync dialog does the transfer. When it reports PSyncDone, pending changes
            // are written and the list re-read, since projects may have been added on disk.
            RedisSync r = new RedisSync();
            r.ShowDialog(Context.RunContext.MDIMain);
            if (r.PSyncDone)
            {           
                WritePPList();
                ReadPPList();
                DisplayPPList(0);
            }        
        }



        #region summary

        /* <summary>
         * Legt ein neues Prüfungsprojekt an
         * öffnet einen Dialog in dem Name der Prüfung und Nummer abgefragt werden
         * Kopiert die StandardCFG in das Prüfungsverzeichnis
         * Füllt das Datenfeld
         * Speichert die Prüfung auf der Festplatte
         * </summary>
         */

        #endregion

        private void tsbADD_Click(object sender, EventArgs e)
        {
            // NewPP asks for number and title; nothing happens unless it returns Ok.
            NewPP pnp = new NewPP();
            pnp.pNr = "";
            pnp.pTitle = "";
            pnp.ShowDialog(this);
            if (pnp.Ok)
            {
                // New projects use the "_Nr" folder form that ReadPrüfInfo recognises.
                string nPath = Path.Combine(Context.RunContext.WorkVz, "_" + pnp.pNr);

                try
                {
                    // The entry goes into the spare slot after the last project. A failed folder
                    // creation returns before any re-read.
                    rkData.rkDaten.ppCount++;
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount] = new PrüfProjekt(pnp.pNr, pnp.pTitle);
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].StartDate = System.DateTime.Now;
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].StartAudit = DateTime.MinValue;
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].FinishedDate = DateTime.MinValue;
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].IsModified = 1;
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Path = nPath;
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Status = DEF.PPSTATUSSEL;
                    // Readers come from GetStdReaders. The settings slots match the CHK* keys that
                    // ReadPrüfInfo reads.
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Readers = AppConfig.AppCfg.GetStdReaders(); 
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[0] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkEng", false, false, false, "");
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[1] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkEng2", false, false, false, "");
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[2] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkEng3", false, false, false, "");
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[6] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "AllTxt", false, false, false, "");
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[5] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkTxt", false, false, false, "");
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[3] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkLevel", false, false, false, "");
                    rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[4] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkTarget", false, false, false, "");
                    try
                    {
                        Directory.CreateDirectory(nPath);
                    }
                    catch
                    {
                        MessageBox.Show("Das Prüfungsverzeichnis '" + nPath + "' konnte nicht angelegt werden.", "Fehler");
                        return;
                    }
                    try
                    {
                        File.Copy(AppData.CfgFileName, Path.Combine(nPath, Context.RunContext.CFGFILENAME), true);
                    }
                    catch
                    {
                        MessageBox.Show("Die Konfigurationsdatei '" + Context.RunContext.CFGFILENAME + "' konnte nicht nach '" + nPath + "'kopiert werden", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // IsModified = 1 makes WritePPList create the Prüfung.ini. The re-read then
                    // assigns final indices, so the new project is found again by number and
                    // selected.
                    WritePPList();
                    ReadPPList();
                    int deftnr = 0;
                    for (int i = 1; i <= rkData.rkDaten.ppCount; i++)
                        if (rkData.rkDaten.ppList[i].Nr == pnp.pNr) deftnr = i;

                    DisplayPPList(deftnr);
                    Context.RunContext.LogOp("Neue Prüfung angelegt: '" + pnp.pTitle + "'");

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler bei Anlegen der Prüfung:\r\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        #region summary

        /* <summary>
         * Löscht die selektierte Prüfung mit Sicherheitsanfrage
         * </summary>
         */

        #endregion

        private void tsbDEL_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                if (dataGridView1.SelectedRows[0].Tag != null)
                {
                    // Deleting works on the selected row and always asks for confirmation first.
                    int ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());

                    DialogResult dr = MessageBox.Show("Prüfung '" + rkData.rkDaten.ppList[ppNr].Name + "' mit allen Dateien, Bearbeitungsergebnissen etc. unwiderruflich löschen?", "Prüfung löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (dr == DialogResult.Yes)
                    {

                        // Forgets the last used project number when it equals the index being
                        // deleted.
                        if (ppNr == AppConfig.AppCfg.LastPPNr) AppConfig.AppCfg.LastPPNr = 0;
                        // The folder is rebuilt as WorkVz\_Nr and deleted with all contents. A
                        // failure is reported, and the list is re-read either way.
                        string FilePath = Path.Combine(Context.RunContext.WorkVz, "_" + rkData.rkDaten.ppList[ppNr].Nr);

                        try
                        {
                            Directory.Delete(FilePath, true);
                            MessageBox.Show("Verzeichnis '" + FilePath + "' erfolgreich gelöscht.", "Prüfung löschen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch
                        {
                            MessageBox.Show("Verzeichnis '" + FilePath + "' konnte nicht entfernt werden", "Prüfung löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Indices shift after ReadPPList, so the opened project's number is kept
                        // and its new index looked up. The result is 0 if that project no longer
                        // exists.
                        string curNr = (rkData.rkDaten.CurrentPP != 0 && rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP] != null) ? rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr : null;
                        ReadPPList();
                        if (curNr != null)
                        {
                            int cur = 0;
                            for (int i = 1; i <= rkData.rkDaten.ppCount; i++)
                                if (rkData.rkDaten.ppList[i].Nr == curNr) cur = i;
                            rkData.rkDaten.CurrentPP = cur;
                        }
                        DisplayPPList(0);
                    }
                }
            }
        }

        #region summary

        /* <summary>
         * Steuert die Anzeigeoption für angelegte Prüfungen
         * </summary>
         */

        #endregion

        private void tsb20_Click(object sender, EventArgs e)
        {
            // Each filter button flips its shared flag in RunContext and redraws. The flags live
            // outside the form, so they persist across openings of this list.
            Context.RunContext.Display20 = !Context.RunContext.Display20;
            DisplayPPList(0);
        }

        #region summary

        /* <summary>
         * Steuert die Anzeigeoption für in Arbeit befindliche Prüfungen
         * </summary>
         */

        #endregion

        private void tsb40_Click(object sender, EventArgs e)
        {
            Context.RunContext.Display40 = !Context.RunContext.Display40;
            DisplayPPList(0);
        }

        #region summary

        /* <summary>
         * Steuert die Anzeigeoption für geschlossene Prüfungen
         * </summary>
         */

        #endregion

        private void tsb60_Click(object sender, EventArgs e)
        {
            Context.RunContext.Display60 = !Context.RunContext.Display60;
            DisplayPPList(0);
        }

        #region summary

        /* <summary>
         * Öffnet die selektierte Prüfung
         * </summary>
         */

        #endregion

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            // Unlike OK, the list stays open when the open checks fail.
            OpenPP();
        }

        #region summary

        /* <summary>
         * Entfernt alle Datendateien der Prüfung mit Nutzerinteraktion
         * </summary>
         */

        #endregion

        private void buttonIMPORTClear_Click(object sender, EventArgs e)
        {
            // Expects a selected row; its Tag gives the project whose import folder is cleared.
            int ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
            string FilePath = Path.Combine(rkData.rkDaten.ppList[ppNr].Path, "ImportDaten");

            DialogResult dr = MessageBox.Show("Bestehende Importdatendateien für diese Prüfung löschen?",
                "Importdatendateien löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                // Only top-level files accepted by IsImportFile are deleted; other files in the
                // folder stay. Each failed deletion is reported separately.
                String[] filelist = Directory.Exists(FilePath) ? System.IO.Directory.GetFiles(FilePath, "*.*", SearchOption.TopDirectoryOnly) : new String[0];
                for (int i = 0; i < filelist.Length; i++)
                {
                    if (rkData.rkDaten.IsImportFile(filelist[i]))
                    {
                        try
                        {
                            File.Delete(filelist[i]);
                        }
                        catch
                        {
                            MessageBox.Show("Die Importdatei '" + filelist[i] + "' konnte nicht gelöscht werden", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            #region Aktualisierung in Prüfungsliste

            // The list is rebuilt even after No or Cancel, so it always matches the folder.
            String s1 = "";
            if (Directory.Exists(FilePath))
            {
                foreach (string s2 in Directory.GetFiles(FilePath, "*.*"))
                    if (rkData.rkDaten.IsImportFile(s2))
                    {
                        if (s1 == "") s1 = Path.GetFileName(s2); else s1 = s1 + "|" + Path.GetFileName(s2);
                    }
            }
            rkData.rkDaten.ppList[ppNr].DataFiles = s1;

            #endregion

            DisplayPPList(0);
        }

        #region summary

        /* <summary>
         * Steuert die Anzeigeoption für Prüfungen, die bearbeitet werden können
         * </summary>
         */

        #endregion

        private void tsbA_Click(object sender, EventArgs e)
        {
            // Toggles whether editable projects are listed; together with R and N this is the
            // access filter in DisplayPPList.
            Context.RunContext.DisplayA = !Context.RunContext.DisplayA;
            DisplayPPList(0);
        }

        #region summary

        /* <summary>
         * Steuert die Anzeigeoption für Prüfungen, die nur gelesen werden können
         * </summary>
         */

        #endregion

        private void tsbR_Click(object sender, EventArgs e)
        {
            // Toggles whether read-only projects are listed.
            Context.RunContext.DisplayR = !Context.RunContext.DisplayR;
            DisplayPPList(0);
        }

        #region summary

        /* <summary>
         * Steuert die Anzeigeoption für Prüfungen, die weder gelesen noch bearbeitet werden können
         * </summary>
         */

        #endregion

        private void tsbN_Click(object sender, EventArgs e)
        {
            // Toggles whether projects without any access are listed.
            Context.RunContext.DisplayN = !Context.RunContext.DisplayN;
            DisplayPPList(0);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            // Shows the tutorial topic PLIST, the same call F1 makes.
            AppConfig.AppCfg.ShowTutorial("PLIST", "Prüfungsliste", false);
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Also fires on the selections DisplayPPList makes in code, so the details panel
            // follows every change.
            if (dataGridView1.SelectedRows.Count > 0 && dataGridView1.SelectedRows[0].Tag != null)
            {
                int ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
                DisplayPPDetails(ppNr);
            }
            else
            {
                if (rkData.rkDaten.CurrentPP == 0 || rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP] == null)
                    this.tslSelect.Text = ""; else
                    this.tslSelect.Text = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr + " - " + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name;
            }
        }


        #region summary

        /* <summary>
         * öffnet den Bearbeitungsdialog für die selektierte Prüfung
         * </summary>
         */

        #endregion

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
                if (dataGridView1.SelectedRows[0].Tag != null)
                {
                    // EditPP edits the project at this index. Afterwards the list is redrawn with
                    // that project still selected.
                    EditPP ep = new EditPP();
                    ep.ppNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
                    ep.ShowDialog(Context.RunContext.MDIMain);
                    DisplayPPList(ep.ppNr);
                }
        }

        private void PListe_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so F1 arrives here even when a child control has
            // focus. The key is suppressed so it travels no further.
            if (e.KeyCode == Keys.F1)
            {
                AppConfig.AppCfg.ShowTutorial("PLIST", "Prüfungsliste", false);
                e.SuppressKeyPress = true;
            }
        }

        private void tsbARCHIV_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
                if (dataGridView1.SelectedRows[0].Tag != null)
                {
                   // Archiving sets the flag and writes Prüfung.ini at once, without Save. With
                   // DisplayA1 off, the project then drops out of the grid.
                   int pnr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
                    rkData.rkDaten.ppList[pnr].Archiviert = true;
                    rkData.rkDaten.WritePrüfInfo(ref rkData.rkDaten.ppList[pnr]);
                    DisplayPPList(pnr);
                }
        }

        #region summary

        /* <summary>
         * Steuert die Anzeigeoption für aktive Prüfungen
         * </summary>
         */

        #endregion

        private void tsbA0_Click(object sender, EventArgs e)
        {
            // Toggles whether active projects are listed.
            Context.RunContext.DisplayA0 = !Context.RunContext.DisplayA0;
            DisplayPPList(0);

        }

        #region summary

        /* <summary>
         * Steuert die Anzeigeoption für archivierte Prüfungen
         * </summary>
         */

        #endregion

        private void tsbA1_Click(object sender, EventArgs e)
        {
            // Toggles whether archived projects are listed.
            Context.RunContext.DisplayA1 = !Context.RunContext.DisplayA1;
            DisplayPPList(0);
        }

        private void tsbARCHIV2_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
                if (dataGridView1.SelectedRows[0].Tag != null)
                {
                    // Restoring is the mirror case: the flag is cleared and written at once. With
                    // DisplayA0 off, the project drops out of the grid.
                    int pnr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString());
                    rkData.rkDaten.ppList[pnr].Archiviert = false;
                    rkData.rkDaten.WritePrüfInfo(ref rkData.rkDaten.ppList[pnr]);
                    DisplayPPList(pnr);
                }
        }
    }
}
