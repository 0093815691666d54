/*
 * Windows Forms dialog that lists the checklist files (*.chk) of the configured checklist
 * directory and lets the user create, edit, delete, import, export and render them as HTML.
 * GetChkListInfo parses every file into the ChkListInfo array and sets ChkListAnz. DisplayChkLists
 * then fills the grid from the first ChkListAnz entries and stores each array index in the row
 * Tag, which the handlers use to map a selected row back to its entry. Delete and import change
 * files on disk and then call GetChkListInfo followed by DisplayChkLists, while add and edit
 * change the array and only redraw. ExportCSV and ImportCSV translate between .chk lines (prefix
 * characters and {KEY=value} options) and semicolon-separated CSV rows, one row per question.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.ApplicationData;
using static PRILARIX.RK.Data.AppConfig;
using static PRILARIX.RK.Data.WinData;
using PRILARIX.RK.Verwaltung;


namespace PRILARIX.RK
{
  public class ChkListMgmt : Form
  {
    #region Data variables
    /// <summary>
    /// One parsed entry per .chk file, filled by GetChkListInfo; the array is sized with spare
    /// slots beyond the file count so tsbAdd can append entries without reallocating.
    /// </summary>
    public  CheckListInfo[] ChkListInfo;
    /// <summary>
    /// Number of valid entries at the front of ChkListInfo; DisplayChkLists shows exactly this many
    /// rows and tsbAdd writes the next entry at this index.
    /// </summary>
    public  int             ChkListAnz = 0;    
    #endregion


    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.Label labelDataDir;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton tsbAdd;
    private System.Windows.Forms.ToolStripButton tsbEdit;
    private System.Windows.Forms.ToolStripButton tsbDel;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton tsbImport;
    private System.Windows.Forms.ToolStripButton tsbExport;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.LinkLabel linkLabelDataDir;
    private System.Windows.Forms.ToolStripButton tsbHelp;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton tsbHtml;
    private System.Windows.Forms.DataGridViewTextBoxColumn CFILENAME;
    private System.Windows.Forms.DataGridViewTextBoxColumn CQANZ;
    private System.Windows.Forms.DataGridViewTextBoxColumn CCREATEDATE;
    private System.Windows.Forms.DataGridViewTextBoxColumn CCREATOR;
    private System.Windows.Forms.DataGridViewTextBoxColumn CMODIFYDATE;
    private System.Windows.Forms.DataGridViewTextBoxColumn CEDITOR;
    private System.Windows.Forms.DataGridViewTextBoxColumn CCOMMENT;
    private System.Windows.Forms.ToolStripButton tsbCLA; 

    
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public ChkListMgmt()
    {
      //
      // Required for Windows Form Designer support
      // 
      InitializeComponent();                        
    }


    /// <summary>
    /// Centers the form over the main MDI window: Top = main.Top + (main.Height - Height)/2, so
    /// with a main height of 600 and a form height of 342 the form starts 129 pixels below the main
    /// window's top.
    /// </summary>
    private void ChkListMgmt_Load(object sender, EventArgs e)
    { // positionieren
      Top  = Context.RunContext.MDIMain.Top  + (Context.RunContext.MDIMain.Height - Height)/2;
      Left = Context.RunContext.MDIMain.Left + (Context.RunContext.MDIMain.Width  - Width )/2; 
      // Tooltiptext korrigieren
      linkLabelDataDir.Text    = Context.RunContext.ChkListVz;
      // The Ctrl+Click hints are appended to the designer tooltips because tsbExport_Click and
      // tsbImport_Click switch to CSV mode when Ctrl is held.
      tsbExport.ToolTipText   += "\nStrg+Click: CSV-Export";
      tsbImport.ToolTipText   += "\nStrg+Click: CSV-Import";             
      // Datenverzeichnis überprüfen
      if (!Directory.Exists(Context.RunContext.ChkListVz))
      {
        // The directory is created on demand; if that fails the user sees the error and Close() is
        // requested.
        try
        {
          Directory.CreateDirectory(Context.RunContext.ChkListVz);
        }
        catch (Exception exc)
        {
          MessageBox.Show("Das Checklistenverzeichnis '" + Context.RunContext.ChkListVz + "' konnte nicht angelegt werden:" + Environment.NewLine + exc.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error );
          Close();
        }
      }
      // The label turns red when the directory still does not exist after the creation attempt, so
      // the user can see that the list below is empty for that reason.
      labelDataDir.ForeColor = Directory.Exists(Context.RunContext.ChkListVz) ? Color.Black : Color.Red;      
      // Datenverzeichnis einlesen             
      GetChkListInfo(Context.RunContext.ChkListVz);      
      // Daten anzeigen
      DisplayChkLists();
    }

    /// <summary>
    /// Reads every *.chk file in DataDir into ChkListInfo. Lines starting with '#' are skipped, an
    /// [INFO] line (any case) supplies created date, creator, modified date, editor and comment
    /// separated by '|', and every other non-blank line is stored in QList starting at index 1, so
    /// QList[0] stays unused. RawQAnz counts all stored lines, QAnz only those not starting with
    /// '(' or '['. Example: lines "[Teil]", "Frage", "(Sub)" give RawQAnz 3, QAnz 1, QList[1] =
    /// "[Teil]". ChkListAnz is set to the number of files found.
    /// </summary>
    public void GetChkListInfo(string DataDir)
    {
      if (!Directory.Exists(DataDir))
      {
        // Without a directory an empty array with 100 slots is still created, so tsbAdd has room
        // to work with.
        ChkListInfo = new CheckListInfo[100];
        return;
      }
      string[] chk = Directory.GetFiles(DataDir, "*.chk");     
      // Allocates 100 spare slots beyond the file count; with 3 files the array holds 103 entries,
      // of which the first 3 are filled here.
      ChkListInfo = new CheckListInfo[chk.Length + 100];
      ChkListAnz = chk.Length;
      // ChkListInfos ermitteln
      for (int i=0; i < chk.Length; i++)
      {
        ChkListInfo[i] = new CheckListInfo(Path.GetFileName(chk[i]));
        string[] CheckListFile = File.ReadAllLines(chk[i], Encoding.Default);
        int      CheckListPos  = 0;
        for (int j=0; j < CheckListFile.Length; j++)
        {
          if (!CheckListFile[j].StartsWith("#"))
          {
            // Substring(6) strips the six characters of "[INFO]"; fields missing from the end of
            // the line keep their previous value, e.g. "[Info]x|y" sets only DateCreated and
            // Creator.
            if (CheckListFile[j].ToUpper().StartsWith("[INFO]"))
            {
              string[] s = CheckListFile[j].Substring(6).Split(new string[] {"|"}, StringSplitOptions.None);                         
              if (s.Length > 0) ChkListInfo[i].DateCreated  = s[0];
              if (s.Length > 1) ChkListInfo[i].Creator      = s[1];
              if (s.Length > 2) ChkListInfo[i].DateModified = s[2];
              if (s.Length > 3) ChkListInfo[i].Editor       = s[3];
              if (s.Length > 4) ChkListInfo[i].Comment      = s[4];
            }
            else 
            { // Fragetext in die Zeile einlesen, falls nicht leer
              if (CheckListFile[j].Trim() != "")
              {
                // Incremented before the assignment so the first question lands at QList[1];
                // ChkList2Html and the copy in tsbAdd depend on this 1-based layout.
                CheckListPos++;  // +1 
                ChkListInfo[i].QList[CheckListPos] = CheckListFile[j];
                ChkListInfo[i].RawQAnz++;
                // Headings "[...]" and subheadings "(...)" are stored but not counted as questions
                // in QAnz, which is the number shown in the grid.
                if (!CheckListFile[j].StartsWith("(") && !CheckListFile[j].StartsWith("[")) ChkListInfo[i].QAnz++;
              }                
            }
          }
        }
      } // for i      
    }

    /// <summary>
    /// Rebuilds the grid from the first ChkListAnz array entries; all rows are added in one call
    /// and then filled by index.
    /// </summary>
    public void DisplayChkLists()
    {
      DataGridView dgv = dataGridView1;
      dgv.Rows.Clear();   
      if (ChkListAnz > 0) dgv.Rows.Add(ChkListAnz); 
      for (int i=0; i < ChkListAnz; i++)
      { // Zeile einfügen              
        dgv.Rows[i].Cells["CFILENAME"].Value    = ChkListInfo[i].FileName;
        dgv.Rows[i].Cells["CQANZ"].Value        = ChkListInfo[i].QAnz;
        // The stored date strings are converted with String2DateTime before they are shown.
        dgv.Rows[i].Cells["CCREATEDATE"].Value  = Context.RunContext.String2DateTime(ChkListInfo[i].DateCreated);
        dgv.Rows[i].Cells["CCREATOR"].Value     = ChkListInfo[i].Creator;
        dgv.Rows[i].Cells["CMODIFYDATE"].Value  = Context.RunContext.String2DateTime(ChkListInfo[i].DateModified);
        dgv.Rows[i].Cells["CEDITOR"].Value      = ChkListInfo[i].Editor;
        dgv.Rows[i].Cells["CCOMMENT"].Value     = ChkListInfo[i].Comment;
        // The array index is kept in the row Tag so every handler can find the entry behind a
        // selected row regardless of how the grid is ordered.
        dgv.Rows[i].Tag                         = i;        
      }   
    }

    
    private void buttonOK_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void buttonAdd_Click(object sender, System.EventArgs e)
    {
    }

    private void buttonEdit_Click(object sender, System.EventArgs e)
    {
    }

    private void buttonDel_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Same behaviour as the Edit toolbar button: the entry at the selected row's Tag index is
    /// handed to ChkListEdit, and the grid is redrawn from the array after the modal dialog closes.
    /// </summary>
    private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    { // Event handler doubleclick on DataGridView
      DataGridView dgv = dataGridView1;
      if (dgv.SelectedRows.Count > 0) if (dgv.SelectedRows[0].Tag != null) {
      int i = Context.RunContext.String2Int(dgv.SelectedRows[0].Tag.ToString());
      ChkListEdit cLEdit = new ChkListEdit();            
      cLEdit.cledit = ChkListInfo[i];            
      cLEdit.ShowDialog();
      DisplayChkLists();
      }
    }

    /// <summary>
    /// Appends a new entry at index ChkListAnz, either copied from the selected checklist (Yes) or
    /// empty (No); Cancel leaves dRes at Cancel and nothing happens. With no selected row no
    /// question is asked, dRes stays No and an empty checklist is created.
    /// </summary>
    private void tsbAdd_Click(object sender, System.EventArgs e)
    {      
      // Stops when the array is nearly full: with 103 slots, adding is allowed while ChkListAnz is
      // at most 101, so at most 102 entries exist.
      if (ChkListAnz > (ChkListInfo.Length - 2)) return; // kein Platz mehr
      DataGridView    dgv         = dataGridView1;      
      DialogResult    dRes        = DialogResult.No;
      int             seleIndex   = 0;
      if (dgv.SelectedRows.Count > 0)
      {
        // Without a Tag the first entry (index 0) is offered as copy source.
        if (dgv.SelectedRows[0].Tag != null) seleIndex = Context.RunContext.String2Int(dgv.SelectedRows[0].Tag.ToString());
        dRes = MessageBox.Show("Soll die neue Checkliste als Kopie von '" + ChkListInfo[seleIndex].FileName + "' (Ja) oder als leere Checkliste (Nein) angelegt werden?", "Neue Checkliste anlegen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
      } 
      if (dRes == DialogResult.Yes)
      {
        // The source file path is built before the try block so the error message can name it.
        string source = Path.Combine(Context.RunContext.ChkListVz, ChkListInfo[seleIndex].FileName);
        try
        { // Kopie anlegen update Array
          // The copy is named "Kopie von " plus the source file name, and the same name is used as
          // the target file in the data directory.
          ChkListInfo[ChkListAnz] = new CheckListInfo("Kopie von " + ChkListInfo[seleIndex].FileName);
          ChkListInfo[ChkListAnz].DateCreated  = DateTime.Now.ToString();
          // User number 0 yields an empty creator name; any other number is looked up in
          // AppUserList.
          ChkListInfo[ChkListAnz].Creator      = AppConfig.AppCfg.CurrentUserNr == 0 ? "" : AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name;
          ChkListInfo[ChkListAnz].DateModified = ChkListInfo[ChkListAnz].DateCreated;
          ChkListInfo[ChkListAnz].Editor       = ChkListInfo[ChkListAnz].Creator;
          ChkListInfo[ChkListAnz].Comment      = ChkListInfo[seleIndex].Comment;
          ChkListInfo[ChkListAnz].QAnz         = ChkListInfo[seleIndex].QAnz;
          ChkListInfo[ChkListAnz].RawQAnz      = ChkListInfo[seleIndex].RawQAnz;
          // Fragetext kopieren
          Array.Copy(ChkListInfo[seleIndex].QList, ChkListInfo[ChkListAnz].QList, ChkListInfo[seleIndex].RawQAnz+1);             
          string target = Path.Combine(Context.RunContext.ChkListVz, ChkListInfo[ChkListAnz].FileName);
          // Overwrites an existing file of the same name; ChkListAnz is only incremented after the
          // copy succeeds, so a failed copy leaves the count unchanged.
          File.Copy(source, target, true);
          ChkListAnz += 1;
          DisplayChkLists();
        }
        catch
        {
          MessageBox.Show("Fehler beim Kopieren von '" + source + "'", "Neue Checkliste anlegen", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      if (dRes == DialogResult.No)
      {
        // leere neue Checkliste
        ChkListInfo[ChkListAnz]              = new CheckListInfo("Neue Checkliste.chk");
        ChkListInfo[ChkListAnz].DateCreated  = DateTime.Now.ToString();
        ChkListInfo[ChkListAnz].Creator      = AppConfig.AppCfg.CurrentUserNr == 0 ? "" : AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name;
        ChkListInfo[ChkListAnz].DateModified = ChkListInfo[ChkListAnz].DateCreated;
        ChkListInfo[ChkListAnz].Editor       = ChkListInfo[ChkListAnz].Creator;
        ChkListInfo[ChkListAnz].Comment      = "";
        ChkListAnz += 1;
        DisplayChkLists();
      }
    }

    /// <summary>
    /// Opens ChkListEdit for the first selected row's entry and redraws the grid after the modal
    /// dialog closes; does nothing without a selection or Tag.
    /// </summary>
    private void tsbEdit_Click(object sender, System.EventArgs e)
    { // aktuelle Checkliste editieren
      DataGridView dgv  = dataGridView1;
      if (dgv.SelectedRows.Count == 0) return;
      if (dgv.SelectedRows[0].Tag != null) {
        int i = Context.RunContext.String2Int(dgv.SelectedRows[0].Tag.ToString());
        ChkListEdit cLEdit = new ChkListEdit();            
        cLEdit.cledit = ChkListInfo[i];            
        cLEdit.ShowDialog();
        DisplayChkLists();
      }       
    }

    /// <summary>
    /// Deletes the files of all selected rows after one confirmation that lists their names in grid
    /// order.
    /// </summary>
    private void tsbDel_Click(object sender, System.EventArgs e)
    { // Checkliste(n) löschen
      DataGridView dgv  = dataGridView1;
      if (dgv.SelectedRows.Count > 0) 
      {
        string  s  = "Diese " + dgv.SelectedRows.Count.ToString() + " Checklisten löschen?";
        for (int j=0; j<dgv.Rows.Count; j++) if (dgv.Rows[j].Selected) s = s + Environment.NewLine + "    " + dgv.Rows[j].Cells["CFILENAME"].Value.ToString();
        DialogResult dlgr = MessageBox.Show(s, "Checklisten löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);          
        if (dlgr == DialogResult.Yes)
        {
          // Each file is deleted on its own, so one failure is reported and the remaining selected
          // files are still processed.
          for (int j=0; j<dgv.Rows.Count; j++) if (dgv.Rows[j].Selected) 
          {   
            string target = Path.Combine(Context.RunContext.ChkListVz, dgv.Rows[j].Cells["CFILENAME"].Value.ToString());
            try
            {
              File.Delete(target);
            }
            catch
            {
              MessageBox.Show("Fehler beim Löschen der Datei '" + target + "'", "Checklisten löschen", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }                
          }
          // The list is re-read from disk instead of removing array entries, so ChkListAnz and the
          // row Tags again match the files that actually remain, including any whose deletion
          // failed.
          GetChkListInfo(Context.RunContext.ChkListVz);                 
          DisplayChkLists();
        }
      }
    }

  
    /// <summary>
    /// Import Checkliste(n)
    /// </summary>
    private void tsbImport_Click(object sender, EventArgs e)
    {
      // Only Ctrl on its own switches to CSV mode; Ctrl combined with Shift or Alt compares
      // unequal and leaves the plain .chk import.
      bool csvImport = Control.ModifierKeys == Keys.Control;
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.CheckFileExists  = true;
      ofd.CheckPathExists  = true;
      ofd.DefaultExt       = ".chk";
      ofd.Filter           = csvImport ? "CSV-Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*" : "Checklistendateien (*.chk)|*.chk";
      ofd.Multiselect      = true;
      ofd.Title            = (csvImport ? "CSV-Dateien" : "Checklistendateien") + " importieren";          
      ofd.ShowDialog();

      // A cancelled dialog leaves FileNames empty, so nothing is imported or reloaded.
      if (ofd.FileNames.Length > 0)
      { // Dateien kopieren
        int   cnt = 0;
        string s  = "Importierte Dateien:\n";
        for (int i=0; i < ofd.FileNames.Length; i++)
        {
          try
          {
            // CSV files are converted into a .chk file of the same base name by ImportCSV; .chk
            // files are copied into the data directory, replacing files of the same name.
            if (csvImport) ImportCSV(ofd.FileNames[i]);
            else File.Copy(ofd.FileNames[i], Path.Combine(Context.RunContext.ChkListVz, Path.GetFileName(ofd.FileNames[i])), true);            
            s = s + "    " + Path.GetFileName(ofd.FileNames[i]) + "\n";
            cnt++;
          }
          catch (Exception exc) 
          {
            // On failure the exception text is appended in place of the file name and the file is
            // not counted.
            s = s + "    " + exc.Message;
          }
        } // for i                     
        s += cnt.ToString() + "/" + ofd.FileNames.Length.ToString() + " Datein importiert";
        MessageBox.Show(s, "Checklisten importieren", MessageBoxButtons.OK, MessageBoxIcon.Information);                
        // Reloads from disk so the imported files appear with fresh array indices.
        GetChkListInfo(Context.RunContext.ChkListVz);      
        DisplayChkLists();
      }
    }

    /// <summary>
    /// Export Checkliste(n)
    /// </summary>
    private void tsbExport_Click(object sender, EventArgs e)
    { // Checkliste(n) exportieren
      // Same rule as in the import: exactly Ctrl held selects CSV export.
      bool csvExport = Control.ModifierKeys == Keys.Control;
      FolderBrowserDialog fbd = new FolderBrowserDialog();            
      fbd.RootFolder          = ApplicationData.AppData.StdDlgRootFolder;
      fbd.Description         = "Zielverzeichnis für den Export";             
      fbd.ShowNewFolderButton = true;
      fbd.ShowDialog();
      // SelectedPath starts empty here, so if no folder was chosen the path stays empty and
      // nothing is exported.
      if (fbd.SelectedPath != "") if (Directory.Exists(fbd.SelectedPath))
      { // Export ausgewählter Checklisten

      DataGridView dgv  = dataGridView1;
      if (dgv.SelectedRows.Count > 0) 
      {
        string  s  = csvExport ? "CSV-Export nach '" + fbd.SelectedPath + "':" : "Export nach '" + fbd.SelectedPath + "':";
        int     cnt = 0;
        // Scans all rows in grid order and exports only the selected ones; each result is appended
        // to the summary as "ok" or the failure text.
        for (int j=0; j<dgv.Rows.Count; j++) if (dgv.Rows[j].Selected) 
        {
          string fName  = dgv.Rows[j].Cells["CFILENAME"].Value.ToString();
          s = s + "\n   " + fName + "...";
          string source = Path.Combine(Context.RunContext.ChkListVz, fName);
          string target = Path.Combine(fbd.SelectedPath, fName);          
          // The row Tag gives the array index needed by ExportCSV, which works from the parsed
          // entry rather than from the file.
          int i         = Context.RunContext.String2Int(dgv.Rows[j].Tag.ToString()); // Index in ChkListInfo
          try
          {            
            // For CSV the target keeps the checklist's base name with a .csv extension, e.g.
            // "Audit.chk" becomes "Audit.csv"; otherwise the file is copied unchanged and
            // overwrites an existing one.
            if (csvExport) ExportCSV(ChkListInfo[i], Path.ChangeExtension(target, ".csv"));
            else File.Copy(source, target, true);            
            s += "ok";
            cnt++;
          }
          catch (Exception exc)
          {
            s = s + "fehlgeschlagen (" + exc.Message + ")";                                      
          }          
        }
        s += "\n" + cnt.ToString() + "/" + dgv.SelectedRows.Count.ToString() + " Dateien exportiert";        
        MessageBox.Show(s, "Checklisten exportieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
      } // if      
      } // if      
    }




    /// <summary>
    /// Passes the data directory path to Process.Start as the file to open; if the directory does
    /// not exist an error is shown instead.
    /// </summary>
    private void linkLabelDataDir_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (Directory.Exists(Context.RunContext.ChkListVz))
      {
        Process p   = new Process();
        p.StartInfo.FileName = Context.RunContext.ChkListVz;
        p.Start();
      }
      else MessageBox.Show("Verzeichnis '" + Context.RunContext.ChkListVz + "' nicht gefunden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error ); 
    }

    private void tsbHelp_Click(object sender, System.EventArgs e)
    {
        AppCfg.ShowTutorial("CHK", "Checklisten", false);
    }

    /// <summary>
    /// Runs after Load has filled the grid, when the form is first displayed.
    /// </summary>
    private void ChkListMgmt_Shown(object sender, EventArgs e)
    { // falls Position gespeichert, an gespeicherter Position anzeigen
      MDIData.SetWinSize(this, 800, 500);
      AppCfg.ShowTutorial("CHK", "Checklisten", true);
    }

    /// <summary>
    /// KeyPreview is enabled on the form, so F1 reaches this handler even while the grid has the
    /// focus; SuppressKeyPress keeps the key from going on to the focused control.
    /// </summary>
    private void ChkListMgmt_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F1)
      {      
        AppCfg.ShowTutorial("CHK", "Checklisten", false);
        e.SuppressKeyPress = true;
      }
    }


    /// <summary>
    /// Writes one .htm file per selected row into a chosen folder, using ChkList2Html for the body
    /// and ChkListHtmlExport for the template, and opens each written file.
    /// </summary>
    private void tsbHtml_Click(object sender, System.EventArgs e)
    {
      DataGridView    dgv = dataGridView1;
      if (dgv.SelectedRows.Count == 0) return;           
      // The folder dialog starts at the StdRepDir user setting, falling back to the application's
      // startup folder, and that directory is ensured before the dialog opens.
      string s = AppCfg.GetSingleEntry("UserSettings","StdRepDir", true, true, true, Application.StartupPath);
      Context.RunContext.EnsureDirExists(s, false);      
      FolderBrowserDialog fbd = new FolderBrowserDialog();            
      fbd.RootFolder          = ApplicationData.AppData.StdDlgRootFolder;
      fbd.Description         = "Zielverzeichnis für den html-Export";             
      fbd.SelectedPath        = s;
      fbd.ShowNewFolderButton = true;
      fbd.ShowDialog();
      if (fbd.SelectedPath != "") if (Directory.Exists(fbd.SelectedPath))
      { // Export ausgewählter Bögen
        if (dgv.SelectedRows.Count > 0) 
        {          
          // The template is checked once up front so a missing file stops the whole export with
          // one message instead of failing for every row.
          string templateFile = Path.Combine(Application.StartupPath, "CheckListExportTemplate.htm");
          if (!File.Exists(templateFile)) 
          {
            MessageBox.Show("Templatedatei '" + templateFile + "' nicht gefunden!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            return;                          
          }
          s = "html-Export nach '" + fbd.SelectedPath + "':";          
          int     cnt = 0;
          for (int j=0; j<dgv.Rows.Count; j++) if (dgv.Rows[j].Selected && dgv.Rows[j].Tag != null)
          {                                    
            int cp = Context.RunContext.String2Int(dgv.Rows[j].Tag.ToString());
            string chkFileName = dgv.Rows[j].Cells["CFILENAME"].Value.ToString();  // Filename
            // The output name is the checklist's base name with .htm, e.g. "Audit.chk" becomes
            // "Audit.htm".
            chkFileName        = Path.GetFileNameWithoutExtension(chkFileName)+ ".htm";
            s = s + "\n   " + chkFileName + "...";                        
            string target = Path.Combine(fbd.SelectedPath, chkFileName);                               
            try
            {            
              // The page title combines base name and comment, e.g. file "Audit.chk" with comment
              // "Q" gives "Checkliste 'Audit' (Q)".
              bool exportOk = ChkListHtmlExport(target, ChkList2Html(cp), "Checkliste '" + Path.GetFileNameWithoutExtension(ChkListInfo[cp].FileName) + "' (" + ChkListInfo[cp].Comment + ")");              
              if (exportOk) 
              {
                s += "ok";                
                cnt++;
                // Each successfully written file is started through Process, and the UI thread
                // then pauses two seconds before the next row.
                Process p = new Process();
                p.StartInfo.FileName  = target;                
                p.Start();
                Thread.Sleep(2000);
              }
              else s += "fehlgeschlagen";              
            }
            catch 
            {
              s += "fehlgeschlagen";                                      
            }          
          }
          s += "\n" + cnt.ToString() + "/" + dgv.SelectedRows.Count.ToString() + " Dateien exportiert";        
          MessageBox.Show(s, "Checklisten exportieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
        } // if      
      } // if          
    }

    /// <summary>
    /// Fills the template CheckListExportTemplate.htm by replacing %TITLE% and %BODY%; a null
    /// ExportFileName puts the result on the clipboard instead of writing a file. Returns false
    /// only when writing the file fails; an error while reading the template is thrown to the
    /// caller.
    /// </summary>
    public bool ChkListHtmlExport(string ExportFileName, string ChkListBody, string ChkListTitle)
    {
      bool retVal = true;
      string templateFile = Path.Combine(Application.StartupPath, "CheckListExportTemplate.htm");
      string s = File.ReadAllText(templateFile, Encoding.Default);
      s = s.Replace("%TITLE%", ChkListTitle);
      s = s.Replace("%BODY%", ChkListBody);
      if (ExportFileName == null) Clipboard.SetText(s);
      else {
             try {
                   File.WriteAllText(ExportFileName, s, Encoding.Default);                
                 } catch { retVal = false;}
           }
      return retVal;
    }

    /// <summary>
    /// Builds the HTML body for entry ChkListNr from QList[1..RawQAnz]. Each "[...]" line closes
    /// the open table and becomes a numbered heading, each "(...)" line a grey row with an empty
    /// number cell, and every other line a question row numbered heading.question. Example: "[A]",
    /// "Q1", "(S)", "Q2" give heading "1. A" and rows "1.1", a grey "S" row, and "1.2"; questions
    /// before the first heading are numbered "0.n".
    /// </summary>
    public string ChkList2Html(int ChkListNr)
    {
      System.Diagnostics.Debug.Print(ChkListInfo[ChkListNr].QList[0]);
      StringBuilder headings = new StringBuilder();
      StringBuilder table    = new StringBuilder();
      string        sepHtml  = "";       
      AppEntry[]    rEntry = AppCfg.GetEntry("UserSettings","ERepSepHtml");
      if (rEntry.Length > 0) sepHtml = rEntry[0].Value.Replace("|", "<br>");                    
      // Left margin in pixels applied to every question table.
      int           morg     = 40;
      string        morgHtml = "style=\"margin-left:" + morg.ToString() + "\"";
      bool          shadowRow = false;            
      int           hpos      = 0;
      int           ppos      = 0;
      int           qnr       = 0;
      // Fragesätze als html-Tabelle ausgeben
      for (int i=0; i<ChkListInfo[ChkListNr].RawQAnz; )
      {
        // The index is advanced at the start of the loop body, so the loop reads QList[1] through
        // QList[RawQAnz], matching the 1-based layout from GetChkListInfo.
        i += 1;        
        string  s     = ChkListInfo[ChkListNr].QList[i];
        int     objtyp = 0;          
        if (s.StartsWith("[") && s.EndsWith("]")) objtyp = 1;
        if (s.StartsWith("(") && s.EndsWith(")")) objtyp = 2;            
        if (objtyp == 0)
        {          
          qnr++;          
          // Objekt Frage rausschreiben                 
          s = s.Replace("|", "<br>");
          bool bold = false;
          // A leading '!' makes the text bold and a following '*' is dropped; these two prefixes
          // are only removed in this order.
          if(s.StartsWith("!"))
          {
            bold = true;
            s = s.Substring(1);
          }  
          if (s.StartsWith("*")) s = s.Substring(1);
          if (bold) s = "<b>" + s + "</b>";
          // A table is opened lazily by the first row after a heading, so headings without rows
          // produce no empty table.
          if (table.Length == 0) table.AppendLine("<TABLE BORDER=1 " + morgHtml + ">");                                        
          table.AppendLine("<TR HEIGHT=20 VALIGN=TOP BGCOLOR=#"+(shadowRow?"FFFFE1":"FFFFFF")+">");
          // Alternates the background of question rows between light yellow and white; subheading
          // rows do not change the alternation.
          shadowRow = !shadowRow;                
          table.AppendLine("  <TD>" + hpos.ToString() + "." + qnr.ToString() + "</TD>");          
          table.AppendLine("  <TD>" + s              + "</TD>");          
        }
        if (objtyp == 1)
        {
          hpos++;            
          // Question numbering restarts at 1 under each new heading, while subheadings leave it
          // running.
          qnr = 0;
          if (table.Length > 0) 
          {
            // abschliessen
            table.AppendLine("</TABLE>");                 
            // The finished table is appended to the output before the heading is, which keeps each
            // table under its own heading.
            headings.AppendLine(table.ToString());
            table = new StringBuilder();
          }           
          headings.AppendLine("<P><FONT CLASS=SEGMENT>" + hpos.ToString() + ". " + s.Substring(1, s.Length - 2) + "</FONT></P>");
        }
        if (objtyp == 2)
        {
          // Objekt Tabellensegment rausschreiben
          if (table.Length == 0) table.AppendLine("<TABLE BORDER=1 " + morgHtml + ">");               
          table.AppendLine("<TR HEIGHT=20 VALIGN=TOP BGCOLOR=#ECE9D8>");
          table.AppendLine("  <TD>&nbsp;</TD>");
          table.AppendLine("  <TD>" + s.Substring(1, s.Length - 2) + "</TD>");
        }
      } // for i       
      // abschliessen
      if (table.Length > 0) 
      {
        table.AppendLine("</TABLE>");                 
        headings.AppendLine(table.ToString());
      }      
      return headings.ToString();      
    }

    private void tsbCLA_Click(object sender, System.EventArgs e)
    {
      ChkListCfgEdit dlg = new ChkListCfgEdit();
      dlg.ShowDialog();          
    }

    /// <summary>
    /// Writes one CSV row per question of cli, with the most recent "[...]" and "(...)" lines
    /// carried along as Rubrik and Unterrubrik. Heading lines and blank or null QList slots produce
    /// no row of their own. ImportCSV reads the same column headers, so an exported file can be
    /// imported again.
    /// </summary>
    public void ExportCSV(CheckListInfo cli, string target) 
    {
      StringBuilder csv = new StringBuilder();
      List<string>  Headers = new List<string>() { "Rubrik", "Unterrubrik", "j/n-Frage", "Wichtig", "Fazit", "Bezug", "Name", "Abhängig von", "Abhängigkeit", "Fragetext", "Hilfetext", "Attribute" };
      csv.AppendLine(GetExportLineCSV(Headers));

      string cRubrik     = "";
      string cUnterRubrik= "";
      foreach(string s in cli.QList) 
          {
            if (s == null) continue;
            if (s.Trim() == "") continue;
            string cLine = s;
            if (cLine.StartsWith("[") && cLine.EndsWith("]")) {
              cRubrik = cLine.Substring(1,cLine.Length-2);
              continue;
            }            
            if (cLine.StartsWith("(") && cLine.EndsWith(")")) 
            {
              cUnterRubrik = cLine.Substring(1, cLine.Length - 2);
              continue;
            }
            // Frage oder Werte-Frage
            bool          bold        = false;
            bool          yesno       = true;
            bool          Wichtig     = false;
            string        cRef        = "";
            string        cAttrib     = "";
            string        cCond       = "";
            string        cHelp       = "";
            string        cOthers     = "";
            string        cAbh        = "";
            string        FText       = "";            
            // erstmal Objekttyp ermitteln
            while (cLine.StartsWith("*") || cLine.StartsWith("!") || cLine.StartsWith("+"))
            { // Logisch fett
              if(cLine.StartsWith("*")) 
              {
                cLine  = cLine.Substring(1);
                yesno  = false;
              }
              if(cLine.StartsWith("!"))
              {
                cLine  = cLine.Substring(1);
                bold = true;
              }  
              if (cLine.StartsWith("+")) 
              {
                cLine   = cLine.Substring(1);
                Wichtig = true;
              }
            } // while
            int ObjTyp = 0;
            // Tests the six object tokens in turn; on a match "{token}" is removed and the
            // matching OBJ.Name becomes the Bezug column.
            for (int j=0; j < 6; j++) if (cLine.StartsWith("{" + OBJ.Token[j] + "}")) 
            {              
              cRef   = OBJ.Name[j];
              ObjTyp = j;
              cLine  = cLine.Substring(OBJ.Token[j].Length + 2);
            }
            // Rest= Optionen
            while (cLine.StartsWith("{") && cLine.IndexOf("}") != -1) 
            {
              int iCurly  = cLine.IndexOf("}");
              string opt  = cLine.Substring(1, iCurly - 1);
              string[] ar = opt.Split(new char[]{'='},2);
              switch (ar[0].ToUpper()) {
                case "NAME"    : cCond    = ar.Length == 0 ? "" : ar[1]; break;
                case "REF"     : cAbh     = ar.Length == 0 ? "" : ar[1]; break;
                case "COND"    : cOthers  = ar.Length == 0 ? "" : ar[1]; break;
                case "HELP"    : cHelp    = ar.Length == 0 ? "" : ar[1]; break;
                case "ATTRIB"  : cAttrib  = ar.Length == 0 ? "" : ar[1]; break;
              }
              cLine = cLine.Substring(iCurly + 1);
            } // while
            // so, Fragetext ist der Rest von dcLine
            FText  = cLine;                     
            // Column order must match Headers: the bold flag goes to "Wichtig", the '+' flag to
            // "Fazit", NAME to "Name", REF to "Abhängig von" and COND to "Abhängigkeit"; ImportCSV
            // maps these columns back to the same prefixes and options.
            List<string>  Values = new List<string>() { cRubrik, cUnterRubrik, yesno ? "Ja" : "Nein", bold ? "Ja" : "Nein", Wichtig ? "Ja" : "Nein", cRef, cCond, cAbh, cOthers, FText, cHelp, cAttrib };
            csv.AppendLine(GetExportLineCSV(Values));            
          }
      File.WriteAllText(target, csv.ToString(), Encoding.Default);      
    }
    /// <summary>
    /// formatiert eine Zeile
    /// </summary>
    public string GetExportLineCSV(List<string> Values)
    {
      StringBuilder s = new StringBuilder();
      // Each value is wrapped in double quotes with inner double quotes turned into single quotes,
      // and every value, including the last, is followed by ';'. Example: a and b"c give
      // "a";"b'c"; .
      foreach (string v in Values) s.Append('"').Append(v.Replace("\"", "'")).Append('"').Append(';');      
      return s.ToString();
    }

    /// <summary>
    /// importiert eine .csv-Datei in eine CheckListe
    /// </summary>
    public void ImportCSV(string fName)
    { // Datei einlesen, akkumulieren
      // Converts a CSV file in the layout written by ExportCSV into a .chk file of the same base
      // name in the data directory. The first non-blank line is taken as the header and located by
      // column name, so column order may differ; missing columns stay at -1 and read as empty.
      // Every later line becomes one question line, preceded by "[...]" or "(...)" lines whenever
      // the heading or subheading differs case-insensitively from the previous row.
      List<string> HeaderStd = new List<string>() { "Rubrik", "Unterrubrik", "j/n-Frage", "Wichtig", "Fazit", "Bezug", "Name", "Abhängig von", "Abhängigkeit", "Fragetext", "Hilfetext", "Attribute" };
      string[] lines  = File.ReadAllLines(fName, Encoding.Default);
      bool   HeaderMatch = false;
      // Spaltenindikatoren ermitteln
      int RubrikPos         = -1;   // Hauptüberschrift
      int UnterRubrikPos    = -1;   // Unterüberschrift 
      int JNFragePos        = -1;
      int ImportantPos      = -1;
      int FazitPos          = -1;
      int RefPos            = -1;
      int NamePos           = -1;   
      int CondPos           = -1;   
      int AccordingToPos    = -1;   
      int QTextPos          = -1;
      int HelpTextPos       = -1;
      int AttributePos      = -1; 
      

      string cRubrik        = "";
      string cUnterRubrik   = "";

      StringBuilder  outFile = new StringBuilder("# WELRENEX.kredit Fragenkatalog" + Environment.NewLine);
      string creator = AppConfig.AppCfg.CurrentUserNr == 0 ? "" : AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name;
      // Writes an [Info] line with created date, creator, modified date, editor and comment
      // separated by '|', the fields GetChkListInfo reads back; the comment is set to
      // "CSV-Import".
      outFile.AppendLine("[Info]" + DateTime.Now.ToString() + "|" + creator + "|" + DateTime.Now.ToString() + "|" + creator + "|CSV-Import");      
      foreach(string line in lines) if (!string.IsNullOrWhiteSpace(line))
      { // jede Zeile
        List<string> Values = GetImportLineCSV(line);
        if (HeaderMatch)
        {
          string h   = GetValueFromLine(RubrikPos, Values);
          string uh  = GetValueFromLine(UnterRubrikPos, Values);
          // Because cRubrik starts empty, an empty heading in the first data row produces no
          // "[...]" line.
          if (string.Compare(h, cRubrik, true) != 0) outFile.AppendLine("[" + h + "]");
          if (string.Compare(uh, cUnterRubrik, true) != 0) outFile.AppendLine("(" + uh + ")");          
          StringBuilder fline = new StringBuilder();
          
          // Prefixes are rebuilt from the yes/no columns: Wichtig "Ja" gives '!', Fazit "Ja" gives
          // '+', j/n-Frage "Nein" gives '*'; the comparisons ignore case.
          if (string.Compare(GetValueFromLine(ImportantPos, Values), "Ja", true) == 0) fline.Append("!");
          if (string.Compare(GetValueFromLine(FazitPos, Values), "Ja", true) == 0) fline.Append("+");
          if (string.Compare(GetValueFromLine(JNFragePos, Values), "Nein", true) == 0) fline.Append("*");
          string objtyp = GetValueFromLine(RefPos, Values);
          // An object token is added when the Bezug column matches one of the six OBJ names,
          // ignoring case.
          for (int i=0; i<6; i++) if (string.Compare(objtyp, OBJ.Name[i], true) == 0) fline.Append("{"+OBJ.Token[i]+"}");
          // Options are emitted in the order NAME, REF, COND, HELP, ATTRIB, each only if its
          // column is non-blank, followed by the question text, which is the layout ExportCSV
          // parses.
          fline.Append(GetOptionFromLine("NAME",NamePos, Values));          
          fline.Append(GetOptionFromLine("REF", CondPos, Values));
          fline.Append(GetOptionFromLine("COND",AccordingToPos, Values));     
          fline.Append(GetOptionFromLine("HELP",HelpTextPos, Values));
          fline.Append(GetOptionFromLine("ATTRIB", AttributePos, Values));
          
          fline.Append(GetValueFromLine(QTextPos, Values));
          outFile.AppendLine(fline.ToString());
          cRubrik = h;
          cUnterRubrik = uh;
        }
        else 
        {
          RubrikPos         = GetHeaderPos("Rubrik", Values);
          UnterRubrikPos    = GetHeaderPos("Unterrubrik", Values);
          JNFragePos        = GetHeaderPos("j/n-Frage", Values);
          ImportantPos      = GetHeaderPos("Wichtig", Values);
          FazitPos          = GetHeaderPos("Fazit", Values);
          RefPos            = GetHeaderPos("Bezug", Values);
          NamePos           = GetHeaderPos("Name", Values);
          CondPos           = GetHeaderPos("Abhängig von", Values);
          AccordingToPos    = GetHeaderPos("Abhängigkeit", Values);
          QTextPos          = GetHeaderPos("Fragetext", Values);
          HelpTextPos       = GetHeaderPos("Hilfetext", Values);
          AttributePos      = GetHeaderPos("Attribute", Values);
          // The first non-blank line always becomes the header, whether or not any expected column
          // name is found in it.
          HeaderMatch = true;
        }
      }
      // Writing replaces any existing .chk file of the same base name, e.g. "Audit.csv" becomes
      // "Audit.chk".
      string exportPath = Path.Combine(Context.RunContext.ChkListVz, Path.GetFileNameWithoutExtension(fName) + ".chk");
      File.WriteAllText(exportPath, outFile.ToString(),  Encoding.Default);      
    }

    /// <summary>
    /// formatiert eine Zeile
    /// Besonderheit: es kann zwei "" hintereinander geben
    /// </summary>
    public List<string> GetImportLineCSV(string Row)
    {
      // Splits one CSV line into fields at semicolons outside double quotes; quote characters are
      // dropped and a semicolon inside quotes is kept as part of the value. Example: "a;b";"c"
      // gives [a;b, c], and a trailing ';' as written by GetExportLineCSV yields an extra empty
      // last field.
      List<string> Ret     = new List<string>();     
      if (string.IsNullOrWhiteSpace(Row)) return Ret; // empty Line
      
      // leere Strings vor und am Ende entfernen     
      if (Row.StartsWith("\"\";")) Row = Row.Substring(2);        
      if (Row.EndsWith(";\"\"")) Row = Row.Substring(0, Row.Length - 2);
      // evtl auftretende "";"" in ein ; umwandeln
      Row = Row.Replace(";\"\";", ";;");
      // Applied twice because Replace does not catch adjacent matches that share a ';': ;"";"";
      // becomes ;;""; after the first pass and ;;; after the second.
      Row = Row.Replace(";\"\";", ";;");
      // Any "" that remains, such as an escaped quote inside a value, is replaced by the literal
      // text {Hyphen} so it does not toggle the quote state below.
      Row = Row.Replace("\"\"", "{Hyphen}");                  
      // files auseinaderbröseln
      bool quotes = false;
      string sVal = "";
      for (int i = 0; i< Row.Length; i++)
      {
        switch(Row[i])
        {
          case '"' : quotes = !quotes; break;
          case ';' : if (quotes) sVal += ';'; else { Ret.Add(sVal); sVal = ""; } break;
          default  : sVal += Row[i].ToString(); break;
        }
      } // for i      
      // The text after the last separator is always added, so a line without ';' yields one field.
      Ret.Add(sVal);
      return Ret;      
    }

    /// <summary>
    /// Returns the index of the first entry equal to Header ignoring case, or -1 when there is
    /// none.
    /// </summary>
    public int GetHeaderPos(string Header, List<string> Headers)
    {
      for (int i=0; i < Headers.Count;i++) if(string.Compare(Headers[i], Header, true) == 0) return i;
      return -1;      
    }

    /// <summary>
    /// Returns "" for a null list or any out-of-range position, including the -1 used for columns
    /// missing from the header.
    /// </summary>
    public string GetValueFromLine(int Pos, List<string> Values)
    {
      if (Values == null) return "";
      if (Pos < 0 || Pos >= Values.Count) return "";
      return Values[Pos];
    }

    /// <summary>
    /// Produces "{TOKEN=value}" or "" when the value is blank; with a blank Token the result is
    /// "{value}" without '='.
    /// </summary>
    public string GetOptionFromLine(string Token, int Pos, List<string> Values)
    {
      string val = GetValueFromLine( Pos, Values);       
      return string.IsNullOrWhiteSpace(val) ? "" : "{" + Token + (string.IsNullOrWhiteSpace(Token) ? "" : "=") + val + "}";      
    }
        
    /// <summary>
    /// Disposes the designer container along with the form when called with disposing true.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Vom Windows Form-Designer generierter Code
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChkListMgmt));
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.CFILENAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CQANZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCREATEDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCREATOR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CMODIFYDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CEDITOR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCOMMENT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelDataDir = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbImport = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHtml = new System.Windows.Forms.ToolStripButton();
            this.tsbCLA = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.linkLabelDataDir = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(457, 305);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CFILENAME,
            this.CQANZ,
            this.CCREATEDATE,
            this.CCREATOR,
            this.CMODIFYDATE,
            this.CEDITOR,
            this.CCOMMENT});
            this.dataGridView1.Location = new System.Drawing.Point(0, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(544, 232);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // CFILENAME
            // 
            this.CFILENAME.HeaderText = "Dateiname";
            this.CFILENAME.Name = "CFILENAME";
            this.CFILENAME.ReadOnly = true;
            this.CFILENAME.Width = 83;
            // 
            // CQANZ
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.CQANZ.DefaultCellStyle = dataGridViewCellStyle2;
            this.CQANZ.HeaderText = "Fragen";
            this.CQANZ.Name = "CQANZ";
            this.CQANZ.ReadOnly = true;
            this.CQANZ.Width = 65;
            // 
            // CCREATEDATE
            // 
            this.CCREATEDATE.HeaderText = "Erstellungsdatum";
            this.CCREATEDATE.Name = "CCREATEDATE";
            this.CCREATEDATE.ReadOnly = true;
            this.CCREATEDATE.Width = 112;
            // 
            // CCREATOR
            // 
            this.CCREATOR.HeaderText = "Ersteller";
            this.CCREATOR.Name = "CCREATOR";
            this.CCREATOR.ReadOnly = true;
            this.CCREATOR.Width = 69;
            // 
            // CMODIFYDATE
            // 
            this.CMODIFYDATE.HeaderText = "zuletzt geändert";
            this.CMODIFYDATE.Name = "CMODIFYDATE";
            this.CMODIFYDATE.ReadOnly = true;
            this.CMODIFYDATE.Width = 98;
            // 
            // CEDITOR
            // 
            this.CEDITOR.HeaderText = "zuletzt geändert von";
            this.CEDITOR.Name = "CEDITOR";
            this.CEDITOR.ReadOnly = true;
            this.CEDITOR.Width = 101;
            // 
            // CCOMMENT
            // 
            this.CCOMMENT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CCOMMENT.HeaderText = "Kommentar";
            this.CCOMMENT.MinimumWidth = 100;
            this.CCOMMENT.Name = "CCOMMENT";
            this.CCOMMENT.ReadOnly = true;
            // 
            // labelDataDir
            // 
            this.labelDataDir.AutoSize = true;
            this.labelDataDir.Location = new System.Drawing.Point(12, 9);
            this.labelDataDir.Name = "labelDataDir";
            this.labelDataDir.Size = new System.Drawing.Size(117, 13);
            this.labelDataDir.TabIndex = 5;
            this.labelDataDir.Text = "Verfügbare Checklisten";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Location = new System.Drawing.Point(1, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 260);
            this.panel1.TabIndex = 6;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbEdit,
            this.tsbDel,
            this.toolStripSeparator1,
            this.tsbImport,
            this.tsbExport,
            this.tsbHelp,
            this.toolStripSeparator2,
            this.tsbHtml,
            this.tsbCLA});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(544, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdd.Image")));
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(49, 22);
            this.tsbAdd.Text = "Neu";
            this.tsbAdd.ToolTipText = "Neue Checkliste anlegen (ggf. auf Basis einer bestehenden Checkliste)";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbEdit.Image")));
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(73, 22);
            this.tsbEdit.Text = "Editieren";
            this.tsbEdit.ToolTipText = "Checkliste editieren";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsbDel
            // 
            this.tsbDel.Image = ((System.Drawing.Image)(resources.GetObject("tsbDel.Image")));
            this.tsbDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDel.Name = "tsbDel";
            this.tsbDel.Size = new System.Drawing.Size(71, 22);
            this.tsbDel.Text = "Löschen";
            this.tsbDel.ToolTipText = "Checkliste löschen";
            this.tsbDel.Click += new System.EventHandler(this.tsbDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbImport
            // 
            this.tsbImport.Image = ((System.Drawing.Image)(resources.GetObject("tsbImport.Image")));
            this.tsbImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Size = new System.Drawing.Size(63, 22);
            this.tsbImport.Text = "Import";
            this.tsbImport.ToolTipText = "Checkliste(n) importieren";
            this.tsbImport.Click += new System.EventHandler(this.tsbImport_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbExport.Image")));
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(61, 22);
            this.tsbExport.Text = "Export";
            this.tsbExport.ToolTipText = "ausgewählte Checkliste(n) exportieren";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(23, 22);
            this.tsbHelp.Text = "toolStripButton1";
            this.tsbHelp.ToolTipText = "Hilfe abrufen";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbHtml
            // 
            this.tsbHtml.Image = ((System.Drawing.Image)(resources.GetObject("tsbHtml.Image")));
            this.tsbHtml.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHtml.Name = "tsbHtml";
            this.tsbHtml.Size = new System.Drawing.Size(91, 22);
            this.tsbHtml.Text = "html-Export";
            this.tsbHtml.ToolTipText = "Checkliste als html-Datei exportieren";
            this.tsbHtml.Click += new System.EventHandler(this.tsbHtml_Click);
            // 
            // tsbCLA
            // 
            this.tsbCLA.Image = ((System.Drawing.Image)(resources.GetObject("tsbCLA.Image")));
            this.tsbCLA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCLA.Name = "tsbCLA";
            this.tsbCLA.Size = new System.Drawing.Size(106, 20);
            this.tsbCLA.Text = "Zusatzattribute";
            this.tsbCLA.ToolTipText = "(optionale) Zusatzattribute editieren";
            this.tsbCLA.Click += new System.EventHandler(this.tsbCLA_Click);
            // 
            // linkLabelDataDir
            // 
            this.linkLabelDataDir.AutoSize = true;
            this.linkLabelDataDir.Location = new System.Drawing.Point(135, 9);
            this.linkLabelDataDir.Name = "linkLabelDataDir";
            this.linkLabelDataDir.Size = new System.Drawing.Size(121, 13);
            this.linkLabelDataDir.TabIndex = 7;
            this.linkLabelDataDir.TabStop = true;
            this.linkLabelDataDir.Text = "(Checklistenverzeichnis)";
            this.toolTip1.SetToolTip(this.linkLabelDataDir, "Checklistenverzeichnis (Klicken, um das Verzeichnis im Explorer zu öffnen)");
            this.linkLabelDataDir.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDataDir_LinkClicked);
            // 
            // ChkListMgmt
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 342);
            this.Controls.Add(this.linkLabelDataDir);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelDataDir);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ChkListMgmt";
            this.Text = "Checklistenverwaltung";
            this.Load += new System.EventHandler(this.ChkListMgmt_Load);
            this.Shown += new System.EventHandler(this.ChkListMgmt_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChkListMgmt_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

  }
}
