/*
 * Runs a dialog that turns the rows of a source grid (RepDGV) into a one- or multi-level report,
 * lets the user choose and order the columns that go into it, and saves or deletes named report
 * definitions in AppCfg.TRepList. RepDGV and RepTitel must be set before the form is shown,
 * because the Shown handler calls Init, which fills the combo lists, computes RepHash from the
 * source column names and loads the defaults through DisplayTRep(0). Each row of dataGridView1
 * describes one level of the report. ApplyStandardValues fills empty cells, and DisplayPreview
 * draws a text mock-up whenever cells, indent or titles change. GetValues copies everything into a
 * ReportData object and exports it to the chosen target. Saved definitions are matched by name
 * together with RepHash, so only definitions made for the same set of source column names are
 * offered.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.AppConfig;
using static PRILARIX.RK.Data.rkData;
using static PRILARIX.RK.Data.WinData;
using PRILARIX.RK.Verwaltung;

namespace PRILARIX.RK
{
	public partial class RepEdit : Form
	{
		/// <summary>
		/// Source grid the report is built from: its column names feed RepHash, its headers fill
		/// the sort-column list, and its Tag holds the number of the column set used by the
		/// selection grids (0 means none).
		/// </summary>
		public DataGridView RepDGV;
		/// <summary>
		/// Default title, used in the title box and for the unsaved definition that DisplayTRep(0)
		/// loads.
		/// </summary>
		public string RepTitel;
		public string RepSubTitel;
		/// <summary>
		/// Hex text identifying the source column names; a saved definition shows up in the list
		/// only when its Hash equals this value.
		/// </summary>
		public string RepHash;
		/// <summary>
		/// Sort-column entry used as the default for new level rows, e.g. "3 - Ort" when the source
		/// grid is sorted by its third column.
		/// </summary>
		private string SortColStd;
    /// <summary>
    /// 0 shows the column-selection panel and 1 the structure panel; DisplayPanel hides both for
    /// any other value.
    /// </summary>
    public int SelPanel;

    /// <summary>
    /// Public so it can be read after the dialog has closed; only the switch button sets it.
    /// </summary>
    public bool SwitchTool = false;
    /// <summary>
    /// Gate for DisplayPreview. ApplyStandardValues clears it while it writes defaults, so the
    /// CellValueChanged events raised by those writes do not rebuild the preview from half-filled
    /// rows. It also stops DisplayPreview, which itself calls ApplyStandardValues, from re-entering
    /// itself.
    /// </summary>
    private bool CalcPreview = false;

    /// <summary>
    ///  Konstruktor
    /// </summary>
		public RepEdit() {
      InitializeComponent();
		}

    /// <summary>
    ///  OK-Button wurde gedrückt
    ///  - Eingabewerte auslesen und ansehen
    ///  - Dialog schließen
    /// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
      // The last row of the level grid is its new-row placeholder, so more than one row means at
      // least one level is defined. Only then is the report built and exported, exactly as with
      // the create button, before the dialog closes.
      DataGridView DGV = dataGridView1;
      if (DGV.Rows.Count > 1) GetValues();
      DisplayPreview();
			Close();
		}

    /// <summary>
    /// Cancel-Button oder ESC-Taste wurde gedrückt
    /// - Dialog schließen
    /// </summary>
		private void buttonAbbruch_Click(object sender, EventArgs e)
		{
			Close();
		}
		
    /// <summary>
    /// Eingabedialog wurde geöffnet
    /// - Fenstergröße setzen
    /// - Initialisierung durchführen
    /// 
    /// </summary>
		private void RepEdit_Shown(object sender, EventArgs e)
		{
      MDIData.SetWinSize(this,850, 650);
			// Init runs here rather than in the constructor, so RepDGV and RepTitel, which are set
			// after construction, are already available.
			Init();
      // The column grids and their buttons are laid out for the set size, as after a resize by the user.
      RepEdit_ResizeEnd(this, e);
      AppCfg.LastGRepTool = 1;
       
      AppCfg.ShowTutorial("TRep", "Reports erstellen", true);

		}

    /// <summary>
    /// Initialsierung der Eingabewerte
    /// - vorbelegte Werte in die Combobox füllen
    /// - Vorbelegung aus letztem Spaltenausgabeformat
    /// - Vorbelegung der Eingabefelder
    /// - Hash-Wert des Reports bilden
    /// - zugehörige Reportdefinition anzeigen
    /// - Vorbelegungen für diverse DGV-Spalten aus aktuellem Report ableiten
    /// </summary>
    public void Init()
		{
      // Only users holding the STDGREP permission may mark a definition as standard report.
      checkBoxStdRep.Enabled = AppCfg.CheckPerm("STDGREP"); 

			dataGridViewL.Columns["LDT"].Visible = dataGridViewR.Columns["RDT"].Visible = checkBoxDisplayTypes.Checked;

      comboBoxOut.Items.Clear();
      // Output entries get a one-based number prefix, e.g. "2 - …" for the second export target;
      // GetValues later reads that first character back as the target number.
      for (int i = 0; i < Context.RunContext.ExpTargetList.Length; i++) comboBoxOut.Items.Add((i + 1).ToString() + " - " + Context.RunContext.ExpTargetList[i]);
      // LastExportTarget is one-based, so target 2 selects index 1. A value of 0 or beyond the
      // list leaves nothing selected, and SetButtonStates, run at the end of DisplayTRep, then
      // keeps the create button disabled.
      if (AppCfg.LastExportTarget > 0 && AppCfg.LastExportTarget <= comboBoxOut.Items.Count) comboBoxOut.SelectedIndex = AppCfg.LastExportTarget -1;       
      
      int HashValue = 0;
      // Summing the hash codes makes RepHash independent of column order: the same column names in
      // any order give the same value, e.g. hashes 0x10 and 0x20 give "30".
      for(int i=0;i<RepDGV.Columns.Count; i++) HashValue +=  Context.RunContext.GetHashCode32(RepDGV.Columns[i].Name); 
      RepHash = HashValue.ToString("X");
			// The report list filters by RepHash, so it is built only after the hash has been
			// computed.
			DisplayTRepList();  
			
      textBoxTitle.Text = RepTitel;
      textBoxSubTitle.Text = RepTitel;

      // Both panels fill panelBase, and DisplayPanel then shows only one of them.
      panelSelCol.Dock = DockStyle.Fill;
      panelStruktur.Dock = DockStyle.Fill;
      DisplayPanel();

      DataGridView DGV = dataGridView1;
      DataGridViewComboBoxColumn DGVC = (DataGridViewComboBoxColumn)DGV.Columns["CSCOL"];
      DGVC.Items.Clear();
      // The default sort column is the first source column, unless the loop below finds the column
      // the source grid is sorted by.
      SortColStd = "1 - " + RepDGV.Columns[0].HeaderText;
      for (int i = 0; i < RepDGV.Columns.Count; i++)
      {
        // Entries are numbered from 1, and the code parses the first two characters of an entry
        // back into a column index. For example, "12 - Betrag" gives 12 and so column 11, and "3 -
        // Ort" gives "3 ", which is trimmed to 3.
        DGVC.Items.Add((i+1).ToString() + " - " + RepDGV.Columns[i].HeaderText);
        if (RepDGV.SortedColumn != null && RepDGV.SortedColumn.Index == i) SortColStd = (i + 1).ToString() + " - " + RepDGV.Columns[i].HeaderText;
      }

      DGVC = (DataGridViewComboBoxColumn)DGV.Columns["CDTYPE"];
      DGVC.Items.Clear(); 
      // The leading letter is the code that GetValues passes to rkData.GetColDType, so each text
      // must keep that letter as its first character.
      DGVC.Items.Add("T - Text");
      DGVC.Items.Add("S - Schlüssel");
      DGVC.Items.Add("N - Numerisch");
      DGVC.Items.Add("F - Fließkomma");
      DGVC.Items.Add("W - Währung");
      DGVC.Items.Add("D - Datum");

      DGVC = (DataGridViewComboBoxColumn)DGV.Columns["CSDIR"];
      DGVC.Items.Clear();
      // The leading digit is the sort direction; GetValues maps 2 to -1 and keeps 0 and 1 as they
      // are.
      DGVC.Items.Add("0 - unsortiert");	
      DGVC.Items.Add("1 - aufsteigend");	
      DGVC.Items.Add("2 - absteigend");	
      
      DGVC = (DataGridViewComboBoxColumn)DGV.Columns["CZ"];
      DGVC.Items.Clear();
      // The leading digit selects where a group's summary block appears: 0 nowhere, 1 above the
      // group, 2 below it.
      DGVC.Items.Add("0 - keine");	
      DGVC.Items.Add("1 - oben");	
      DGVC.Items.Add("2 - unten");	

      DGVC = (DataGridViewComboBoxColumn)DGV.Columns["CCALC"];
      DGVC.Items.Clear();
      // The leading digit is both the kind of row calculation and the index into the preview
      // labels: 1 sums, 2 averages, 3 both.
      DGVC.Items.Add("0 - keine");	
      DGVC.Items.Add("1 - Summe");	
      DGVC.Items.Add("2 - Durchschnitt");	
      DGVC.Items.Add("3 - beides");	

      // Loads the unsaved default definition: title from RepTitel, every set column on the left,
      // and one level row with default values.
      DisplayTRep(0);
		}

    /// <summary>
    ///  Bereiche anzeigen oder ausblenden
    /// </summary>
    public void DisplayPanel()
    {
      tsbSelCol.Checked = SelPanel == 0;
      tsbStruktur.Checked = SelPanel == 1;
     
      panelSelCol.Visible = SelPanel == 0;
      panelStruktur.Visible = SelPanel == 1;

      // The type checkbox only affects the selection grids, so it is hidden while the structure
      // panel is shown.
      checkBoxDisplayTypes.Visible = (SelPanel == 0);

    }

    /// <summary>
    /// Pulldownliste der definierten Reports neue aufbauen
    /// </summary>
    public void DisplayTRepList()
    {
     // display list of available reports
      comboBox1.Items.Clear();
      // TRepList is one-based up to TRepAnz. Index 0 is never listed, which lets GetTRepByname use
      // 0 as "not found".
      for (int i = 1; i <= AppCfg.TRepAnz; i++)		
      {
        // Only definitions saved for the same column names (equal hash) are offered.
        if (AppCfg.TRepList[i].Hash == RepHash)
          comboBox1.Items.Add(AppCfg.TRepList[i].Name);
      }
   }

    /// <summary>
    /// - Vorbelegungen für den zu bearbeitenden Report festlegen
    /// - Default-Werte in den DGV setzen, wenn Eingaben noch nicht belegt sind.
    /// </summary>
    public void ApplyStandardValues()
    {
      CalcPreview = false;
      DataGridView DGV = dataGridView1;
      for (int i = 0; i < DGV.Rows.Count; i++)
      {
        // The new-row placeholder gets no values, which keeps it out of the level count.
        if (DGV.Rows[i].IsNewRow) continue;

        // The level number follows the row position and is rewritten on every call, so it stays
        // correct after rows are removed.
        DGV.Rows[i].Cells["CNR"].Value = i + 1;

        // The null checks keep what the user chose; only empty cells receive defaults.
        if (DGV.Rows[i].Cells["CSCOL"].Value == null )  DGV.Rows[i].Cells["CSCOL"].Value = SortColStd; 

        // The default data type follows the chosen sort column. The number before " - " becomes a
        // zero-based source column, e.g. "2 - Datum" gives column 1, and that column's cell type
        // decides the entry.
        if (DGV.Rows[i].Cells["CDTYPE"].Value == null) DGV.Rows[i].Cells["CDTYPE"].Value = 
          GetColDataType(Context.RunContext.String2Int(DGV.Rows[i].Cells["CSCOL"].Value.ToString().Substring(0, 2).Trim()) - 1);

        if (DGV.Rows[i].Cells["CSDIR"].Value == null)
        {
          // The sort direction defaults to the current sort order of the source grid.
          switch (RepDGV.SortOrder)
          {
            case SortOrder.Ascending:
              DGV.Rows[i].Cells["CSDIR"].Value = "1 - aufsteigend";
              break;
            case SortOrder.Descending:
              DGV.Rows[i].Cells["CSDIR"].Value = "2 - absteigend";
              break;
            default:
              DGV.Rows[i].Cells["CSDIR"].Value = "0 - unsortiert";
              break;
          }
        }

        if (DGV.Rows[i].Cells["CSTEPS"].Value == null) DGV.Rows[i].Cells["CSTEPS"].Value = "";

        if (DGV.Rows[i].Cells["CZ"].Value == null) DGV.Rows[i].Cells["CZ"].Value = "0 - keine";

        if (DGV.Rows[i].Cells["CCALC"].Value == null) DGV.Rows[i].Cells["CCALC"].Value = "0 - keine";

      }
      CalcPreview = true;
    }


    /// <summary>
    /// Datantyp der Datenspalte ermitteln
    /// </summary>
    /// <param name="ColNr">zu testende Spalte</param>
    /// <returns>Datentyp</returns>
    public string GetColDataType(int ColNr)
    {
      // A column number outside the source grid, e.g. -1 when the parsed entry number is 0, gives
      // an empty type.
      if (ColNr < 0 || ColNr >= RepDGV.Columns.Count) return "";

      // The type is taken from the first row's cell, so when the source grid has no rows every
      // column counts as text.
      if (RepDGV.Rows.Count > 0)
      {
        if (RepDGV.Rows[0].Cells[ColNr].ValueType == typeof(Int32)) return "N - Numerisch";

        if (RepDGV.Rows[0].Cells[ColNr].ValueType == typeof(Int32)) return "N - Numerisch";

        // Decimal columns formatted with "C" count as currency; other decimals count as floating
        // point.
        if (RepDGV.Rows[0].Cells[ColNr].ValueType == typeof(decimal)) {
          if (RepDGV.Columns[ColNr].DefaultCellStyle.Format == "C") return "W - Währung";
          return "F - Fließkomma";
        }

        if (RepDGV.Rows[0].Cells[ColNr].ValueType == typeof(DateTime)) return "D - Datum";
      }
      return "T - Text";
    }

    /// <summary>
    /// Holt die Parameter-Werte aus Dialog in ReportData-Objekt
    /// Erstellt und zeigt den Report
    /// </summary>
    /// <returns>Reportdaten</returns>
    private ReportData GetValues ()
		{
      DataGridView DGV = dataGridView1;
      // Empty cells are filled first, so every level row has values for the reads below.
      ApplyStandardValues();
      // Rows.Count includes the new-row placeholder, so subtracting one gives the number of level
      // rows.
      int GrpLevels = DGV.Rows.Count - 1;
      ReportData RData = new ReportData(GrpLevels);

      // Raw configuration: row 0 holds the column headers and rows 1..n hold the cell texts of the
      // level rows, e.g. two levels give a 3 x 7 array.
      RData.RepRawCfg = new string[DGV.Rows.Count, DGV.Columns.Count];
      for (int j = 0; j < DGV.Columns.Count; j++)
        RData.RepRawCfg[0, j] = DGV.Columns[j].HeaderText;                          // Spaltenkopf
      for (int i = 0; i < DGV.Rows.Count - 1; i++)
      {
        for (int j = 0; j < DGV.Columns.Count; j++)
          RData.RepRawCfg[i + 1, j] = DGV.Rows[i].Cells[j].Value == null ? "" : DGV.Rows[i].Cells[j].Value.ToString();
      }

      // Exactly one of the three radio buttons is checked, so exactly one of these assignments
      // takes effect.
      if (radioButtonI1.Checked) RData.IndentPrefix = "";
      if (radioButtonI2.Checked) RData.IndentPrefix = "\t";
      if (radioButtonI3.Checked) RData.IndentPrefix = textBoxI.Text;

			// The source grid's Tag holds the column-set number; 0 means no set, and SelCols then
			// stays empty.
			int SelTrNr = Context.RunContext.String2Int(RepDGV.Tag.ToString());
			string SelCols = "";
			if (SelTrNr > 0)
			{
        // The right grid holds the chosen columns in their displayed order. Each row's RNR (the
        // column tag) is looked up in the set to get the column name, e.g. tags 3 and 5 give
        // "|Name|Ort"; the leading bar is cut off below.
        for (int i = 0; i < dataGridViewR.Rows.Count; i++)
        {
          string t1 = dataGridViewR.Rows[i].Cells["RNR"].Value.ToString();

          for (int j = 0; j < AppCfg.ColSetList[SelTrNr].ColAnz; j++)
            if (t1 == AppCfg.ColSetList[SelTrNr].ColList[j].Tag.ToString())
              SelCols += "|" + AppCfg.ColSetList[SelTrNr].ColList[j].Name;
        }
			}
			if (SelCols != "") SelCols = SelCols.Substring(1);

      // The second argument limits the data to the marked rows of the source grid when "nur
      // markierte Zeilen" is checked.
      RData.ReportGetData(RepDGV, radioButtonU2.Checked, SelCols);
      // The subtitle goes on its own line only when it is set and differs from the title.
      RData.RootNode.Title = textBoxTitle.Text + ((textBoxSubTitle.Text == "" || textBoxSubTitle.Text == textBoxTitle.Text) ? "" : "\r\n" + textBoxSubTitle.Text);

      // The last level row describes the detail rows, so one less is passed as the number of group
      // levels. With a single row there is no grouping, and the plain table path below is taken.
      RData.GrpLevels = GrpLevels - 1;
			for (int i = 0; i < GrpLevels; i++)
			{
        // Zero-based source column of this level, parsed the same way as in ApplyStandardValues.
        RData.GrpColNr[i] = Context.RunContext.String2Int(DGV.Rows[i].Cells["CSCOL"].Value.ToString().Substring(0, 2).Trim()) - 1;

        // First letter of the type entry, e.g. "W" from "W - Währung".
        string  t1 = DGV.Rows[i].Cells["CDTYPE"].Value.ToString().Substring(0, 1);
        RData.GrpColDType[i] = rkData.GetColDType(t1);

				int i1 = Context.RunContext.String2Int(DGV.Rows[i].Cells["CSDIR"].Value.ToString().Substring(0, 1));
        // "2 - absteigend" becomes -1, while 0 (unsorted) and 1 (ascending) pass through
        // unchanged.
        RData.GrpSortDir[i] = (i1 == 2) ? -1 : i1;

        // Steps are typed separated by semicolons and handed on separated by bars, e.g. "10;20;50"
        // becomes "10|20|50".
        RData.GrpCats[i] = DGV.Rows[i].Cells["CSTEPS"].Value == null ? "" : DGV.Rows[i].Cells["CSTEPS"].Value.ToString().Replace(";", "|");
        
        RData.GrpSumTable[i] = Context.RunContext.String2Int(DGV.Rows[i].Cells["CZ"].Value.ToString().Substring(0, 1));

        RData.GrpSumRows[i] = Context.RunContext.String2Int(DGV.Rows[i].Cells["CCALC"].Value.ToString().Substring(0, 1));
			}

			if (RData.GrpLevels > 0)
        RData.ReportCalcNodes(RData.RootNode);
			else
        RData.ReportGetTable(RData.RootNode);

			// The target number is the first character of the output entry, e.g. 3 for "3 - als
			// HTML-Datei". No selection gives 0, which falls into the default branch.
			int ExpTarget = comboBoxOut.Text == "" ? 0 : Context.RunContext.String2Int(comboBoxOut.Text.Substring(0, 1));
			string StdDir = AppCfg.GetSingleEntry("UserSettings", "StdRepDir", true, true, true, Application.StartupPath);
			Context.RunContext.EnsureDirExists(StdDir, false);
      switch (ExpTarget)
      {
        case 1: // Clipboard
          // Called with null for the clipboard target.
          RData.ReportRawExport(null);
          MessageBox.Show("Report erstellt in der Zwischenablage");
          break;
				case 2: // csv
					SaveFileDialog dlg2 = new SaveFileDialog();
					dlg2.AddExtension = true;
					dlg2.CheckPathExists = true;
					dlg2.DefaultExt = "csv";
					dlg2.FileName = "Export.csv";
					dlg2.InitialDirectory = StdDir;
					dlg2.Title = "Report speichern";
					DialogResult rc2 = dlg2.ShowDialog();
					if (rc2 == System.Windows.Forms.DialogResult.OK)
					{
            // ReportRawExport reports success as a bool, and the user is told either way.
            bool saved = RData.ReportRawExport(dlg2.FileName);
						if(saved)
              MessageBox.Show("Report gespeichert unter '" + dlg2.FileName + "'");
						else
              MessageBox.Show("Fehler beim Speichern des Reports unter '" + dlg2.FileName + "'", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					break;
				case 3: // Html
					SaveFileDialog dlg3 = new SaveFileDialog();
					dlg3.AddExtension = true;
					dlg3.CheckPathExists = true;
					dlg3.DefaultExt = "htm";
					dlg3.FileName = "Report.htm";
					dlg3.InitialDirectory = StdDir;
					dlg3.Title = "Report speichern";
					DialogResult rc3 = dlg3.ShowDialog();
					if (rc3 == System.Windows.Forms.DialogResult.OK)
					{
            // A result of 1 means the file was written and -1 means failure; any other value shows
            // no message.
            int rc4 = RData.ReportHtmlExport(dlg3.FileName);
						switch (rc4)
						{
							case 1:
								DialogResult dr = MessageBox.Show("Report gespeichert unter '" + dlg3.FileName + "' - Reportvorschau öffnen?", "HTML-Report erzeugt", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (dr == System.Windows.Forms.DialogResult.Yes)
								{
									// On request, the written file is opened in the report manager
									// as its only entry.
									ERepManager frm = new ERepManager();
									frm.RepFilePath = new string[1] { dlg3.FileName };
									frm.ShowDialog(this);
								}
								break;
							case -1:
								MessageBox.Show("Fehler beim Speichern des Reports unter '" + dlg3.FileName + "'", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
								break;
						}
					}

					break;
				case 4: // Excel
					// -1 means the application could not be opened; other results show no message.
					int rc5 = RData.ReportAppExport("Excel");
					if(rc5 == -1) MessageBox.Show("Microsoft Excel konnte nicht geöffnet werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case 5: // Calc
					int rc6 = RData.ReportAppExport("Calc"); ;
					if(rc6 == -1) MessageBox.Show("Open Office Calc konnte nicht geöffnet werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				default:
					MessageBox.Show("Exportoption (noch) nicht implementiert", "Export", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					break;
      }
			
      return RData;
		}

    /// <summary>
    /// DGV zum ersten Mal befüllen - danach mit Standardwerten belegen
    /// Vorschau anzeigen
    /// </summary>
		private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
      // A row committed in the grid gets its defaults at once, and the preview follows.
      ApplyStandardValues();
      DisplayPreview();
		}
    
    /// <summary>
    /// Inhalt Vorschaufenster für den Report erstellen/aktualisieren
    /// </summary>
    public void DisplayPreview()
    {
      // Returns while defaults are being written, which also stops the ApplyStandardValues call
      // below from looping back here.
      if (!CalcPreview) return;
      // Under Mono the row taken over from the new-row placeholder raises no RowsAdded: its
      // defaults are set here and before the values are read.
      ApplyStandardValues();

      DataGridView DGV = dataGridView1;
      // Again the count without the placeholder; the last level row is drawn as detail lines.
      int GrpLevels = DGV.Rows.Count - 1;

      // Setzt die Tabulatorstops
      richTextBox1.SelectionTabs = new int[] { 15, 30, 45, 60, 75, 90 };

      // erzeuge Vorschau für die Gruppierungsstufen
      string RepText = "";

      // With the "keiner" indent option the prefix stays empty.
      string IndentStr = "";
      if (radioButtonI2.Checked) IndentStr = "\t";
      if (radioButtonI3.Checked) IndentStr = textBoxI.Text;

      // The text is built from the innermost level outward, and each group level wraps the text of
      // the level below twice. With two rows (grouping by Ort, then detail), i=1 gives three "xxx"
      // lines with a double prefix. Then i=0 gives "Ort 1", those lines, "Ort 2" and the same
      // lines again.
      for (int i = GrpLevels - 1; i >= 0; i--)
      {
        int ColNr = Context.RunContext.String2Int(DGV.Rows[i].Cells["CSCOL"].Value.ToString().Substring(0, 2).Trim()) - 1;

        string Prefix = "";
        // Level i is indented i+1 times, e.g. level 0 once and level 2 three times.
        for (int j = 0; j <= i; j++) Prefix += IndentStr;

				int SumRows = Context.RunContext.String2Int(DGV.Rows[i].Cells["CCALC"].Value.ToString().Substring(0, 1));         // Summenbildung 
				int SumTable = Context.RunContext.String2Int(DGV.Rows[i].Cells["CZ"].Value.ToString().Substring(0, 1));           // Summenzeile
				// Indexed by SumRows, so values 0..3 pick no label, sums, averages or both.
				string[] labels = new string[] { "", "Summen", "Durchschnittswerte", "Summen/Durchschnittswerte" };
	
        if (i == GrpLevels - 1)        // Vorschau Datenzeile
        {
          RepText = Prefix + " xxx xxx xxx xxx xxx xxx xxx xxx \r\n";
          RepText += Prefix + " xxx xxx xxx xxx xxx xxx xxx xxx \r\n";
          RepText += Prefix + " xxx xxx xxx xxx xxx xxx xxx xxx \r\n";
          // The "=" line stands for a calculated row and appears only when the detail level
          // calculates something.
          if(SumRows > 0) RepText += Prefix + "=xxx xxx xxx xxx xxx xxx xxx xxx \r\n";
        }
        else         // Vorschau Gruppenzeile
				{
					string SumStr = Prefix + labels[SumRows] + "\r\n";
					SumStr += Prefix + RepDGV.Columns[ColNr].HeaderText + " 1: xxx xxx xxx xxx \r\n";
					SumStr += Prefix + RepDGV.Columns[ColNr].HeaderText + " 2: xxx xxx xxx xxx \r\n";
          // Without a calculation the group has no summary block, whatever CZ says.
          if (SumRows == 0) SumStr = "";

					switch (SumTable)
					{
						case 1: // Zusammenfassung oben
							RepText = Prefix + RepDGV.Columns[ColNr].HeaderText + " 1\r\n" + RepText +
												Prefix + RepDGV.Columns[ColNr].HeaderText + " 2\r\n" + RepText;
							// With "oben" the summary comes before both groups; with "unten" it
							// comes after them.
							RepText = SumStr + RepText;
							break;
						case 2: // Zusammenfassung unten
							RepText = Prefix + RepDGV.Columns[ColNr].HeaderText + " 1\r\n" + RepText +
												Prefix + RepDGV.Columns[ColNr].HeaderText + " 2\r\n" + RepText;
							RepText += SumStr;
							break;
						default: // keine Zusammenfassung
							RepText = Prefix + RepDGV.Columns[ColNr].HeaderText + " 1\r\n" + RepText +
												Prefix + RepDGV.Columns[ColNr].HeaderText + " 2\r\n" + RepText;
							break;
					}
	       }
      }

			// Title and subtitle head the preview, combined as in GetValues.
			RepText = textBoxTitle.Text + ((textBoxSubTitle.Text == "" || textBoxSubTitle.Text == textBoxTitle.Text) ? "" : "\r\n" + textBoxSubTitle.Text) + "\r\n\r\n" + RepText;
      richTextBox1.Text = RepText;
    }

    /// <summary>
    /// Zelleninhalt geändert
    /// - bei Änderung des Wertes einer Spalte muss eine andere Zelle angepaßt werden
    /// </summary>
		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Column 1 is CSCOL. A changed sort column resets the row's data type to match the new
			// source column, and writing CDTYPE raises this handler again for column 2, where it
			// only refreshes the preview.
			if (e.ColumnIndex == 1 && e.RowIndex >= 0 && !dataGridView1.Rows[e.RowIndex].IsNewRow)
			{
        DataGridView DGV = dataGridView1;
				DGV.Rows[e.RowIndex].Cells["CDTYPE"].Value = GetColDataType(Context.RunContext.String2Int(DGV.Rows[e.RowIndex].Cells["CSCOL"].Value.ToString().Substring(0, 2).Trim()) - 1);

			}
      DisplayPreview();
    }

    /// <summary>
    /// der Einzugsoption hat sich geändert - Vorschau auffrischen
    /// </summary>
		private void radioButtonI_CheckedChanged(object sender, EventArgs e)
		{
			DisplayPreview();
    }

    /// <summary>
    /// aus dem DGV wurden Zeilen entfernt - Zeilennummern anpassen
    /// - Vorschau auffrischen
    /// </summary>
		private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
      DataGridView DGV = dataGridView1;
			// Level numbers are recomputed from row positions so they stay 1..n without gaps, e.g.
			// removing level 2 of 3 turns level 3 into 2.
			for (int i = 0; i < DGV.Rows.Count; i++)
				if (!DGV.Rows[i].IsNewRow) DGV.Rows[i].Cells["CNR"].Value = i + 1;

      DisplayPreview();
    }

    /// <summary>
    /// Erstell-Button gedrückt
    /// - Eingaben holen
    /// - Vorschau erstellen
    /// </summary>
		private void buttonGen_Click(object sender, EventArgs e)
		{
			DataGridView DGV = dataGridView1;
			// Same build and export as the OK button, but the dialog stays open.
			if (DGV.Rows.Count > 1) GetValues();
			DisplayPreview();
		}

    /// <summary>
    /// Speichern-Button gedrückt - Report in Reportliste hinzufügen
    /// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			// An existing definition with this name and hash is overwritten; otherwise a new entry
			// is appended at TRepAnz + 1.
			int SelTrNr = GetTRepByname(comboBox1.Text, RepHash);
			if (SelTrNr == 0)
			{
				SelTrNr = ++AppCfg.TRepAnz;
				AppCfg.TRepList[SelTrNr] = new TabellenReport(comboBox1.Text,RepHash);
			}
			AppCfg.TRepList[SelTrNr].Titel = textBoxTitle.Text;
			AppCfg.TRepList[SelTrNr].Standard = checkBoxStdRep.Checked;
			AppCfg.TRepList[SelTrNr].Global = checkBoxScope.Checked;
			// Same lookup as in GetValues: the tags in the right grid become column names in their
			// displayed order.
			int SelSetNr = Context.RunContext.String2Int(RepDGV.Tag.ToString());
			string SelCols = "";
			if (SelSetNr > 0)
			{
        for (int i = 0; i < dataGridViewR.Rows.Count; i++)
				{
          string t1 = dataGridViewR.Rows[i].Cells["RNR"].Value.ToString();

					for (int j = 0; j < AppCfg.ColSetList[SelSetNr].ColAnz; j++)
						if (t1 == AppCfg.ColSetList[SelSetNr].ColList[j].Tag.ToString())
							SelCols += "|" + AppCfg.ColSetList[SelSetNr].ColList[j].Name;

				}
			}

			AppCfg.TRepList[SelTrNr].SelCols =  SelCols == "" ? "" : SelCols.Substring(1);

      DataGridView DGV = dataGridView1;
			// Config has one row per level row (placeholder excluded) and one column per grid
			// column. Cells are stored as text, null as empty text, and DisplayTRep writes them
			// back by position.
			AppCfg.TRepList[SelTrNr].Config = new string[DGV.Rows.Count - 1, DGV.Columns.Count];
			for (int i = 0; i < DGV.Rows.Count - 1; i++)
			{
				for (int j = 0; j < DGV.Columns.Count; j++)
					AppCfg.TRepList[SelTrNr].Config[i, j] = DGV.Rows[i].Cells[j].Value == null ? "" : DGV.Rows[i].Cells[j].Value.ToString();
			}
			
			// Global definitions are written through WriteGlobalREP with their number, all others
			// through WriteREP; the list is then rebuilt so a new name appears.
			if(checkBoxScope.Checked) AppCfg.WriteGlobalREP(SelTrNr);
      else AppCfg.WriteREP();
			DisplayTRepList();
		}

    /// <summary>
    /// sucht den Report (mit Hash) in der Reportliste
    /// </summary>
    /// <param name="trName">Name des Reports</param>
    /// <param name="trHash">Hash des Reports</param>
    /// <returns>Reportnr in der Reportliste</returns>
    public int GetTRepByname(string trName, string trHash)
    {                                    
	    // Name and hash must both match. When none does, 0 is returned, which is free because the
	    // list starts at 1.
	    for (int i = 1; i <= AppCfg.TRepAnz; i++)
		    if (AppCfg.TRepList[i].Name == trName && AppCfg.TRepList[i].Hash == trHash)
			    return i;
	   return 0;
    }

    /// <summary>
    /// Löschen-Button gedrückt - Report aus der Reportliste entfernen
    /// </summary>
		private void buttonDel_Click(object sender, EventArgs e)
		{
			int SelTrNr = GetTRepByname(comboBox1.Text, RepHash);
			if (SelTrNr > 0)
			{
				// Only Yes deletes; No and Cancel leave the list unchanged.
				DialogResult dr = MessageBox.Show("Report '" + AppCfg.TRepList[SelTrNr].Name + "' löschen?", "Reportdefinition löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dr == System.Windows.Forms.DialogResult.Yes)
				{
          if (AppCfg.TRepList[SelTrNr].Global)
					{
            // A global definition also has its own file, "gtr_" plus the cleaned "Name_Hash" plus
            // ".rep", in Benutzerdaten under the work directory; that file is deleted before the
            // list entry.
            string fDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            string fName = rkDaten.PurgeFileName(AppCfg.TRepList[SelTrNr].Name + "_" + AppCfg.TRepList[SelTrNr].Hash);
						fName = Path.Combine(fDir, "gtr_"+fName  + ".rep");
            File.Delete(fName);
					}

					// Later entries move down by one to close the gap, e.g. deleting entry 2 of 4
					// moves 3 to 2 and 4 to 3, and the count then drops to 3.
					for (int i = SelTrNr; i < AppCfg.TRepAnz; i++)
            AppCfg.TRepList[i] = AppCfg.TRepList[i + 1];
          AppCfg.TRepAnz--;

          AppCfg.WriteREP();
					DisplayTRepList();
					// Clears the name and reloads the defaults, since the definition shown no
					// longer exists.
					comboBox1.Text = "";
					DisplayTRep(0);
				}
			}
		}

    private void RepEdit_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Aus der Combobox wurde ein anderer Report ausgewählt - Anzeige auffrischen
    /// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
      SetButtonStates();
      int SelTrNr = GetTRepByname(comboBox1.Text, RepHash);
      // Global definitions are reread through ReadGlobalREP before they are shown.
      if (AppCfg.TRepList[SelTrNr].Global)  AppCfg.ReadGlobalREP(SelTrNr);
			DisplayTRep(SelTrNr);
		}

    /// <summary>
    /// anzuzeigende Definition des Reports erstellen
    /// </summary>
    /// <param name="trNr"></param>
		public void DisplayTRep(int trNr)
		{
      
      textBoxTitle.Text = trNr == 0 ? RepTitel : AppCfg.TRepList[trNr].Titel;
			checkBoxStdRep.Checked = trNr == 0 ? false : AppCfg.TRepList[trNr].Standard;
      checkBoxScope.Checked = trNr == 0 ? false : AppCfg.TRepList[trNr].Global;
			// The selected names are wrapped in bars so IndexOf matches whole names only, e.g.
			// "|Name|Ort|" contains "|Ort|" but not "|Or|".
			string SelCols = trNr == 0 ? "" : "|" + AppCfg.TRepList[trNr].SelCols + "|";

      // check für die Analyse zu verwendenden Spaltenauswahl 
      int SelSetNr = Context.RunContext.String2Int(RepDGV.Tag.ToString());
			// Both selection grids are rebuilt from scratch on every call.
			dataGridViewL.Rows.Clear();
			dataGridViewR.Rows.Clear();
			
      // aus der Spaltenauswahl holen
			if (SelSetNr != 0)
			{
				// The left grid lists, in column-set order, every column not in the saved
				// selection; with trNr 0 that is every column.
				for (int i = 0; i < AppCfg.ColSetList[SelSetNr].ColAnz; i++)
					if (SelCols.IndexOf("|" + AppCfg.ColSetList[SelSetNr].ColList[i].Name + "|") == -1)
					{
            int Tag = Context.RunContext.String2Int(AppCfg.ColSetList[SelSetNr].ColList[i].Tag.ToString());
            string DType = GetTypeDisplayName(AppCfg.ColSetList[SelSetNr].ColList[i].ValueType, AppCfg.ColSetList[SelSetNr].ColList[i].DefaultCellStyle.Format);
						dataGridViewL.Rows.Add(1);
						dataGridViewL.Rows[dataGridViewL.Rows.Count - 1].Cells["LNR"].Value = Tag;
            dataGridViewL.Rows[dataGridViewL.Rows.Count - 1].Cells["LDT"].Value = DType;
						dataGridViewL.Rows[dataGridViewL.Rows.Count - 1].Cells["LNAME"].Value = AppCfg.ColSetList[SelSetNr].ColList[i].HeaderText;
					}

        // The right grid follows the saved selection order, not the set order, and names no longer
        // in the set are skipped.
        string[] t1 = SelCols.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < t1.Length; i++)
        {
          for (int j = 0; j < AppCfg.ColSetList[SelSetNr].ColAnz; j++)
            if (t1[i] == AppCfg.ColSetList[SelSetNr].ColList[j].Name)
            {
              int Tag = Context.RunContext.String2Int(AppCfg.ColSetList[SelSetNr].ColList[j].Tag.ToString());
              string DType = GetTypeDisplayName(AppCfg.ColSetList[SelSetNr].ColList[j].ValueType, AppCfg.ColSetList[SelSetNr].ColList[j].DefaultCellStyle.Format);
              dataGridViewR.Rows.Add(1);
              dataGridViewR.Rows[dataGridViewR.Rows.Count - 1].Cells["RNR"].Value = Tag;
              dataGridViewR.Rows[dataGridViewR.Rows.Count - 1].Cells["RDT"].Value = DType;
              dataGridViewR.Rows[dataGridViewR.Rows.Count - 1].Cells["RNAME"].Value = AppCfg.ColSetList[SelSetNr].ColList[j].HeaderText;
            }
        }
			}
			
			DataGridView dgReport = dataGridView1;
			// Clearing and then adding rows raises RowsAdded, which fills defaults through
			// ApplyStandardValues.
			dgReport.Rows.Clear();
      CalcPreview = true;

			if (trNr == 0)
			{
				dgReport.Rows.Add(1);
				ApplyStandardValues();
			}
			else
			{     
				// A definition saved without a structure gets one default level row, like a new
				// report.
				if (AppCfg.TRepList[trNr].Config == null)
				{
					dgReport.Rows.Add(1);
					ApplyStandardValues();
				}
				else
				{
          // Adding the saved number of rows raises RowsAdded, which fills defaults first. The loop
          // then overwrites every cell with the stored text, and each write refreshes the preview
          // through CellValueChanged.
          dgReport.Rows.Add(AppCfg.TRepList[trNr].Config.GetUpperBound(0) + 1);
          for (int i = 0; i <= AppCfg.TRepList[trNr].Config.GetUpperBound(0); i++)
					{
            for (int j = 0; j <= AppCfg.TRepList[trNr].Config.GetUpperBound(1); j++)
            {
              CalcPreview = true;
              dgReport.Rows[i].Cells[j].Value = AppCfg.TRepList[trNr].Config[i, j];
						}
					}
				}
			}
			// Button states depend on the name and checkboxes just set.
			SetButtonStates();
		}

    /// <summary>
    ///  interne Datentypbezeichnung in lesbaren Text umsetzen
    /// </summary>
    /// <param name="dType">Datentyp</param>
    /// <returns>Bezeichnung für die Anwender</returns>
    public string GetTypeDisplayName(Type dType)
    {
      // An empty format never equals "C", so decimal columns show as Fließkomma.
      return GetTypeDisplayName(dType,"");
    }

    /// <summary>
    ///  interne Datentypbezeichnung in lesbaren Text umsetzen
    /// </summary>
    /// <param name="dType">Datentyp</param>
    /// <param name="CellStyleFormat">DataGridViewCellStyle</param>
    /// <returns>Bezeichnung für die Anwender</returns>
    public string GetTypeDisplayName(Type dType, string CellStyleFormat)
    {
      // Display names for the selection grids. This looks at a column's declared ValueType, and
      // any type other than Int32, decimal and DateTime is shown as "Text".
      if (dType == typeof(Int32)) return "Zahl";
      if (dType == typeof(decimal)) return CellStyleFormat == "C"  ? "Währung" : "Fließkomma";
      if (dType == typeof(DateTime)) return "Datum";
      return "Text";
    }

    /// <summary>
    /// SelCol-Button gedrückt - Spaltenauswahl anzeigen
    /// </summary>
		private void tsbSelCol_Click(object sender, EventArgs e)
		{
      SelPanel = 0;
      DisplayPanel();
		}

    /// <summary>
    /// Struktur-Button gedrückt - Reportaufbau anzeigen
    /// </summary>
		private void tsbStruktur_Click(object sender, EventArgs e)
		{
      SelPanel = 1;
      DisplayPanel();
		}

    /// <summary>
    /// Hinzufügen-Button gedrückt - in den Bericht aufgenommenen Spalten verschieben
    /// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{

			// Nothing happens without a selection.
			if (dataGridViewL.SelectedRows.Count == 0) return;
			// One flag per row of the left grid, set for each selected row while its cells are
			// copied to the end of the right grid.
			bool[] rmRows = new bool[dataGridViewL.Rows.Count];
			for (int i = dataGridViewL.SelectedRows.Count - 1; i >= 0; i--)
			{
				rmRows[dataGridViewL.SelectedRows[i].Index] = true;				
				dataGridViewR.Rows.Add(1);
        for (int j = 0; j < dataGridViewL.Columns.Count; j++) dataGridViewR.Rows[dataGridViewR.Rows.Count - 1].Cells[j].Value = dataGridViewL.SelectedRows[i].Cells[j].Value;

		  }

      // Removal runs bottom-up, so removing one row never shifts the index of a marked row still
      // to be removed.
      for (int i = dataGridViewL.Rows.Count - 1; i >= 0; i--) if (rmRows[i]) dataGridViewL.Rows.RemoveAt(i);
		}

    /// <summary>
    ///  Entfernen-Button gedrückt - in den Bericht aufgenommenen Spalten entfernen
    /// </summary>
		private void buttonRem_Click(object sender, EventArgs e)
		{
			if (dataGridViewR.SelectedRows.Count == 0) return;
			bool[] rmRows = new bool[dataGridViewR.Rows.Count];
			for (int i = 0; i < dataGridViewR.SelectedRows.Count; i++)
			{
				rmRows[dataGridViewR.SelectedRows[i].Index] = true;
				dataGridViewL.Rows.Add(1);
        // The columns of both grids match by position (LNR/RNR, LDT/RDT, LNAME/RNAME), so cells
        // can be copied by index.
        for (int j = dataGridViewR.Columns.Count -1; j >= 0; j--) dataGridViewL.Rows[dataGridViewL.Rows.Count - 1].Cells[j].Value = dataGridViewR.SelectedRows[i].Cells[j].Value;
			}
			for (int i = dataGridViewR.Rows.Count - 1; i >= 0; i--) if (rmRows[i]) dataGridViewR.Rows.RemoveAt(i);
			// Returned columns are sorted back by their tag number. LNR holds integers, so 2 comes
			// before 10.
			dataGridViewL.Sort(dataGridViewL.Columns["LNR"], ListSortDirection.Ascending);
		}

    /// <summary>
    ///  Auf-Button gedrückt - Spalte im Bericht wird nach oben verschoben
    /// </summary>
		private void buttonAuf_Click(object sender, EventArgs e)
		{
      // A top-down pass moves each selected row that has an unselected row above it, by swapping
      // cell values and selection. A block moves as one: with rows 2 and 3 selected, row 2 swaps
      // with row 1 (selection 1 and 3), then row 3 swaps with the now unselected row 2 (selection
      // 1 and 2). A selected first row stays where it is.
      for (int i = 1; i < dataGridViewR.Rows.Count; i++)
      {
				if (dataGridViewR.Rows[i].Selected && !dataGridViewR.Rows[i-1].Selected)
				{
					// The clone only holds the upper row's values during the swap.
					DataGridViewRow row = (DataGridViewRow)dataGridViewR.Rows[i-1].Clone();
					for (int j = 0; j < dataGridViewR.Columns.Count; j++)
					{
            row.Cells[j].Value = dataGridViewR.Rows[i-1].Cells[j].Value;
						dataGridViewR.Rows[i-1].Cells[j].Value = dataGridViewR.Rows[i].Cells[j].Value;
						dataGridViewR.Rows[i].Cells[j].Value = row.Cells[j].Value;
					}
          dataGridViewR.Rows[i - 1].Selected = true;
          dataGridViewR.Rows[i].Selected = false; 
				}
			}
		}

    /// <summary>
    /// Ab-Button gedrückt - Spalte im Bericht nach unten verschieben
    /// </summary>
		private void buttonAb_Click(object sender, EventArgs e)
		{
			// Mirror of the up move, running bottom-up from the second-last row; a selected last
			// row stays where it is.
			for (int i = dataGridViewR.Rows.Count - 2; i >= 0; i--)
			{
				if (dataGridViewR.Rows[i].Selected && !dataGridViewR.Rows[i + 1].Selected)
				{
					DataGridViewRow row = (DataGridViewRow)dataGridViewR.Rows[i+1].Clone();
					for (int j = 0; j < dataGridViewR.Columns.Count; j++)
					{
						row.Cells[j].Value = dataGridViewR.Rows[i+1].Cells[j].Value;
						dataGridViewR.Rows[i + 1].Cells[j].Value = dataGridViewR.Rows[i].Cells[j].Value;
            dataGridViewR.Rows[i].Cells[j].Value = row.Cells[j].Value;
					}
          dataGridViewR.Rows[i + 1].Selected = true;
          dataGridViewR.Rows[i].Selected = false; 
				}
			}
		}

    /// <summary>
    /// Debugging für DGV
    /// </summary>
		private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
      // Handling this event replaces the grid's default error dialog; row, column and current
      // value are written to the debug output instead.
      Debug.Print("Error - Row: " + e.RowIndex + " Col: " + e.ColumnIndex);
      Debug.Print("  Wert: " + dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
    }

    private void comboBox1_TextChanged(object sender, EventArgs e)
    {
      // Typing a name changes whether saving and deleting are possible.
      SetButtonStates();
    }

    private void comboBoxOut_SelectedIndexChanged(object sender, EventArgs e)
    {
      SetButtonStates();
    }


    /// <summary>
    /// Speichern- und Löschen-Button aktivieren, wenn benötigt
    /// </summary>
    private void SetButtonStates()
    {
      // Saving needs a name; deleting needs an existing definition with that name and hash.
      buttonSave.Enabled = comboBox1.Text != "";
      int SelTrNr = GetTRepByname(comboBox1.Text, RepHash);
      buttonDel.Enabled = SelTrNr != 0;

      // Without the STDGREP permission, a standard report can be neither saved nor deleted.
      if (checkBoxStdRep.Checked && !AppCfg.CheckPerm("STDGREP") ) buttonSave.Enabled = buttonDel.Enabled = false;
      // Building a report needs a chosen output target.
      buttonGen.Enabled = (comboBoxOut.SelectedIndex != -1);

    }

    /// <summary>
    /// Titel geändert - Vorschau auffrischen
    /// </summary>
    private void textBoxTitle_TextChanged(object sender, EventArgs e)
    {
      DisplayPreview();
    }

    private void textBoxSubTitle_TextChanged(object sender, EventArgs e)
    {
      DisplayPreview();
    }

    /// <summary>
    /// Änderung der Verfügbarkeit für alle Benutzer sofort 
    /// in die Config-Datei schreiben
    /// Achtung: nicht verwechseln mit der Einstellung für den Standardreport 
    /// (checkBoxStdRep_CheckedChanged)
    /// </summary>
		private void checkBoxScope_CheckedChanged(object sender, EventArgs e)
		{
			// Takes effect at once only for a definition already in the list; for an unsaved name,
			// the checkbox value is applied on the next save.
			int SelTrNr = GetTRepByname(comboBox1.Text, RepHash);
			if (SelTrNr != 0)
			{
				// The comparison prevents a write when DisplayTRep merely sets the checkbox to the
				// stored value.
				if (AppCfg.TRepList[SelTrNr].Global != checkBoxScope.Checked)
				{
					AppCfg.TRepList[SelTrNr].Global = checkBoxScope.Checked;
					if (checkBoxScope.Checked)
					{
						AppCfg.WriteGlobalREP(SelTrNr);
            AppCfg.WriteREP();
					}
					else
					{
            AppCfg.WriteREP();
						// Same file name scheme as in buttonDel_Click.
						string fDir = Path.Combine(Context.RunContext.WorkVz,"Benutzerdaten");
						string fName = rkDaten.PurgeFileName(AppCfg.TRepList[SelTrNr].Name + "_" + AppCfg.TRepList[SelTrNr].Hash);
            fName = Path.Combine(fDir, "gtr_"+fName + ".rep");
            File.Delete(fName);
					}
				}
			}

		}

    private void buttonHelp_Click(object sender, EventArgs e)
    {
     AppCfg.ShowTutorial("TRep", "Reports erstellen", false);
    }

    private void RepEdit_KeyDown(object sender, KeyEventArgs e)
    {
      // KeyPreview is set, so the form sees F1 before the focused control and opens the same
      // tutorial as the help button.
      if (e.KeyCode == Keys.F1) AppCfg.ShowTutorial("TRep", "Reports erstellen", false);
    }

    private void checkBoxDisplayTypes_CheckedChanged(object sender, EventArgs e)
    {
      dataGridViewL.Columns["LDT"].Visible = dataGridViewR.Columns["RDT"].Visible = checkBoxDisplayTypes.Checked;

    }

    private void RepEdit_ResizeEnd(object sender, EventArgs e)
    {
      Debug.Print(Name + "  " + Width);

      // The two selection grids share the form width minus a 160 px margin, e.g. a width of 850
      // gives 345 each, with a 20 px gap between them. The add button is right-aligned to the left
      // grid and the remove button left-aligned to the right grid.
      dataGridViewL.Width = (Width - 160) / 2;
      dataGridViewR.Left = dataGridViewL.Left + dataGridViewL.Width + 20;
      dataGridViewR.Width = dataGridViewL.Width;
      buttonAdd.Left = dataGridViewL.Left + dataGridViewL.Width - buttonAdd.Width;
      buttonRem.Left = dataGridViewR.Left;

    }

		private void checkBoxStdRep_CheckedChanged(object sender, EventArgs e)
		{
			int SelTrNr = GetTRepByname(comboBox1.Text, RepHash);
			if (SelTrNr != 0)
			{
				// Changing the standard flag of a saved definition saves the whole definition at
				// once. Equal values, as set by DisplayTRep, cause no save.
				if(AppCfg.TRepList[SelTrNr].Standard != checkBoxStdRep.Checked) buttonSave_Click(null, null);
			}
		}

    private void buttonSwitch_Click(object sender, EventArgs e)
    {
      // Set before closing so it can be read after the dialog returns.
      SwitchTool = true;
      Close();
    }

	}
}
