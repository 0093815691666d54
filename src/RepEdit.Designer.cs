namespace PRILARIX.RK
{
  partial class RepEdit
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepEdit));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonAbbruch = new System.Windows.Forms.Button();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.CNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CSCOL = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.CDTYPE = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.CSDIR = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.CSTEPS = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CZ = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.CCALC = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.groupBoxScope = new System.Windows.Forms.GroupBox();
      this.radioButtonU2 = new System.Windows.Forms.RadioButton();
      this.radioButtonU1 = new System.Windows.Forms.RadioButton();
      this.comboBoxOut = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.richTextBox1 = new System.Windows.Forms.RichTextBox();
      this.groupBoxIndent = new System.Windows.Forms.GroupBox();
      this.textBoxI = new System.Windows.Forms.TextBox();
      this.radioButtonI3 = new System.Windows.Forms.RadioButton();
      this.radioButtonI2 = new System.Windows.Forms.RadioButton();
      this.radioButtonI1 = new System.Windows.Forms.RadioButton();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.buttonSave = new System.Windows.Forms.Button();
      this.buttonDel = new System.Windows.Forms.Button();
      this.buttonGen = new System.Windows.Forms.Button();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.textBoxTitle = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.textBoxSubTitle = new System.Windows.Forms.TextBox();
      this.panelBase = new System.Windows.Forms.Panel();
      this.panelStruktur = new System.Windows.Forms.Panel();
      this.panelSelCol = new System.Windows.Forms.Panel();
      this.dataGridViewR = new System.Windows.Forms.DataGridView();
      this.RNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.RDT = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.RNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewL = new System.Windows.Forms.DataGridView();
      this.LNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.LDT = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.LNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.buttonAb = new System.Windows.Forms.Button();
      this.buttonAuf = new System.Windows.Forms.Button();
      this.buttonRem = new System.Windows.Forms.Button();
      this.buttonAdd = new System.Windows.Forms.Button();
      this.label9 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tsbSelCol = new System.Windows.Forms.ToolStripButton();
      this.tsbStruktur = new System.Windows.Forms.ToolStripButton();
      this.checkBoxScope = new System.Windows.Forms.CheckBox();
      this.buttonHelp = new System.Windows.Forms.Button();
      this.checkBoxDisplayTypes = new System.Windows.Forms.CheckBox();
      this.checkBoxStdRep = new System.Windows.Forms.CheckBox();
      this.buttonSwitch = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      this.groupBoxScope.SuspendLayout();
      this.groupBoxIndent.SuspendLayout();
      this.panelBase.SuspendLayout();
      this.panelStruktur.SuspendLayout();
      this.panelSelCol.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewR)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewL)).BeginInit();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
      this.buttonOK.Location = new System.Drawing.Point(453, 380);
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
      this.buttonAbbruch.Location = new System.Drawing.Point(548, 380);
      this.buttonAbbruch.Name = "buttonAbbruch";
      this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
      this.buttonAbbruch.TabIndex = 1;
      this.buttonAbbruch.Text = "Abbruch";
      this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonAbbruch.UseVisualStyleBackColor = true;
      this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
      // 
      // dataGridView1
      // 
      this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CNR,
            this.CSCOL,
            this.CDTYPE,
            this.CSDIR,
            this.CSTEPS,
            this.CZ,
            this.CCALC});
      this.dataGridView1.Location = new System.Drawing.Point(3, 0);
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.Size = new System.Drawing.Size(163, 119);
      this.dataGridView1.TabIndex = 2;
      this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
      this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
      this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
      this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
      // 
      // CNR
      // 
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
      dataGridViewCellStyle1.Format = "N0";
      dataGridViewCellStyle1.NullValue = null;
      this.CNR.DefaultCellStyle = dataGridViewCellStyle1;
      this.CNR.HeaderText = "Ebene";
      this.CNR.Name = "CNR";
      this.CNR.ReadOnly = true;
      this.CNR.Width = 50;
      // 
      // CSCOL
      // 
      this.CSCOL.HeaderText = "Sortierspalte";
      this.CSCOL.Name = "CSCOL";
      this.CSCOL.Width = 150;
      // 
      // CDTYPE
      // 
      this.CDTYPE.HeaderText = "Datentyp";
      this.CDTYPE.Name = "CDTYPE";
      this.CDTYPE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.CDTYPE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // CSDIR
      // 
      this.CSDIR.HeaderText = "Sortierung";
      this.CSDIR.Name = "CSDIR";
      // 
      // CSTEPS
      // 
      this.CSTEPS.HeaderText = "Gruppierungsstufen";
      this.CSTEPS.Name = "CSTEPS";
      this.CSTEPS.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.CSTEPS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.CSTEPS.Width = 150;
      // 
      // CZ
      // 
      this.CZ.HeaderText = "Zusammenfassung";
      this.CZ.Name = "CZ";
      // 
      // CCALC
      // 
      this.CCALC.HeaderText = "Berechnung";
      this.CCALC.Name = "CCALC";
      // 
      // groupBoxScope
      // 
      this.groupBoxScope.Controls.Add(this.radioButtonU2);
      this.groupBoxScope.Controls.Add(this.radioButtonU1);
      this.groupBoxScope.Location = new System.Drawing.Point(71, 210);
      this.groupBoxScope.Name = "groupBoxScope";
      this.groupBoxScope.Size = new System.Drawing.Size(209, 72);
      this.groupBoxScope.TabIndex = 3;
      this.groupBoxScope.TabStop = false;
      this.groupBoxScope.Text = "Umfang";
      // 
      // radioButtonU2
      // 
      this.radioButtonU2.AutoSize = true;
      this.radioButtonU2.Location = new System.Drawing.Point(16, 42);
      this.radioButtonU2.Name = "radioButtonU2";
      this.radioButtonU2.Size = new System.Drawing.Size(118, 17);
      this.radioButtonU2.TabIndex = 1;
      this.radioButtonU2.TabStop = true;
      this.radioButtonU2.Text = "nur markierte Zeilen";
      this.radioButtonU2.UseVisualStyleBackColor = true;
      // 
      // radioButtonU1
      // 
      this.radioButtonU1.AutoSize = true;
      this.radioButtonU1.Checked = true;
      this.radioButtonU1.Location = new System.Drawing.Point(16, 19);
      this.radioButtonU1.Name = "radioButtonU1";
      this.radioButtonU1.Size = new System.Drawing.Size(46, 17);
      this.radioButtonU1.TabIndex = 0;
      this.radioButtonU1.TabStop = true;
      this.radioButtonU1.Text = "alles";
      this.radioButtonU1.UseVisualStyleBackColor = true;
      // 
      // comboBoxOut
      // 
      this.comboBoxOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxOut.FormattingEnabled = true;
      this.comboBoxOut.Items.AddRange(new object[] {
            "1 - in die Zwischenablage",
            "2 - als CSV-Datei",
            "3 - als HTML-Datei",
            "4 - in Microsoft Excel",
            "5 - in OpenOffice Calc"});
      this.comboBoxOut.Location = new System.Drawing.Point(71, 130);
      this.comboBoxOut.Name = "comboBoxOut";
      this.comboBoxOut.Size = new System.Drawing.Size(209, 21);
      this.comboBoxOut.TabIndex = 4;
      this.comboBoxOut.SelectedIndexChanged += new System.EventHandler(this.comboBoxOut_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(18, 133);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(49, 13);
      this.label1.TabIndex = 5;
      this.label1.Text = "Ausgabe";
      // 
      // richTextBox1
      // 
      this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.richTextBox1.Font = new System.Drawing.Font("Courier New", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.richTextBox1.Location = new System.Drawing.Point(522, 40);
      this.richTextBox1.Name = "richTextBox1";
      this.richTextBox1.Size = new System.Drawing.Size(97, 242);
      this.richTextBox1.TabIndex = 6;
      this.richTextBox1.Text = "";
      this.richTextBox1.WordWrap = false;
      // 
      // groupBoxIndent
      // 
      this.groupBoxIndent.Controls.Add(this.textBoxI);
      this.groupBoxIndent.Controls.Add(this.radioButtonI3);
      this.groupBoxIndent.Controls.Add(this.radioButtonI2);
      this.groupBoxIndent.Controls.Add(this.radioButtonI1);
      this.groupBoxIndent.Location = new System.Drawing.Point(286, 210);
      this.groupBoxIndent.Name = "groupBoxIndent";
      this.groupBoxIndent.Size = new System.Drawing.Size(209, 72);
      this.groupBoxIndent.TabIndex = 7;
      this.groupBoxIndent.TabStop = false;
      this.groupBoxIndent.Text = "Ebeneneinzug";
      // 
      // textBoxI
      // 
      this.textBoxI.Location = new System.Drawing.Point(92, 41);
      this.textBoxI.Name = "textBoxI";
      this.textBoxI.Size = new System.Drawing.Size(100, 20);
      this.textBoxI.TabIndex = 3;
      // 
      // radioButtonI3
      // 
      this.radioButtonI3.AutoSize = true;
      this.radioButtonI3.Location = new System.Drawing.Point(22, 42);
      this.radioButtonI3.Name = "radioButtonI3";
      this.radioButtonI3.Size = new System.Drawing.Size(64, 17);
      this.radioButtonI3.TabIndex = 2;
      this.radioButtonI3.Text = "Zeichen";
      this.radioButtonI3.UseVisualStyleBackColor = true;
      this.radioButtonI3.CheckedChanged += new System.EventHandler(this.radioButtonI_CheckedChanged);
      // 
      // radioButtonI2
      // 
      this.radioButtonI2.AutoSize = true;
      this.radioButtonI2.Checked = true;
      this.radioButtonI2.Location = new System.Drawing.Point(92, 19);
      this.radioButtonI2.Name = "radioButtonI2";
      this.radioButtonI2.Size = new System.Drawing.Size(98, 17);
      this.radioButtonI2.TabIndex = 1;
      this.radioButtonI2.TabStop = true;
      this.radioButtonI2.Text = "ein Tabzeichen";
      this.radioButtonI2.UseVisualStyleBackColor = true;
      this.radioButtonI2.CheckedChanged += new System.EventHandler(this.radioButtonI_CheckedChanged);
      // 
      // radioButtonI1
      // 
      this.radioButtonI1.AutoSize = true;
      this.radioButtonI1.Location = new System.Drawing.Point(22, 19);
      this.radioButtonI1.Name = "radioButtonI1";
      this.radioButtonI1.Size = new System.Drawing.Size(54, 17);
      this.radioButtonI1.TabIndex = 0;
      this.radioButtonI1.Text = "keiner";
      this.radioButtonI1.UseVisualStyleBackColor = true;
      this.radioButtonI1.CheckedChanged += new System.EventHandler(this.radioButtonI_CheckedChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(519, 24);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(52, 13);
      this.label2.TabIndex = 8;
      this.label2.Text = "Vorschau";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(18, 41);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(477, 35);
      this.label3.TabIndex = 9;
      this.label3.Text = "Hier können Sie aus Tabellendaten ein- oder mehrstufige Reports generieren. Die R" +
          "eportstruktur kann gespeichert und später erneut zur Erstellung von Reports abger" +
          "ufen werden.";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(18, 82);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(39, 13);
      this.label4.TabIndex = 10;
      this.label4.Text = "Report";
      // 
      // comboBox1
      // 
      this.comboBox1.FormattingEnabled = true;
      this.comboBox1.Location = new System.Drawing.Point(71, 79);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(209, 21);
      this.comboBox1.TabIndex = 11;
      this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
      this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
      // 
      // buttonSave
      // 
      this.buttonSave.Image = global::PRILARIX.RK.Properties.Resources.save;
      this.buttonSave.Location = new System.Drawing.Point(299, 76);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(88, 25);
      this.buttonSave.TabIndex = 12;
      this.buttonSave.Text = "Speichern";
      this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // buttonDel
      // 
      this.buttonDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonDel.Image")));
      this.buttonDel.Location = new System.Drawing.Point(393, 76);
      this.buttonDel.Name = "buttonDel";
      this.buttonDel.Size = new System.Drawing.Size(88, 25);
      this.buttonDel.TabIndex = 14;
      this.buttonDel.Text = "Löschen";
      this.buttonDel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonDel.UseVisualStyleBackColor = true;
      this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
      // 
      // buttonGen
      // 
      this.buttonGen.Image = ((System.Drawing.Image)(resources.GetObject("buttonGen.Image")));
      this.buttonGen.Location = new System.Drawing.Point(299, 127);
      this.buttonGen.Name = "buttonGen";
      this.buttonGen.Size = new System.Drawing.Size(88, 25);
      this.buttonGen.TabIndex = 15;
      this.buttonGen.Text = "Erstellen";
      this.buttonGen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonGen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonGen.UseVisualStyleBackColor = true;
      this.buttonGen.Click += new System.EventHandler(this.buttonGen_Click);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label5.ForeColor = System.Drawing.Color.Blue;
      this.label5.Location = new System.Drawing.Point(17, 17);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(143, 20);
      this.label5.TabIndex = 16;
      this.label5.Text = "Reporterstellung";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(18, 161);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(55, 13);
      this.label6.TabIndex = 17;
      this.label6.Text = "Reporttitel";
      // 
      // textBoxTitle
      // 
      this.textBoxTitle.Location = new System.Drawing.Point(71, 158);
      this.textBoxTitle.Name = "textBoxTitle";
      this.textBoxTitle.Size = new System.Drawing.Size(424, 20);
      this.textBoxTitle.TabIndex = 18;
      this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(18, 187);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(49, 13);
      this.label7.TabIndex = 19;
      this.label7.Text = "Untertitel";
      // 
      // textBoxSubTitle
      // 
      this.textBoxSubTitle.Location = new System.Drawing.Point(71, 184);
      this.textBoxSubTitle.Name = "textBoxSubTitle";
      this.textBoxSubTitle.Size = new System.Drawing.Size(424, 20);
      this.textBoxSubTitle.TabIndex = 20;
      this.textBoxSubTitle.TextChanged += new System.EventHandler(this.textBoxSubTitle_TextChanged);
      // 
      // panelBase
      // 
      this.panelBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.panelBase.Controls.Add(this.panelStruktur);
      this.panelBase.Controls.Add(this.panelSelCol);
      this.panelBase.Controls.Add(this.toolStrip1);
      this.panelBase.Location = new System.Drawing.Point(21, 306);
      this.panelBase.Name = "panelBase";
      this.panelBase.Size = new System.Drawing.Size(598, 39);
      this.panelBase.TabIndex = 21;
      // 
      // panelStruktur
      // 
      this.panelStruktur.Controls.Add(this.dataGridView1);
      this.panelStruktur.Location = new System.Drawing.Point(610, 103);
      this.panelStruktur.Name = "panelStruktur";
      this.panelStruktur.Size = new System.Drawing.Size(166, 119);
      this.panelStruktur.TabIndex = 2;
      // 
      // panelSelCol
      // 
      this.panelSelCol.Controls.Add(this.dataGridViewR);
      this.panelSelCol.Controls.Add(this.dataGridViewL);
      this.panelSelCol.Controls.Add(this.buttonAb);
      this.panelSelCol.Controls.Add(this.buttonAuf);
      this.panelSelCol.Controls.Add(this.buttonRem);
      this.panelSelCol.Controls.Add(this.buttonAdd);
      this.panelSelCol.Controls.Add(this.label9);
      this.panelSelCol.Controls.Add(this.label8);
      this.panelSelCol.Location = new System.Drawing.Point(3, 37);
      this.panelSelCol.Name = "panelSelCol";
      this.panelSelCol.Size = new System.Drawing.Size(563, 193);
      this.panelSelCol.TabIndex = 1;
      // 
      // dataGridViewR
      // 
      this.dataGridViewR.AllowUserToAddRows = false;
      this.dataGridViewR.AllowUserToDeleteRows = false;
      this.dataGridViewR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.dataGridViewR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RNR,
            this.RDT,
            this.RNAME});
      this.dataGridViewR.Location = new System.Drawing.Point(144, 39);
      this.dataGridViewR.Name = "dataGridViewR";
      this.dataGridViewR.RowHeadersVisible = false;
      this.dataGridViewR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewR.Size = new System.Drawing.Size(340, 154);
      this.dataGridViewR.TabIndex = 46;
      // 
      // RNR
      // 
      this.RNR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      this.RNR.DefaultCellStyle = dataGridViewCellStyle2;
      this.RNR.HeaderText = "Nr";
      this.RNR.Name = "RNR";
      this.RNR.ReadOnly = true;
      this.RNR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.RNR.Width = 5;
      // 
      // RDT
      // 
      this.RDT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.RDT.HeaderText = "Typ";
      this.RDT.Name = "RDT";
      this.RDT.ReadOnly = true;
      this.RDT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.RDT.Width = 31;
      // 
      // RNAME
      // 
      this.RNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.RNAME.HeaderText = "Spaltenname";
      this.RNAME.Name = "RNAME";
      this.RNAME.ReadOnly = true;
      this.RNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // dataGridViewL
      // 
      this.dataGridViewL.AllowUserToAddRows = false;
      this.dataGridViewL.AllowUserToDeleteRows = false;
      this.dataGridViewL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)));
      this.dataGridViewL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewL.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LNR,
            this.LDT,
            this.LNAME});
      this.dataGridViewL.Location = new System.Drawing.Point(6, 38);
      this.dataGridViewL.Name = "dataGridViewL";
      this.dataGridViewL.RowHeadersVisible = false;
      this.dataGridViewL.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewL.Size = new System.Drawing.Size(342, 154);
      this.dataGridViewL.TabIndex = 45;
      // 
      // LNR
      // 
      this.LNR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      this.LNR.DefaultCellStyle = dataGridViewCellStyle3;
      this.LNR.HeaderText = "Nr";
      this.LNR.Name = "LNR";
      this.LNR.ReadOnly = true;
      this.LNR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.LNR.Width = 5;
      // 
      // LDT
      // 
      this.LDT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.LDT.HeaderText = "Typ";
      this.LDT.Name = "LDT";
      this.LDT.ReadOnly = true;
      this.LDT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.LDT.Width = 31;
      // 
      // LNAME
      // 
      this.LNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.LNAME.HeaderText = "Spaltenname";
      this.LNAME.Name = "LNAME";
      this.LNAME.ReadOnly = true;
      this.LNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // buttonAb
      // 
      this.buttonAb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonAb.Image = ((System.Drawing.Image)(resources.GetObject("buttonAb.Image")));
      this.buttonAb.Location = new System.Drawing.Point(490, 87);
      this.buttonAb.Name = "buttonAb";
      this.buttonAb.Size = new System.Drawing.Size(47, 25);
      this.buttonAb.TabIndex = 44;
      this.buttonAb.Text = "Ab";
      this.buttonAb.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonAb.UseVisualStyleBackColor = true;
      this.buttonAb.Click += new System.EventHandler(this.buttonAb_Click);
      // 
      // buttonAuf
      // 
      this.buttonAuf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonAuf.Image = ((System.Drawing.Image)(resources.GetObject("buttonAuf.Image")));
      this.buttonAuf.Location = new System.Drawing.Point(490, 56);
      this.buttonAuf.Name = "buttonAuf";
      this.buttonAuf.Size = new System.Drawing.Size(47, 25);
      this.buttonAuf.TabIndex = 43;
      this.buttonAuf.Text = "Auf";
      this.buttonAuf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonAuf.UseVisualStyleBackColor = true;
      this.buttonAuf.Click += new System.EventHandler(this.buttonAuf_Click);
      // 
      // buttonRem
      // 
      this.buttonRem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonRem.Location = new System.Drawing.Point(144, 8);
      this.buttonRem.Name = "buttonRem";
      this.buttonRem.Size = new System.Drawing.Size(88, 25);
      this.buttonRem.TabIndex = 42;
      this.buttonRem.Text = "<< Entfernen";
      this.buttonRem.UseVisualStyleBackColor = true;
      this.buttonRem.Click += new System.EventHandler(this.buttonRem_Click);
      // 
      // buttonAdd
      // 
      this.buttonAdd.Location = new System.Drawing.Point(260, 8);
      this.buttonAdd.Name = "buttonAdd";
      this.buttonAdd.Size = new System.Drawing.Size(88, 25);
      this.buttonAdd.TabIndex = 41;
      this.buttonAdd.Text = "Hinzufügen >>";
      this.buttonAdd.UseVisualStyleBackColor = true;
      this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
      // 
      // label9
      // 
      this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(364, 20);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(120, 13);
      this.label9.TabIndex = 39;
      this.label9.Text = "Bestandteil des Berichts";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(3, 20);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(146, 13);
      this.label8.TabIndex = 37;
      this.label8.Text = "nicht Bestandteil des Berichts";
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSelCol,
            this.tsbStruktur});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(598, 25);
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // tsbSelCol
      // 
      this.tsbSelCol.Image = ((System.Drawing.Image)(resources.GetObject("tsbSelCol.Image")));
      this.tsbSelCol.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSelCol.Name = "tsbSelCol";
      this.tsbSelCol.Size = new System.Drawing.Size(102, 22);
      this.tsbSelCol.Text = "Spaltenauswahl";
      this.tsbSelCol.ToolTipText = "Auswahl und Reihenfolge der Spalten für den Report";
      this.tsbSelCol.Click += new System.EventHandler(this.tsbSelCol_Click);
      // 
      // tsbStruktur
      // 
      this.tsbStruktur.Image = ((System.Drawing.Image)(resources.GetObject("tsbStruktur.Image")));
      this.tsbStruktur.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbStruktur.Name = "tsbStruktur";
      this.tsbStruktur.Size = new System.Drawing.Size(94, 22);
      this.tsbStruktur.Text = "Reportaufbau";
      this.tsbStruktur.ToolTipText = "Aufbau des Reports (Gruppierung, Summierung etc)";
      this.tsbStruktur.Click += new System.EventHandler(this.tsbStruktur_Click);
      // 
      // checkBoxScope
      // 
      this.checkBoxScope.AutoSize = true;
      this.checkBoxScope.Location = new System.Drawing.Point(173, 106);
      this.checkBoxScope.Name = "checkBoxScope";
      this.checkBoxScope.Size = new System.Drawing.Size(150, 17);
      this.checkBoxScope.TabIndex = 22;
      this.checkBoxScope.Text = "für alle Benutzer verfügbar";
      this.checkBoxScope.UseVisualStyleBackColor = true;
      this.checkBoxScope.CheckedChanged += new System.EventHandler(this.checkBoxScope_CheckedChanged);
      // 
      // buttonHelp
      // 
      this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
      this.buttonHelp.Location = new System.Drawing.Point(620, 0);
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Size = new System.Drawing.Size(25, 25);
      this.buttonHelp.TabIndex = 41;
      this.buttonHelp.UseVisualStyleBackColor = true;
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // checkBoxDisplayTypes
      // 
      this.checkBoxDisplayTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.checkBoxDisplayTypes.AutoSize = true;
      this.checkBoxDisplayTypes.Checked = true;
      this.checkBoxDisplayTypes.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxDisplayTypes.Location = new System.Drawing.Point(24, 351);
      this.checkBoxDisplayTypes.Name = "checkBoxDisplayTypes";
      this.checkBoxDisplayTypes.Size = new System.Drawing.Size(184, 17);
      this.checkBoxDisplayTypes.TabIndex = 42;
      this.checkBoxDisplayTypes.Text = "Datentypen der Spalten anzeigen";
      this.checkBoxDisplayTypes.UseVisualStyleBackColor = true;
      this.checkBoxDisplayTypes.CheckedChanged += new System.EventHandler(this.checkBoxDisplayTypes_CheckedChanged);
      // 
      // checkBoxStdRep
      // 
      this.checkBoxStdRep.AutoSize = true;
      this.checkBoxStdRep.Location = new System.Drawing.Point(71, 106);
      this.checkBoxStdRep.Name = "checkBoxStdRep";
      this.checkBoxStdRep.Size = new System.Drawing.Size(96, 17);
      this.checkBoxStdRep.TabIndex = 43;
      this.checkBoxStdRep.Text = "Standardreport";
      this.checkBoxStdRep.UseVisualStyleBackColor = true;
      this.checkBoxStdRep.CheckedChanged += new System.EventHandler(this.checkBoxStdRep_CheckedChanged);
      // 
      // buttonSwitch
      // 
      this.buttonSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonSwitch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSwitch.Image")));
      this.buttonSwitch.Location = new System.Drawing.Point(21, 380);
      this.buttonSwitch.Name = "buttonSwitch";
      this.buttonSwitch.Size = new System.Drawing.Size(202, 25);
      this.buttonSwitch.TabIndex = 51;
      this.buttonSwitch.Text = "zum Reportdesigner wechseln";
      this.buttonSwitch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonSwitch.UseVisualStyleBackColor = true;
      this.buttonSwitch.Click += new System.EventHandler(this.buttonSwitch_Click);
      // 
      // RepEdit
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonAbbruch;
      this.ClientSize = new System.Drawing.Size(644, 428);
      this.Controls.Add(this.buttonSwitch);
      this.Controls.Add(this.checkBoxStdRep);
      this.Controls.Add(this.checkBoxDisplayTypes);
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.checkBoxScope);
      this.Controls.Add(this.panelBase);
      this.Controls.Add(this.textBoxSubTitle);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.textBoxTitle);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.buttonGen);
      this.Controls.Add(this.buttonDel);
      this.Controls.Add(this.buttonSave);
      this.Controls.Add(this.comboBox1);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.groupBoxIndent);
      this.Controls.Add(this.richTextBox1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.comboBoxOut);
      this.Controls.Add(this.groupBoxScope);
      this.Controls.Add(this.buttonAbbruch);
      this.Controls.Add(this.buttonOK);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Name = "RepEdit";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Reportgenerator";
      this.Load += new System.EventHandler(this.RepEdit_Load);
      this.Shown += new System.EventHandler(this.RepEdit_Shown);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RepEdit_KeyDown);
      this.ResizeEnd += new System.EventHandler(this.RepEdit_ResizeEnd);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      this.groupBoxScope.ResumeLayout(false);
      this.groupBoxScope.PerformLayout();
      this.groupBoxIndent.ResumeLayout(false);
      this.groupBoxIndent.PerformLayout();
      this.panelBase.ResumeLayout(false);
      this.panelBase.PerformLayout();
      this.panelStruktur.ResumeLayout(false);
      this.panelSelCol.ResumeLayout(false);
      this.panelSelCol.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewR)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewL)).EndInit();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

		private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonAbbruch;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.GroupBox groupBoxScope;
    private System.Windows.Forms.RadioButton radioButtonU2;
    private System.Windows.Forms.RadioButton radioButtonU1;
    private System.Windows.Forms.ComboBox comboBoxOut;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.RichTextBox richTextBox1;
    private System.Windows.Forms.DataGridViewTextBoxColumn CNR;
    private System.Windows.Forms.DataGridViewComboBoxColumn CSCOL;
    private System.Windows.Forms.DataGridViewComboBoxColumn CDTYPE;
    private System.Windows.Forms.DataGridViewComboBoxColumn CSDIR;
    private System.Windows.Forms.DataGridViewTextBoxColumn CSTEPS;
    private System.Windows.Forms.DataGridViewComboBoxColumn CZ;
    private System.Windows.Forms.DataGridViewComboBoxColumn CCALC;
    private System.Windows.Forms.GroupBox groupBoxIndent;
    private System.Windows.Forms.RadioButton radioButtonI3;
    private System.Windows.Forms.RadioButton radioButtonI2;
    private System.Windows.Forms.RadioButton radioButtonI1;
    private System.Windows.Forms.TextBox textBoxI;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox comboBox1;
    private System.Windows.Forms.Button buttonSave;
    private System.Windows.Forms.Button buttonDel;
    private System.Windows.Forms.Button buttonGen;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox textBoxTitle;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox textBoxSubTitle;
    private System.Windows.Forms.Panel panelBase;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton tsbSelCol;
    private System.Windows.Forms.Panel panelStruktur;
    private System.Windows.Forms.Panel panelSelCol;
    private System.Windows.Forms.ToolStripButton tsbStruktur;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Button buttonRem;
    private System.Windows.Forms.Button buttonAdd;
    private System.Windows.Forms.Button buttonAb;
    private System.Windows.Forms.Button buttonAuf;
    private System.Windows.Forms.CheckBox checkBoxScope;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.CheckBox checkBoxDisplayTypes;
    private System.Windows.Forms.DataGridView dataGridViewR;
    private System.Windows.Forms.DataGridView dataGridViewL;
    private System.Windows.Forms.DataGridViewTextBoxColumn RNR;
    private System.Windows.Forms.DataGridViewTextBoxColumn RDT;
    private System.Windows.Forms.DataGridViewTextBoxColumn RNAME;
    private System.Windows.Forms.DataGridViewTextBoxColumn LNR;
    private System.Windows.Forms.DataGridViewTextBoxColumn LDT;
    private System.Windows.Forms.DataGridViewTextBoxColumn LNAME;
		private System.Windows.Forms.CheckBox checkBoxStdRep;
    private System.Windows.Forms.Button buttonSwitch;
	}
}
