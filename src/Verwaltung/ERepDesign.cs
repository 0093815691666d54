/*
 * Lets the user pick a saved report design (.lst) from the design directory, an output format, a
 * checklist filter and one or more engagements, and then either prints or exports one report per
 * selected engagement, or opens the ListLabel17 designer. For each run, llERepPrepareDS builds an
 * in-memory DataSet of linked tables: audit, checklist answers, engagement and object levels 1–5.
 * llERepPrepareVars adds single variables, and both are handed to a ListLabel17 instance that is
 * created, used and disposed within that run. The caller must set weRequestERep before the form is
 * shown, because FillERepDesign (run from Shown) uses it to preselect engagements.
 * StdERepDesignDir, set there, is then used by every button that opens or deletes a design. llERep
 * and llERepPrepareXML form a separate path that writes similar data as XML text to a per-user
 * temp file and opens the designer on that file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using PRILARIX.RK.Data;
using ListLabel17 = combit.ListLabel17;

namespace PRILARIX.RK.Verwaltung
{
    public partial class ERepDesign : Form
    {
        public ERepDesign()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only when the form was closed through buttonSwitch; the code that showed this form
        /// can read it after the dialog returns to tell a tool switch from a plain close.
        /// </summary>
        public bool SwitchTool = false;

        /// <summary>
        /// Assigned to LicensingInfo on every ListLabel instance this form creates, before that
        /// instance is given data or asked to print or design.
        /// </summary>
        private const string LlLicensingInfo = "YOUR_LL_LICENSING_INFO";

        /// <summary>
        /// Keys for ll.ExportOptions.Add in CreateERep; each is paired with a string value such as
        /// a format token from efToken, a file name, a directory or "1"/"0".
        /// </summary>
        private const ListLabel17.LlExportOption ExportOptFileName = (ListLabel17.LlExportOption)1;
        private const ListLabel17.LlExportOption ExportOptDirName = (ListLabel17.LlExportOption)2;
        private const ListLabel17.LlExportOption ExportOptTarget = (ListLabel17.LlExportOption)3;
        private const ListLabel17.LlExportOption ExportOptSilent = (ListLabel17.LlExportOption)4;
        private const ListLabel17.LlExportOption ExportOptAutoOpen = (ListLabel17.LlExportOption)5;
        private const ListLabel17.LlExportOption ExportOptXlsGridlines = (ListLabel17.LlExportOption)39;
        private const ListLabel17.LlExportOption ExportOptXlsDataOnly = (ListLabel17.LlExportOption)101;
        private const ListLabel17.LlExportOption ExportOptXlsMaxRows = (ListLabel17.LlExportOption)102;
        /// <summary>
        /// Assigned to ll.AutoDestination in CreateERep for every output format, printer included.
        /// </summary>
        private const ListLabel17.LlPrintMode PrintModeCopies = (ListLabel17.LlPrintMode)2048;

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, so the form closes with
            // that result and no report is generated.
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // When the placeholder entry at index 0 is selected, CreateERep returns at once, so OK
            // then only closes the form.
            CreateERep();
            Close();
        }

        /// <summary>
        /// Runs after Load, so AllowDesignEdit is already set when FillERepDesign selects index 0
        /// and thereby raises comboBox1_SelectedIndexChanged, which reads it. The temp XML path
        /// built here holds the current user's ID in its name and is used only by llERepPrepareXML
        /// and llERep.
        /// </summary>
        private void ERepDesign_Shown(object sender, EventArgs e)
        {
            // XML-Datei für Reportdaten in Tempverzeichnis anlegen
            llXmlDataFileName = Path.Combine(Path.GetTempPath(), "ERepData_" + AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID + ".xml");
            AppConfig.AppCfg.LastERepTool = 2;
            AppConfig.AppCfg.ShowTutorial("ERepLL", "Engagementreports erstellen", true);
            // The design list, filters, engagements and formats are filled only here, once the
            // form is visible; before Shown, all lists are empty.
            FillERepDesign();
        }

        private void buttonSwitch_Click(object sender, EventArgs e)
        {
            // The flag must be set before Close so it is already true when the caller checks it
            // after the dialog ends.
            SwitchTool = true;
            Close();
        }

        internal void ERepDesign_Load(object sender, EventArgs e)
        {
			// AllowDesignEdit also feeds the enable state of buttonDel in
			// comboBox1_SelectedIndexChanged, so it has to be set before the first selection
			// change.
			AllowDesignEdit = AppConfig.AppCfg.CheckPerm("REPDESIGNEDIT");
            buttonDesign.Enabled = AllowDesignEdit;
            // Restores both check boxes from the configuration; CreateERep writes the current
            // states back when a report is generated.
            checkBoxOpen.Checked = AppConfig.AppCfg.ERepAutoOpen;
            checkBoxPrintOptions.Checked = AppConfig.AppCfg.ERepShowPrintDialog;
        }
        /// <summary>
        /// Indexed by engagement number 1..rkObjAnz[1], index 0 unused; FillERepDesign reads one
        /// entry per engagement, so the array must be set and large enough before the form is
        /// shown.
        /// </summary>
        public bool[] weRequestERep;
        /// <summary>
        /// Scratch marks filled by ObjSelectChildren; it is recreated for every object level, sized
        /// rkObjAnz[level] + 1 and indexed by object number of that level.
        /// </summary>
        public bool[] ObjSelected;
        /// <summary>
        /// Each of CreateERep, buttonDesign_Click, llERep and buttonTest_Click creates or reuses
        /// this instance, then disposes it and sets it to null at the end of its run, so outside a
        /// run it is normally null.
        /// </summary>
        public ListLabel17.ListLabel ll;

        /// <summary>
        /// Filled only in llERepPrepareXML, as "|"-separated lists that start and end with "|".
        /// </summary>
        public string cListNumeric;
        public string cListDate;
        /// <summary>
        /// Default mode for the one-argument PrepareRTF overload; llERepPrepareDS sets it to true.
        /// </summary>
        public bool UseRTF;

        /// <summary>
        /// Set in FillERepDesign; the design combo box holds paths relative to this directory, so
        /// Path.Combine(StdERepDesignDir, comboBox1.Text) rebuilds the full file path.
        /// </summary>
        public string StdERepDesignDir;

        /// <summary>
        /// efToken, efText and efExt are parallel arrays indexed by comboBoxOut.SelectedIndex;
        /// three entries share the token "XLS" and differ only by extension and by the text "nur
        /// Daten".
        /// </summary>
        public string[] efToken;
        public string[] efText;
        public string[] efExt;


        /// <summary>
        /// Set in ERepDesign_Shown; llERepPrepareXML writes here and llERep reads it, so both need
        /// the form to have been shown first.
        /// </summary>
        public string llXmlDataFileName;
        /// <summary>
        /// Result of the REPDESIGNEDIT permission check, read in Load and reused when the design
        /// selection changes.
        /// </summary>
        public bool AllowDesignEdit;

        /// <summary>
        /// Rebuilds every list on the form from configuration and loaded data. The order matters:
        /// the design directory must be known before the combo box is filled, and weRequestERep
        /// must be set before the engagement loop runs.
        /// </summary>
        public void FillERepDesign()
        {
            //--- Verzeichnis mit ERep-Designs einlesen ---
            StdERepDesignDir = AppConfig.AppCfg.GetSingleEntry("UserSettings", "StdERepDesignDir", true, false, true, Path.Combine(Context.RunContext.WorkVz, @"Reportdesigns\Engagementreportdesigns"));
            Context.RunContext.EnsureDirExists(StdERepDesignDir, true);

            comboBox1.Items.Clear();
            // Index 0 always stays the placeholder for a new design; the other handlers treat
            // index 0 as "no existing design": CreateERep returns, buttonDel_Click ignores it, and
            // buttonDesign_Click opens a file selection with a new file name.
            comboBox1.Items.Add("(neues Reportdesign erstellen)");

            // When the directory still does not exist after EnsureDirExists, the combo box keeps
            // only the placeholder.
            if (Directory.Exists(StdERepDesignDir))
            {
                // Searches subdirectories too, so designs in subfolders are listed with their
                // relative subfolder path.
                string[] sFiles = Directory.GetFiles(StdERepDesignDir, "*.lst", SearchOption.AllDirectories);
                for (int i = 0; i < sFiles.Length; i++)
                {
                    // Strips the directory and its following separator; for example, directory
                    // "C:\R" and file "C:\R\Sub\A.lst" give "Sub\A.lst".
                    string sName = sFiles[i].Substring(StdERepDesignDir.Length + 1);
                    comboBox1.Items.Add(sName);
                }
            }
            // Selecting the placeholder raises SelectedIndexChanged, which disables Erstellen and
            // Löschen until a saved design is picked.
            comboBox1.SelectedIndex = 0;
            // The check box itself is hidden in the designer, but its Enabled state still takes
            // part in the buttonDel condition in comboBox1_SelectedIndexChanged.
            checkBoxStdRep.Enabled = AppConfig.AppCfg.CheckPerm("STDEREP");


            rkData.rkDaten.ReadCheckListFilters();
            comboBoxCLF.Items.Clear();
            // The loop runs from 0 up to and including ChkFilterAnz, so combo position and
            // ChkFilterList index are the same; llERepPrepareDS, llERepPrepareXML and
            // buttonCLF_Click depend on that equality.
            for (int i = 0; i <= rkData.rkDaten.ChkFilterAnz; i++) comboBoxCLF.Items.Add(rkData.rkDaten.ChkFilterList[i].Name);
            // Assumes at least one filter entry at index 0; the report code then always has a
            // valid filter index.
            comboBoxCLF.SelectedIndex = 0;

            listBoxE.Items.Clear();
            // Engagements are level-1 objects numbered from 1, so list box position i - 1 stands
            // for engagement i; CreateERep undoes this with weNr + 1.
            for (int i = 1; i <= rkData.rkDaten.rkObjAnz[1]; i++)
            {
                listBoxE.Items.Add(rkData.rkDaten.rkObjList[1][i].DisplayName);
                // Preselects the engagements the caller flagged in weRequestERep; the user can
                // change the selection before generating.
                listBoxE.SetSelected(i - 1, weRequestERep[i]);
            }



            comboBoxOut.Items.Clear();
            efText = new string[] { "PRN - Drucker", "PDF - als pdf-Datei", "HTML - als html-Datei", "RTF - Rich Text Format", "XLS - als Excel-Datei (alt)", "XLSX - als Excel-Datei (neu)", "XLSX - als Excel-Datei (neu) - nur Daten" };
            efToken = new string[] { "PRN", "PDF", "HTML", "RTF", "XLS", "XLS", "XLS" };
            efExt = new string[] { "prn", "pdf", "htm", "rtf", "xls", "xlsx", "xlsx" };

            comboBoxOut.Items.AddRange(efText);
            // LastExportTarget is stored one-based by CreateERep; for example, a stored 3 selects
            // index 2 ("HTML"). A stored 0 or a value above the entry count leaves no format
            // selected, and CreateERep then falls back to the first entry.
            if (AppConfig.AppCfg.LastExportTarget > 0 && AppConfig.AppCfg.LastExportTarget <= comboBoxOut.Items.Count) comboBoxOut.SelectedIndex = AppConfig.AppCfg.LastExportTarget - 1;
        }

        /// <summary>
        /// Opens the filter editor on the selected filter, then rebuilds the combo box from
        /// ChkFilterList, because the editor can change the filters, and selects again by the name
        /// the dialog leaves in clfSelected.
        /// </summary>
        private void buttonCLF_Click(object sender, EventArgs e)
        {
            ChkListFilterEdit dlg = new ChkListFilterEdit();
            dlg.clfSelected = rkData.rkDaten.ChkFilterList[comboBoxCLF.SelectedIndex].Name;
            dlg.ShowDialog(this);
            comboBoxCLF.Items.Clear();
            for (int i = 0; i <= rkData.rkDaten.ChkFilterAnz; i++)
            {
                comboBoxCLF.Items.Add(rkData.rkDaten.ChkFilterList[i].Name);
                if (rkData.rkDaten.ChkFilterList[i].Name == dlg.clfSelected) comboBoxCLF.SelectedIndex = i;
            }
            // Items.Clear resets the selection to -1; when no filter with the returned name exists
            // anymore, the first entry is selected.
            if (comboBoxCLF.SelectedIndex == -1) comboBoxCLF.SelectedIndex = 0;
        }

        private void buttonGen_Click(object sender, EventArgs e)
        {
            CreateERep();
        }

        /// <summary>
        /// Generates one report per selected engagement with the selected design, format and
        /// checklist filter, each run on its own ListLabel instance.
        /// </summary>
        public void CreateERep()
        {
            // Index 0 is the "new design" placeholder, which has no file to print.
            if (comboBox1.SelectedIndex == 0) return;

            EReports ER = new EReports();

            // Prüfen, ob Ausgabeverzeichnis existiert
            string sOutDir = AppConfig.AppCfg.GetSingleEntry("UserSettings", "StdRepDir", true, true, true, Application.StartupPath);
            // When the output directory cannot be ensured, no engagement is processed at all.
            if (!Context.RunContext.EnsureDirExists(sOutDir, false)) return;

            // weNr here is the zero-based list box position; the engagement number passed on is
            // weNr + 1.
            for (int weNr = 0; weNr < listBoxE.Items.Count; weNr++)
            {
                if (!listBoxE.GetSelected(weNr)) continue;

                // ER.weNr is set before GetERepFileName is called below, so that call works on the
                // current engagement.
                ER.weNr = weNr + 1;


                // A new instance for every engagement, disposed at the end of the iteration, so no
                // data source or option carries over from one engagement to the next.
                ll = new ListLabel17.ListLabel();
                ll.LicensingInfo = LlLicensingInfo;
                // Preview-Ordner auf lokales Temp-Verzeichnis umlenken
                ll.Core.LlPreviewSetTempPath(Path.GetTempPath());
                ll.AutoProjectFile = Path.Combine(StdERepDesignDir, comboBox1.Text);
                ll.AutoShowSelectFile = false;
                // The data source is built before the variables: llERepPrepareVars works on
                // ll.Variables, so ll must already exist, and both read the same engagement
                // number.
                ll.DataSource = llERepPrepareDS(weNr + 1);
                llERepPrepareVars(weNr + 1);
                ll.AutoDefineField += LL_AutoDefineField;
                int iOut = comboBoxOut.SelectedIndex;
                // The index is stored before the fallback below, so with no selection 0 is stored,
                // and FillERepDesign ignores 0 next time.
                AppConfig.AppCfg.LastExportTarget = iOut + 1;


                if (iOut == -1) iOut = 0;
                string OutFile = "";
                // Printer output sets no target, file name or directory; only the silent and
                // print-mode options apply to it.
                if (efToken[iOut] != "PRN")
                {
                    ll.ExportOptions.Add(ExportOptTarget, efToken[iOut]);
                    // {TplName} in the generated name is replaced by the design file name without
                    // folder or extension; for example, design "Sub\Jahr.lst" with the XLSX entry
                    // gives "Jahr" in the name and the extension "xlsx".
                    OutFile = ER.GetERepFileName().Replace("{TplName}", Path.GetFileNameWithoutExtension(comboBox1.Text)) + "." + efExt[iOut];
                    ll.ExportOptions.Add(ExportOptFileName, OutFile);
                    ll.ExportOptions.Add(ExportOptDirName, sOutDir);
                    // The data-only variant is recognised by its display text, because its token
                    // is the same "XLS" as that of the other two Excel entries.
                    if (efText[iOut].Contains("nur Daten"))
                    {
                        ll.ExportOptions.Add(ExportOptXlsGridlines, "1");
                        ll.ExportOptions.Add(ExportOptXlsMaxRows, "2");
                        ll.ExportOptions.Add(ExportOptXlsDataOnly, "1");
                    }

                    // The auto-open choice is saved only when a file is exported; printing leaves
                    // the stored value unchanged.
                    AppConfig.AppCfg.ERepAutoOpen = checkBoxOpen.Checked;
                    ll.ExportOptions.Add(ExportOptAutoOpen, checkBoxOpen.Checked ? "1" : "0");
                }
                ll.ExportOptions.Add(ExportOptSilent, "1");

                // The chained assignment writes the check box state to both the component and the
                // configuration in one step.
                ll.AutoShowPrintOptions = AppConfig.AppCfg.ERepShowPrintDialog = checkBoxPrintOptions.Checked;
                // 27.1.15: Änderung ERep-Kopien druckbar
                ll.AutoDestination = PrintModeCopies;
                try
                {
                    ll.Print();
                }
                catch (ListLabel17.ListLabelException e)
                {
                    // A user abort ends this engagement's report silently; other ListLabel errors
                    // are shown, and the loop then goes on with the next engagement. Exceptions of
                    // other types are not caught here.
                    if (e.GetType() != typeof(ListLabel17.LL_User_Aborted_Exception)) MessageBox.Show(e.Message);
                }
                Debug.Print(ll.LastProjectFile);
                // Setting ll to null after Dispose lets buttonDesign_Click and buttonTest_Click
                // see that no instance is open and create a new one.
                ll.Dispose();
                ll = null;
            }
        }

        private void buttonDesign_Click(object sender, EventArgs e)
        {

            // The design name read here is not used again below; the path is taken from
            // comboBox1.Text directly.
            string sDsg = comboBox1.Text;              // Designvorlage

            int weNr = 0;
            // Only the first selected engagement supplies sample data for the designer; with no
            // selection, nothing happens.
            for (int i = 0; i < listBoxE.Items.Count; i++) if (listBoxE.GetSelected(i) && weNr == 0) weNr = i + 1;
            if (weNr == 0) return;
            if (ll == null) ll = new ListLabel17.ListLabel();

            ll.LicensingInfo = LlLicensingInfo;
            // A saved design opens directly; for the placeholder, the designer gets the proposed
            // file "Neues Reportdesign.lst" and shows its file selection so the user can name the
            // new design.
            if (comboBox1.SelectedIndex != 0)
            {
                ll.AutoProjectFile = Path.Combine(StdERepDesignDir, comboBox1.Text);
                ll.AutoShowSelectFile = false;
            }
            else
            {
                ll.AutoProjectFile = Path.Combine(StdERepDesignDir, "Neues Reportdesign.lst");
                ll.AutoShowSelectFile = true;
            }
            // The same data and variables as for printing are supplied, so the designer lists
            // exactly the fields CreateERep later fills.
            ll.DataSource = llERepPrepareDS(weNr);
            llERepPrepareVars(weNr);
            ll.AutoDefineField += LL_AutoDefineField;
            try
            {
                ll.Design();
            }
            catch (ListLabel17.ListLabelException ex)
            {
                // A user abort is not reported; any other ListLabel error is shown, and the
                // instance is still disposed below.
                if (ex.GetType() != typeof(ListLabel17.LL_User_Aborted_Exception)) MessageBox.Show(ex.Message);
            }
            ll.Dispose();
            ll = null;

        }

        /// <summary>
        /// Deletes the selected design file and its .lsv and .lsp companion files after a Yes
        /// answer; No and Cancel both leave everything unchanged.
        /// </summary>
        private void buttonDel_Click(object sender, EventArgs e)
        {
            // The placeholder at index 0 has no file and is skipped.
            if (comboBox1.SelectedIndex > 0)
            {
                string sDesign = Path.Combine(StdERepDesignDir, comboBox1.Text);
                // When the listed file no longer exists on disk, nothing happens and the entry
                // stays in the list.
                if (File.Exists(sDesign))
                {
                    DialogResult d = MessageBox.Show("Reporttemplate '" + comboBox1.Text + "' löschen?", "Reporttemplate löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (d == DialogResult.Yes)
                    {
                        try
                        {
                            File.Delete(sDesign);
                            // File.Delete does not throw for a missing file, so designs without
                            // these companion files are deleted without error.
                            File.Delete(Path.ChangeExtension(sDesign, ".lsv"));
                            File.Delete(Path.ChangeExtension(sDesign, ".lsp"));

                            // The entry is removed only after all three deletes succeed; if a
                            // delete throws, the error is shown and the list keeps the entry.
                            comboBox1.Items.RemoveAt(comboBox1.SelectedIndex);
                            if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
                            // Selects the first saved design when one remains, otherwise the
                            // placeholder; each assignment updates the button states through
                            // SelectedIndexChanged.
                            if (comboBox1.Items.Count > 1) comboBox1.SelectedIndex = 1;

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Fehler beim Löschen der Datei '" + sDesign + ":\n" + ex.Message, "Reporttemplate löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Writes the engagement data to the temp XML file, then opens the designer on that file
        /// through an XML data provider with only the "Zeit" variable; no project file is set, so
        /// the component's own file handling applies.
        /// </summary>
        public void llERep(int weNr)
        {
            llERepPrepareXML(weNr);

            ll = new ListLabel17.ListLabel();
            ll.LicensingInfo = LlLicensingInfo;
            ll.DataSource = new ListLabel17.DataProviders.XmlDataProvider(llXmlDataFileName);
            ll.Variables.Add("Zeit", DateTime.Now);
            ll.AutoDefineField += LL_AutoDefineField;
            try
            {
                ll.Design();
            }
            catch (ListLabel17.ListLabelException e)
            {
                if (e.GetType() != typeof(ListLabel17.LL_User_Aborted_Exception)) MessageBox.Show(e.Message);
            }
            Debug.Print(ll.LastProjectFile);
            ll.Dispose();
            ll = null;
        }

        /// <summary>
        /// Fills ll.Variables with single values for one engagement; ll must already exist. Clear
        /// comes first, so the variables describe only this engagement.
        /// </summary>
        public void llERepPrepareVars(int weNr)
        {
            ll.Variables.Clear();
            // Audit data comes from the current audit CurrentPP, the same for every engagement.
            ll.Variables.Add("Prüfungsnummer", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr);
            ll.Variables.Add("Prüfungstitel", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name);
            ll.Variables.Add("Standort", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Standort);
            ll.Variables.Add("Prüfer", rkData.rkDaten.rkWEList[weNr].ZAuditor);

            // GetUserByID returns a user list index; 0 is taken as "not found" and gives an empty
            // name.
            int i = AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[weNr].Zuordnung);
            ll.Variables.Add("Letzter Bearbeiter", i == 0 ? "" : AppConfig.AppCfg.AppUserList[i].Name);
            string sName;
            try
            {
                // The key column's display name becomes the variable name; an empty name skips the
                // variable, and an error is shown without stopping the remaining variables.
                sName = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objKeyColNr[1]].DisplayName;
                if (!string.IsNullOrEmpty(sName)) ll.Variables.Add(sName, rkData.rkDaten.rkObjList[1][weNr].Name);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Fehler beim Hinzufügen der Engagement-ID:\n" + ex.Message, "Engagementreportvariablen", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            try
            {
                // Same handling for the display-name column: empty name skipped, error shown,
                // method continues.
                sName = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objNameColNr[1]].DisplayName;
                if (!string.IsNullOrEmpty(sName)) ll.Variables.Add(sName, rkData.rkDaten.rkObjList[1][weNr].DisplayName);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Fehler beim Hinzufügen des Engagement-Namens:\n" + ex.Message, "Engagementreportvariablen", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

            ll.Variables.Add("Engagementstatus", rkData.rkDaten.rkWEList[weNr].Closed ? "abgeschlossen" : "offen");
            ll.Variables.Add("Ersteller", AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name);
            ll.Variables.Add("Erstellt", DateTime.Now.ToString());
            ll.Variables.Add("Checklistenfilter", comboBoxCLF.Text);
            // Every global data entry becomes a variable named by its display name; each Add has
            // its own try, so one failing entry is reported and the loop goes on.
            for (i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList.Count; i++)
            {
                try
                {
                    ll.Variables.Add(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].DisplayName, rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].Value);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Fehler beim Hinzufügen der Variable '" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].DisplayName + "':\n" + ex.Message, "Engagementreportvariablen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Counter for generated column names ("Feld1", "Feld2", ...), reset at the start of each
        /// llERepPrepareDS.
        /// </summary>
        public int FieldNr;

        /// <summary>
        /// Builds the report data: "Prüfung" (one row), "Checkliste" (one row per filtered item and
        /// matching object), "Engagement" (one row), the level-1 object table (one row) and the
        /// tables for levels 2–5 (rows for the objects under this engagement). It then links the
        /// tables with relations. Each table's rows are filled by position, so the order of values
        /// must match the order of the column names.
        /// </summary>
        public DataSet llERepPrepareDS(int weNr)
        {

            FieldNr = 0;
            // Later one-argument PrepareRTF calls, such as those in llERepPrepareXML, use RTF mode
            // from here on.
            UseRTF = true;
            DataSet ds = new DataSet();
            // --- Prüfung ---
            string TableName = "Prüfung";
            ds.Tables.Add(TableName);
            // Eight fixed columns, then two per text topic and one per global data entry; the Data
            // fill below follows exactly this order.
            String ColNames = "Prüfungsnummer|Prüfungstitel|Standort|Angelegt|Beginn|Stichtag|Berichtersteller|Berichtsdatum";
            for (int i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ATextTopicList.Length; i++)
            {
                String[] sRName = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ATextTopicList[i].Split(new string[] { "|" }, StringSplitOptions.None);
                // Only the part before the first "|" of a topic names the columns; for example,
                // "Befund|x" gives "Text_Befund" and "Text_BefundRTF".
                ColNames += "|Text_" + PurgeColName(sRName[0]);
                ColNames += "|Text_" + PurgeColName(sRName[0]) + "RTF";
            }
            for (int i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList.Count; i++) ColNames += "|" + PurgeColName(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].DisplayName);

            DsAddTableCols(ds, TableName, ColNames);
            try
            {
                // Column types can still be changed here because the table has no rows yet; a
                // missing column is ignored by the empty catch.
                ds.Tables[TableName].Columns["Angelegt"].DataType = System.Type.GetType("System.DateTime");
                ds.Tables[TableName].Columns["Beginn"].DataType = System.Type.GetType("System.DateTime");
                ds.Tables[TableName].Columns["Stichtag"].DataType = System.Type.GetType("System.DateTime");
                ds.Tables[TableName].Columns["Berichtsdatum"].DataType = System.Type.GetType("System.DateTime");
            }
            catch { }

            // The array is sized from the columns that were actually created, and values are
            // placed by running position iCol.
            object[] Data = new object[ds.Tables[TableName].Columns.Count];
            int iCol = 0;
            try
            {
                Data[iCol++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr;
                Data[iCol++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name;
                Data[iCol++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Standort;
                // DateTime.MinValue means "not set"; a null value leaves the column at its
                // default, so the date cell stays empty.
                if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].StartDate != DateTime.MinValue) Data[iCol++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].StartDate;
                else Data[iCol++] = null;
                if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].StartAudit != DateTime.MinValue) Data[iCol++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].StartAudit;
                else Data[iCol++] = null;
                if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].DataDate != DateTime.MinValue) Data[iCol++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].DataDate;
                else Data[iCol++] = null;
                Data[iCol++] = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name;
                // The creation time is passed as a string into a column typed DateTime, so the
                // DataTable converts it when the row is added.
                Data[iCol++] = DateTime.Now.ToString();
                for (int i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ATextTopicList.Length; i++)
                {
                    // AText is indexed like ATextTopicList: for each topic, the plain text comes
                    // first, then the RTF form, matching the column pair above.
                    Data[iCol++] = PrepareRTF(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].AText[i], false);
                    Data[iCol++] = PrepareRTF(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].AText[i], true);
                }
                for (int i = 0; i < rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList.Count; i++) Data[iCol++] = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GDataList[i].Value;
            }
            catch (Exception e)
            {

                // After an error the row is still added, with the values filled up to that point
                // and nulls after it.
                MessageBox.Show("Exception bei Daten für " + TableName + ":\n" + e.Message, "llErepPrepareDS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ds.Tables[TableName].Rows.Add(Data);

            // --- Checkliste ---
            TableName = "Checkliste";
            ds.Tables.Add(TableName);

            // The name of the user flag column comes from the user settings; an empty entry falls
            // back to "Zusatzspalte".
            string sUserFlagName = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkUserCol", true, true, false, "Zusatzspalte");
            if (string.IsNullOrEmpty(sUserFlagName)) sUserFlagName = "Zusatzspalte";

            // Twenty-one fixed columns, then one per checklist attribute; the values below are
            // assigned in this exact order.
            ColNames = "Frage|Rubrik-Nr|Rubrik|Unterrubrik|Objektebene|BezugID|Bezug|Antwort|Fazit|" + sUserFlagName + "|Feststellung|Klassifizierung|Umsetzung|Text|TextRTF|Text2|Text2RTF|Name|abhängig von|Abhängigkeit|ausgeblendet";
            for (int i = 0; i < rkData.rkDaten.ChkAttribList.Length; i++) ColNames += "|" + "Attribut-" + rkData.rkDaten.ChkAttribList[i];
            DsAddTableCols(ds, TableName, ColNames);

            // The combo box position equals the ChkFilterList index; see FillERepDesign.
            int iCLF = comboBoxCLF.SelectedIndex;
            // Checklist items are numbered from 1; only items that the chosen filter includes
            // produce rows.
            for (int iItem = 1; iItem <= rkData.rkDaten.ChkItemAnz; iItem++)
                if (rkData.rkDaten.ChkFilterList[iCLF].ItemIncluded[iItem])
                {
                    // The returned numbers index rkObjList at the item's object level; one row is
                    // written for each of them.
                    int[] aSubList = rkData.rkDaten.GetSiblingList(1, weNr, rkData.rkDaten.ChkItemList[iItem].ObjType);
                    for (int iSib = 0; iSib < aSubList.Length; iSib++)
                    {
                        Data = new object[ds.Tables[TableName].Columns.Count];
                        {
                            {

                                // Runs before the answer is read, so whatever it sets on the
                                // answer, such as RefHide, is already in place for this row.
                                rkData.rkDaten.ChkRefState(iItem, rkData.rkDaten.ChkItemList[iItem].ObjType, aSubList[iSib]);

                                CheckListAnswer ChkAns = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[iItem].ObjType][aSubList[iSib]].chkListAns[iItem];
                                iCol = 0;
                                try
                                {
                                    // -- Frage
                                    Data[iCol++] = rkData.rkDaten.ChkItemList[iItem].Text;
                                    // -- RubrikNr
                                    Data[iCol++] = rkData.rkDaten.ChkItemList[iItem].TopicNr;
                                    // -- Rubrik
                                    Data[iCol++] = rkData.rkDaten.ChkTopicList[rkData.rkDaten.ChkItemList[iItem].TopicNr];
                                    // 24.1.13 Neu: Unterrubrik
                                    string sSubTopic = "";
                                    // Subtopics of a topic are kept as one "|"-separated string,
                                    // and SubTopicNr counts from 1; for example, "A|B|C" with
                                    // SubTopicNr 2 gives "B". A number beyond the parts gives "".
                                    // Empty parts are dropped before counting, so "A||C" with
                                    // SubTopicNr 2 gives "C".
                                    if (rkData.rkDaten.ChkItemList[iItem].SubTopicNr > 0)
                                    {
                                        string[] sTopicParts = rkData.rkDaten.ChkSubTopicList[rkData.rkDaten.ChkItemList[iItem].TopicNr].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                        if (rkData.rkDaten.ChkItemList[iItem].SubTopicNr <= sTopicParts.Length) sSubTopic = sTopicParts[rkData.rkDaten.ChkItemList[iItem].SubTopicNr - 1];
                                    }
                                    Data[iCol++] = sSubTopic;
                                    // -- Objektebene
                                    Data[iCol++] = OBJ.Name[rkData.rkDaten.ChkItemList[iItem].ObjType];

                                    // -- BezugID
                                    string sObjName = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[iItem].ObjType][aSubList[iSib]].Name;
                                    // Cuts "-Clone" and everything after it; for example,
                                    // "E100-Clone3" becomes "E100", so clones are reported under
                                    // the ID of the object they were cloned from.
                                    int p = sObjName.IndexOf("-Clone");
                                    if (p != -1) sObjName = sObjName.Substring(0, p);
                                    Data[iCol++] = sObjName;

                                    // -- Bezug
                                    if (!string.IsNullOrEmpty(rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[iItem].ObjType][aSubList[iSib]].DisplayName))
                                        sObjName = sObjName + " (" + rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[iItem].ObjType][aSubList[iSib]].DisplayName + ")";
                                    // Bezug adds the display name in brackets when there is one;
                                    // for example, "E100 (Filiale Nord)".
                                    Data[iCol++] = sObjName;
                                    // -- Antwort
                                    Data[iCol++] = new string[] { "n.r.", "", "Ja", "Nein" }[ChkAns.jni + 1];
                                    // -- Fazit
                                    Data[iCol++] = ChkAns.Fazit ? "Ja" : "Nein";
                                    // -- Zusatzflag
                                    Data[iCol++] = ChkAns.UserFlag ? "Ja" : "Nein";
                                    // 24.1.13 Neu: Feststellung
                                    Data[iCol++] = ChkAns.Feststellung ? "Ja" : "Nein";
                                    // -- Klassifizierung
                                    Data[iCol++] = ChkAns.Klassifizierung;
                                    // Answer mapping above: jni -1 gives "n.r.", 0 gives "", 1
                                    // gives "Ja", 2 gives "Nein"; any other value throws, and the
                                    // catch below reports it.
                                    Data[iCol++] = ChkAns.Umsetzung;
                                    // -- Bemerkung (Langtext)
                                    Data[iCol++] = Context.RunContext.IsRTF(ChkAns.Data) ? Context.RunContext.rtf2text(ChkAns.Data) : ChkAns.Data;
                                    // The RTF column receives RTF in every case: plain text is
                                    // converted first, then tags the component cannot show are
                                    // removed.
                                    Data[iCol++] = Context.RunContext.EliminateUnsupportedTagsFromRTF(Context.RunContext.IsRTF(ChkAns.Data) ? ChkAns.Data : Context.RunContext.text2rtf(ChkAns.Data));
                                    // -- Bemerkung 2
                                    Data[iCol++] = Context.RunContext.IsRTF(ChkAns.Data2) ? Context.RunContext.rtf2text(ChkAns.Data2) : ChkAns.Data2;
                                    Data[iCol++] = Context.RunContext.EliminateUnsupportedTagsFromRTF(Context.RunContext.IsRTF(ChkAns.Data2) ? ChkAns.Data2 : Context.RunContext.text2rtf(ChkAns.Data2));
                                    // -- Name
                                    Data[iCol++] = rkData.rkDaten.ChkItemList[iItem].Name;
                                    // -- Abhängigkeit
                                    Data[iCol++] = rkData.rkDaten.ChkItemList[iItem].Ref;
                                    Data[iCol++] = rkData.rkDaten.ChkItemList[iItem].RefCond;
                                    Data[iCol++] = ChkAns.RefHide ? "Ja" : "Nein";
                                    // -- Attribute
                                    for (int a = 0; a < rkData.rkDaten.ChkAttribList.Length; a++) Data[iCol++] = rkData.rkDaten.ChkItemList[iItem].AttribList[a];
                                }
                                catch (Exception e)
                                {
                                    MessageBox.Show("Exception bei Daten für " + TableName + ":\n" + e.Message, "llErepPrepareDS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                ds.Tables[TableName].Rows.Add(Data);
                            }
                        }
                    }
                }

            // --- Engagement ---
            TableName = "Engagement";
            ds.Tables.Add(TableName);

            // Column list: key column, name column (or "Anzeigename" when objNameColNr[1] is 0),
            // seven fixed columns, optional risk columns, optional QS column and a text/RTF pair
            // per text topic. The trailing "|" is harmless because DsAddTableCols drops empty
            // names.
            ColNames = PurgeColName(rkData.rkDaten.CfgDataCols[rkData.rkDaten.objKeyColNr[1]].DisplayName) + "|";
            ColNames += (rkData.rkDaten.objNameColNr[1] == 0 ? "Anzeigename" : rkData.rkDaten.CfgDataCols[rkData.rkDaten.objNameColNr[1]].DisplayName) + "|";
            ColNames += "Engagementstatus|lfdNr|DatumEP|WVL|Prüfer|letzter Bearbeiter|Zuständigkeit|";
            // --- Risikoklasse ---
            if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0])) ColNames += DEF.LabelRisikoeinstufung + "|";
            if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1])) ColNames += DEF.LabelRisikoeinstufung2 + "|";
            if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2])) ColNames += DEF.LabelRisikoeinstufung3 + "|";
            // --- QS ---
            if (!string.IsNullOrEmpty(DEF.LabelQS)) ColNames += DEF.LabelQS + "|";
            // --- Texte ---
            string sATList = string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[5]) ? "" : rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[5];
            // SettingsList[5] holds ";"-separated text topics, each "Name|..." with only the name
            // used; the same sAT array later supplies the BText indexes.
            string[] sAT = sATList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < sAT.Length; i++)
            {
                string[] sATTopic = sAT[i].Split(new string[] { "|" }, StringSplitOptions.None);
                ColNames += sATTopic[0] + "|" + sATTopic[0] + "RTF|";
            }
            DsAddTableCols(ds, TableName, ColNames);
            try
            {
                ds.Tables[TableName].Columns["DatumEP"].DataType = System.Type.GetType("System.DateTime");
                ds.Tables[TableName].Columns["WVL"].DataType = System.Type.GetType("System.DateTime");
            }
            catch { }

            Data = new object[ds.Tables[TableName].Columns.Count];
            iCol = 0;

            try
            {
                Data[iCol++] = rkData.rkDaten.rkObjList[1][weNr].Name;
                Data[iCol++] = rkData.rkDaten.rkObjList[1][weNr].DisplayName;
                Data[iCol++] = rkData.rkDaten.rkWEList[weNr].Closed ? "abgeschlossen" : "offen";
                Data[iCol++] = rkData.rkDaten.rkWEList[weNr].lfdNr.ToString();
                // Dates are stored as strings and converted; an empty string leaves the DateTime
                // cell empty.
                if (!string.IsNullOrEmpty(rkData.rkDaten.rkWEList[weNr].DatumEP)) Data[iCol++] = Context.RunContext.String2DateTime(rkData.rkDaten.rkWEList[weNr].DatumEP);
                else Data[iCol++] = null;
                if (!string.IsNullOrEmpty(rkData.rkDaten.rkWEList[weNr].WVL)) Data[iCol++] = Context.RunContext.String2DateTime(rkData.rkDaten.rkWEList[weNr].WVL);
                else Data[iCol++] = null;
                Data[iCol++] = rkData.rkDaten.rkWEList[weNr].ZAuditor;
                int i = AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[weNr].Zuordnung);
                Data[iCol++] = i == 0 ? "" : AppConfig.AppCfg.AppUserList[i].Name;
                Data[iCol++] = rkData.rkDaten.rkWEList[weNr].ZustSachB;
                string[] slRisk = new string[0];
                // --- Risikoklasse --- 
                if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0]))
                {
                    // "keine" is put in front so that class 0 means none; for example,
                    // "niedrig;mittel;hoch" gives ["keine","niedrig","mittel","hoch"], and
                    // RisikoKlasse 2 yields "mittel". A class of 4 or more yields "", and a
                    // negative one throws into the catch below.
                    string sRisiko = "keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0];
                    slRisk = sRisiko.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string sRK = rkData.rkDaten.rkWEList[weNr].RisikoKlasse < slRisk.Length ? slRisk[rkData.rkDaten.rkWEList[weNr].RisikoKlasse] : "";
                    Data[iCol++] = sRK;
                }
                if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1]))
                {
                    string sRisiko = "keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1];
                    slRisk = sRisiko.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string sRK = rkData.rkDaten.rkWEList[weNr].RisikoKlasse2 < slRisk.Length ? slRisk[rkData.rkDaten.rkWEList[weNr].RisikoKlasse2] : "";
                    Data[iCol++] = sRK;
                }
                if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2]))
                {
                    string sRisiko = "keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2];
                    slRisk = sRisiko.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string sRK = rkData.rkDaten.rkWEList[weNr].RisikoKlasse3 < slRisk.Length ? slRisk[rkData.rkDaten.rkWEList[weNr].RisikoKlasse3] : "";
                    Data[iCol++] = sRK;
                }
                // --- QS ---
                if (!string.IsNullOrEmpty(DEF.LabelQS)) Data[iCol++] = rkData.rkDaten.rkWEList[weNr].QS;


                // --- Texte ---
                for (i = 0; i < sAT.Length; i++)
                {
                    // BText is indexed in parallel to the topics in sAT, the plain text first and
                    // the RTF form second.
                    Data[iCol++] = PrepareRTF(rkData.rkDaten.rkWEList[weNr].BText[i], false);
                    Data[iCol++] = PrepareRTF(rkData.rkDaten.rkWEList[weNr].BText[i], true);
                }
            }
            catch (Exception e)
            {
                // The message lists the column names and both counts, so a gap between columns and
                // values can be seen directly.
                MessageBox.Show("Exception bei Daten für " + TableName + ":\n" + e.Message + "\n\nSpalten: " + ColNames + "\nColums/Data: " + ds.Tables[TableName].Columns.Count + "/" + Data.Length, "llErepPrepareDS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ds.Tables[TableName].Rows.Add(Data);





            // --- Objektebenen ---
            TableName = string.IsNullOrEmpty(OBJ.Name[1]) ? OBJ.Token[1] : OBJ.Name[1]; if (string.IsNullOrEmpty(TableName)) TableName = "Objekttyp" + 1.ToString();

            ds.Tables.Add(TableName);
            // One value per configured level-1 data column; 1-based column iObjCol goes to
            // Data[iObjCol - 1].
            Data = new object[rkData.rkDaten.objDataColAnz[1]];
            try
            {
                for (int iObjCol = 1; iObjCol <= rkData.rkDaten.objDataColAnz[1]; iObjCol++)
                {
                    int iColNr = rkData.rkDaten.objDataCols[1, iObjCol];
                    DataColumn dcNew = null;
                    try
                    {
                        // A duplicate display name is retried with "_" and the column number
                        // attached; for example, a second "Datum" at column 4 becomes "Datum_4".
                        dcNew = ds.Tables[TableName].Columns.Add(PurgeColName(rkData.rkDaten.CfgDataCols[iColNr].DisplayName));
                    }
                    catch
                    {
                        try
                        {
                            dcNew = ds.Tables[TableName].Columns.Add(PurgeColName(rkData.rkDaten.CfgDataCols[iColNr].DisplayName + "_" + iObjCol.ToString()));
                        }
                        catch { }
                    }

                    // Config types map to column types: D to DateTime (unset dates stay empty), W
                    // and F to Decimal, N to Int32, and all others stay text.
                    switch (rkData.rkDaten.CfgDataCols[iColNr].DataType)
                    {
                        case ColDType.D:
                            dcNew.DataType = System.Type.GetType("System.DateTime");
                            DateTime dttm = Context.RunContext.String2DateTime(rkData.rkDaten.rkObjList[1][weNr].Data[iObjCol]);
                            if (dttm != DateTime.MinValue) Data[iObjCol - 1] = dttm;
                            break;
                        case ColDType.W:
                        case ColDType.F:
                            dcNew.DataType = System.Type.GetType("System.Decimal");
                            Data[iObjCol - 1] = Context.RunContext.String2Decimal(rkData.rkDaten.rkObjList[1][weNr].Data[iObjCol]);
                            break;
                        case ColDType.N:
                            dcNew.DataType = System.Type.GetType("System.Int32");
                            Data[iObjCol - 1] = Context.RunContext.String2Int(rkData.rkDaten.rkObjList[1][weNr].Data[iObjCol]);
                            break;
                        default:
                            Data[iObjCol - 1] = rkData.rkDaten.rkObjList[1][weNr].Data[iObjCol];
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception bei Daten für " + TableName + ":\n" + e.Message, "llErepPrepareDS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ds.Tables[TableName].Rows.Add(Data);

            // Names of the parent-link columns, indexed by object level 2–4; the relations at the
            // end use these names.
            string[] sLinkCol = new string[6];

            // Levels 2–5 can have many objects, so each table gets its columns first and then one
            // row per object under this engagement.
            for (int i4 = 2; i4 <= 5; i4++)
            {
                TableName = string.IsNullOrEmpty(OBJ.Name[i4]) ? OBJ.Token[i4] : OBJ.Name[i4]; if (string.IsNullOrEmpty(TableName)) TableName = "Objekttyp" + i4.ToString();
                ds.Tables.Add(TableName);
                // Sized before any column exists and replaced for every row below; only the
                // per-row array is filled.
                Data = new Object[ds.Tables[TableName].Columns.Count];
                for (int iObjCol = 1; iObjCol <= rkData.rkDaten.objDataColAnz[i4]; iObjCol++)
                {
                    int iColNr = rkData.rkDaten.objDataCols[i4, iObjCol];
                    DataColumn dcNew = null;
                    try
                    {
                        dcNew = ds.Tables[TableName].Columns.Add(PurgeColName(rkData.rkDaten.CfgDataCols[iColNr].DisplayName));
                    }
                    catch
                    {
                        try
                        {
                            dcNew = ds.Tables[TableName].Columns.Add(PurgeColName(rkData.rkDaten.CfgDataCols[iColNr].DisplayName + "_" + iObjCol.ToString()));
                        }
                        catch { }
                    }
                    // Only column types are set here; values are converted later in the row loop
                    // with the same mapping as for level 1.
                    switch (rkData.rkDaten.CfgDataCols[iColNr].DataType)
                    {
                        case ColDType.D:
                            dcNew.DataType = System.Type.GetType("System.DateTime");
                            break;
                        case ColDType.W:
                        case ColDType.F:
                            dcNew.DataType = System.Type.GetType("System.Decimal");
                            break;
                        case ColDType.N:
                            dcNew.DataType = System.Type.GetType("System.Int32");
                            break;
                    }
                }


                // 27.1.15: Neu: übergeordnete Objektbezeichnung
                if (i4 != 1 && i4 != 5)
                {
                    try
                    {
                        ds.Tables[TableName].Columns.Add(OBJ.ShortName[i4 - 1] + "_Nr");
                        sLinkCol[i4] = OBJ.ShortName[i4 - 1] + "_Nr";
                    }
                    catch
                    {
                        try
                        {
                            ds.Tables[TableName].Columns.Add(OBJ.ShortName[i4 - 1] + "_ID");
                            sLinkCol[i4] = OBJ.ShortName[i4 - 1] + "_ID";
                        }
                        catch
                        {
                            sLinkCol[i4] = "";
                        }
                    }
                }


                int objAnz4 = rkData.rkDaten.rkObjAnz[i4];
                // Object selection is rebuilt for each level: all entries are false, then
                // ObjSelectChildren marks the objects that lie under engagement weNr.
                ObjSelected = new bool[objAnz4 + 1];
                ObjSelectChildren(1, weNr, i4);
                for (int i = 1; i <= objAnz4; i++)
                {
                    if (ObjSelected[i])
                    {
                        Data = new object[ds.Tables[TableName].Columns.Count];
                        try
                        {
                            for (int iObjCol = 1; iObjCol <= rkData.rkDaten.objDataColAnz[i4]; iObjCol++)
                            {
                                int iColNr = rkData.rkDaten.objDataCols[i4, iObjCol];
                                switch (rkData.rkDaten.CfgDataCols[iColNr].DataType)
                                {
                                    case ColDType.D:
                                        DateTime dttm = Context.RunContext.String2DateTime(rkData.rkDaten.rkObjList[i4][i].Data[iObjCol]);
                                        if (dttm != DateTime.MinValue) Data[iObjCol - 1] = Context.RunContext.String2DateTime(rkData.rkDaten.rkObjList[i4][i].Data[iObjCol]);
                                        break;
                                    case ColDType.W:
                                    case ColDType.F:
                                        Data[iObjCol - 1] = Context.RunContext.String2Decimal(rkData.rkDaten.rkObjList[i4][i].Data[iObjCol]);
                                        break;
                                    case ColDType.N:
                                        Data[iObjCol - 1] = Context.RunContext.String2Int(rkData.rkDaten.rkObjList[i4][i].Data[iObjCol]);
                                        break;
                                    default:
                                        Data[iObjCol - 1] = rkData.rkDaten.rkObjList[i4][i].Data[iObjCol];
                                        break;
                                }

                            }
                            // 27.1.15: Neu: übergeordnete Objektbezeichnung
                            if (i4 != 1 && i4 != 5 && Data.Length > rkData.rkDaten.objDataColAnz[i4])
                            {
                                int iParent = rkData.rkDaten.rkObjList[i4][i].pAnz > 0 ? rkData.rkDaten.rkObjList[i4][i].pList[0] : 0;
                                string sObjName = rkData.rkDaten.rkObjList[i4 - 1][iParent].Name;
                                int p = sObjName.IndexOf("-Clone");
                                // "-Clone" and what follows are removed, as in BezugID; for
                                // example, "B7-Clone1" gives "B7".
                                if (p != -1) sObjName = sObjName.Substring(0, p);

                                // The link column was added after all data columns, so its
                                // position equals the number of data columns.
                                Data[rkData.rkDaten.objDataColAnz[i4]] = sObjName;
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("Exception bei Daten für " + TableName + ":\n" + e.Message, "llErepPrepareDS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        ds.Tables[TableName].Rows.Add(Data);
                    }
                }
            }

            // Display names of the key columns for levels 1–3, cleaned with PurgeColName just like
            // the table columns, so the lookups by name below can match them.
            String sID = PurgeColName(rkData.rkDaten.CfgDataCols[rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objKeyColName[1], 1)].DisplayName);
            String sE1 = PurgeColName(rkData.rkDaten.CfgDataCols[rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objKeyColName[2], 2)].DisplayName);
            String sE2 = PurgeColName(rkData.rkDaten.CfgDataCols[rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objKeyColName[3], 3)].DisplayName);
            try
            {
                // Each relation is added in its own try; a missing table or column, or data that
                // breaks the constraints Relations.Add creates by default, only writes a debug
                // line, and the report then has that table without the link.
                ds.Relations.Add("Engagement2" + OBJ.Name[1], ds.Tables["Engagement"].Columns[sID], ds.Tables[OBJ.Name[1]].Columns[sID]);
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
            }
            try
            {
                // Level-1 key column to the parent-link column of level 2; levels 2 to 3 and 3 to
                // 4 follow below with the same pattern.
                ds.Relations.Add(OBJ.Name[1] + "2" + OBJ.Name[2], ds.Tables[OBJ.Name[1]].Columns[sID], ds.Tables[OBJ.Name[2]].Columns[sLinkCol[2]]);
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
            }

            try
            {
                ds.Relations.Add(OBJ.Name[2] + "2" + OBJ.Name[3], ds.Tables[OBJ.Name[2]].Columns[sE1], ds.Tables[OBJ.Name[3]].Columns[sLinkCol[3]]);
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
            }
            try
            {
                ds.Relations.Add(OBJ.Name[3] + "2" + OBJ.Name[4], ds.Tables[OBJ.Name[3]].Columns[sE2], ds.Tables[OBJ.Name[4]].Columns[sLinkCol[4]]);
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
            }
            try
            {
                // Checklist rows are linked by BezugID both to the level-1 table and to the
                // level-3 table.
                ds.Relations.Add(OBJ.Name[1] + "2Checkliste", ds.Tables[OBJ.Name[1]].Columns[sID], ds.Tables["Checkliste"].Columns["BezugID"]);
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
            }
            try
            {
                ds.Relations.Add(OBJ.Name[3] + "2Checkliste", ds.Tables[OBJ.Name[3]].Columns[sE2], ds.Tables["Checkliste"].Columns["BezugID"]);
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
            }

            // The caller assigns the result to ll.DataSource; the tables are not accessed again
            // here.
            return ds;
        }

        /// <summary>
        /// Splits ColNames at "|", drops empty parts and adds each name with leading and trailing
        /// spaces and dots trimmed. A duplicate is retried as the untrimmed name plus "_" and its
        /// position; for example, a second "Text" at position 13 becomes "Text_13". If that fails
        /// too, the column is skipped.
        /// </summary>
        public void DsAddTableCols(DataSet ds, string TableName, string ColNames)
        {
            string[] sAOColNames = ColNames.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            for (int iCol = 0; iCol < sAOColNames.Length; iCol++)
            {
                try
                {
                    ds.Tables[TableName].Columns.Add(sAOColNames[iCol].Trim(new char[] { ' ', '.' }));
                }
                catch
                {
                    try
                    {
                        ds.Tables[TableName].Columns.Add(sAOColNames[iCol] + "_" + iCol);
                    }
                    catch { }
                }
            }
        }

        public string PurgeColName(string s)
        {
            // An empty name gets a generated one; for example, the first empty name in a build
            // becomes "Feld1". Otherwise spaces and dots are trimmed at both ends, so " Umsatz."
            // gives "Umsatz".
            if (string.IsNullOrEmpty(s)) return "Feld" + (++FieldNr).ToString();
            return s.Trim(new char[] { ' ', '.' });
        }

        /// <summary>
        /// Builds the XML text by hand: root DATA with one Prüfung, one Checkliste element per
        /// filtered item and object, one Engagement, one element for the level-1 data, then one
        /// element per selected object on levels 1–5. The file at llXmlDataFileName is overwritten
        /// on every call.
        /// </summary>
        public void llERepPrepareXML(int weNr)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
            sb.AppendLine("<DATA>");
            sb.AppendLine("    <Prüfung>");
            sb.AppendLine(AssembleXMLElement("Prüfungsnummer", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr, 2));
            sb.AppendLine(AssembleXMLElement("Prüfungstitel", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name, 2));
            sb.AppendLine(AssembleXMLElement("Standort", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Standort, 2));
            sb.AppendLine(AssembleXMLElement("Prüfer", rkData.rkDaten.rkWEList[weNr].ZAuditor, 2));
            int i = AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[weNr].Zuordnung);
            sb.AppendLine(AssembleXMLElement("Letzter_Bearbeiter", i == 0 ? "" : AppConfig.AppCfg.AppUserList[i].Name, 2));
            string sName = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objKeyColNr[1]].DisplayName;
            sb.AppendLine(AssembleXMLElement(sName, rkData.rkDaten.rkObjList[1][weNr].Name, 2));
            sName = rkData.rkDaten.objNameColNr[1] == 0 ? "Anzeigename" : rkData.rkDaten.CfgDataCols[rkData.rkDaten.objNameColNr[1]].DisplayName;
            sb.AppendLine(AssembleXMLElement(sName, rkData.rkDaten.rkObjList[1][weNr].DisplayName, 2));
            sb.AppendLine(AssembleXMLElement("Engagementstatus", rkData.rkDaten.rkWEList[weNr].Closed ? "abgeschlossen" : "offen", 2));
            sb.AppendLine(AssembleXMLElement("Ersteller", AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name, 2));
            sb.AppendLine(AssembleXMLElement("Erstellt", DateTime.Now.ToString(), 2));
            sb.AppendLine("    </Prüfung>");

            // --- Checkliste

            int iCLF = comboBoxCLF.SelectedIndex;
            for (int iItem = 1; iItem <= rkData.rkDaten.ChkItemAnz; iItem++)
                if (rkData.rkDaten.ChkFilterList[iCLF].ItemIncluded[iItem])
                {
                    int[] aSubList = rkData.rkDaten.GetSiblingList(1, weNr, rkData.rkDaten.ChkItemList[iItem].ObjType);
                    for (int iSib = 0; iSib < aSubList.Length; iSib++)
                    {
                        {
                            CheckListAnswer ChkAns = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[iItem].ObjType][aSubList[iSib]].chkListAns[iItem];
                            sb.AppendLine("    <Checkliste>");
                            // Line breaks in the question become "|", so each element value stays
                            // on one line.
                            sb.AppendLine(AssembleXMLElement("Frage", rkData.rkDaten.ChkItemList[iItem].Text.Replace(Environment.NewLine, @"|"), 2));
                            sb.AppendLine(AssembleXMLElement("RubrikNr", rkData.rkDaten.ChkItemList[iItem].TopicNr.ToString(), 2));
                            sb.AppendLine(AssembleXMLElement("Rubrik", rkData.rkDaten.ChkTopicList[rkData.rkDaten.ChkItemList[iItem].TopicNr], 2));
                            // 24.1.13 Neu: Unterrubrik
                            string sSubTopic = "";
                            if (rkData.rkDaten.ChkItemList[iItem].SubTopicNr > 0)
                            {
                                string[] sTopicParts = rkData.rkDaten.ChkSubTopicList[rkData.rkDaten.ChkItemList[iItem].TopicNr].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                if (rkData.rkDaten.ChkItemList[iItem].SubTopicNr <= sTopicParts.Length) sSubTopic = sTopicParts[rkData.rkDaten.ChkItemList[iItem].SubTopicNr - 1];
                            }

                            sb.AppendLine(AssembleXMLElement("Unterrubrik", sSubTopic, 2));

                            sb.AppendLine(AssembleXMLElement("Objektebene", OBJ.Name[rkData.rkDaten.ChkItemList[iItem].ObjType], 2));

                            string sObjName = rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[iItem].ObjType][aSubList[iSib]].Name;


                            if (!string.IsNullOrEmpty(rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[iItem].ObjType][aSubList[iSib]].DisplayName))
                                sObjName = sObjName + " (" + rkData.rkDaten.rkObjList[rkData.rkDaten.ChkItemList[iItem].ObjType][aSubList[iSib]].DisplayName + ")";
                            sb.AppendLine(AssembleXMLElement("Bezug", sObjName, 2));
                            sb.AppendLine(AssembleXMLElement("Antwort", new string[] { "n.r.", "", "Ja", "Nein" }[ChkAns.jni + 1], 2));
                            sb.AppendLine(AssembleXMLElement("Fazit", ChkAns.Fazit ? "Ja" : "Nein", 2));
                            sb.AppendLine(AssembleXMLElement("Feststellung", ChkAns.Feststellung ? "Ja" : "Nein", 2));

                            sb.AppendLine(AssembleXMLElement("Klassifizierung", ChkAns.Klassifizierung, 2));
                            sb.AppendLine(AssembleXMLElement("Umsetzung", ChkAns.Umsetzung, 2));
                            sb.AppendLine(AssembleXMLElement("Text", Context.RunContext.IsRTF(ChkAns.Data) ? Context.RunContext.rtf2text(ChkAns.Data) : ChkAns.Data, 2));
                            sb.AppendLine(AssembleXMLElement("Text2", Context.RunContext.IsRTF(ChkAns.Data2) ? Context.RunContext.rtf2text(ChkAns.Data2) : ChkAns.Data2, 2));
                            sb.AppendLine("    </Checkliste>");
                        }
                    }
                }

            // --- Engagement ---

            sb.AppendLine("    <Engagement>");
            sb.AppendLine(AssembleXMLElement("lfdNr", rkData.rkDaten.rkWEList[weNr].lfdNr.ToString(), 2));
            sb.AppendLine(AssembleXMLElement("DatumEP", rkData.rkDaten.rkWEList[weNr].DatumEP, 2));
            sb.AppendLine(AssembleXMLElement("WVL", rkData.rkDaten.rkWEList[weNr].WVL, 2));
            sb.AppendLine(AssembleXMLElement("Prüfer", rkData.rkDaten.rkWEList[weNr].ZAuditor, 2));
            sb.AppendLine(AssembleXMLElement("Zuständigkeit", rkData.rkDaten.rkWEList[weNr].ZustSachB, 2));
            // --- Risikoklasse ---

            string[] slRisk = new string[0];
            // Only the first risk class is written here, with the same "keine" offset as in
            // llERepPrepareDS.
            if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0] != "")
            {
                string sRisiko = "keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0];
                slRisk = sRisiko.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string sRisikoText = rkData.rkDaten.rkWEList[weNr].RisikoKlasse < slRisk.Length ? slRisk[rkData.rkDaten.rkWEList[weNr].RisikoKlasse] : "";
                sb.AppendLine(AssembleXMLElement("Risikoeinstufung", sRisikoText, 2));
            }
            // --- Texte ---
            string sATList = string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[5]) ? "" : rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[5];
            string[] sAT = sATList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (i = 0; i < sAT.Length; i++)
            {
                string[] sATTopic = sAT[i].Split(new string[] { "|" }, StringSplitOptions.None);
                // The one-argument overload follows the UseRTF field, which is true after any
                // llERepPrepareDS call.
                sb.AppendLine(AssembleXMLElement(sATTopic[0], PrepareRTF(rkData.rkDaten.rkWEList[weNr].BText[i]), 2));
            }
            sb.AppendLine("    </Engagement>");


            // ---Objekte 1-ter Ebene ---
            sb.AppendLine("    <" + PurgeXMLElementName(OBJ.Name[1]) + ">");
            for (int iCol = 1; iCol <= rkData.rkDaten.objDataColAnz[1]; iCol++)
            {
                int iColNr = rkData.rkDaten.objDataCols[1, iCol];
                sb.AppendLine(AssembleXMLElement(rkData.rkDaten.CfgDataCols[iColNr].DisplayName, rkData.rkDaten.rkObjList[1][weNr].Data[iCol], 2));
            }
            sb.AppendLine("    </" + PurgeXMLElementName(OBJ.Name[1]) + ">");

            cListNumeric = "|";
            // ---Objekte 1-ter bis 5-ter Ebene ---
            for (int i4 = 1; i4 <= 5; i4++)
            {
                {
                    int objAnz4 = rkData.rkDaten.rkObjAnz[i4];
                    ObjSelected = new bool[objAnz4 + 1];
                    // The same descendant selection as in llERepPrepareDS; for level 1 the root
                    // level equals the child level, so ObjSelectChildren marks nothing there.
                    ObjSelectChildren(1, weNr, i4);
                    for (int iObj = 1; iObj <= objAnz4; iObj++)
                    {
                        if (ObjSelected[iObj])
                        {
                            sb.AppendLine("    <" + PurgeXMLElementName(OBJ.Name[i4]) + ">");
                            for (int iCol = 1; iCol <= rkData.rkDaten.objDataColAnz[i4]; iCol++)
                            {
                                int iColNr = rkData.rkDaten.objDataCols[i4, iCol];
                                sb.AppendLine(AssembleXMLElement(rkData.rkDaten.CfgDataCols[iColNr].DisplayName, rkData.rkDaten.rkObjList[i4][iObj].Data[iCol], 2));
                                switch (rkData.rkDaten.CfgDataCols[iColNr].DataType)
                                {
                                    case ColDType.N:
                                    case ColDType.W:
                                    case ColDType.F:
                                        cListNumeric = cListNumeric + OBJ.Name[i4] + "." + Tag + "|";
                                        break;
                                    case ColDType.D:
                                        cListDate = cListDate + OBJ.Name[i4] + "." + Tag + "|";
                                        break;
                                }

                            }
                            sb.AppendLine("    </" + PurgeXMLElementName(OBJ.Name[i4]) + ">");
                        }
                    }
                }
            }

            sb.AppendLine("</DATA>");
            // Encoding.Default writes the text with the system's ANSI code page.
            System.IO.File.WriteAllText(llXmlDataFileName, sb.ToString(), System.Text.Encoding.Default);

        }

        /// <summary>
        /// Has no body, so subscribing it leaves field definition unchanged.
        /// </summary>
        void LL_AutoDefineField(object sender, ListLabel17.AutoDefineElementEventArgs e)
        {
        }



        /// <summary>
        /// Indents by four spaces per level and cleans both the tag and the value; for example,
        /// ("Prüfer", "A &amp; B", 2) gives eight spaces, then "&lt;Prüfer&gt;A &amp;amp;
        /// B&lt;/Prüfer&gt;".
        /// </summary>
        public string AssembleXMLElement(string Tag, string Data, int Level)
        {
            Tag = PurgeXMLElementName(Tag);
            Data = PurgeXMLData(Data);
            return new string(' ', Level * 4) + "<" + Tag + ">" + Data + "</" + Tag + ">";
        }

        /// <summary>
        /// Turns any text into an element name: angle brackets and parentheses are removed, spaces
        /// become "_", and only letters a–z, umlauts, ß, digits, "_" and "-" are kept, ignoring
        /// case. An "A" is put in front when the cleaned input starts with a non-letter or when the
        /// result starts with "XML". For example, "1. Prüfer (neu)" gives "A1_Prüfer_neu", and
        /// "xmlDaten" gives "AxmlDaten".
        /// </summary>
        public string PurgeXMLElementName(string Tag)
        {
            // Keine Blanks zulässig
            string sAllow = "abcdefghijklmnopqrstuvwxyzüöäß1234567890" + "_" + "-";
            string sStart = "abcdefghijklmnopqrstuvwxyzüöäß";
            Tag = Tag.Replace("<", "").Replace(">", "").Replace(" ", "_").Replace("(", "").Replace(")", "");
            string sRes = "";
            for (int i = 0; i < Tag.Length; i++)
                if (sAllow.IndexOf(Tag.Substring(i, 1), StringComparison.OrdinalIgnoreCase) != -1) sRes += Tag.Substring(i, 1);
            // The start check looks at the text before filtering, so ".abc" also gets the prefix
            // ("Aabc"); an empty tag gives "A".
            if (Tag.Length == 0 || sStart.IndexOf(Tag.Substring(0, 1), StringComparison.OrdinalIgnoreCase) == -1) sRes = "A" + sRes;
            if (sRes.StartsWith("XML", StringComparison.OrdinalIgnoreCase)) sRes = "A" + sRes;
            return sRes;
        }

        public string PurgeXMLData(string Data)
        {
            // Null and empty values both become an empty element body.
            if (string.IsNullOrEmpty(Data)) return "";
            else
            {
                // "&" is escaped only when the text contains no "&amp;" yet, so text that is
                // already escaped is not escaped a second time; for example, "a&b" gives
                // "a&amp;b".
                if (Data.IndexOf("&amp;") == -1) Data = Data.Replace("&", "&amp;");
                Data = Data.Replace("\"", "&quot;");
                Data = Data.Replace("'", "&apos;");
                Data = Data.Replace("<", "&lt;");
                Data = Data.Replace(">", "&gt;");
                return Data;
            }
        }

        /// <summary>
        /// Recursively marks in ObjSelected every object of level ChildObjType below the given
        /// root; ObjSelected must already be sized for that level. Level 5 objects hang off objects
        /// of any level through siList, so for level 5 the root's siList is marked and the walk
        /// goes down cList through level 4. For other levels, the direct children are marked once
        /// the root is one level above; otherwise each child is visited. For example, root level 1
        /// and child level 3 visit every level-2 child and mark its level-3 children.
        /// </summary>
        public void ObjSelectChildren(int RootObjType, int RootObjNr, int ChildObjType)
        {
            // A root below the child level, an object number 0 or a level above 6 ends the walk; a
            // root on the same level as the child (other than level 5) also marks nothing, because
            // its children already lie below the child level.
            if (RootObjType > ChildObjType || RootObjNr == 0) return;
            if (RootObjType > 6 || ChildObjType > 6) return;
            if (ChildObjType == 5)
            {
                for (int i = 0; i < rkData.rkDaten.rkObjList[RootObjType][RootObjNr].siAnz; i++) ObjSelected[rkData.rkDaten.rkObjList[RootObjType][RootObjNr].siList[i]] = true;
                if (RootObjType < 4)
                {
                    for (int i = 0; i < rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cAnz; i++) ObjSelectChildren(RootObjType + 1, rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cList[i], ChildObjType);
                }

            }
            else
            {

                if (RootObjType == ChildObjType - 1)
                {
                    for (int i = 0; i < rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cAnz; i++) ObjSelected[rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cList[i]] = true;
                }
                else
                {
                    for (int i = 0; i < rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cAnz; i++) ObjSelectChildren(RootObjType + 1, rkData.rkDaten.rkObjList[RootObjType][RootObjNr].cList[i], ChildObjType);
                }
            }

        }

        public string PrepareRTF(string sText)
        {
            return PrepareRTF(sText, UseRTF);
        }
        /// <summary>
        /// Null becomes "". In RTF mode, plain text is first converted to RTF and unsupported tags
        /// are removed; otherwise RTF is reduced to plain text and plain text is returned
        /// unchanged.
        /// </summary>
        public string PrepareRTF(string sText, bool useRTF)
        {
            if (sText == null) sText = "";
            if (useRTF)
            {
                return Context.RunContext.EliminateUnsupportedTagsFromRTF(Context.RunContext.IsRTF(sText) ? sText : Context.RunContext.text2rtf(sText));
            }
            return Context.RunContext.IsRTF(sText) ? Context.RunContext.rtf2text(sText) : sText;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            AppConfig.AppCfg.ShowTutorial("ERepLL", "Reportdesigner", false);
        }

        private void ERepDesign_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the same help topic as the help button.
            if (e.KeyCode == Keys.F1) AppConfig.AppCfg.ShowTutorial("ERepLL", "Reportdesigner", false);
        }

        /// <summary>
        /// Opens the designer on fixed sample data with "TestReportdesign.lst" as the proposed
        /// file; the button is hidden in the designer.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            if (ll == null) ll = new ListLabel17.ListLabel();
            ll.LicensingInfo = LlLicensingInfo;
            ll.AutoProjectFile = Path.Combine(StdERepDesignDir, "TestReportdesign.lst");
            ll.AutoShowSelectFile = true;
            ll.DataSource = llPrepareTestDS();
            try
            {
                ll.Design();
            }
            catch (ListLabel17.ListLabelException e1)
            {
                if (e1.GetType() != typeof(ListLabel17.LL_User_Aborted_Exception)) MessageBox.Show(e1.Message);
            }
            ll.Dispose();
            ll = null;
        }
        /// <summary>
        /// Two audits and five checklist rows joined by Prüfungsnummer: "P0001" has three questions
        /// and "P0002" has two, a small parent/child example for the designer.
        /// </summary>
        DataSet llPrepareTestDS()
        {
            // Dummydaten für Beispielprojekt
            DataSet ds = new DataSet();
            // --- Prüfung ---
            string TableName = "Prüfung";
            ds.Tables.Add(TableName);
            ds.Tables[TableName].Columns.Add("Prüfungsnummer");
            ds.Tables[TableName].Columns.Add("Mandant");
            ds.Tables[TableName].Columns.Add("Termin");
            ds.Tables[TableName].Columns["Termin"].DataType = System.Type.GetType("System.DateTime");

            ds.Tables[TableName].Rows.Add(new object[] { "P0001", "Mustermann AG", new DateTime(2012, 5, 20) });
            ds.Tables[TableName].Rows.Add(new object[] { "P0002", "Tester GmbH", new DateTime(2011, 11, 18) });

            // --- Checkliste ---
            TableName = "Checkliste";
            ds.Tables.Add(TableName);
            ds.Tables[TableName].Columns.Add("Prüfungsnummer");
            ds.Tables[TableName].Columns.Add("Frage");
            ds.Tables[TableName].Rows.Add(new object[] { "P0001", "Frage 5" });
            ds.Tables[TableName].Rows.Add(new object[] { "P0001", "Frage 1" });
            ds.Tables[TableName].Rows.Add(new object[] { "P0001", "Frage 9" });
            ds.Tables[TableName].Rows.Add(new object[] { "P0002", "Frage 3" });
            ds.Tables[TableName].Rows.Add(new object[] { "P0002", "Frage 4" });

            ds.Relations.Add("Prüfung2Checkliste", ds.Tables["Prüfung"].Columns["Prüfungsnummer"], ds.Tables["Checkliste"].Columns["Prüfungsnummer"]);
            return ds;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Erstellen works only with a saved design, not with the placeholder.
            buttonGen.Enabled = comboBox1.SelectedIndex > 0;
            // Löschen also needs design-edit permission and either an enabled Standardreport box
            // (STDEREP permission) or an unchecked one; for example, with edit permission, no
            // STDEREP permission and an unchecked box, deleting is allowed.
            buttonDel.Enabled = AllowDesignEdit && (checkBoxStdRep.Enabled || !checkBoxStdRep.Checked) && comboBox1.SelectedIndex > 0;

        }
    }
}
