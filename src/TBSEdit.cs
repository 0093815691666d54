using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;

using System.Windows.Forms;
using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
	/// <summary>
	/// Zusammenfassung für TBSEdit.
	/// </summary>
	public class TBSEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAbbruch;
		private System.Windows.Forms.Label labelHeader;
		private System.Windows.Forms.DataGridView dataGridViewTBS;
		private System.Windows.Forms.Label labelWarning;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.DataGridViewTextBoxColumn CPHRASE;
		private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT;

		public bool		InitInProgress = false;
		public string	SelTBSPhrase = "";
		public string	SelTBSText = "";

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public TBSEdit()
		{

			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			DataGridView	dataGridViewTBS = this.dataGridViewTBS;

			// Tabelle in Stammdaten schreiben
			rkData.rkDaten.TBSList = new TBS[dataGridViewTBS.Rows.Count+1000];
			rkData.rkDaten.TBSAnz = 0;
			for(int i=0; i < dataGridViewTBS.Rows.Count; i++)
			{
				if((dataGridViewTBS.Rows[i].Tag != null) && (dataGridViewTBS.Rows[i].Tag.ToString() == ""))
				{
					rkData.rkDaten.TBSAnz += 1;
					rkData.rkDaten.TBSList[rkData.rkDaten.TBSAnz] = new TBS(dataGridViewTBS.Rows[i].Cells["CPHRASE"].Value.ToString(),
						dataGridViewTBS.Rows[i].Cells["CTEXT"].Value.ToString());
				}
			}
			rkData.rkDaten.WriteTBS();
			SelTBSText = "";
			if(dataGridViewTBS.CurrentRow.Tag != null && dataGridViewTBS.CurrentRow.Tag.ToString() == "")
				SelTBSText = dataGridViewTBS.CurrentRow.Cells["CTEXT"].Value == null ? "" : dataGridViewTBS.CurrentRow.Cells["CTEXT"].Value.ToString();
			Close();
		}

		private void buttonAbbruch_Click(object sender, System.EventArgs e)
		{
			SelTBSText = "";
			Close();
		}

		private void TBSEdit_Shown(object sender, System.EventArgs e)
		{
			WinData.MDIData.SetWinSize(this, 550, 550);

			//Init-Flag
			this.InitInProgress = true;

			DataGridView	dataGridViewTBS = this.dataGridViewTBS;

			( dataGridViewTBS).AlternatingRowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListAltRow;
			( dataGridViewTBS).RowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListRow;
			( dataGridViewTBS).BackgroundColor = ApplicationData.AppData.ColorListViewBack;

			( dataGridViewTBS).Rows.Clear();

			// Tabelle aus Stammdaten holen
			if(rkData.rkDaten.TBSAnz > 0)
				( dataGridViewTBS).Rows.Add(rkData.rkDaten.TBSAnz);
			for(int i=1; i <= rkData.rkDaten.TBSAnz; i++)
			{
				( dataGridViewTBS).Rows[i-1].Cells["CPHRASE"].Value = rkData.rkDaten.TBSList[i].Phrase;
				( dataGridViewTBS).Rows[i-1].Cells["CTEXT"].Value = rkData.rkDaten.TBSList[i].Text;
				( dataGridViewTBS).Rows[i-1].Tag = "";
			}

			//Init-Flag zurücksetzen
			this.InitInProgress = false;

			
			if(dataGridViewTBS.Rows.Count > 0)
			{
				// so, nun grid initial prüfen
				CheckEntry(0);
				labelWarning.Text = dataGridViewTBS.Rows[0].Tag == null ? "" : dataGridViewTBS.Rows[0].Tag.ToString();
				dataGridViewTBS.Rows[0].DefaultCellStyle.ForeColor = labelWarning.Text == "" ? Color.Black : Color.Red;
			}

			

			// Tabelle sortieren
			( dataGridViewTBS).Sort(dataGridViewTBS.Columns[CPHRASE.Index], System.ComponentModel.ListSortDirection.Ascending);

			// Focus geben
			( dataGridViewTBS).Focus();

			// Stand auf SelTBSPhrase oder letzter möglichen Zeile setzen
			int rw = ( dataGridViewTBS).Rows.Count - 1;
			while(rw > 0 && ( ( dataGridViewTBS).Rows[rw].Cells["CPHRASE"].Value == null ||  String.Compare(( dataGridViewTBS).Rows[rw].Cells["CPHRASE"].Value.ToString(), this.SelTBSPhrase, true) > 0))
				rw -= 1;

			( dataGridViewTBS).CurrentCell = (dataGridViewTBS).Rows[rw].Cells["CPHRASE"];


			AppConfig.AppCfg.ShowTutorial("TBS", "Textbausteine", true);
		}

		
		private void TBSEdit_Load(object sender, System.EventArgs e)
		{
			labelHeader.Text = "Textbausteine können in mehrzeiligen Textfeldern verwendet werden.\n";
			labelHeader.Text += "  - zum Abruf geben Sie dort das Kürzel ein und drücken F12\n";
			labelHeader.Text += "  - zur Neudefinition markieren Sie dort den gewünschten Text und drücken F12";
		}

		private void dataGridViewTBS_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{

		}

		private void dataGridViewTBS_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{

#if DEBUG
Debug.Print("CellEndEdit");
#endif

			// gültigkeit prüfen
			CheckEntry(e.RowIndex);

			// Warntext hinzufügen; evtl Farbe wechseln
			labelWarning.Text = dataGridViewTBS.CurrentRow.Tag == null ? "" : dataGridViewTBS.CurrentRow.Tag.ToString();
			dataGridViewTBS.CurrentRow.DefaultCellStyle.ForeColor = labelWarning.Text == "" ? Color.Black : Color.Red;

		}

		public void CheckEntry(int RowNr)
		{

			DataGridView	dataGridViewTBS = this.dataGridViewTBS;

			if(RowNr < 0 || RowNr >= dataGridViewTBS.Rows.Count)
				return;

			string	tMsg = "";
			string	tPHRASE = dataGridViewTBS.Rows[RowNr].Cells["CPHRASE"].Value == null ? "" : dataGridViewTBS.Rows[RowNr].Cells["CPHRASE"].Value.ToString();
			string	tTEXT = dataGridViewTBS.Rows[RowNr].Cells["CTEXT"].Value == null ? "" : dataGridViewTBS.Rows[RowNr].Cells["CTEXT"].Value.ToString();

			// Check 1: Text und Phrase dürfen nicht leer sein
			if(tTEXT == null || tTEXT == "")
				tMsg = "Der Text für den Textbaustein fehlt";
			if(tPHRASE == null || tPHRASE == "")
				tMsg = "Das Kürzel für den Textbaustein fehlt";
			else
			{
				// Check 2: Phrase nicht doppelt angelegt
				for(int i=0; i < dataGridViewTBS.Rows.Count; i++)
				{
					if(i != RowNr && dataGridViewTBS.Rows[i].Cells["CPHRASE"].Value != null)
					{
						if(String.Compare(dataGridViewTBS.Rows[i].Cells["CPHRASE"].Value.ToString(), tPHRASE, true) == 0)
							tMsg = "Das Kürzel '" + tPHRASE + "' ist bereits belegt";
					}
				}
			}

			dataGridViewTBS.Rows[RowNr].Tag = tMsg;
		}

		private void dataGridViewTBS_RowEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			//If in Init-Phase dann return
			if(InitInProgress)
				return;

			// wenn Zeile nicht als gültig markiert, erneut prüfen
			DataGridView	dataGridViewTBS = this.dataGridViewTBS;

			if(dataGridViewTBS.Rows[e.RowIndex].Tag == null)
				CheckEntry(e.RowIndex);
			else if(dataGridViewTBS.Rows[e.RowIndex].Tag.ToString() != "")
				CheckEntry(e.RowIndex);

			// Warntext hinzufügen; evtl Farbe wechseln
			this.labelWarning.Text = dataGridViewTBS.Rows[e.RowIndex].Tag == null ? "" : dataGridViewTBS.Rows[e.RowIndex].Tag.ToString();
			dataGridViewTBS.Rows[e.RowIndex].DefaultCellStyle.ForeColor = labelWarning.Text == "" ? Color.Black : Color.Red;
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			AppConfig.AppCfg.ShowTutorial("TBS", "Textbausteine", false);
		}

		private void TBSEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F1)
				AppConfig.AppCfg.ShowTutorial("TBS", "Textbausteine", false);
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TBSEdit));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAbbruch = new System.Windows.Forms.Button();
			this.labelHeader = new System.Windows.Forms.Label();
			this.dataGridViewTBS = new System.Windows.Forms.DataGridView();
			this.CPHRASE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelWarning = new System.Windows.Forms.Label();
			this.buttonHelp = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTBS)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
			this.buttonOK.Location = new System.Drawing.Point(240, 283);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 25);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAbbruch
			// 
			this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
			this.buttonAbbruch.Location = new System.Drawing.Point(333, 283);
			this.buttonAbbruch.Name = "buttonAbbruch";
			this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
			this.buttonAbbruch.TabIndex = 1;
			this.buttonAbbruch.Text = "Abbruch";
			this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonAbbruch.UseVisualStyleBackColor = true;
			this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
			// 
			// labelHeader
			// 
			this.labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelHeader.Location = new System.Drawing.Point(1, 20);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Size = new System.Drawing.Size(418, 65);
			this.labelHeader.TabIndex = 2;
			this.labelHeader.Text = "labelHeader";
			// 
			// dataGridViewTBS
			// 
			this.dataGridViewTBS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewTBS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewTBS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.CPHRASE,
			this.CTEXT});
			this.dataGridViewTBS.Location = new System.Drawing.Point(1, 88);
			this.dataGridViewTBS.Name = "dataGridViewTBS";
			this.dataGridViewTBS.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewTBS.Size = new System.Drawing.Size(418, 179);
			this.dataGridViewTBS.TabIndex = 3;
			this.dataGridViewTBS.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTBS_CellLeave);
			this.dataGridViewTBS.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTBS_RowEnter);
			this.dataGridViewTBS.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTBS_CellEndEdit);
			// 
			// CPHRASE
			// 
			this.CPHRASE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.CPHRASE.HeaderText = "Kürzel";
			this.CPHRASE.Name = "CPHRASE";
			this.CPHRASE.ToolTipText = "mit diesem Kürzel (und F12) wird der Textbaustein abgerufen";
			this.CPHRASE.Width = 61;
			// 
			// CTEXT
			// 
			this.CTEXT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.CTEXT.HeaderText = "Text";
			this.CTEXT.Name = "CTEXT";
			this.CTEXT.ToolTipText = "Dies ist der Text, der bei Abruf des Textbausteins eingefügt wird";
			// 
			// labelWarning
			// 
			this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelWarning.AutoSize = true;
			this.labelWarning.ForeColor = System.Drawing.Color.Red;
			this.labelWarning.Location = new System.Drawing.Point(1, 270);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(69, 13);
			this.labelWarning.TabIndex = 4;
			this.labelWarning.Text = "labelWarning";
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
			this.buttonHelp.Location = new System.Drawing.Point(394, 1);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(25, 25);
			this.buttonHelp.TabIndex = 41;
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// TBSEdit
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAbbruch;
			this.ClientSize = new System.Drawing.Size(420, 320);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.labelWarning);
			this.Controls.Add(this.dataGridViewTBS);
			this.Controls.Add(this.labelHeader);
			this.Controls.Add(this.buttonAbbruch);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "TBSEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Textbausteinverwaltung";
			this.Load += new System.EventHandler(this.TBSEdit_Load);
			this.Shown += new System.EventHandler(this.TBSEdit_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TBSEdit_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTBS)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
