/*
 * Dialog that builds table reports with the ListLabel component: the user picks a design file, an
 * output format and a checklist filter, then prints or exports the report, opens the designer, or
 * deletes a design. FillGRepDesign runs when the form is first shown and fills the design list
 * from the design directory, the filter list from rkData, and the output list from three parallel
 * arrays that share one index. CreateGRep and buttonDesign_Click both give a ListLabel instance
 * the DataSet from llGRepPrepareDS and the variables from llGRepPrepareVars, run it, then dispose
 * it and set ll back to null. The public report fields RepDGV, RepTitle, RepSubTitle and
 * RepTableName are read while the data is built, so they must be set before a report is generated.
 */
namespace PRILARIX.RK.Verwaltung
{
    using combit.ListLabel17;
    using PRILARIX.RK.Data;
    using Context;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Owns a ListLabel instance only for the length of one print or design run. SwitchTool is the
    /// only result it exposes to whoever opened it.
    /// </summary>
    public class GRepDesign : Form
    {
        /// <summary>
        /// Grid whose columns and non-placeholder rows become an extra DataSet table. When null,
        /// that table is not built.
        /// </summary>
        public DataGridView RepDGV;
        /// <summary>
        /// RepTitle, RepSubTitle and RepTableName go into the report as variables and as
        /// header-table cells. RepTableName, with '/' replaced by '_', also names the grid table.
        /// </summary>
        public string RepTitle;
        public string RepSubTitle;
        public string RepTableName;
        /// <summary>
        /// Created on demand by CreateGRep and buttonDesign_Click, and disposed and nulled at the
        /// end of each, so it is normally null between runs.
        /// </summary>
        public ListLabel ll;
        public string cListNumeric;
        public string cListDate;
        /// <summary>
        /// Set to true on every llGRepPrepareDS call and read only by the one-argument PrepareRTF
        /// overload.
        /// </summary>
        public bool UseRTF;
        /// <summary>
        /// Read from user settings in FillGRepDesign. The entries in comboBox1 are paths relative
        /// to this directory, and it is combined with them again before use.
        /// </summary>
        public string StdGRepDesignDir;
        /// <summary>
        /// efToken, efText and efExt are parallel arrays indexed by the selection in comboBoxOut.
        /// efToken is the export target passed to ListLabel, efText is the visible caption, and
        /// efExt is the file extension for that entry.
        /// </summary>
        public string[] efToken;
        public string[] efText;
        public string[] efExt;
        /// <summary>
        /// Result of the REPDESIGNEDIT permission check on load. It enables the Designer button and
        /// is required before the Delete button can be enabled.
        /// </summary>
        private bool AllowDesignEdit;
        /// <summary>
        /// Counter for the fallback names "Feld1", "Feld2", and so on, that PurgeColName creates.
        /// llGRepPrepareDS resets it, so the numbering restarts with each DataSet.
        /// </summary>
        public int FieldNr;
        private Label label1;
        private ComboBox comboBoxOut;
        private Button buttonSwitch;
        private Button buttonAbbruch;
        private Button buttonOK;
        private CheckBox checkBoxStdRep;
        private Button buttonHelp;
        private CheckBox checkBoxScope;
        private Label label5;
        private Button buttonGen;
        private Button buttonDel;
        private Button buttonDesign;
        private ComboBox comboBox1;
        private Label label4;
        private Label label3;
        private Button buttonCLF;
        private ComboBox comboBoxCLF;
        private Label label8;
        private CheckBox checkBoxPrintOptions;
        private CheckBox checkBoxOpen;
        /// <summary>
        /// Set to true only by the switch button, just before the form closes.
        /// </summary>
        public bool SwitchTool = false;
        private IContainer components = null;

        public GRepDesign()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs before the lists are filled in Shown. It applies the design-edit permission and
        /// restores the two remembered checkbox states from the application config.
        /// </summary>
        private void GRepDesign_Load(object sender, EventArgs e)
        {
            this.AllowDesignEdit = AppConfig.AppCfg.CheckPerm("REPDESIGNEDIT");
            this.buttonDesign.Enabled = this.AllowDesignEdit;

            this.checkBoxOpen.Checked = AppConfig.AppCfg.GRepAutoOpen;
            this.checkBoxPrintOptions.Checked = AppConfig.AppCfg.GRepShowPrintDialog;
        }

        /// <summary>
        /// Closes the dialog even when CreateGRep returns early because the "new design" entry is
        /// selected.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.CreateGRep();
            base.Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Lets the caller see that the user asked to move to the other report tool rather than
        /// cancel.
        /// </summary>
        private void buttonSwitch_Click(object sender, EventArgs e)
        {
            this.SwitchTool = true;
            base.Close();
        }

        /// <summary>
        /// Same generation path as OK, but the dialog stays open so several reports can be produced
        /// in a row.
        /// </summary>
        private void buttonGen_Click(object sender, EventArgs e)
        {
            this.CreateGRep();
        }

        /// <summary>
        /// Prints or exports the selected design. The steps run in this order: resolve the output
        /// directory, prepare ll, attach the data and variables, set the export options for the
        /// chosen format, print, then dispose ll. Any ListLabelException other than a user abort is
        /// shown in a message box.
        /// </summary>
        public void CreateGRep()
        {
            // Index 0 is the "(neues Reportdesign erstellen)" entry, which has no design file to
            // print.
            if (this.comboBox1.SelectedIndex == 0)
                return;

            // Despite its name, this variable holds the StdRepDir setting (defaulting to the
            // startup path), the directory that exported files are written to.
            string reportDesignFile = AppConfig.AppCfg.GetSingleEntry("UserSettings", "StdRepDir", true, true, true, Application.StartupPath);
            // Nothing is printed if the output directory cannot be ensured.
            if (!Context.RunContext.EnsureDirExists(reportDesignFile, false)) return;

            // An existing instance is reused. After a finished run ll is null, so a new one is
            // normally created here.
            if (this.ll == null) this.ll = new ListLabel();
            this.ll.LicensingInfo = "YOUR_LICENSING_INFO";
            this.ll.Core.LlPreviewSetTempPath(Path.GetTempPath());

            // The design path is rebuilt from the directory and the relative combobox text. With
            // AutoShowSelectFile turned off, ListLabel opens this file directly instead of asking
            // the user to choose one.
            this.ll.AutoProjectFile = Path.Combine(this.StdGRepDesignDir, this.comboBox1.Text);
            this.ll.AutoShowSelectFile = false;

            // The DataSet must be assigned and ll must exist before llGRepPrepareVars runs,
            // because that method clears and fills ll.Variables.
            this.ll.DataSource = this.llGRepPrepareDS();
            this.llGRepPrepareVars();

            // The selection is stored 1-based. With no selection (-1) it stores 0, which
            // FillGRepDesign treats as "nothing remembered"; the printer entry at index 0 is then
            // used for this run.
            int fi = this.comboBoxOut.SelectedIndex;
            AppConfig.AppCfg.LastExportTarget = fi + 1;
            if (fi == -1) fi = 0;

            string filename = "";
            // The printer entry sets no export options at all, so the open-result checkbox is
            // neither applied nor saved when printing.
            if (this.efToken[fi] != "PRN")
            {
                this.ll.ExportOptions.Add(LlExportOption.ExportTarget, this.efToken[fi]);
                // The export file takes the design file name without its folder or extension. For
                // example, "Monat\Liste.lst" becomes "Liste", written into the StdRepDir
                // directory.
                filename = Path.GetFileNameWithoutExtension(this.comboBox1.Text);
                this.ll.ExportOptions.Add(LlExportOption.ExportFile, filename);
                this.ll.ExportOptions.Add(LlExportOption.ExportPath, reportDesignFile);

                // Only the last output entry contains "nur Daten". For that entry, two extra
                // export options are passed as raw numeric option IDs with fixed values.
                if (this.efText[fi].Contains("nur Daten"))
                {
                    this.ll.ExportOptions.Add((LlExportOption)39, "1");
                    this.ll.ExportOptions.Add((LlExportOption)102, "2");
                }

                AppConfig.AppCfg.GRepAutoOpen = this.checkBoxOpen.Checked;
                // The checkbox state is saved to the config and passed to ListLabel as "1" or "0".
                this.ll.ExportOptions.Add(LlExportOption.ExportShowResult, this.checkBoxOpen.Checked ? "1" : "0");
            }

            // The chained assignment saves the checkbox to the config and applies the same value
            // to ll in one step.
            this.ll.AutoShowPrintOptions = AppConfig.AppCfg.GRepShowPrintDialog = this.checkBoxPrintOptions.Checked;
            this.ll.AutoDestination = (LlPrintMode)2048;

            try
            {
                this.ll.Print();
            }
            catch (ListLabelException exception)
            {
                // The exact type is compared, so only a user abort stays silent. Every other
                // ListLabelException, subclasses included, is shown.
                if (exception.GetType() != typeof(LL_User_Aborted_Exception))
                    MessageBox.Show(exception.Message);
            }
            Debug.Print(this.ll.LastProjectFile);

            // Disposing and nulling here means the next run always starts with a fresh instance
            // carrying a new data source and new options.
            this.ll.Dispose();
            this.ll = null;
        }

