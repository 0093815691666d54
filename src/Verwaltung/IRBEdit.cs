/*
 * Edits the list of report building blocks held in rkData.rkDaten.IRBList, which is 1-based with
 * IRBAnz entries. Load copies each entry into a row of dataGridView1, whose CTEXT column holds the
 * block's content. irbNr holds the row being edited, and DisplayDetails shows the one group box
 * that fits that row's type. Edits in the rich text box, the path boxes or the attribute grid are
 * written back into CTEXT at once, with "|" separating lines or cells. OK rebuilds IRBList from
 * the grid and writes it; Cancel closes without touching the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using PRILARIX.RK.Data;
using PRILARIX.RK.Context;
using static PRILARIX.RK.Data.WinData;
using static PRILARIX.RK.Data.ApplicationData;


namespace PRILARIX.RK.Verwaltung
{
	public partial class IRBEdit : Form
	//================================
	{
		/// <summary>
		/// Type of the row whose details are shown; Load sets None and DisplayDetails updates it,
		/// keeping the old value when the row's type text is not one of the four cases.
		/// </summary>
		public IRB.IRBType irbType;
		/// <summary>
		/// 0-based row index of dataGridView1 that every detail handler reads from and writes CTEXT
		/// to.
		/// </summary>
		public int irbNr;
		/// <summary>
		/// Position equals the stored Bind value, and each string starts with that digit;
		/// buttonOK_Click parses the first character back into Bind.
		/// </summary>
		public string[] BindStates;

		public IRBEdit()
		//--------------
		{
			InitializeComponent();
		}

		private void IRBEdit_Load(object sender, EventArgs e)
		//--------------------------------------------------
		{
			DataGridView dgv = dataGridView1;
			DataGridViewComboBoxColumn CCol;

			labelHeader.Text  = "Hier können Sie Individuelle Reportbausteine erstellen, die dann als Bestandteile von Engangementreports genutzt werden können." + Environment.NewLine;
			labelHeader.Text += " - der Bausteinname dient als (eindeutige) interne Bezeichnung"	+ Environment.NewLine;
			labelHeader.Text += " - Anbinden regelt, ob die Trennlinie zum vorausgehenden und/oder nachfolgenden Absatz unterdrückt wird" + Environment.NewLine;
			labelHeader.Text += " - die Beschreibung wird in der Bausteinliste des Engagementreport-Editors angezeigt"									 + Environment.NewLine;
			labelHeader.Text += " - der (optionale) Titel wird später im Report als Bausteinüberschrift verwendet";

			BindStates = new string[]{"0 - nein", "1 - oben", "2 - unten", "3 - oben und unten"};

			irbType = IRB.IRBType.None;

			dgv.Rows.Clear();
			int i;
			// Entry i of the 1-based list lands in row i-1. Bind indexes BindStates directly, so
			// it must lie in 0..3.
			for (i=1; i <= rkData.rkDaten.IRBAnz; i++)
			{
				dgv.Rows.Add(1);
				dgv.Rows[i-1].Cells["CPHRASE"].Value = rkData.rkDaten.IRBList[i].Phrase;
				dgv.Rows[i-1].Cells["CTYPE"].Value = rkData.rkDaten.IRBList[i].Type.ToString();
				dgv.Rows[i - 1].Cells["CBIND"].Value = BindStates[rkData.rkDaten.IRBList[i].Bind];
				dgv.Rows[i-1].Cells["CDESC"].Value = rkData.rkDaten.IRBList[i].Desc;
				dgv.Rows[i-1].Cells["CTITLE"].Value = rkData.rkDaten.IRBList[i].Title;
				dgv.Rows[i-1].Cells["CTEXT"].Value = rkData.rkDaten.IRBList[i].Text;
			}
			// With an empty list, irbNr stays 0 and no details are shown.
			if (rkData.rkDaten.IRBAnz > 0)
			{
				irbNr = 0;
				DisplayDetails();
			}

			comboBoxVar1.Items.Clear();
			comboBoxVar2.Items.Clear();
			// Both combo boxes get the same "Token - Text" items; the insert buttons keep only the
			// part up to the first '}'.
			for (i=1; i <= rkData.rkDaten.IRBVarAnz; i++)
			{
				comboBoxVar1.Items.Add(rkData.rkDaten.IRBVarList[i].Token+" - "+rkData.rkDaten.IRBVarList[i].Text);
				comboBoxVar2.Items.Add(rkData.rkDaten.IRBVarList[i].Token+" - "+rkData.rkDaten.IRBVarList[i].Text);
			}
			if (rkData.rkDaten.IRBVarAnz > 0) comboBoxVar1.SelectedIndex = comboBoxVar2.SelectedIndex = 0;

			// The four group boxes share one spot below the grid and DisplayDetails shows only one
			// of them. Only the text and table boxes are stretched down to the OK button.
			groupBoxText.Left =  groupBoxTable.Left =  groupBoxHtml.Left =  groupBoxGrafik.Left = dataGridView1.Left;
			groupBoxText.Width = groupBoxTable.Width = groupBoxHtml.Width = groupBoxGrafik.Width = dataGridView1.Width;
			groupBoxText.Top   = groupBoxTable.Top = groupBoxHtml.Top = groupBoxGrafik.Top = dataGridView1.Top + dataGridView1.Height + 20;
			groupBoxText.Height = groupBoxTable.Height = buttonOK.Top - groupBoxText.Top -20;

			// The column's items must contain every value assigned to its cells; a value not in
			// the list raises DataError.
			CCol = (DataGridViewComboBoxColumn)dgv.Columns["CBIND"];
			CCol.Items.Clear();
			CCol.Items.AddRange(BindStates);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		//-----------------------------------------------------
		{
			int i;

			// The array gets row count + 100 slots, and slot 0 stays empty. Example: 3 filled rows
			// plus the new-row placeholder give Count 4, an array of 104 and IRBAnz 3.
			rkData.rkDaten.IRBAnz = 0;
			rkData.rkDaten.IRBList = new IRB[dataGridView1.Rows.Count+100];
			for (i=0; i < dataGridView1.Rows.Count; i++)
			{
				if (dataGridView1.Rows[i].IsNewRow) continue;
				rkData.rkDaten.IRBAnz++;
				rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz] = new IRB();
				// "2 - unten" is cut to "2" before conversion; an empty cell gives 0.
				rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Bind = dataGridView1.Rows[i].Cells["CBIND"].Value == null ? 0 : dataGridView1.Rows[i].Cells["CBIND"].Value.ToString().Substring(0,1).String2Int();
				rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Phrase = dataGridView1.Rows[i].Cells["CPHRASE"].Value == null ? "" : dataGridView1.Rows[i].Cells["CPHRASE"].Value.ToString();
				rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Desc = dataGridView1.Rows[i].Cells["CDESC"].Value == null ? "" : dataGridView1.Rows[i].Cells["CDESC"].Value.ToString();
				rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Title = dataGridView1.Rows[i].Cells["CTITLE"].Value == null ? "": dataGridView1.Rows[i].Cells["CTITLE"].Value.ToString();
				string s = dataGridView1.Rows[i].Cells["CTYPE"].Value == null ? "" : dataGridView1.Rows[i].Cells["CTYPE"].Value.ToString();
				string s1= dataGridView1.Rows[i].Cells["CTEXT"].Value == null ? "" : dataGridView1.Rows[i].Cells["CTEXT"].Value.ToString();
				// Known types store CTEXT with CR removed and LF turned into "|". An empty or
				// unknown type is saved as None with empty text.
				switch (s)
				{
					case "Text":
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Type = IRB.IRBType.Text;
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Text = s1.Replace("\r", "").Replace("\n", "|");
						break;
					case "Grafik":
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Type = IRB.IRBType.Grafik;
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Text = s1.Replace("\r", "").Replace("\n", "|");
						break;
					case "Html":
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Type = IRB.IRBType.Html;
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Text = s1.Replace("\r", "").Replace("\n", "|");
						break;
					case "Tabelle":
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Type = IRB.IRBType.Tabelle;
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Text = s1.Replace("\r", "").Replace("\n", "|");
						break;
					default:
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Type = IRB.IRBType.None;
						rkData.rkDaten.IRBList[rkData.rkDaten.IRBAnz].Text = "";
						break;
				}
			}
			rkData.rkDaten.WriteIRBFile();
			// The component list is regenerated only when CurrentPP is not 0.
			if (rkData.rkDaten.CurrentPP != 0) rkData.rkDaten.GenERepComponentList();
			Close();
		}

		private void buttonAbbruch_Click(object sender, EventArgs e)
		//----------------------------------------------------------
		{
			Close();
		}

		/// <summary>
		/// Skips the new-row placeholder so the details never point at a row without data.
		/// </summary>
		private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
		//------------------------------------------------------------------------------
		{
			System.Diagnostics.Debug.Print("Row entered: "+e.RowIndex.ToString());
			if (!dataGridView1.Rows[e.RowIndex].IsNewRow)
			{
				irbNr = e.RowIndex;
				DisplayDetails();
			}
		}

		/// <summary>
		/// With FullRowSelect the first selected row is the current block.
		/// </summary>
		private void dataGridView1_SelectionChanged(object sender, EventArgs e)
		//---------------------------------------------------------------------
		{
			if (dataGridView1.SelectedRows.Count > 0)
			{
				irbNr = dataGridView1.SelectedRows[0].Index;
				DisplayDetails();
			}
		}

		/// <summary>
		/// A row with no type changes nothing, and the group boxes keep their previous visibility.
		/// Each Display method sets a control whose change handler writes back into CTEXT of the
		/// same row.
		/// </summary>
		public void DisplayDetails()
		//--------------------------
		{
			string s;

			if (dataGridView1.Rows[irbNr].Cells["CTYPE"].Value != null)
			{
				s=dataGridView1.Rows[irbNr].Cells["CTYPE"].Value.ToString();
				switch (s)
				{
					case "Text":
						irbType = IRB.IRBType.Text;
						DisplayText();
						break;
					case "Grafik":
						irbType = IRB.IRBType.Grafik;
						DisplayGrafik();
						break;
					case "Html":
						irbType = IRB.IRBType.Html;
						DisplayHtml();
						break;
					case "Tabelle":
						irbType = IRB.IRBType.Tabelle;
						DisplayTabelle();
						break;
				}

				groupBoxText.Visible = irbType == IRB.IRBType.Text;
				groupBoxGrafik.Visible = irbType == IRB.IRBType.Grafik;
				groupBoxHtml.Visible = irbType == IRB.IRBType.Html;
				groupBoxTable.Visible = irbType == IRB.IRBType.Tabelle;
			}
		}

		public void DisplayText()
		//-----------------------
		{
            // Turns "|" into line breaks for editing; richTextBox1_TextChanged turns them back.
            richTextBox1.Text = dataGridView1.Rows[irbNr].Cells["CTEXT"].Value == null ? "" : dataGridView1.Rows[irbNr].Cells["CTEXT"].Value.ToString().Replace("|", Environment.NewLine);
		}

		private void richTextBox1_TextChanged(object sender, EventArgs e)
		//--------------------------------------------------------------
		{
			// Example: "Zeile1\nZeile2" becomes "Zeile1|Zeile2".
			dataGridView1.Rows[irbNr].Cells["CTEXT"].Value = richTextBox1.Text.Replace("\r", "").Replace("\n", "|");
		}

		public void DisplayGrafik()
		//-------------------------
		{
			textBoxGPath.Text = dataGridView1.Rows[irbNr].Cells["CTEXT"].Value == null ? "" : dataGridView1.Rows[irbNr].Cells["CTEXT"].Value.ToString();
		}

		public void DisplayHtml()
		//-----------------------
		{
			textBoxFPath.Text = dataGridView1.Rows[irbNr].Cells["CTEXT"].Value == null ? "" : dataGridView1.Rows[irbNr].Cells["CTEXT"].Value.ToString();
		}

		/// <summary>
		/// CTEXT holds an optional leading "*" header flag, then alternating attribute and value.
		/// Example: "*Name|Wert|Ort" checks the box and gives the rows (Name, Wert) and (Ort, "").
		/// </summary>
		public void DisplayTabelle()
		//---------------------------
		{
			DataGridView dgv = dataGridViewT;
			dgv.Rows.Clear();
			// CTEXT is read before the checkbox is set, because checkBoxH_CheckedChanged rewrites
			// CTEXT from the grid that was just cleared.
			string s1 = dataGridView1.Rows[irbNr].Cells["CTEXT"].Value == null ? "" : dataGridView1.Rows[irbNr].Cells["CTEXT"].Value.ToString();
			checkBoxH.Checked = s1.StartsWith("*");
			if (checkBoxH.Checked) s1 = s1.Substring(1);
			string[] sa = s1.Split(new string[] { "|" }, StringSplitOptions.None);
			int i = -1;
			for (int j=0; j < sa.Length; j += 2)
			{
				// Each cell assignment fires dataGridViewT_CellValueChanged, so CTEXT is rebuilt
				// row by row and ends equal to the full table.
				dgv.Rows.Add(1);
				i++;
				dgv.Rows[i].Cells["CA"].Value = sa[j];
				dgv.Rows[i].Cells["CV"].Value = j+1 < sa.Length ? sa[j+1] : "";
			}
		}

		/// <summary>
		/// The path is stored in CTEXT exactly as typed.
		/// </summary>
		private void textBoxGPath_TextChanged(object sender, EventArgs e)
		//-----------------------------------------------------------
		{
			dataGridView1.Rows[irbNr].Cells["CTEXT"].Value = textBoxGPath.Text;
		}

		/// <summary>
		/// The dialog starts in the folder of the current path if that file exists, otherwise in
		/// StdDlgRootFolder. The dialog result is ignored; the path is taken only if the file
		/// exists.
		/// </summary>
		private void buttonGSel_Click(object sender, EventArgs e)
		//-----------------------------------------------------
		{
			OpenFileDialog Dlg = new OpenFileDialog();

			Dlg.CheckFileExists = true;
			Dlg.FileName = textBoxGPath.Text;
			Dlg.InitialDirectory = File.Exists(Dlg.FileName)  ? Path.GetDirectoryName(Dlg.FileName) : AppData.StdDlgRootFolder.ToString();
			Dlg.Multiselect=false;
			Dlg.Title="Grafikdatei auswählen";
			Dlg.ShowDialog(this);
			if (File.Exists(Dlg.FileName)) textBoxGPath.Text = Dlg.FileName;
		}

		private void buttonFSel_Click(object sender, EventArgs e)
		//-----------------------------------------------------
		{
			OpenFileDialog Dlg = new OpenFileDialog();

			Dlg.CheckFileExists = true;
			Dlg.FileName = textBoxFPath.Text;
			Dlg.Filter = "Html-Dateien (*.htm;*.html)|*.htm;*.html|Alle Dateien (*.*)|*.*";
			Dlg.InitialDirectory = File.Exists(Dlg.FileName) ? Path.GetDirectoryName(Dlg.FileName) : AppData.StdDlgRootFolder.ToString();
			Dlg.Multiselect = false;
			Dlg.Title = "Html-Datei auswählen";
			Dlg.ShowDialog(this);
			if (File.Exists(Dlg.FileName)) textBoxFPath.Text = Dlg.FileName;
		}

		/// <summary>
		/// An empty handler stops the DataGridView from showing its default error dialog, so
		/// rejected cell values are dropped silently.
		/// </summary>
		private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		//------------------------------------------------------------------------------
		{

		}

		/// <summary>
		/// Rebuilds CTEXT from all filled rows. TrimEnd removes every trailing "|", so empty cells
		/// at the end are lost: (A,""),("","") gives "A||||", which is stored as "A".
		/// </summary>
		private void dataGridViewT_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		//-------------------------------------------------------------------------------------
		{
			DataGridView dgv = dataGridViewT;
			string s1 = "";
			for (int i=0; i < dgv.Rows.Count;i++) if (!dgv.Rows[i].IsNewRow)
			{
				s1 += (dgv.Rows[i].Cells["CA"].Value == null ? "" : dgv.Rows[i].Cells["CA"].Value.ToString()) + "|";
				s1 += (dgv.Rows[i].Cells["CV"].Value == null ? "" : dgv.Rows[i].Cells["CV"].Value.ToString()) + "|";
			}
			if(irbNr >= 0) dataGridView1.Rows[irbNr].Cells["CTEXT"].Value = (checkBoxH.Checked ? "*" : "") + s1.Replace("\r", "").Replace("\n", "").TrimEnd(new char[]{"|"[0]});
		}

		/// <summary>
		/// "{Name} - Kundenname" yields "{Name}"; an item without '}' does nothing. The selection
		/// is replaced only when the caret is past position 0. Setting Text fires TextChanged,
		/// which updates CTEXT.
		/// </summary>
		private void buttonVar1_Click(object sender, EventArgs e)
		//-------------------------------------------------------
		{
			string s;
			int i;

			s = comboBoxVar1.Text;
			i = s.IndexOf('}');

			if(i==-1) return;
			s = s.Substring(0, i+1);
			i = richTextBox1.SelectionStart;
			if (i > 0) richTextBox1.Text = richTextBox1.Text.Remove(i, richTextBox1.SelectionLength);
			richTextBox1.Text = richTextBox1.Text.Insert(i, s);
			richTextBox1.SelectionStart = i+s.Length;
		}

		/// <summary>
		/// Overwrites the whole current cell with the token, which fires CellValueChanged.
		/// </summary>
		private void buttonVar2_Click(object sender, EventArgs e)
		//-------------------------------------------------------
		{
			int p;
			string s;

			s = comboBoxVar2.Text;
			p = s.IndexOf('}');

			if (p==-1 || dataGridViewT.CurrentCell == null) return;
			s = s.Substring(0, p+1);
			dataGridViewT.CurrentCell.Value = s;
		}

		/// <summary>
		/// Puts the same token on the clipboard instead of inserting it.
		/// </summary>
		private void buttonIns_Click(object sender, EventArgs e)
		//-----------------------------------------------------
		{
			int p;
			string s;

			s = comboBoxVar2.Text;
			p = s.IndexOf('}');

			if (p==-1) return;
			s = s.Substring(0, p+1);
			Clipboard.SetText(s);
		}

		private void textBoxFPath_TextChanged(object sender, EventArgs e)
		//-----------------------------------------------------------
		{
			dataGridView1.Rows[irbNr].Cells["CTEXT"].Value = textBoxFPath.Text;
		}

		/// <summary>
		/// Uses the same serialization as dataGridViewT_CellValueChanged, so the "*" flag is added
		/// or removed at once.
		/// </summary>
		private void checkBoxH_CheckedChanged(object sender, EventArgs e)
		//---------------------------------------------------------------
		{
			DataGridView dgv = dataGridViewT;
			string s1 = "";
			for (int i = 0; i < dgv.Rows.Count; i++) if (!dgv.Rows[i].IsNewRow)
			{
				s1 += (dgv.Rows[i].Cells["CA"].Value == null ? "" : dgv.Rows[i].Cells["CA"].Value.ToString()) + "|";
				s1 += (dgv.Rows[i].Cells["CV"].Value == null ? "" : dgv.Rows[i].Cells["CV"].Value.ToString()) + "|";
			}
			dataGridView1.Rows[irbNr].Cells["CTEXT"].Value = (checkBoxH.Checked ? "*" : "") + s1.Replace("\r", "").Replace("\n", "").TrimEnd(new char[] { "|"[0] });
		}

		/// <summary>
		/// Scans every row, not only the added ones, and gives an empty bind cell "0 - nein";
		/// exceptions from the assignment are swallowed. During Load this default is overwritten by
		/// the stored value.
		/// </summary>
		private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		//-----------------------------------------------------------------------------------
		{
			int i;
			DataGridView dgv = dataGridView1;

			for (i=0; i < dgv.Rows.Count;i++) if (!dgv.Rows[i].IsNewRow)
					if (dgv.Rows[i].Cells["CBIND"].Value == null)
					{
						try
						{
							dgv.Rows[i].Cells["CBIND"].Value = "0 - nein";
						}
						catch { }
					}

		}

		private void buttonHelp_Click(object sender, EventArgs e)
		//-------------------------------------------------------
		{
			PRILARIX.RK.Data.AppConfig.AppCfg.ShowTutorial("IRB", "Individuelle Reportbausteine", false);
		}

		/// <summary>
		/// F1 reaches this handler from any child control because KeyPreview is set on the form.
		/// </summary>
		private void IRBEdit_KeyDown(object sender, KeyEventArgs e)
		//----------------------------------------------------------
		{
			if (e.KeyCode == Keys.F1) PRILARIX.RK.Data.AppConfig.AppCfg.ShowTutorial("IRB", "Individuelle Reportbausteine", false);
		}

        /// <summary>
        /// Runs once after the form is first displayed, after Load has placed the group boxes.
        /// </summary>
        private void IRBEdit_Shown(object sender, EventArgs e)
        //----------------------------------------------------
        {
			MDIData.SetWinSize(this, 763, 600);
		}
	}

}
