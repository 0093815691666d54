namespace PRILARIX.RK.Verwaltung
{
	partial class IRBEdit
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IRBEdit));
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.CPHRASE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CTYPE = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.CDESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CBIND = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.CTITLE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelHeader = new System.Windows.Forms.Label();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonAbbruch = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxVar1 = new System.Windows.Forms.ComboBox();
			this.buttonVar1 = new System.Windows.Forms.Button();
			this.groupBoxText = new System.Windows.Forms.GroupBox();
			this.groupBoxGrafik = new System.Windows.Forms.GroupBox();
			this.buttonGSel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxGPath = new System.Windows.Forms.TextBox();
			this.groupBoxHtml = new System.Windows.Forms.GroupBox();
			this.buttonFSel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxFPath = new System.Windows.Forms.TextBox();
			this.groupBoxTable = new System.Windows.Forms.GroupBox();
			this.checkBoxH = new System.Windows.Forms.CheckBox();
			this.buttonIns = new System.Windows.Forms.Button();
			this.dataGridViewT = new System.Windows.Forms.DataGridView();
			this.CA = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CV = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonVar2 = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxVar2 = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.groupBoxText.SuspendLayout();
			this.groupBoxGrafik.SuspendLayout();
			this.groupBoxHtml.SuspendLayout();
			this.groupBoxTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewT)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.CPHRASE,
			this.CTYPE,
			this.CDESC,
			this.CBIND,
			this.CTITLE,
			this.CTEXT});
			this.dataGridView1.Location = new System.Drawing.Point(23, 113);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(687, 125);
			this.dataGridView1.TabIndex = 45;
			this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
			this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
			this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
			this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
			// 
			// CPHRASE
			// 
			this.CPHRASE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.CPHRASE.Frozen = true;
			this.CPHRASE.HeaderText = "Bausteinname";
			this.CPHRASE.Name = "CPHRASE";
			this.CPHRASE.ToolTipText = "Unter diesem Kürzel steht der Baustein in Engagementreports bereit";
			this.CPHRASE.Width = 99;
			// 
			// CTYPE
			// 
			this.CTYPE.Frozen = true;
			this.CTYPE.HeaderText = "Typ";
			this.CTYPE.Items.AddRange(new object[] {
			"Text",
			"Grafik",
			"Html",
			"Tabelle"});
			this.CTYPE.Name = "CTYPE";
			this.CTYPE.Width = 80;
			// 
			// CDESC
			// 
			this.CDESC.Frozen = true;
			this.CDESC.HeaderText = "Beschreibung";
			this.CDESC.Name = "CDESC";
			// 
			// CBIND
			// 
			this.CBIND.HeaderText = "Anbinden";
			this.CBIND.Items.AddRange(new object[] {
			"0 - nein",
			"1 - oben",
			"2 - unten",
			"3 - oben und unten"});
			this.CBIND.Name = "CBIND";
			// 
			// CTITLE
			// 
			this.CTITLE.HeaderText = "Angezeigter Titel";
			this.CTITLE.Name = "CTITLE";
			// 
			// CTEXT
			// 
			this.CTEXT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.CTEXT.HeaderText = "Text / Dateipfad";
			this.CTEXT.Name = "CTEXT";
			this.CTEXT.ReadOnly = true;
			this.CTEXT.ToolTipText = "Bausteintext oder Pfad der Grafikdatei";
			// 
			// labelHeader
			// 
			this.labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelHeader.Location = new System.Drawing.Point(20, 26);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Size = new System.Drawing.Size(690, 74);
			this.labelHeader.TabIndex = 44;
			this.labelHeader.Text = "labelHeader";
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
			this.buttonHelp.Location = new System.Drawing.Point(704, 0);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(25, 25);
			this.buttonHelp.TabIndex = 47;
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonAbbruch
			// 
			this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
			this.buttonAbbruch.Location = new System.Drawing.Point(635, 457);
			this.buttonAbbruch.Name = "buttonAbbruch";
			this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
			this.buttonAbbruch.TabIndex = 43;
			this.buttonAbbruch.Text = "Abbruch";
			this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonAbbruch.UseVisualStyleBackColor = true;
			this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
			this.buttonOK.Location = new System.Drawing.Point(536, 457);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 25);
			this.buttonOK.TabIndex = 42;
			this.buttonOK.Text = "OK";
			this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.Location = new System.Drawing.Point(22, 53);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(162, 45);
			this.richTextBox1.TabIndex = 48;
			this.richTextBox1.Text = "";
			this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 13);
			this.label1.TabIndex = 49;
			this.label1.Text = "Variable:";
			// 
			// comboBoxVar1
			// 
			this.comboBoxVar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxVar1.FormattingEnabled = true;
			this.comboBoxVar1.Location = new System.Drawing.Point(71, 24);
			this.comboBoxVar1.Name = "comboBoxVar1";
			this.comboBoxVar1.Size = new System.Drawing.Size(29, 21);
			this.comboBoxVar1.TabIndex = 50;
			// 
			// buttonVar1
			// 
			this.buttonVar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVar1.Location = new System.Drawing.Point(109, 21);
			this.buttonVar1.Name = "buttonVar1";
			this.buttonVar1.Size = new System.Drawing.Size(75, 25);
			this.buttonVar1.TabIndex = 51;
			this.buttonVar1.Text = "Einfügen";
			this.buttonVar1.UseVisualStyleBackColor = true;
			this.buttonVar1.Click += new System.EventHandler(this.buttonVar1_Click);
			// 
			// groupBoxText
			// 
			this.groupBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxText.Controls.Add(this.richTextBox1);
			this.groupBoxText.Controls.Add(this.buttonVar1);
			this.groupBoxText.Controls.Add(this.label1);
			this.groupBoxText.Controls.Add(this.comboBoxVar1);
			this.groupBoxText.Location = new System.Drawing.Point(509, 253);
			this.groupBoxText.Name = "groupBoxText";
			this.groupBoxText.Size = new System.Drawing.Size(201, 116);
			this.groupBoxText.TabIndex = 52;
			this.groupBoxText.TabStop = false;
			this.groupBoxText.Text = "Festtext";
			// 
			// groupBoxGrafik
			// 
			this.groupBoxGrafik.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxGrafik.Controls.Add(this.buttonGSel);
			this.groupBoxGrafik.Controls.Add(this.label2);
			this.groupBoxGrafik.Controls.Add(this.textBoxGPath);
			this.groupBoxGrafik.Location = new System.Drawing.Point(341, 341);
			this.groupBoxGrafik.Name = "groupBoxGrafik";
			this.groupBoxGrafik.Size = new System.Drawing.Size(138, 84);
			this.groupBoxGrafik.TabIndex = 53;
			this.groupBoxGrafik.TabStop = false;
			this.groupBoxGrafik.Text = "Grafiklink";
			// 
			// buttonGSel
			// 
			this.buttonGSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonGSel.Image = ((System.Drawing.Image)(resources.GetObject("buttonGSel.Image")));
			this.buttonGSel.Location = new System.Drawing.Point(98, 42);
			this.buttonGSel.Name = "buttonGSel";
			this.buttonGSel.Size = new System.Drawing.Size(23, 23);
			this.buttonGSel.TabIndex = 2;
			this.buttonGSel.UseVisualStyleBackColor = true;
			this.buttonGSel.Click += new System.EventHandler(this.buttonGSel_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Dateipfad der Grafikdatei:";
			// 
			// textBoxGPath
			// 
			this.textBoxGPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxGPath.Location = new System.Drawing.Point(22, 44);
			this.textBoxGPath.Name = "textBoxGPath";
			this.textBoxGPath.Size = new System.Drawing.Size(70, 20);
			this.textBoxGPath.TabIndex = 0;
			this.textBoxGPath.TextChanged += new System.EventHandler(this.textBoxGPath_TextChanged);
			// 
			// groupBoxHtml
			// 
			this.groupBoxHtml.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxHtml.Controls.Add(this.buttonFSel);
			this.groupBoxHtml.Controls.Add(this.label3);
			this.groupBoxHtml.Controls.Add(this.textBoxFPath);
			this.groupBoxHtml.Location = new System.Drawing.Point(341, 253);
			this.groupBoxHtml.Name = "groupBoxHtml";
			this.groupBoxHtml.Size = new System.Drawing.Size(124, 84);
			this.groupBoxHtml.TabIndex = 54;
			this.groupBoxHtml.TabStop = false;
			this.groupBoxHtml.Text = "Html-Code einfügen";
			// 
			// buttonFSel
			// 
			this.buttonFSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFSel.Image = ((System.Drawing.Image)(resources.GetObject("buttonFSel.Image")));
			this.buttonFSel.Location = new System.Drawing.Point(84, 42);
			this.buttonFSel.Name = "buttonFSel";
			this.buttonFSel.Size = new System.Drawing.Size(23, 23);
			this.buttonFSel.TabIndex = 2;
			this.buttonFSel.UseVisualStyleBackColor = true;
			this.buttonFSel.Click += new System.EventHandler(this.buttonFSel_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(126, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "Dateipfad der Html-Datei:";
			// 
			// textBoxFPath
			// 
			this.textBoxFPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFPath.Location = new System.Drawing.Point(22, 44);
			this.textBoxFPath.Name = "textBoxFPath";
			this.textBoxFPath.Size = new System.Drawing.Size(56, 20);
			this.textBoxFPath.TabIndex = 0;
			this.textBoxFPath.TextChanged += new System.EventHandler(this.textBoxFPath_TextChanged);
			// 
			// groupBoxTable
			// 
			this.groupBoxTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxTable.Controls.Add(this.checkBoxH);
			this.groupBoxTable.Controls.Add(this.buttonIns);
			this.groupBoxTable.Controls.Add(this.dataGridViewT);
			this.groupBoxTable.Controls.Add(this.buttonVar2);
			this.groupBoxTable.Controls.Add(this.label5);
			this.groupBoxTable.Controls.Add(this.comboBoxVar2);
			this.groupBoxTable.Location = new System.Drawing.Point(23, 253);
			this.groupBoxTable.Name = "groupBoxTable";
			this.groupBoxTable.Size = new System.Drawing.Size(288, 180);
			this.groupBoxTable.TabIndex = 55;
			this.groupBoxTable.TabStop = false;
			this.groupBoxTable.Text = "Tabelle";
			// 
			// checkBoxH
			// 
			this.checkBoxH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxH.AutoSize = true;
			this.checkBoxH.Location = new System.Drawing.Point(18, 155);
			this.checkBoxH.Name = "checkBoxH";
			this.checkBoxH.Size = new System.Drawing.Size(266, 17);
			this.checkBoxH.TabIndex = 57;
			this.checkBoxH.Text = "die erste Tabellenzeile enthält Spaltenüberschriften";
			this.checkBoxH.UseVisualStyleBackColor = true;
			this.checkBoxH.CheckedChanged += new System.EventHandler(this.checkBoxH_CheckedChanged);
			// 
			// buttonIns
			// 
			this.buttonIns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonIns.Image = ((System.Drawing.Image)(resources.GetObject("buttonIns.Image")));
			this.buttonIns.Location = new System.Drawing.Point(193, 22);
			this.buttonIns.Name = "buttonIns";
			this.buttonIns.Size = new System.Drawing.Size(75, 25);
			this.buttonIns.TabIndex = 56;
			this.buttonIns.Text = "Kopieren";
			this.buttonIns.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonIns.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonIns.UseVisualStyleBackColor = true;
			this.buttonIns.Click += new System.EventHandler(this.buttonIns_Click);
			// 
			// dataGridViewT
			// 
			this.dataGridViewT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewT.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.CA,
			this.CV});
			this.dataGridViewT.Location = new System.Drawing.Point(18, 53);
			this.dataGridViewT.Name = "dataGridViewT";
			this.dataGridViewT.Size = new System.Drawing.Size(250, 96);
			this.dataGridViewT.TabIndex = 55;
			this.dataGridViewT.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewT_CellValueChanged);
			// 
			// CA
			// 
			this.CA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.CA.HeaderText = "Attribut";
			this.CA.Name = "CA";
			this.CA.Width = 65;
			// 
			// CV
			// 
			this.CV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.CV.HeaderText = "Wert";
			this.CV.Name = "CV";
			// 
			// buttonVar2
			// 
			this.buttonVar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVar2.Location = new System.Drawing.Point(112, 22);
			this.buttonVar2.Name = "buttonVar2";
			this.buttonVar2.Size = new System.Drawing.Size(75, 25);
			this.buttonVar2.TabIndex = 54;
			this.buttonVar2.Text = "Einfügen";
			this.buttonVar2.UseVisualStyleBackColor = true;
			this.buttonVar2.Click += new System.EventHandler(this.buttonVar2_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 13);
			this.label5.TabIndex = 52;
			this.label5.Text = "Variable:";
			// 
			// comboBoxVar2
			// 
			this.comboBoxVar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxVar2.FormattingEnabled = true;
			this.comboBoxVar2.Location = new System.Drawing.Point(70, 25);
			this.comboBoxVar2.Name = "comboBoxVar2";
			this.comboBoxVar2.Size = new System.Drawing.Size(36, 21);
			this.comboBoxVar2.TabIndex = 53;
			// 
			// IRBEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(731, 494);
			this.Controls.Add(this.groupBoxText);
			this.Controls.Add(this.groupBoxTable);
			this.Controls.Add(this.groupBoxHtml);
			this.Controls.Add(this.groupBoxGrafik);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.labelHeader);
			this.Controls.Add(this.buttonAbbruch);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "IRBEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Individuelle Reportbausteine";
			this.Load += new System.EventHandler(this.IRBEdit_Load);
			this.Shown += new System.EventHandler(this.IRBEdit_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IRBEdit_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.groupBoxText.ResumeLayout(false);
			this.groupBoxText.PerformLayout();
			this.groupBoxGrafik.ResumeLayout(false);
			this.groupBoxGrafik.PerformLayout();
			this.groupBoxHtml.ResumeLayout(false);
			this.groupBoxHtml.PerformLayout();
			this.groupBoxTable.ResumeLayout(false);
			this.groupBoxTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewT)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Label labelHeader;
		private System.Windows.Forms.Button buttonAbbruch;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxVar1;
		private System.Windows.Forms.Button buttonVar1;
		private System.Windows.Forms.GroupBox groupBoxText;
		private System.Windows.Forms.GroupBox groupBoxGrafik;
		private System.Windows.Forms.Button buttonGSel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxGPath;
		private System.Windows.Forms.GroupBox groupBoxHtml;
		private System.Windows.Forms.Button buttonFSel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxFPath;
		private System.Windows.Forms.GroupBox groupBoxTable;
		private System.Windows.Forms.DataGridView dataGridViewT;
		private System.Windows.Forms.DataGridViewTextBoxColumn CA;
		private System.Windows.Forms.DataGridViewTextBoxColumn CV;
		private System.Windows.Forms.Button buttonVar2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxVar2;
		private System.Windows.Forms.Button buttonIns;
		private System.Windows.Forms.CheckBox checkBoxH;
		private System.Windows.Forms.DataGridViewTextBoxColumn CPHRASE;
		private System.Windows.Forms.DataGridViewComboBoxColumn CTYPE;
		private System.Windows.Forms.DataGridViewTextBoxColumn CDESC;
		private System.Windows.Forms.DataGridViewComboBoxColumn CBIND;
		private System.Windows.Forms.DataGridViewTextBoxColumn CTITLE;
		private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT;
	}
}