        /// <summary>
        /// Opens the ListLabel designer, either on the selected design or on a new one. The same
        /// DataSet and variables as for printing are attached, so the designer offers exactly the
        /// fields a print run will provide.
        /// </summary>
        private void buttonDesign_Click(object sender, EventArgs e)
        {
            string tmpReportDesign = this.comboBox1.Text;
            if (this.ll == null) this.ll = new ListLabel();
            this.ll.LicensingInfo = "YOUR_LICENSING_INFO";

            // For an existing design, the file opens directly. For the "new" entry, the file
            // dialog is shown with "Neues Reportdesign.lst" in the design directory preset as the
            // suggested name.
            if (this.comboBox1.SelectedIndex != 0)
            {
                this.ll.AutoProjectFile = Path.Combine(this.StdGRepDesignDir, this.comboBox1.Text);
                this.ll.AutoShowSelectFile = false;
            }
            else
            {
                // neuer Report: Designer aufrufen
                this.ll.AutoProjectFile = Path.Combine(this.StdGRepDesignDir, "Neues Reportdesign.lst");
                this.ll.AutoShowSelectFile = true;

            }

            this.ll.DataSource = this.llGRepPrepareDS();
            this.llGRepPrepareVars();

            try
            {
                this.ll.Design();
            }
            catch (ListLabelException exception)
            {
                if (exception.GetType() != typeof(LL_User_Aborted_Exception))
                {
                    MessageBox.Show(exception.Message);
                }
            }
            // The instance is released even after a handled error, matching CreateGRep.
            this.ll.Dispose();
            this.ll = null;
        }

