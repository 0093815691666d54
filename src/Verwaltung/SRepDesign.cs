/*
 * Lets the user pick a List & Label report design (.lst) from a configured directory, then print
 * or export a report from it, open it in the designer, or delete it. On Load, llPrepareDS builds a
 * one-row "Prüfung" table from the current project, and the REPDESIGNEDIT permission decides
 * whether designs may be edited. On Shown, the caller-set title, text and RepPrefix fill the
 * labels and the design and format lists. Each generate or design click creates a ListLabel
 * instance, binds RepData, adds variables through llERepPrepareVars, runs it and disposes it. The
 * chosen output format and both check boxes are written back to AppCfg, so the next dialog starts
 * with them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PRILARIX.RK;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.AppConfig;
using static PRILARIX.RK.Data.rkData;

using combit.ListLabel17;

namespace PRILARIX.RK.Verwaltung
{
    public class SRepDesign : Form
    {
        /// <summary>
        /// Heading and description set by the caller; they fill the labels on Shown and are also
        /// passed to reports as the variables Titel and Beschreibung.
        /// </summary>
        public string InfoTitel;
        public string InfoText;
        /// <summary>
        /// Index into rkDaten.rkWEList and rkObjList[1]; 0 means no engagement, and the engagement
        /// variables are then left out.
        /// </summary>
        public int weNr;
        /// <summary>
        /// Data source for both printing and designing; if the caller sets it before Load,
        /// llPrepareDS adds its table to that DataSet instead of creating a new one.
        /// </summary>
        public DataSet RepData;
        /// <summary>
        /// Non-null only while a design or print run is in progress; both click handlers dispose it
        /// and reset it to null.
        /// </summary>
        public ListLabel ll;
        public bool AllowDesignEdit;
        public string StdSRepDesignDir;
        /// <summary>
        /// Parallel arrays indexed by the comboBoxOut selection: display text, List &amp; Label
        /// export target token and file extension. Both Excel entries use the XLS token and differ
        /// only in extension.
        /// </summary>
        public string[] efToken;
        public string[] efText;
        public string[] efExt;
        /// <summary>
        /// Counter for generated column names in PurgeColName, reset to zero by each llPrepareDS
        /// call.
        /// </summary>
        public int FieldNr;
        /// <summary>
        /// File-name prefix that filters which .lst designs are listed and that names a newly
        /// created design.
        /// </summary>
        public string RepPrefix;

        private System.Windows.Forms.CheckBox checkBoxPrintOptions;
        private System.Windows.Forms.CheckBox checkBoxOpen;
        private System.Windows.Forms.ComboBox comboBoxOut;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelInfoTitle;
        private System.Windows.Forms.Button buttonGen;
        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.Button buttonDesign;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelInfoText;

        /// <summary>
        /// Paired with VarValList by index; see llERepPrepareVars.
        /// </summary>
        public List<string> VarNameList = new List<string>();  // optional Zusatzvariablen: Liste der Variablennamen
        public List<object> VarValList = new List<object>();   // optional Zusatzvariablen: Liste deren Werte

        private System.ComponentModel.IContainer components = null;

        public SRepDesign()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before Shown, so RepData and the permission are ready when the design list is
        /// filled.
        /// </summary>
        private void SRepDesign_Load(object sender, EventArgs e)
        {
            RepData = llPrepareDS();

            // 28.07.12 Zugriffsrecht ReportDesign auswerten
            AllowDesignEdit = AppCfg.CheckPerm("REPDESIGNEDIT");
            // Without the REPDESIGNEDIT permission the designer cannot be opened; deleting is
            // gated the same way in comboBox1_SelectedIndexChanged.
            buttonDesign.Enabled = AllowDesignEdit;

            checkBoxOpen.Checked = AppCfg.ERepAutoOpen;
            checkBoxPrintOptions.Checked = AppCfg.ERepShowPrintDialog;
        }

        /// <summary>
        /// Runs after the caller has set InfoTitel, InfoText and RepPrefix, which the labels and
        /// the file filter depend on.
        /// </summary>
        private void SRepDesign_Shown(object sender, EventArgs e)
        {
            // 11.07.12 Titel einfügen
            labelInfoTitle.Text = InfoTitel;
            labelInfoText.Text = InfoText;

            FillSRepDesign();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds both combo boxes from scratch, so it can be called again after design files
        /// change.
        /// </summary>
        public void FillSRepDesign()
        {
            // 11.07.12 StdSRepDesignDir Laufwerksbezug ergänzt
            StdSRepDesignDir = AppCfg.GetSingleEntry("UserSettings", "StdSRepDesignDir", true, false, true, Path.Combine(Context.RunContext.WorkVz, @"Reportdesigns\Standardreportdesigns"));
            // 11.07.12 Test eingefügt und auf ensure geändert
            Context.RunContext.EnsureDirExists(StdSRepDesignDir, true);

            // Liste mit den Reportdesigns auf Platte auslesen
            comboBox1.Items.Clear();
            // Index 0 is a placeholder for creating a new design; the other handlers treat index 0
            // as "no existing design".
            comboBox1.Items.Add("(neues Reportdesign erstellen)");

            if (Directory.Exists(StdSRepDesignDir))
            {
                // Subfolders are searched too, so entries hold paths relative to StdSRepDesignDir.
                string[] files = Directory.GetFiles(StdSRepDesignDir, RepPrefix + "*.lst", SearchOption.AllDirectories);
                for (int i = 0; i < files.Length; i++)
                {
                    // 11.07.12 substring inkl Laufwerk (c:\..)
                    string s = files[i].Substring(StdSRepDesignDir.Length + 1);
                    // The Substring above strips the directory and its separator, e.g.
                    // D:\R\Sub\A.lst under D:\R becomes Sub\A.lst, which Path.Combine later joins
                    // back to the full path.
                    comboBox1.Items.Add(s);
                }
            }
            // When at least one design was found, the first real design (index 1) is preselected;
            // otherwise the placeholder stays selected.
            if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
            if (comboBox1.Items.Count > 1) comboBox1.SelectedIndex = 1;

            // 14.08.12 Auflistung aller möglichen Formate 
            comboBoxOut.Items.Clear();

            efText = new string[] { "PRN - Drucker", "PDF - als pdf-Datei", "HTML - als html-Datei", "RTF - Rich Text Format",
                                    "XLS - als Excel-Datei (alt)", "XLSX - als Excel-Datei (neu)" };
            efToken = new string[] { "PRN", "PDF", "HTML", "RTF", "XLS", "XLS" };
            efExt = new string[] { "prn", "pdf", "htm", "rtf", "xls", "xlsx" };
            // LastExportTarget holds the selection plus one, so 0 means none; a stored 3 reselects
            // index 2 (HTML), and values larger than the list size are ignored.
            comboBoxOut.Items.AddRange(efText);

            // die zuletzt gewählte Exportart auswählen falls vorhanden
            if (AppCfg.LastExportTarget > 0 && !(AppCfg.LastExportTarget > comboBoxOut.Items.Count)) comboBoxOut.SelectedIndex = AppCfg.LastExportTarget - 1;
        }

        /// <summary>
        /// Clears and refills the variables on every call, because the same names are added each
        /// time. Without a current project the project variables are still defined as empty
        /// strings.
        /// </summary>
        public void llERepPrepareVars()
        {
            ll.Variables.Clear();
            if (rkDaten.CurrentPP != 0)
            {
                ll.Variables.Add("Prüfungsnummer", rkDaten.ppList[rkDaten.CurrentPP].Nr);
                ll.Variables.Add("Prüfungstitel", rkDaten.ppList[rkDaten.CurrentPP].Name);
                ll.Variables.Add("Standort", rkDaten.ppList[rkDaten.CurrentPP].Standort);
                // 13.08.13 Ergänzung der Allgemeinen Daten der PP Variable für Name der Variablen --> DisplayName
                for (int i = 0; i < rkDaten.ppList[rkDaten.CurrentPP].GDataList.Count; i++)
                {
                    // A failing add, such as a repeated DisplayName, is reported for that variable
                    // and does not stop the remaining ones.
                    try
                    {
                        ll.Variables.Add(rkDaten.ppList[rkDaten.CurrentPP].GDataList[i].DisplayName, rkDaten.ppList[rkDaten.CurrentPP].GDataList[i].Value);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Fehler beim Hinzufügen der Variable '" + rkDaten.ppList[rkDaten.CurrentPP].GDataList[i].DisplayName + "':\n" + ex.Message,
                                        "Engagementreportvariablen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                ll.Variables.Add("Prüfungsnummer", "");
                ll.Variables.Add("Prüfungstitel", "");
                ll.Variables.Add("Standort", "");
            }
            // 07.12.13 scheint weNr doch gesetzt zu sein, deshalb außen rum setzen
            if (weNr != 0)
            {
                ll.Variables.Add("Prüfer", rkDaten.rkWEList[weNr].ZAuditor);
                // Autor ermitteln 
                int BearbID = AppCfg.GetUserByID(rkDaten.rkWEList[weNr].Zuordnung);
                ll.Variables.Add("Letzter Bearbeiter", (BearbID == 0) ? "" : AppCfg.AppUserList[BearbID].Name);

                // The variable names for the object key and name are the configured display names
                // of the columns referenced by objKeyColNr[1] and objNameColNr[1].
                string s = rkDaten.CfgDataCols[rkDaten.objKeyColNr[1]].DisplayName;
                ll.Variables.Add(s, rkDaten.rkObjList[1][weNr].Name);
                s = rkDaten.CfgDataCols[rkDaten.objNameColNr[1]].DisplayName;
                ll.Variables.Add(s, rkDaten.rkObjList[1][weNr].DisplayName);

                ll.Variables.Add("Engagementstatus", rkDaten.rkWEList[weNr].Closed ? "abgeschlossen" : "offen");
            }
            // Creator and creation time are added regardless of project or engagement.
            ll.Variables.Add("ErstellerID", AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID);
            ll.Variables.Add("Ersteller", AppCfg.AppUserList[AppCfg.CurrentUserNr].Name);
            ll.Variables.Add("Erstellt", DateTime.Now.ToString());
            ll.Variables.Add("Titel", InfoTitel);
            ll.Variables.Add("Beschreibung", InfoText);

            // Extra variables from the caller; a failing pair, such as a duplicate name or a
            // missing value at the same index, is skipped without a message.
            if (VarNameList != null)
            {
                for (int i = 0; i < VarNameList.Count; i++)
                {
                    try
                    {
                        ll.Variables.Add(VarNameList[i], VarValList[i]);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Builds table "Prüfung" with eight fixed columns, two per text topic (plain and RTF) and
        /// one per general data entry, then adds exactly one row whose values follow the same
        /// order. Example: two topics and three general data entries give 8 + 4 + 3 = 15 columns.
        /// </summary>
        public DataSet llPrepareDS()
        {
            int i;

            // Reset so generated names restart at Feld1 for each table.
            FieldNr = 0;
            DataSet ds = (RepData == null) ? new DataSet() : RepData;

            string TableName = "Prüfung";
            ds.Tables.Add(TableName);
            // 12.07.12 Dynamische Anzahl von Spalten zur Datentabelle hinzufügen
            string ColName = "Prüfungsnummer|Prüfungstitel|Standort|Angelegt|Beginn|Stichtag|Berichtersteller|Berichtsdatum";

            if (rkDaten.CurrentPP > 0)
            {
                for (int ix = 0; ix < rkDaten.ppList[rkDaten.CurrentPP].ATextTopicList.Length; ix++)
                {
                    // Only the part before the first "|" of a topic entry names its two columns.
                    string[] texte = rkDaten.ppList[rkDaten.CurrentPP].ATextTopicList[ix].Split(new string[] { "|" }, StringSplitOptions.None);
                    // 18.12.13 zusätzlich neben der plain-Text Variablen einen Variablen für den RTF - Text ergänzen
                    // 18.12.13 festgelegtes Suffix "RTF" an den Namen hängen
                    ColName = ColName + "|Text_" + PurgeColName(texte[0]) + "|Text_" + PurgeColName(texte[0]) + "RTF";
                }

                for (int j = 0; j < rkDaten.ppList[rkDaten.CurrentPP].GDataList.Count; j++)
                    ColName = ColName + "|" + PurgeColName(rkDaten.ppList[rkDaten.CurrentPP].GDataList[j].DisplayName);
            }

            // Rejected names are suffixed instead of dropped, which keeps the column count in step
            // with the row values.
            DsAddTableCols(ds, TableName, ColName);
            // Column types are changed while the table still has no rows, which is why this
            // precedes adding the row.
            try
            {
                // 12.07.12 Pseudoprüfungen sind noch vereinzelt ohne Beginn etc, deshalb diese Spalten ohnehin in der DS auf Datetime typisieren
                ds.Tables[TableName].Columns["Angelegt"].DataType = typeof(DateTime);
                ds.Tables[TableName].Columns["Beginn"].DataType = typeof(DateTime);
                ds.Tables[TableName].Columns["Stichtag"].DataType = typeof(DateTime);
                ds.Tables[TableName].Columns["Berichtsdatum"].DataType = typeof(DateTime);
            }
            catch { }

            // 12.08.12 DataSource vorbereiten
            object[] row = new object[ds.Tables[TableName].Columns.Count];

            i = 0;

            // Without a current project every cell stays null, but the table still gets its single
            // row.
            if (rkDaten.CurrentPP > 0)
            {
                // If a value throws partway, the error is shown and the cells not yet filled stay
                // null; the partly filled row is still added.
                try
                {
                    row[i++] = rkDaten.ppList[rkDaten.CurrentPP].Nr;
                    row[i++] = rkDaten.ppList[rkDaten.CurrentPP].Name;
                    row[i++] = rkDaten.ppList[rkDaten.CurrentPP].Standort;
                    // DateTime.MinValue marks an unset date and becomes null in the row.
                    if (rkDaten.ppList[rkDaten.CurrentPP].StartDate != DateTime.MinValue) row[i++] = rkDaten.ppList[rkDaten.CurrentPP].StartDate; else row[i++] = null;
                    if (rkDaten.ppList[rkDaten.CurrentPP].StartAudit != DateTime.MinValue) row[i++] = rkDaten.ppList[rkDaten.CurrentPP].StartAudit; else row[i++] = null;
                    if (rkDaten.ppList[rkDaten.CurrentPP].DataDate != DateTime.MinValue) row[i++] = rkDaten.ppList[rkDaten.CurrentPP].DataDate; else row[i++] = null;
                    // The report author is the current user and the report date is the moment of
                    // generation.
                    row[i++] = AppCfg.AppUserList[AppCfg.CurrentUserNr].Name;
                    row[i++] = DateTime.Now.ToString();

                    // Each topic fills two adjacent cells, plain text then RTF, matching the
                    // column pairs built above.
                    for (int ix = 0; ix < rkDaten.ppList[rkDaten.CurrentPP].ATextTopicList.Length; ix++)
                    {
                        // 09.11.13 ResampleRTF durch PrepareRTF ersetzt
                        row[i++] = PrepareRTF(rkDaten.ppList[rkDaten.CurrentPP].AText[ix], false);
                        // 18.12.13 zusätzlich neben der plain-Text Variablen einen Variablen für den RTF - Text ergänzen
                        row[i++] = PrepareRTF(rkDaten.ppList[rkDaten.CurrentPP].AText[ix], true);
                    }

                    for (int j = 0; j < rkDaten.ppList[rkDaten.CurrentPP].GDataList.Count; j++)
                        row[i++] = rkDaten.ppList[rkDaten.CurrentPP].GDataList[j].Value;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception bei Daten für " + TableName + ":\n" + ex.Message, "llErepPrepareDS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            ds.Tables[TableName].Rows.Add(row);
            return ds;
        }

        // 12.07.12 Neue Sub
        public void DsAddTableCols(DataSet ds, string TableName, string ColNames)
        {
            // Empty segments are dropped. A name the table rejects, e.g. a second "Standort" at
            // position 9, is retried as "Standort_9"; if that also fails the column is skipped.
            string[] col = ColNames.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < col.Length; i++)
                try
                {
                    ds.Tables[TableName].Columns.Add(col[i]);
                }
                catch
                {
                    try
                    {
                        ds.Tables[TableName].Columns.Add(col[i] + "_" + i.ToString());
                    }
                    catch { }
                }
        }

        // 12.07.12 Neue Func für Feldnamen-Generierung bei fehlendem Header
        public string PurgeColName(string s)
        {
            // Empty names get a running name such as Feld1, Feld2; dots become spaces, so "Abs.1"
            // becomes "Abs 1".
            if (string.IsNullOrEmpty(s))
                return ("Feld" + ++FieldNr);
            else
                return (s.Replace(".", " "));
        }

        // 18.12.13 useRTF - Schalter wenn true soll RTF, wenn false plainText zurück gegeben werden
        public string PrepareRTF(string sText, bool useRTF)
        {
            // Null counts as empty text. With useRTF, non-RTF text is converted to RTF and the
            // result filtered; otherwise RTF input is converted to plain text and plain input is
            // returned unchanged.
            if (sText == null) sText = "";
            // 18.12.13 Umsetzung text2rtf wenn der String nicht RTF sein sollte oder Umsetzung rtf2text in umgekehrter Reihenfolge
            if (useRTF)
                return Context.RunContext.EliminateUnsupportedTagsFromRTF(Context.RunContext.IsRTF(sText) ? sText : Context.RunContext.text2rtf(sText));
            else
                return Context.RunContext.IsRTF(sText) ? Context.RunContext.rtf2text(sText) : sText;
        }

        /// <summary>
        /// Deleting needs both the edit permission and a real design, since index 0 is the
        /// placeholder.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 28.07.12 Berechtigung REPDESIGNEDIT abprüfen 
            buttonDel.Enabled = (comboBox1.SelectedIndex > 0);
            buttonDel.Enabled = AllowDesignEdit && (comboBox1.SelectedIndex > 0);
        }

        /// <summary>
        /// Generates output from the selected design; with the placeholder selected nothing
        /// happens.
        /// </summary>
        private void buttonGen_Click(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex == 0) return;

            // 11.07.12 Startverzeichnis für save-Dialog angabe
            string workdir = AppCfg.GetSingleEntry("UserSettings", "StdRepDir", true, true, true, Application.StartupPath);
            // Stops if the output directory cannot be ensured.
            if (!Context.RunContext.EnsureDirExists(workdir, false)) return;

            // A new engine for every run; the temp path is set before the project file, data
            // source and variables.
            ll = new ListLabel { LicensingInfo = "<LICENSE-KEY>" };
            // 19.12.13 die Exportverzeichnissetzung muss VOR der Prepreparierung erfolgen
            ll.Core.LlPreviewSetTempPath(Path.GetTempPath());
            // The combo box text is relative to StdSRepDesignDir, so the combined path points at
            // the listed file.
            ll.AutoProjectFile = Path.Combine(StdSRepDesignDir, comboBox1.Text);
            ll.AutoShowSelectFile = false;
            ll.DataSource = RepData;
            llERepPrepareVars();

            // The stored value is the index plus one, so no selection stores 0, which
            // FillSRepDesign ignores; such a run falls back to the first format, the printer.
            int i = comboBoxOut.SelectedIndex;
            AppCfg.LastExportTarget = i + 1;
            if (i == -1) i = 0;

            // 15.08.12 Switch in Abhngigkeit von Exportziel
            string fn = "";
            // The export file reuses the design's name with the format's extension, e.g.
            // Sub\Bericht.lst with PDF gives Bericht.pdf in workdir.
            if (efToken[i] != "PRN")
            {
                ll.ExportOptions.Add(LlExportOption.ExportTarget, efToken[i]);
                fn = Path.GetFileNameWithoutExtension(comboBox1.Text) + "." + efExt[i];
                ll.ExportOptions.Add(LlExportOption.ExportFile, fn);
                ll.ExportOptions.Add(LlExportOption.ExportPath, workdir);
                // 19.12.13 Open-Option in die Config sinnvoll, also dort setzen
                AppCfg.ERepAutoOpen = checkBoxOpen.Checked;
                ll.ExportOptions.Add(LlExportOption.ExportShowResult, checkBoxOpen.Checked ? "1" : "0");
            }
            ll.ExportOptions.Add(LlExportOption.ExportQuiet, "1");

            // 19.12.13 Schalter aus der Config in den Lauf nehmen
            ll.AutoShowPrintOptions = AppCfg.ERepShowPrintDialog = checkBoxPrintOptions.Checked;
            ll.AutoDestination = LlPrintMode.Export;

            // A user cancel raises LL_User_Aborted_Exception, which is not reported; other List &
            // Label errors are shown in a message box.
            try
            {
                ll.Print();
            }
            catch (ListLabelException ex)
            {
                // ausser Abbruchmeldung
                if (ex.GetType() != typeof(LL_User_Aborted_Exception))
                    MessageBox.Show(ex.Message);
            }
            // Released after each run, so the next click builds a new engine with fresh export
            // options.
            ll.Dispose();
            ll = null;
        }

        /// <summary>
        /// Opens the designer on the selected design, or for the placeholder shows file selection
        /// prefilled with "&lt;RepPrefix&gt; - Neues Reportdesign.lst".
        /// </summary>
        private void buttonDesign_Click(object sender, EventArgs e)
        {
            if (ll == null) ll = new ListLabel();
            ll.LicensingInfo = "<LICENSE-KEY>";
            // 13.08.12 wenn ein vorhandenes Reportdesign gewählt wurde, dieses öffnen
            if (comboBox1.SelectedIndex != 0)
            {
                ll.AutoProjectFile = Path.Combine(StdSRepDesignDir, comboBox1.Text);
                ll.AutoShowSelectFile = false;
            }
            else
            {
                ll.AutoProjectFile = Path.Combine(StdSRepDesignDir, RepPrefix + " - Neues Reportdesign.lst");
                ll.AutoShowSelectFile = true;
            }
            ll.DataSource = RepData;
            // Data and variables are bound before Design, so they are available as fields in the
            // designer.
            llERepPrepareVars();

            try
            {
                ll.Design();
            }
            catch (ListLabelException ex)
            {
                // ausser Abbruchmeldung
                if (ex.GetType() != typeof(LL_User_Aborted_Exception))
                    MessageBox.Show(ex.Message);
            }
            ll.Dispose();
            ll = null;
        }

        /// <summary>
        /// Deletes the design file plus its .lsv and .lsp companions after a Yes answer; No and
        /// Cancel both do nothing.
        /// </summary>
        private void buttonDel_Click(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex > 0)
            {
                string s = Path.Combine(StdSRepDesignDir, comboBox1.Text);
                if (File.Exists(s))
                {
                    DialogResult dr = MessageBox.Show("Reporttemplate '" + comboBox1.Text + "' löschen?", "Reporttemplate löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        try
                        {
                            File.Delete(s);
                            // File.Delete does not throw for a missing file, so designs without
                            // companion files still delete.
                            File.Delete(Path.ChangeExtension(s, ".lsv"));
                            File.Delete(Path.ChangeExtension(s, ".lsp"));
                            // The list entry is removed only when all three deletions succeed; the
                            // selection then returns to the first design or to the placeholder.
                            comboBox1.Items.RemoveAt(comboBox1.SelectedIndex);
                            if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
                            if (comboBox1.Items.Count > 1) comboBox1.SelectedIndex = 1;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Fehler beim Löschen der Datei '" + s + ":\n" + ex.Message, "Reporttemplate löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the components container, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designcode

        /// <summary>
        /// Designer layout; comboBoxOut is a drop-down list, so only the six formats can be chosen,
        /// while comboBox1 also accepts typed text. Also wires the Load and Shown handlers whose
        /// order the setup relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SRepDesign));
            this.checkBoxPrintOptions = new System.Windows.Forms.CheckBox();
            this.checkBoxOpen = new System.Windows.Forms.CheckBox();
            this.comboBoxOut = new System.Windows.Forms.ComboBox();
            this.labelInfoTitle = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.labelInfoText = new System.Windows.Forms.Label();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonGen = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonDesign = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxPrintOptions
            // 
            this.checkBoxPrintOptions.AutoSize = true;
            this.checkBoxPrintOptions.Location = new System.Drawing.Point(69, 152);
            this.checkBoxPrintOptions.Name = "checkBoxPrintOptions";
            this.checkBoxPrintOptions.Size = new System.Drawing.Size(162, 17);
            this.checkBoxPrintOptions.TabIndex = 111;
            this.checkBoxPrintOptions.Text = "Druckoptionen-Dialog öffnen";
            this.checkBoxPrintOptions.UseVisualStyleBackColor = true;
            // 
            // checkBoxOpen
            // 
            this.checkBoxOpen.AutoSize = true;
            this.checkBoxOpen.Location = new System.Drawing.Point(69, 130);
            this.checkBoxOpen.Name = "checkBoxOpen";
            this.checkBoxOpen.Size = new System.Drawing.Size(194, 17);
            this.checkBoxOpen.TabIndex = 110;
            this.checkBoxOpen.Text = "erstellte Reportdateien sofort öffnen";
            this.checkBoxOpen.UseVisualStyleBackColor = true;
            // 
            // comboBoxOut
            // 
            this.comboBoxOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOut.FormattingEnabled = true;
            this.comboBoxOut.Location = new System.Drawing.Point(69, 103);
            this.comboBoxOut.Name = "comboBoxOut";
            this.comboBoxOut.Size = new System.Drawing.Size(252, 21);
            this.comboBoxOut.TabIndex = 109;
            // 
            // labelInfoTitle
            // 
            this.labelInfoTitle.AutoSize = true;
            this.labelInfoTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfoTitle.ForeColor = System.Drawing.Color.Blue;
            this.labelInfoTitle.Location = new System.Drawing.Point(12, 9);
            this.labelInfoTitle.Name = "labelInfoTitle";
            this.labelInfoTitle.Size = new System.Drawing.Size(210, 20);
            this.labelInfoTitle.TabIndex = 106;
            this.labelInfoTitle.Text = "Standardreporterstellung";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(69, 71);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(252, 21);
            this.comboBox1.TabIndex = 102;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 101;
            this.label4.Text = "Report";
            // 
            // labelInfoText
            // 
            this.labelInfoText.Location = new System.Drawing.Point(12, 33);
            this.labelInfoText.Name = "labelInfoText";
            this.labelInfoText.Size = new System.Drawing.Size(417, 35);
            this.labelInfoText.TabIndex = 100;
            this.labelInfoText.Text = "Hier können Sie für Reports auf Basis angelegter Reportdesigns erstellen";
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(355, 197);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 108;
            this.buttonAbbruch.Text = "&Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(260, 197);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 107;
            this.buttonOK.Text = "&OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonGen
            // 
            this.buttonGen.Image = ((System.Drawing.Image)(resources.GetObject("buttonGen.Image")));
            this.buttonGen.Location = new System.Drawing.Point(341, 68);
            this.buttonGen.Name = "buttonGen";
            this.buttonGen.Size = new System.Drawing.Size(88, 25);
            this.buttonGen.TabIndex = 105;
            this.buttonGen.Text = "&Erstellen";
            this.buttonGen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonGen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonGen.UseVisualStyleBackColor = true;
            this.buttonGen.Click += new System.EventHandler(this.buttonGen_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonDel.Image")));
            this.buttonDel.Location = new System.Drawing.Point(341, 140);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(88, 25);
            this.buttonDel.TabIndex = 104;
            this.buttonDel.Text = "&Löschen";
            this.buttonDel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonDesign
            // 
            this.buttonDesign.Image = ((System.Drawing.Image)(resources.GetObject("buttonDesign.Image")));
            this.buttonDesign.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDesign.Location = new System.Drawing.Point(341, 99);
            this.buttonDesign.Name = "buttonDesign";
            this.buttonDesign.Size = new System.Drawing.Size(88, 25);
            this.buttonDesign.TabIndex = 103;
            this.buttonDesign.Text = "&Designer";
            this.buttonDesign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonDesign.UseVisualStyleBackColor = true;
            this.buttonDesign.Click += new System.EventHandler(this.buttonDesign_Click);
            // 
            // SRepDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 234);
            this.Controls.Add(this.checkBoxPrintOptions);
            this.Controls.Add(this.checkBoxOpen);
            this.Controls.Add(this.comboBoxOut);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelInfoTitle);
            this.Controls.Add(this.buttonGen);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonDesign);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelInfoText);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SRepDesign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reporterstellung";
            this.Load += new System.EventHandler(this.SRepDesign_Load);
            this.Shown += new System.EventHandler(this.SRepDesign_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