        /// <summary>
        /// Deletes the selected design after a Yes answer. No, Cancel, the "new" entry, or a design
        /// file that no longer exists all leave everything unchanged.
        /// </summary>
        private void buttonDel_Click(object sender, EventArgs e)
        {
            if (this.comboBox1.SelectedIndex > 0)
            {
                string f = Path.Combine(this.StdGRepDesignDir, this.comboBox1.Text);
                if (File.Exists(f))
                {
                    DialogResult q = MessageBox.Show("Reporttemplate '" + this.comboBox1.Text + "' löschen?", "Reporttemplate löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (q == DialogResult.Yes)
                    {
                        try
                        {
                            File.Delete(f);
                            // The .lsv and .lsp files next to the design are removed as well.
                            // File.Delete does not throw when those files do not exist.
                            File.Delete(Path.ChangeExtension(f, ".lsv"));
                            File.Delete(Path.ChangeExtension(f, ".lsp"));
                            // After the entry is removed, index 0 is selected first and then index
                            // 1 if another design remains. The SelectedIndexChanged handler
                            // updates the Generate and Delete buttons to match.
                            this.comboBox1.Items.RemoveAt(this.comboBox1.SelectedIndex);
                            if (this.comboBox1.Items.Count > 0) this.comboBox1.SelectedIndex = 0;
                            if (this.comboBox1.Items.Count > 1) this.comboBox1.SelectedIndex = 1;

                        }
                        catch (Exception ex)
                        {
                            // Any I/O or permission failure during deletion is reported. The
                            // combobox is left unchanged in that case, because RemoveAt comes
                            // after the deletes.
                            MessageBox.Show("Fehler beim Löschen der Datei '" + f + ":\n" + ex.Message, "Reporttemplate löschen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            AppConfig.AppCfg.ShowTutorial("TRepLL", "Reportdesigner", false);
        }

        private void GRepDesign_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the same tutorial as the help button, provided the form receives the key
            // event.
            if (e.KeyCode == Keys.F1) AppConfig.AppCfg.ShowTutorial("TRepLL", "Reportdesigner", false);
        }

        /// <summary>
        /// Marks this tool as the last one used, shows the introductory tutorial, then fills the
        /// lists. The lists are therefore still empty while Load runs.
        /// </summary>
        private void GRepDesign_Shown(object sender, EventArgs e)
        {
            AppConfig.AppCfg.LastGRepTool = 2;
            AppConfig.AppCfg.ShowTutorial("TRepLL", "Tabellenreports erstellen", true);
            this.FillGRepDesign();
        }

        /// <summary>
        /// Refills all three comboboxes from settings and rkData. The order matters: filters are
        /// read before comboBoxCLF is filled, and the output arrays are rebuilt before the last
        /// export target is restored.
        /// </summary>
        public void FillGRepDesign()
        {
            // The setting falls back to a "Reportdesigns\Tabellenreportdesigns" folder under
            // RunContext.WorkVz.
            this.StdGRepDesignDir = AppConfig.AppCfg.GetSingleEntry("UserSettings", "StdGRepDesignDir", true, false, true, Path.Combine(RunContext.WorkVz, "Reportdesigns\\Tabellenreportdesigns"));
            Context.RunContext.EnsureDirExists(this.StdGRepDesignDir, true);

            this.comboBox1.Items.Clear();
            this.comboBox1.Items.Add("(neues Reportdesign erstellen)");
            if (System.IO.Directory.Exists(this.StdGRepDesignDir))
            {
                // Subfolders are searched too. Each path is shortened to a relative path by
                // cutting off the directory length plus one separator character. For example,
                // "C:\R\Monat\Liste.lst" under "C:\R" becomes "Monat\Liste.lst".
                string[] fes = Directory.GetFiles(this.StdGRepDesignDir, "*.lst", SearchOption.AllDirectories);
                for (int i = 0; i < fes.Length; i++)
                {
                    string f = fes[i].Substring(this.StdGRepDesignDir.Length + 1);
                    this.comboBox1.Items.Add(f);
                }
            }
            // Selecting the "new" entry fires SelectedIndexChanged, which disables Generate and
            // Delete until a real design is picked.
            comboBox1.SelectedIndex = 0;

            // checkBoxStdRep is never shown, but its Enabled state, set from the STDGREP
            // permission, is used when deciding whether Delete is enabled.
            this.checkBoxStdRep.Enabled = AppConfig.AppCfg.CheckPerm("STDGREP");

            rkData.rkDaten.ReadCheckListFilters();
            this.comboBoxCLF.Items.Clear();
            // The loop runs from 0 to ChkFilterAnz inclusive, so each combobox index equals its
            // ChkFilterList index. llGRepPrepareDS and buttonCLF_Click rely on this when they
            // index the filter list directly.
            for (int i = 0; i <= rkData.rkDaten.ChkFilterAnz; i++)
                this.comboBoxCLF.Items.Add(rkData.rkDaten.ChkFilterList[i].Name);
            this.comboBoxCLF.SelectedIndex = 0;

            this.comboBoxOut.Items.Clear();
            // Entries are matched by position. The token "XLS" is used for three entries; they
            // differ only in caption and extension, and CreateGRep uses the caption "nur Daten" to
            // detect the data-only variant.
            efText = new string[] { "PRN - Drucker", "PDF - als pdf-Datei", "HTML - als html-Datei", "RTF - Rich Text Format", "XLS - als Excel-Datei (alt)", "XLSX - als Excel-Datei (neu)", "XLSX - als Excel-Datei (neu) - nur Daten" };
            efToken = new string[] { "PRN", "PDF", "HTML", "RTF", "XLS", "XLS", "XLS" };
            efExt = new string[] { "prn", "pdf", "htm", "rtf", "xls", "xlsx", "xlsx" };
            this.comboBoxOut.Items.AddRange(efText);
            // A stored value from 1 to Count restores the earlier choice. Anything else leaves no
            // selection, and CreateGRep then falls back to the printer entry.
            if (AppConfig.AppCfg.LastExportTarget > 0 && AppConfig.AppCfg.LastExportTarget <= this.comboBoxOut.Items.Count) this.comboBoxOut.SelectedIndex = AppConfig.AppCfg.LastExportTarget - 1;
        }

        /// <summary>
        /// Replaces all ListLabel variables. Audit details are added only when an audit is current;
        /// creator, timestamp, title, subtitle and table name are always added.
        /// </summary>
        public void llGRepPrepareVars()
        {
            this.ll.Variables.Clear();
            // CurrentPP above 0 is treated as "an audit is selected" and is used directly as an
            // index into ppList.
            if (rkData.rkDaten.CurrentPP > 0)
            {
                this.ll.Variables.Add("Prüfungsnummer", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr);
                this.ll.Variables.Add("Prüfungstitel", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name);
                this.ll.Variables.Add("Standort", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Standort);
                this.ll.Variables.Add("Checklistenfilter", this.comboBoxCLF.Text);

                for (int i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList.Count; i++)
                {
                    // Each GDataList entry becomes a variable named after its DisplayName. If one
                    // Add throws, the error is shown and the remaining entries are still added.
                    try
                    {
                        this.ll.Variables.Add(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].DisplayName, rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].Value);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Fehler beim Hinzufügen der Variable '" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].DisplayName + "':\n" + ex.Message, "Gesamtreportvariablen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            this.ll.Variables.Add("Ersteller", AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name);
            // The timestamp is passed as text in the current culture's format.
            this.ll.Variables.Add("Erstellt", DateTime.Now.ToString());
            this.ll.Variables.Add("Titel", this.RepTitle);
            this.ll.Variables.Add("Untertitel", this.RepSubTitle);
            this.ll.Variables.Add("Tabellenname", this.RepTableName);
        }

        /// <summary>
        /// Builds the DataSet behind every report. A single-row "Prüfung" header table always
        /// exists. The grid table is added when RepDGV is set. When an audit is current, the method
        /// also adds "Engagement", "Checkliste", "Checkliste_erweitert" and one table per object
        /// type 1 to 5, then tries to link them with relations. Most steps catch their own
        /// exceptions, so a partial DataSet is returned rather than an exception.
        /// </summary>
        public DataSet llGRepPrepareDS()
        {
            this.FieldNr = 0;

            // Cell content in the RTF columns is produced by calling PrepareRTF with an explicit
            // flag, so this value only affects the one-argument overload.
            this.UseRTF = true;
            DataSet ds = new DataSet();

            string TableName = "Prüfung";
            ds.Tables.Add(TableName);
            object[] rowValues;
            string ColNames;

            if (rkData.rkDaten.CurrentPP > 0)
            {
                // These 15 names must stay in the same order as the 15 fixed values written below,
                // starting at rowValues index 0.
                ColNames = "Prüfungsnummer|Prüfungstitel|Standort|Beschreibung|Angelegt|Beginn|LetzteBearbeitung|Freigegeben|Stichtag|Prüferliste|Berichtersteller|Berichtsdatum|Tabellentitel|Tabellenuntertitel|Tabellenname";

                for (int i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ATextTopicList.Length; i++)
                {
                    // Only the text before the first '|' is used. For example, a topic
                    // "Ergebnis|..." produces the columns "Text_Ergebnis" and "Text_ErgebnisRTF".
                    string[] s = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ATextTopicList[i].Split(new string[] { "|" }, StringSplitOptions.None);
                    ColNames = ColNames + "|Text_" + this.PurgeColName(s[0]) + "|Text_" + this.PurgeColName(s[0]) + "RTF";
                }

                for (int i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList.Count; i++)
                    ColNames = ColNames + "|" + this.PurgeColName(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].DisplayName);


                this.DsAddTableCols(ds, TableName, ColNames);
                // The date columns are retyped while the table is still empty. If a column did not
                // get its exact name, the indexer returns null and the empty catch swallows the
                // resulting exception, so that column and every later one in this block stay
                // strings.
                try
                {
                    ds.Tables[TableName].Columns["Angelegt"].DataType = typeof(DateTime);
                    ds.Tables[TableName].Columns["Beginn"].DataType = typeof(DateTime);
                    ds.Tables[TableName].Columns["LetzteBearbeitung"].DataType = typeof(DateTime);
                    ds.Tables[TableName].Columns["Freigegeben"].DataType = typeof(DateTime);
                    ds.Tables[TableName].Columns["Stichtag"].DataType = typeof(DateTime);
                    ds.Tables[TableName].Columns["Berichtsdatum"].DataType = typeof(DateTime);
                }
                catch
                {
                }

                // The array is sized from the real column count, and c advances one cell per value
                // in column order.
                rowValues = new object[ds.Tables[TableName].Columns.Count];
                int c = 0;
                try
                {

                    rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr;
                    rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name;
                    rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Standort;
                    rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Desc;

                    // DateTime.MinValue means "not set" and is written as null, so the date cell
                    // stays empty.
                    if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].StartDate != DateTime.MinValue) rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].StartDate;
                    else rowValues[c++] = null;
                    if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].StartAudit != DateTime.MinValue) rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].StartAudit;
                    else rowValues[c++] = null;
                    if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ModifiedDate != DateTime.MinValue) rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ModifiedDate;
                    else rowValues[c++] = null;
                    if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].FinishedDate != DateTime.MinValue) rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].FinishedDate;
                    else rowValues[c++] = null;
                    if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].DataDate != DateTime.MinValue) rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].DataDate;
                    else rowValues[c++] = null;

                    // User IDs are separated by ';' and trimmed. An ID that cannot be resolved is
                    // kept as it is. For example, "u1; u9" with u9 unknown gives ";Name1;u9", and
                    // the leading ';' is then trimmed.
                    string[] users = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Users.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string s1 = "";
                    for (int i = 0; i < users.Length; i++)
                    {
                        try { s1 = s1 + ";" + AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.GetUserByID(users[i].Trim())].Name; }
                        catch { s1 = s1 + ";" + users[i]; }
                    }
                    rowValues[c++] = s1.TrimStart(new char[] { ';' });
                    rowValues[c++] = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name;
                    // Berichtsdatum is a DateTime column but gets the current time as text, so the
                    // table has to convert the string when the row is added.
                    rowValues[c++] = DateTime.Now.ToString();
                    rowValues[c++] = this.RepTitle;
                    rowValues[c++] = this.RepSubTitle;
                    rowValues[c++] = this.RepTableName;

                    // Two cells per topic, plain text then RTF, matching the column pairs. AText
                    // is indexed by the same position as ATextTopicList.
                    for (int i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ATextTopicList.Length; i++)
                    {
                        rowValues[c++] = this.PrepareRTF(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].AText[i], false);
                        rowValues[c++] = this.PrepareRTF(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].AText[i], true);
                    }

                    for (int i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList.Count; i++)
                        rowValues[c++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].Value;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception bei Daten für " + TableName + ":\n" + ex.Message, "llErepPrepareDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                // Without a current audit, the header table has only the three report-text
                // columns.
                ColNames = "Tabellentitel|Tabellenuntertitel|Tabellenname";

                this.DsAddTableCols(ds, TableName, ColNames);

                rowValues = new object[ds.Tables[TableName].Columns.Count];
                int c = 0;
                try
                {
                    rowValues[c++] = this.RepTitle;
                    rowValues[c++] = this.RepSubTitle;
                    rowValues[c++] = this.RepTableName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception bei Daten für " + TableName + ":\n" + ex.Message, "llErepPrepareDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // The header table always ends up with exactly one row.
            ds.Tables[TableName].Rows.Add(rowValues);

            if (this.RepDGV != null)
            {
                string st = "";
                try
                {
                    // A null RepTableName, or a name already used by another table, lands in the
                    // catch. An empty name also becomes "Tabellendaten".
                    st = this.RepTableName.Replace("/", "_");
                    if (string.IsNullOrEmpty(st)) st = "Tabellendaten";
                    ds.Tables.Add(st);
                }
                catch
                {
                    st = "Tabellendaten";
                    ds.Tables.Add(st);
                }

                ColNames = "";
                for (int i = 0; i < this.RepDGV.Columns.Count; i++)
                    ColNames = ColNames + this.PurgeColName(this.RepDGV.Columns[i].HeaderText).Replace('.', ' ') + "|";

                this.DsAddTableCols(ds, st, ColNames);

                // DataSet column i is assumed to match grid column i, so the grid's declared value
                // types can be copied by position.
                for (int i = 0; i < this.RepDGV.Columns.Count; i++)
                    if (RepDGV.Columns[i].ValueType != null)
                        ds.Tables[st].Columns[i].DataType = RepDGV.Columns[i].ValueType;

                for (int r = 0; r < this.RepDGV.Rows.Count; r++)
                {
                    // The grid's placeholder row for new entries is skipped.
                    if (!this.RepDGV.Rows[r].IsNewRow)
                    {
                        rowValues = new object[ds.Tables[st].Columns.Count];
                        for (int i = 0; i < this.RepDGV.Columns.Count; i++)
                        {
                            // DateTime cells are parsed from their string form, and an unparsable
                            // value (MinValue) leaves the cell null. All other values are copied
                            // unchanged.
                            if (RepDGV.Columns[i].ValueType == typeof(DateTime) && RepDGV.Rows[r].Cells[i].Value != null)
                            {
                                var td = RunContext.String2DateTime(RepDGV.Rows[r].Cells[i].Value.ToString());
                                if (td != DateTime.MinValue) rowValues[i] = td;
                            }
                            else
                            {
                                rowValues[i] = this.RepDGV.Rows[r].Cells[i].Value;
                            }
                        }
                        ds.Tables[st].Rows.Add(rowValues);
                    }
                }
            }

            if (rkData.rkDaten.CurrentPP > 0)
            {
                // One row per object of type 1, using the same 1-based index i for rkObjList[1]
                // and rkWEList.
                TableName = "Engagement";
                ds.Tables.Add(TableName);

                // The first column is named after the display name of the type-1 key column. If
                // that is blank, the key column is looked up by name and its cleaned display name
                // is used.
                ColNames = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objKeyColNr[1]].DisplayName;
                if (string.IsNullOrWhiteSpace(ColNames)) ColNames = this.PurgeColName(rkData.rkDaten.CfgDataCols[rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objKeyColName[1], 1)].DisplayName);
                ColNames = ColNames + "|";

                // The name column is called "Anzeigename" when no name column is configured
                // (objNameColNr[1] is 0).
                ColNames = ColNames + (rkData.rkDaten.objNameColNr[1] == 0 ? "Anzeigename" : rkData.rkDaten.CfgDataCols[rkData.rkDaten.objNameColNr[1]].DisplayName) + "|";

                ColNames = ColNames + "Engagementstatus|lfdNr|DatumEP|WVL|Prüfer|letzter Bearbeiter|Zuständigkeit|";

                // Each optional column exists only when its setting or label is non-empty. The row
                // loops below test the same conditions, so the values stay aligned with the
                // columns.
                if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0])) ColNames = ColNames + DEF.LabelRisikoeinstufung + "|";
                if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1])) ColNames = ColNames + DEF.LabelRisikoeinstufung2 + "|";
                if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2])) ColNames = ColNames + DEF.LabelRisikoeinstufung3 + "|";
                if (!string.IsNullOrEmpty(DEF.LabelQS)) ColNames = ColNames + DEF.LabelQS + "|";

                // Snapshot taken before the text-block columns. Checkliste_erweitert repeats
                // exactly these columns with an "Eng_" prefix.
                string ColNames0 = ColNames;

                string ss = string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[5]) ? "" : rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[5];
                // SettingsList[5] lists text blocks separated by ';', each "name|...". Every block
                // adds a plain column and an RTF column using the name as given.
                string[] BkListe = ss.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < BkListe.Length; i++)
                {
                    string[] s = BkListe[i].Split(new string[] { "|" }, StringSplitOptions.None);
                    ColNames = ColNames + s[0] + "|" + s[0] + "RTF|";
                }

                this.DsAddTableCols(ds, TableName, ColNames);
                // Same retyping pattern as the header table. A missing name stops the remaining
                // retypes in this block without an error.
                try
                {
                    ds.Tables[TableName].Columns["lfdNr"].DataType = typeof(int);
                    ds.Tables[TableName].Columns["DatumEP"].DataType = typeof(DateTime);
                    ds.Tables[TableName].Columns["WVL"].DataType = typeof(DateTime);
                }
                catch
                {
                }

                for (int i = 1; i <= rkData.rkDaten.rkObjAnz[1]; i++)
                {
                    rowValues = new object[ds.Tables[TableName].Columns.Count];
                    int c = 0;

                    rowValues[c++] = rkData.rkDaten.rkObjList[1][i].Name;
                    rowValues[c++] = rkData.rkDaten.rkObjList[1][i].DisplayName;
                    rowValues[c++] = rkData.rkDaten.rkWEList[i].Closed ? "abgeschlossen" : "offen";
                    // lfdNr is stored as text and converted to int to match the retyped column.
                    rowValues[c++] = RunContext.String2Int(rkData.rkDaten.rkWEList[i].lfdNr);


                    if (!string.IsNullOrEmpty(rkData.rkDaten.rkWEList[i].DatumEP)) rowValues[c++] = RunContext.String2DateTime(rkData.rkDaten.rkWEList[i].DatumEP);
                    else rowValues[c++] = null;
                    if (!string.IsNullOrEmpty(rkData.rkDaten.rkWEList[i].WVL)) rowValues[c++] = RunContext.String2DateTime(rkData.rkDaten.rkWEList[i].WVL);
                    else rowValues[c++] = null;

                    rowValues[c++] = rkData.rkDaten.rkWEList[i].ZAuditor;
                    // GetUserByID returning 0 means no assigned user, which gives an empty cell.
                    int z = AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[i].Zuordnung);
                    rowValues[c++] = z == 0 ? "" : AppConfig.AppCfg.AppUserList[z].Name;
                    rowValues[c++] = rkData.rkDaten.rkWEList[i].ZustSachB;

                    string[] ss0 = new string[0];
                    if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0]))
                    {
                        // "keine" is prepended so that class 0 means none. For example, a setting
                        // of "niedrig;mittel;hoch" gives [keine, niedrig, mittel, hoch], so
                        // RisikoKlasse 2 shows "mittel", and any index of 4 or more shows "".
                        ss0 = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        rowValues[c++] = rkData.rkDaten.rkWEList[i].RisikoKlasse < ss0.Length ? ss0[rkData.rkDaten.rkWEList[i].RisikoKlasse] : "";
                    }

                    if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1]))
                    {
                        ss0 = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        rowValues[c++] = rkData.rkDaten.rkWEList[i].RisikoKlasse2 < ss0.Length ? ss0[rkData.rkDaten.rkWEList[i].RisikoKlasse2] : "";
                    }

                    if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2]))
                    {
                        ss0 = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        rowValues[c++] = rkData.rkDaten.rkWEList[i].RisikoKlasse3 < ss0.Length ? ss0[rkData.rkDaten.rkWEList[i].RisikoKlasse3] : "";
                    }

                    if (!string.IsNullOrEmpty(DEF.LabelQS)) rowValues[c++] = rkData.rkDaten.rkWEList[i].QS;

                    // BText[j] belongs to the j-th text block from SettingsList[5] and is written
                    // in plain then RTF form.
                    for (int j = 0; j < BkListe.Length; j++)
                    {
                        rowValues[c++] = this.PrepareRTF(rkData.rkDaten.rkWEList[i].BText[j], false);
                        rowValues[c++] = this.PrepareRTF(rkData.rkDaten.rkWEList[i].BText[j], true);
                    }

                    ds.Tables[TableName].Rows.Add(rowValues);
                }

                string TableName1 = "Checkliste";
                string TableName2 = "Checkliste_erweitert";
                ds.Tables.Add(TableName1);
                ds.Tables.Add(TableName2);

                // The heading of the user-flag column comes from settings, and falls back to
                // "Zusatzspalte" when blank.
                string sName1 = PRILARIX.RK.Data.AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkUserCol", true, true, false, "Zusatzspalte");
                if (string.IsNullOrEmpty(sName1)) sName1 = "Zusatzspalte";
                // These 22 fixed names must match the order of the 22 fixed values written per row
                // below, from Frage to ausgeblendet.
                ColNames = "Frage|Rubrik-Nr|Rubrik|Unterrubrik|Engagement|Objektebene|BezugID|Bezug|Antwort|Fazit|" + sName1 + "|Feststellung|Klassifizierung|Umsetzung|Text|TextRTF|Text2|Text2RTF|Name|abhängig von|Abhängigkeit|ausgeblendet";


                for (int i = 0; i < rkData.rkDaten.ChkAttribList.Length; i++)
                    ColNames = ColNames + "|Attribut-" + rkData.rkDaten.ChkAttribList[i];


                string ColNames1 = ColNames;

                string[] EngColList = ColNames0.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                // The extended table adds the engagement columns after the checklist columns,
                // without the text-block columns. For example, "lfdNr" becomes "Eng_lfdNr".
                for (int i = 0; i < EngColList.Length; i++) ColNames1 = ColNames1 + "|Eng_" + EngColList[i];

                this.DsAddTableCols(ds, TableName1, ColNames);
                this.DsAddTableCols(ds, TableName2, ColNames1);
                try
                {
                    ds.Tables[TableName2].Columns["Eng_lfdNr"].DataType = typeof(int);
                    ds.Tables[TableName2].Columns["Eng_DatumEP"].DataType = typeof(DateTime);
                    ds.Tables[TableName2].Columns["Eng_WVL"].DataType = typeof(DateTime);
                }
                catch
                {
                }

                // The filter combobox index is used directly as the ChkFilterList index, which
                // FillGRepDesign keeps aligned.
                int filNr = this.comboBoxCLF.SelectedIndex;
                for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++)
                {
                    // Fragen evaluieren, filtern und in Tabelle schreiben
                    if (rkData.rkDaten.ChkFilterList[filNr].ItemIncluded[i])
                    {
                        // One row per combination of included item, engagement j and object of the
                        // item's type under j, taken from GetSiblingList. An item with no matching
                        // objects under an engagement gives no rows for it.
                        for (int j = 1; j <= rkData.rkDaten.rkObjAnz[1]; j++)
                        {
                            int[] SList = rkData.rkDaten.GetSiblingList(1, j, rkData.rkDaten.ChkItemList[i].ObjType);
                            for (int k = 0; k < SList.Length; k++)
                            {
                                // Referenzierte Checklistenfrage aktualisieren
                                rowValues = new object[ds.Tables[TableName1].Columns.Count];
                                object[] rowValues1 = new object[ds.Tables[TableName2].Columns.Count];
                                int c = 0;

                                rkData.rkDaten.ChkRefState(i, rkData.rkDaten.ChkItemList[i].ObjType, SList[k]);
                                PRILARIX.RK.Data.CheckListAnswer e = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[i].ObjType][SList[k]].chkListAns[i];

                                rowValues[c++] = rkData.rkDaten.ChkItemList[i].Text;
                                rowValues[c++] = rkData.rkDaten.ChkItemList[i].TopicNr;
                                rowValues[c++] = rkData.rkDaten.ChkTopicList[rkData.rkDaten.ChkItemList[i].TopicNr];
                                string s1 = "";
                                if (rkData.rkDaten.ChkItemList[i].SubTopicNr > 0)
                                {
                                    // Subtopics are stored per topic separated by '|', and
                                    // SubTopicNr is 1-based. For example, "A|B|C" with SubTopicNr
                                    // 2 gives "B", while 0 or a number past the end gives "".
                                    string[] s3 = rkData.rkDaten.ChkSubTopicList[rkData.rkDaten.ChkItemList[i].TopicNr].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                    if (rkData.rkDaten.ChkItemList[i].SubTopicNr <= s3.Length)
                                        s1 = s3[rkData.rkDaten.ChkItemList[i].SubTopicNr - 1];
                                }
                                rowValues[c++] = s1;
                                // The engagement column holds the value of the engagement's key
                                // data column, which the relation to the type-1 object table
                                // matches against.
                                int z = rkData.rkDaten.CfgDataCols[rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objKeyColName[1], 1)].ObjDataColNr;
                                rowValues[c++] = rkData.rkDaten.rkObjList[1][j].Data[z];
                                rowValues[c++] = OBJ.Name[rkData.rkDaten.ChkItemList[i].ObjType];
                                string s2 = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[i].ObjType][SList[k]].Name;
                                // A "-Clone" suffix is removed, so "Obj7-Clone2" becomes "Obj7".
                                // BezugID holds this name, and Bezug adds the display name in
                                // parentheses when there is one.
                                int n = s2.IndexOf("-Clone");
                                if (n != -1) s2 = s2.Substring(0, n);
                                rowValues[c++] = s2;
                                if (!string.IsNullOrEmpty(rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[i].ObjType][SList[k]].DisplayName))
                                    s2 = s2 + " (" + rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[i].ObjType][SList[k]].DisplayName + ")";
                                rowValues[c++] = s2;
                                // jni runs from -1 to 2 and maps to "n.r.", "", "Ja" and "Nein".
                                rowValues[c++] = new string[] { "n.r.", "", "Ja", "Nein" }[e.jni + 1];
                                rowValues[c++] = e.Fazit ? "Ja" : "Nein";
                                rowValues[c++] = e.UserFlag ? "Ja" : "Nein";
                                rowValues[c++] = e.Feststellung ? "Ja" : "Nein";
                                rowValues[c++] = e.Klassifizierung;
                                rowValues[c++] = e.Umsetzung;

                                // Same plain/RTF conversion that PrepareRTF performs, applied to
                                // both answer texts.
                                rowValues[c++] = RunContext.IsRTF(e.Data) ? RunContext.rtf2text(e.Data) : e.Data;
                                rowValues[c++] = RunContext.EliminateUnsupportedTagsFromRTF(RunContext.IsRTF(e.Data) ? e.Data : RunContext.text2rtf(e.Data));

                                rowValues[c++] = RunContext.IsRTF(e.Data2) ? RunContext.rtf2text(e.Data2) : e.Data2;
                                rowValues[c++] = RunContext.EliminateUnsupportedTagsFromRTF(RunContext.IsRTF(e.Data2) ? e.Data2 : RunContext.text2rtf(e.Data2));

                                rowValues[c++] = rkData.rkDaten.ChkItemList[i].Name;
                                rowValues[c++] = rkData.rkDaten.ChkItemList[i].Ref;
                                rowValues[c++] = rkData.rkDaten.ChkItemList[i].RefCond;
                                rowValues[c++] = e.RefHide ? "Ja" : "Nein";

                                for (int m = 0; m < rkData.rkDaten.ChkAttribList.Length; m++)
                                    rowValues[c++] = rkData.rkDaten.ChkItemList[i].AttribList[m];

                                ds.Tables[TableName1].Rows.Add(rowValues);


                                // Tabelle mit Zusatzdaten
                                Array.Copy(rowValues, rowValues1, rowValues.Length);
                                // Array.Copy brings over all checklist cells, and c continues
                                // after them. The engagement values for j then follow in ColNames0
                                // order, using the same conditions as the Engagement table.
                                rowValues1[c++] = rkData.rkDaten.rkObjList[1][j].Name;
                                rowValues1[c++] = rkData.rkDaten.rkObjList[1][j].DisplayName;
                                rowValues1[c++] = rkData.rkDaten.rkWEList[j].Closed ? "abgeschlossen" : "offen";
                                rowValues1[c++] = RunContext.String2Int(rkData.rkDaten.rkWEList[j].lfdNr);

                                if (!string.IsNullOrEmpty(rkData.rkDaten.rkWEList[j].DatumEP)) rowValues1[c++] = RunContext.String2DateTime(rkData.rkDaten.rkWEList[j].DatumEP);
                                else rowValues1[c++] = null;
                                if (!string.IsNullOrEmpty(rkData.rkDaten.rkWEList[j].WVL)) rowValues1[c++] = RunContext.String2DateTime(rkData.rkDaten.rkWEList[j].WVL);
                                else rowValues1[c++] = null;

                                rowValues1[c++] = rkData.rkDaten.rkWEList[j].ZAuditor;
                                z = AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[j].Zuordnung);
                                rowValues1[c++] = z == 0 ? "" : AppConfig.AppCfg.AppUserList[z].Name;
                                rowValues1[c++] = rkData.rkDaten.rkWEList[j].ZustSachB;

                                string[] ss0 = new string[0];
                                if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0]))
                                {
                                    ss0 = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                    rowValues1[c++] = rkData.rkDaten.rkWEList[j].RisikoKlasse < ss0.Length ? ss0[rkData.rkDaten.rkWEList[j].RisikoKlasse] : "";
                                }

                                if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1]))
                                {
                                    ss0 = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                    rowValues1[c++] = rkData.rkDaten.rkWEList[j].RisikoKlasse2 < ss0.Length ? ss0[rkData.rkDaten.rkWEList[j].RisikoKlasse2] : "";
                                }

                                if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2]))
                                {
                                    ss0 = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                    rowValues1[c++] = rkData.rkDaten.rkWEList[j].RisikoKlasse3 < ss0.Length ? ss0[rkData.rkDaten.rkWEList[j].RisikoKlasse3] : "";
                                }

                                if (!string.IsNullOrEmpty(DEF.LabelQS)) rowValues1[c++] = rkData.rkDaten.rkWEList[j].QS;

                                ds.Tables[TableName2].Rows.Add(rowValues1);


                            }
                        }
                    }
                }
            }

            // One table per object type k = 1 to 5. objkeycol[k] records the name of the column
            // holding the parent key, for the relations built afterwards.
            if (rkData.rkDaten.CurrentPP > 0)
            {
                string[] objkeycol = new string[6];
                for (int k = 1; k <= 5; k++)
                {
                    // The table is named after the type's name, or its token, or "Objekttyp" plus
                    // k when both are empty.
                    string TableName0 = string.IsNullOrEmpty(OBJ.Name[k]) ? OBJ.Token[k] : OBJ.Name[k];
                    if (string.IsNullOrEmpty(TableName0)) TableName0 = "Objekttyp" + k.ToString();
                    ds.Tables.Add(TableName0);

                    string errCtx;
                    for (int i = 1; i <= rkData.rkDaten.objDataColAnz[k]; i++)
                    {
                        int z = rkData.rkDaten.objDataCols[k, i];
                        DataColumn dc = null;
                        try
                        {
                            // The cleaned display name is tried first. A duplicate gets the suffix
                            // "_" plus the 1-based column number, and if that fails too the
                            // problem is reported.
                            dc = ds.Tables[TableName0].Columns.Add(this.PurgeColName(rkData.rkDaten.CfgDataCols[z].DisplayName));
                        }
                        catch
                        {
                            try
                            {
                                dc = ds.Tables[TableName0].Columns.Add(this.PurgeColName(rkData.rkDaten.CfgDataCols[z].DisplayName + "_" + i.ToString()));
                            }
                            catch
                            {
                                MessageBox.Show("Fehler bei ObjektTyp " + k.ToString());
                                MessageBox.Show("Spalte konnte nicht hinzugefügt werden: " + rkData.rkDaten.CfgDataCols[z].DisplayName);
                            }
                        }
                        if (dc == null) MessageBox.Show("DC=null: i=" + i.ToString());
                        // Configured types decide the column type: D becomes DateTime, W and F
                        // become decimal, N becomes int, and all others stay string.
                        switch (rkData.rkDaten.CfgDataCols[z].DataType)
                        {
                            case ColDType.D: dc.DataType = typeof(DateTime); break;
                            case ColDType.W:
                            case ColDType.F: dc.DataType = typeof(decimal); break;
                            case ColDType.N: dc.DataType = typeof(int); break;
                        }
                    }

                    // Types 2 to 5 get two extra columns after their data columns, for the
                    // engagement's key and name. Types 3 and 4 also get a parent-key column. Each
                    // name falls back to an "_ID" or "_N" variant when the first one already
                    // exists.
                    if (k != 1)
                    {
                        try
                        {
                            ds.Tables[TableName0].Columns.Add(OBJ.ShortName[1] + "_Nr");
                            objkeycol[k] = OBJ.ShortName[k - 1] + "_Nr";
                        }
                        catch
                        {
                            try
                            {
                                ds.Tables[TableName0].Columns.Add(OBJ.ShortName[1] + "_ID");
                                objkeycol[k] = OBJ.ShortName[k - 1] + "_ID";
                            }
                            catch
                            {
                                objkeycol[k] = "";
                            }
                        }
                        try
                        {
                            ds.Tables[TableName0].Columns.Add(OBJ.ShortName[1] + "_Name");
                        }
                        catch
                        {
                            try
                            {
                                ds.Tables[TableName0].Columns.Add(OBJ.ShortName[1] + "_N");
                            }
                            catch
                            {
                            }
                        }
                        if (k == 3 || k == 4)
                        {
                            try
                            {
                                // For types 3 and 4 this overwrites objkeycol[k] with the
                                // parent-type column name, so the relation uses the parent key
                                // rather than the engagement key.
                                ds.Tables[TableName0].Columns.Add(OBJ.ShortName[k - 1] + "_Nr");
                                objkeycol[k] = OBJ.ShortName[k - 1] + "_Nr";
                            }
                            catch
                            {
                                try
                                {
                                    ds.Tables[TableName0].Columns.Add(OBJ.ShortName[k - 1] + "_ID");
                                    objkeycol[k] = OBJ.ShortName[k - 1] + "_ID";
                                }
                                catch
                                {
                                    objkeycol[k] = "";
                                }
                            }
                        }
                    }

                    errCtx = "Start";
                    // errCtx collects a trace of the current object and column, which is shown if
                    // building this row fails.
                    for (int i = 1; i <= rkData.rkDaten.rkObjAnz[k]; i++)
                    {
                        try
                        {
                            errCtx = "ObjType=" + k.ToString() + " ObjNr= " + i.ToString() + "/" + rkData.rkDaten.rkObjAnz[k].ToString() + "\n";

                            rowValues = new object[ds.Tables[TableName0].Columns.Count];

                            errCtx = errCtx + " rDataCols: " + ds.Tables[TableName0].Columns.Count.ToString() + "\n";
                            errCtx = errCtx + " ObjDataCols: " + rkData.rkDaten.objDataColAnz[k].ToString() + "\n";

                            // Data value j goes to column j-1, because the data columns were added
                            // first and in the same order.
                            for (int j = 1; j <= rkData.rkDaten.objDataColAnz[k]; j++)
                            {
                                errCtx = errCtx + j.ToString();
                                int z = rkData.rkDaten.objDataCols[k, j];
                                errCtx = errCtx + "->" + z.ToString();
                                // A configured column number of 0 is reported but processing still
                                // continues.
                                if (z == 0) MessageBox.Show("CfgColNr==0 für ObjType=" + k.ToString() + ", ObjColNr=" + j.ToString());
                                ColDType dt = ColDType.T;
                                try
                                {
                                    dt = rkData.rkDaten.CfgDataCols[z].DataType;
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("ColDataType-Exception bei ObjType=" + k.ToString() + ", ObjColNr=" + j.ToString() + ", ObjNr=" + i.ToString() + ":\n" + ex.Message, "llGPrepareDS");
                                }
                                string sv = "";
                                try
                                {
                                    sv = rkData.rkDaten.rkObjList[k][i].Data[j];
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Data-Exception bei ObjType=" + k.ToString() + ", ObjColNr=" + j.ToString() + ", ObjNr=" + i.ToString() + ":\n" + ex.Message, "llGPrepareDS");
                                }

                                errCtx = errCtx + ";";
                                switch (dt)
                                {
                                    // Dates that cannot be parsed (MinValue) stay null. W and F
                                    // are converted to decimal and N to int, and other types are
                                    // copied as text.
                                    case ColDType.D:
                                        DateTime td = RunContext.String2DateTime(sv);
                                        if (td != DateTime.MinValue) rowValues[j - 1] = td;
                                        break;
                                    case ColDType.W:
                                    case ColDType.F: rowValues[j - 1] = RunContext.String2Decimal(sv); break;
                                    case ColDType.N: rowValues[j - 1] = RunContext.String2Int(sv); break;
                                    default: rowValues[j - 1] = sv; break;
                                }
                            }
                            errCtx = errCtx + "-----\n";

                            // The extra columns start right after the data columns. The length
                            // check ensures they were actually added before they are written.
                            if (k != 1 && rowValues.Length > rkData.rkDaten.objDataColAnz[k] + 1)
                            {
                                // GetWeNr gives the engagement index for this object. 0 means none
                                // and leaves the key and name empty.
                                int w = rkData.rkDaten.GetWeNr(k, i);
                                errCtx = errCtx + "WE-Nr=" + w.ToString() + "\n";
                                rowValues[rkData.rkDaten.objDataColAnz[k]] = w == 0 ? "" : rkData.rkDaten.rkObjList[1][w].Name;
                                rowValues[rkData.rkDaten.objDataColAnz[k] + 1] = w == 0 ? "" : rkData.rkDaten.rkObjList[1][w].DisplayName;

                                if ((k == 3 || k == 4) && rowValues.Length > rkData.rkDaten.objDataColAnz[k] + 2)
                                {
                                    // The first parent in pList supplies the parent name, with any
                                    // "-Clone" suffix removed as in the checklist rows.
                                    int p = rkData.rkDaten.rkObjList[k][i].pAnz > 0 ? rkData.rkDaten.rkObjList[k][i].pList[0] : 0;
                                    if (p == 0) MessageBox.Show("ParentNr==0 bei ObjType=" + k.ToString() + " ObjNr=" + i.ToString());
                                    string s1 = rkData.rkDaten.rkObjList[k - 1][p].Name;
                                    int n = s1.IndexOf("-Clone");
                                    if (n != -1) s1 = s1.Substring(0, n);
                                    rowValues[rkData.rkDaten.objDataColAnz[k] + 2] = s1;
                                }
                            }
                            errCtx = errCtx + "-----\n";

                            ds.Tables[TableName0].Rows.Add(rowValues);
                        }
                        catch (Exception ex)
                        {
                            // A failing row is reported with its trace and skipped, and the
                            // remaining objects are still processed.
                            MessageBox.Show("Fehler: " + ex.Message + "\n\n" + errCtx, "llGRepPrepareDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }

                // Cleaned display names of the key columns for types 1 to 3. They must match the
                // data-column names in the object tables for the relations to find their parent
                // columns.
                string sID1 = this.PurgeColName(rkData.rkDaten.CfgDataCols[rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objKeyColName[1], 1)].DisplayName);
                string sID2 = this.PurgeColName(rkData.rkDaten.CfgDataCols[rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objKeyColName[2], 2)].DisplayName);
                string sID3 = this.PurgeColName(rkData.rkDaten.CfgDataCols[rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objKeyColName[3], 3)].DisplayName);

                try
                {
                    // Each relation has its own try. A missing table or column, or parent values
                    // that break the unique constraint Relations.Add creates, only writes to the
                    // debug output and does not stop the other relations.
                    ds.Relations.Add(OBJ.Name[1] + "2Checkliste", ds.Tables[OBJ.Name[1]].Columns[sID1], ds.Tables["Checkliste"].Columns["Engagement"]);
                }
                catch (Exception ex)
                {
                    Debug.Print(ex.Message);
                }
                try
                {
                    ds.Relations.Add("Engagement2" + OBJ.Name[1], ds.Tables["Engagement"].Columns[sID1], ds.Tables[OBJ.Name[1]].Columns[sID1]);
                }
                catch (Exception ex)
                {
                    Debug.Print(ex.Message);
                }
                try
                {
                    ds.Relations.Add(OBJ.Name[1] + "2" + OBJ.Name[2], ds.Tables[OBJ.Name[1]].Columns[sID1], ds.Tables[OBJ.Name[2]].Columns[objkeycol[2]]);
                }
                catch (Exception ex)
                {
                    Debug.Print(ex.Message);
                }

                try
                {
                    ds.Relations.Add(OBJ.Name[2] + "2" + OBJ.Name[3], ds.Tables[OBJ.Name[2]].Columns[sID2], ds.Tables[OBJ.Name[3]].Columns[objkeycol[3]]);
                }
                catch (Exception ex)
                {
                    Debug.Print(ex.Message);
                }

                try
                {
                    ds.Relations.Add(OBJ.Name[3] + "2" + OBJ.Name[4], ds.Tables[OBJ.Name[3]].Columns[sID3], ds.Tables[OBJ.Name[4]].Columns[objkeycol[4]]);
                }
                catch (Exception ex)
                {
                    Debug.Print(ex.Message);
                }

                try
                {
                    ds.Relations.Add(OBJ.Name[1] + "2Checkliste_erweitert", ds.Tables[OBJ.Name[1]].Columns[sID1], ds.Tables["Checkliste_erweitert"].Columns["BezugID"]);
                }
                catch (Exception ex)
                {
                    Debug.Print(ex.Message);
                }
                try
                {
                    ds.Relations.Add(OBJ.Name[3] + "2Checkliste_erweitert", ds.Tables[OBJ.Name[3]].Columns[sID3], ds.Tables["Checkliste_erweitert"].Columns["BezugID"]);
                }
                catch (Exception ex)
                {
                    Debug.Print(ex.Message);
                }
            }
            return ds;
        }

        /// <summary>
        /// Splits the '|' list, drops empty entries and adds each name trimmed of spaces and dots.
        /// A duplicate is retried with "_" plus its position in the list, for example "Name|Name"
        /// gives "Name" and "Name_1". If that also fails, a message is shown and the next name is
        /// tried.
        /// </summary>
        public void DsAddTableCols(DataSet ds, string TableName, string ColNames)
        {
            string[] s = ColNames.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < s.Length; i++)
            {
                try
                {
                    ds.Tables[TableName].Columns.Add(s[i].Trim(new char[] { ' ', '.' }));
                }
                catch
                {
                    try
                    {
                        ds.Tables[TableName].Columns.Add(s[i] + "_" + i.ToString());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Tabelle=" + TableName + "\nColNames=" + ColNames + "\nColumn=" + s[i] + "\n" + ex.Message, "Reportdaten zusammenstellen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// An empty or null name becomes the next "FeldN" (the first is "Feld1" after a reset). Any
        /// other name is trimmed of spaces and dots at both ends, for example " Betrag. " becomes
        /// "Betrag".
        /// </summary>
        public string PurgeColName(string s)
        {
            if (string.IsNullOrEmpty(s))
                return "Feld" + (++this.FieldNr).ToString();
            else
                return s.Trim(new char[] { ' ', '.' });

        }

        /// <summary>
        /// Uses the UseRTF field as the mode.
        /// </summary>
        public string PrepareRTF(string sText)
        {
            return this.PrepareRTF(sText, this.UseRTF);
        }

        /// <summary>
        /// Null is treated as empty. In RTF mode, plain text is converted to RTF first and the
        /// unsupported tags are then removed. In plain mode, RTF is reduced to text and plain text
        /// is returned as it is.
        /// </summary>
        public string PrepareRTF(string sText, bool useRTF)
        {
            if (sText == null) sText = "";
            if (useRTF)
                return RunContext.EliminateUnsupportedTagsFromRTF(RunContext.IsRTF(sText) ? sText : RunContext.text2rtf(sText));
            else
                return RunContext.IsRTF(sText) ? RunContext.rtf2text(sText) : sText;
        }

        /// <summary>
        /// Opens the filter editor with the current filter preselected, then rebuilds the list from
        /// rkData and reselects the filter by name. If that name is gone, the first filter is
        /// selected.
        /// </summary>
        private void buttonCLF_Click(object sender, EventArgs e)
        {
            ChkListFilterEdit clf = new ChkListFilterEdit();
            clf.clfSelected = rkData.rkDaten.ChkFilterList[this.comboBoxCLF.SelectedIndex].Name;
            clf.ShowDialog(this);

            this.comboBoxCLF.Items.Clear();
            for (int i = 0; i <= rkData.rkDaten.ChkFilterAnz; i++)
            {
                this.comboBoxCLF.Items.Add(rkData.rkDaten.ChkFilterList[i].Name);
                if (rkData.rkDaten.ChkFilterList[i].Name == clf.clfSelected) this.comboBoxCLF.SelectedIndex = i;
            }
            if (this.comboBoxCLF.SelectedIndex == -1) this.comboBoxCLF.SelectedIndex = 0;

        }

        /// <summary>
        /// Generate needs a real design. Delete also needs design-edit permission, plus either
        /// STDGREP permission or the hidden standard-report checkbox being unchecked.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonGen.Enabled = comboBox1.SelectedIndex > 0;
            buttonDel.Enabled = AllowDesignEdit && (checkBoxStdRep.Enabled || !checkBoxStdRep.Checked) && comboBox1.SelectedIndex > 0;
        }

        /// <summary>
        /// Disposes the designer container's components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires all event handlers, including Load, Shown and KeyDown.
        /// checkBoxStdRep and checkBoxScope are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GRepDesign));
            label1 = new Label();
            comboBoxOut = new ComboBox();
            checkBoxStdRep = new CheckBox();
            checkBoxScope = new CheckBox();
            label5 = new Label();
            comboBox1 = new ComboBox();
            label4 = new Label();
            label3 = new Label();
            buttonSwitch = new Button();
            buttonAbbruch = new Button();
            buttonOK = new Button();
            buttonHelp = new Button();
            buttonGen = new Button();
            buttonDel = new Button();
            buttonDesign = new Button();
            buttonCLF = new Button();
            comboBoxCLF = new ComboBox();
            label8 = new Label();
            checkBoxPrintOptions = new CheckBox();
            checkBoxOpen = new CheckBox();
            base.SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(13, 124);
            label1.Name = "label1";
            label1.Size = new Size(0x31, 13);
            label1.TabIndex = 92;
            label1.Text = "Ausgabe";
            comboBoxOut.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxOut.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxOut.FormattingEnabled = true;
            comboBoxOut.Location = new Point(0x42, 0x79);
            comboBoxOut.Name = "comboBoxOut";
            comboBoxOut.Size = new Size(0x12e, 0x15);
            comboBoxOut.TabIndex = 0x5b;
            checkBoxStdRep.AutoSize = true;
            checkBoxStdRep.Location = new Point(0x42, 0x65);
            checkBoxStdRep.Name = "checkBoxStdRep";
            checkBoxStdRep.Size = new Size(0x60, 0x11);
            checkBoxStdRep.TabIndex = 0x57;
            checkBoxStdRep.Text = "Standardreport";
            checkBoxStdRep.UseVisualStyleBackColor = true;
            checkBoxStdRep.Visible = false;
            checkBoxScope.AutoSize = true;
            checkBoxScope.Location = new Point(0xa8, 0x65);
            checkBoxScope.Name = "checkBoxScope";
            checkBoxScope.Size = new Size(150, 0x11);
            checkBoxScope.TabIndex = 0x52;
            checkBoxScope.Text = "für alle Benutzer verfügbar";
            checkBoxScope.UseVisualStyleBackColor = true;
            checkBoxScope.Visible = false;
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label5.ForeColor = Color.Blue;
            label5.Location = new Point(12, 9);
            label5.Name = "label5";
            label5.Size = new Size(0x8f, 20);
            label5.TabIndex = 0x4f;
            label5.Text = "Reporterstellung";
            comboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(0x42, 0x4a);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(0x12e, 0x15);
            comboBox1.TabIndex = 0x4b;
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            label4.AutoSize = true;
            label4.Location = new Point(13, 0x4d);
            label4.Name = "label4";
            label4.Size = new Size(0x27, 13);
            label4.TabIndex = 0x4a;
            label4.Text = "Report";
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label3.Location = new Point(13, 0x21);
            label3.Name = "label3";
            label3.Size = new Size(0x1cb, 0x23);
            label3.TabIndex = 0x49;
            label3.Text = "Hier können Sie für die ausgewählte Tabelle Reports auf Basis angelegter Reportdesigns erstellen.";
            buttonSwitch.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonSwitch.Image = (Image)resources.GetObject("buttonSwitch.Image");
            buttonSwitch.Location = new Point(0x10, 0xfd);
            buttonSwitch.Name = "buttonSwitch";
            buttonSwitch.Size = new Size(0xca, 0x19);
            buttonSwitch.TabIndex = 90;
            buttonSwitch.Text = "zum Reportgenerator wechseln";
            buttonSwitch.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonSwitch.UseVisualStyleBackColor = true;
            buttonSwitch.Click += new EventHandler(buttonSwitch_Click);
            buttonAbbruch.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonAbbruch.DialogResult = DialogResult.Cancel;
            buttonAbbruch.Image = PRILARIX.RK.Properties.Resources.cancel2;
            buttonAbbruch.Location = new Point(0x18d, 0xfd);
            buttonAbbruch.Name = "buttonAbbruch";
            buttonAbbruch.Size = new Size(0x4b, 0x19);
            buttonAbbruch.TabIndex = 0x59;
            buttonAbbruch.Text = "Abbruch";
            buttonAbbruch.TextAlign = ContentAlignment.MiddleRight;
            buttonAbbruch.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonAbbruch.UseVisualStyleBackColor = true;
            buttonAbbruch.Click += new EventHandler(buttonAbbruch_Click);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Image = PRILARIX.RK.Properties.Resources.ok2;
            buttonOK.Location = new Point(0x131, 0xfd);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(0x4b, 0x19);
            buttonOK.TabIndex = 0x58;
            buttonOK.Text = "OK";
            buttonOK.TextAlign = ContentAlignment.MiddleRight;
            buttonOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonHelp.Image = (Image)resources.GetObject("buttonHelp.Image");
            buttonHelp.Location = new Point(0x1d3, 1);
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Size = new Size(0x19, 0x19);
            buttonHelp.TabIndex = 0x53;
            buttonHelp.UseVisualStyleBackColor = true;
            buttonHelp.Click += new EventHandler(buttonHelp_Click);
            buttonGen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonGen.Image = (Image)resources.GetObject("buttonGen.Image");
            buttonGen.Location = new Point(0x180, 0x47);
            buttonGen.Name = "buttonGen";
            buttonGen.Size = new Size(0x58, 0x19);
            buttonGen.TabIndex = 0x4e;
            buttonGen.Text = "Erstellen";
            buttonGen.TextAlign = ContentAlignment.MiddleRight;
            buttonGen.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonGen.UseVisualStyleBackColor = true;
            buttonGen.Click += new EventHandler(buttonGen_Click);
            buttonDel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonDel.Image = (Image)resources.GetObject("buttonDel.Image");
            buttonDel.Location = new Point(0x180, 140);
            buttonDel.Name = "buttonDel";
            buttonDel.Size = new Size(0x58, 0x19);
            buttonDel.TabIndex = 0x4d;
            buttonDel.Text = "Löschen";
            buttonDel.TextAlign = ContentAlignment.MiddleRight;
            buttonDel.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonDel.UseVisualStyleBackColor = true;
            buttonDel.Click += new EventHandler(buttonDel_Click);
            buttonDesign.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonDesign.Image = (Image)resources.GetObject("buttonDesign.Image");
            buttonDesign.ImageAlign = ContentAlignment.MiddleRight;
            buttonDesign.Location = new Point(0x180, 0x66);
            buttonDesign.Name = "buttonDesign";
            buttonDesign.Size = new Size(0x58, 0x19);
            buttonDesign.TabIndex = 0x4c;
            buttonDesign.Text = "Designer";
            buttonDesign.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonDesign.UseVisualStyleBackColor = true;
            buttonDesign.Click += new EventHandler(buttonDesign_Click);
            buttonCLF.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCLF.Image = (Image)resources.GetObject("buttonCLF.Image");
            buttonCLF.Location = new Point(0x180, 0xc5);
            buttonCLF.Name = "buttonCLF";
            buttonCLF.Size = new Size(0x58, 0x19);
            buttonCLF.TabIndex = 0x5f;
            buttonCLF.Text = "Editieren";
            buttonCLF.TextAlign = ContentAlignment.MiddleRight;
            buttonCLF.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonCLF.UseVisualStyleBackColor = true;
            buttonCLF.Click += new EventHandler(buttonCLF_Click);
            comboBoxCLF.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxCLF.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCLF.FormattingEnabled = true;
            comboBoxCLF.Location = new Point(100, 200);
            comboBoxCLF.Name = "comboBoxCLF";
            comboBoxCLF.Size = new Size(0x10c, 0x15);
            comboBoxCLF.TabIndex = 0x5e;
            label8.AutoSize = true;
            label8.Location = new Point(13, 0xcb);
            label8.Name = "label8";
            label8.Size = new Size(0x51, 13);
            label8.TabIndex = 0x5d;
            label8.Text = "Checklistenfilter";
            checkBoxPrintOptions.AutoSize = true;
            checkBoxPrintOptions.Location = new Point(0x42, 170);
            checkBoxPrintOptions.Name = "checkBoxPrintOptions";
            checkBoxPrintOptions.Size = new Size(0xa2, 0x11);
            checkBoxPrintOptions.TabIndex = 0x65;
            checkBoxPrintOptions.Text = "Druckoptionen-Dialog öffnen";
            checkBoxPrintOptions.UseVisualStyleBackColor = true;
            checkBoxOpen.AutoSize = true;
            checkBoxOpen.Location = new Point(0x42, 0x94);
            checkBoxOpen.Name = "checkBoxOpen";
            checkBoxOpen.Size = new Size(0xc2, 0x11);
            checkBoxOpen.TabIndex = 100;
            checkBoxOpen.Text = "erstellte Reportdateien sofort öffnen";
            checkBoxOpen.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1ee, 0x12f);
            base.Controls.Add(checkBoxPrintOptions);
            base.Controls.Add(checkBoxOpen);
            base.Controls.Add(buttonCLF);
            base.Controls.Add(comboBoxCLF);
            base.Controls.Add(label8);
            base.Controls.Add(label1);
            base.Controls.Add(comboBoxOut);
            base.Controls.Add(buttonSwitch);
            base.Controls.Add(buttonAbbruch);
            base.Controls.Add(buttonOK);
            base.Controls.Add(checkBoxStdRep);
            base.Controls.Add(buttonHelp);
            base.Controls.Add(checkBoxScope);
            base.Controls.Add(label5);
            base.Controls.Add(buttonGen);
            base.Controls.Add(buttonDel);
            base.Controls.Add(buttonDesign);
            base.Controls.Add(comboBox1);
            base.Controls.Add(label4);
            base.Controls.Add(label3);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "GRepDesign";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tabellenreportdesigner";
            base.Load += new EventHandler(this.GRepDesign_Load);
            base.Shown += new EventHandler(GRepDesign_Shown);
            base.KeyDown += new KeyEventHandler(GRepDesign_KeyDown);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
