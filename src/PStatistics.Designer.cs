namespace PRILARIX.RK
{
    partial class PStatistics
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PStatistics));
            this.buttonOK = new System.Windows.Forms.Button();
            this.panelPSel = new System.Windows.Forms.Panel();
            this.labelPerm = new System.Windows.Forms.Label();
            this.panelPSelTable = new System.Windows.Forms.Panel();
            this.dataGridViewPSel = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripPSel = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslSelection = new System.Windows.Forms.ToolStripLabel();
            this.toolStripP = new System.Windows.Forms.ToolStrip();
            this.panelPStat = new System.Windows.Forms.Panel();
            this.labelStat = new System.Windows.Forms.Label();
            this.panelPStatTable = new System.Windows.Forms.Panel();
            this.dataGridViewPStat = new System.Windows.Forms.DataGridView();
            this.toolStripPStat = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tslStatistics = new System.Windows.Forms.ToolStripLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxStatFileOnly = new System.Windows.Forms.CheckBox();
            this.tbsCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbSelCol2 = new System.Windows.Forms.ToolStripButton();
            this.tsbRep = new System.Windows.Forms.ToolStripButton();
            this.tsbSelCol = new System.Windows.Forms.ToolStripButton();
            this.tsb20 = new System.Windows.Forms.ToolStripButton();
            this.tsb40 = new System.Windows.Forms.ToolStripButton();
            this.tsb60 = new System.Windows.Forms.ToolStripButton();
            this.tsbPSel = new System.Windows.Forms.ToolStripButton();
            this.tsbPStat = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsbPSearch = new System.Windows.Forms.ToolStripButton();
            this.panelPSel.SuspendLayout();
            this.panelPSelTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSel)).BeginInit();
            this.toolStripPSel.SuspendLayout();
            this.toolStripP.SuspendLayout();
            this.panelPStat.SuspendLayout();
            this.panelPStatTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPStat)).BeginInit();
            this.toolStripPStat.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(309, 248);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panelPSel
            // 
            this.panelPSel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPSel.Controls.Add(this.labelPerm);
            this.panelPSel.Controls.Add(this.panelPSelTable);
            this.panelPSel.Location = new System.Drawing.Point(3, 28);
            this.panelPSel.Name = "panelPSel";
            this.panelPSel.Size = new System.Drawing.Size(393, 205);
            this.panelPSel.TabIndex = 2;
            // 
            // labelPerm
            // 
            this.labelPerm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPerm.Location = new System.Drawing.Point(0, 10);
            this.labelPerm.Name = "labelPerm";
            this.labelPerm.Size = new System.Drawing.Size(390, 33);
            this.labelPerm.TabIndex = 1;
            this.labelPerm.Text = "labelPerm";
            // 
            // panelPSelTable
            // 
            this.panelPSelTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPSelTable.Controls.Add(this.dataGridViewPSel);
            this.panelPSelTable.Controls.Add(this.toolStripPSel);
            this.panelPSelTable.Location = new System.Drawing.Point(0, 45);
            this.panelPSelTable.Name = "panelPSelTable";
            this.panelPSelTable.Size = new System.Drawing.Size(390, 157);
            this.panelPSelTable.TabIndex = 0;
            // 
            // dataGridViewPSel
            // 
            this.dataGridViewPSel.AllowUserToAddRows = false;
            this.dataGridViewPSel.AllowUserToDeleteRows = false;
            this.dataGridViewPSel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPSel.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewPSel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPSel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dataGridViewPSel.Location = new System.Drawing.Point(0, 28);
            this.dataGridViewPSel.Name = "dataGridViewPSel";
            this.dataGridViewPSel.RowHeadersVisible = false;
            this.dataGridViewPSel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPSel.Size = new System.Drawing.Size(390, 129);
            this.dataGridViewPSel.TabIndex = 1;
            this.dataGridViewPSel.SelectionChanged += new System.EventHandler(this.dataGridViewPSel_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.Width = 73;
            // 
            // toolStripPSel
            // 
            this.toolStripPSel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSelCol,
            this.tsb20,
            this.tsb40,
            this.tsb60,
            this.toolStripSeparator1,
            this.tslSelection});
            this.toolStripPSel.Location = new System.Drawing.Point(0, 0);
            this.toolStripPSel.Name = "toolStripPSel";
            this.toolStripPSel.Size = new System.Drawing.Size(390, 25);
            this.toolStripPSel.TabIndex = 0;
            this.toolStripPSel.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslSelection
            // 
            this.tslSelection.Name = "tslSelection";
            this.tslSelection.Size = new System.Drawing.Size(61, 22);
            this.tslSelection.Text = "tslSelection";
            // 
            // toolStripP
            // 
            this.toolStripP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPSel,
            this.tsbPStat,
            this.tsbHelp,
            this.tsbPSearch});
            this.toolStripP.Location = new System.Drawing.Point(0, 0);
            this.toolStripP.Name = "toolStripP";
            this.toolStripP.Size = new System.Drawing.Size(396, 25);
            this.toolStripP.TabIndex = 3;
            this.toolStripP.Text = "toolStrip1";
            // 
            // panelPStat
            // 
            this.panelPStat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPStat.Controls.Add(this.labelStat);
            this.panelPStat.Controls.Add(this.panelPStatTable);
            this.panelPStat.Location = new System.Drawing.Point(0, 28);
            this.panelPStat.Name = "panelPStat";
            this.panelPStat.Size = new System.Drawing.Size(396, 205);
            this.panelPStat.TabIndex = 4;
            // 
            // labelStat
            // 
            this.labelStat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStat.Location = new System.Drawing.Point(3, 10);
            this.labelStat.Name = "labelStat";
            this.labelStat.Size = new System.Drawing.Size(390, 33);
            this.labelStat.TabIndex = 2;
            this.labelStat.Text = "labelStat";
            // 
            // panelPStatTable
            // 
            this.panelPStatTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPStatTable.Controls.Add(this.dataGridViewPStat);
            this.panelPStatTable.Controls.Add(this.toolStripPStat);
            this.panelPStatTable.Location = new System.Drawing.Point(3, 45);
            this.panelPStatTable.Name = "panelPStatTable";
            this.panelPStatTable.Size = new System.Drawing.Size(390, 157);
            this.panelPStatTable.TabIndex = 0;
            // 
            // dataGridViewPStat
            // 
            this.dataGridViewPStat.AllowUserToAddRows = false;
            this.dataGridViewPStat.AllowUserToDeleteRows = false;
            this.dataGridViewPStat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPStat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPStat.Location = new System.Drawing.Point(0, 28);
            this.dataGridViewPStat.Name = "dataGridViewPStat";
            this.dataGridViewPStat.RowHeadersVisible = false;
            this.dataGridViewPStat.Size = new System.Drawing.Size(390, 129);
            this.dataGridViewPStat.TabIndex = 1;
            // 
            // toolStripPStat
            // 
            this.toolStripPStat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbsCopy,
            this.tsbSelCol2,
            this.tsbRep,
            this.toolStripSeparator2,
            this.toolStripSeparator3,
            this.tslStatistics});
            this.toolStripPStat.Location = new System.Drawing.Point(0, 0);
            this.toolStripPStat.Name = "toolStripPStat";
            this.toolStripPStat.Size = new System.Drawing.Size(390, 25);
            this.toolStripPStat.TabIndex = 0;
            this.toolStripPStat.Text = "toolStrip1";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tslStatistics
            // 
            this.tslStatistics.Name = "tslStatistics";
            this.tslStatistics.Size = new System.Drawing.Size(61, 22);
            this.tslStatistics.Text = "tslStatistics";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "list.ico");
            this.imageList1.Images.SetKeyName(1, "listMissing.ico");
            this.imageList1.Images.SetKeyName(2, "PStat.ico");
            // 
            // checkBoxStatFileOnly
            // 
            this.checkBoxStatFileOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxStatFileOnly.AutoSize = true;
            this.checkBoxStatFileOnly.Location = new System.Drawing.Point(6, 239);
            this.checkBoxStatFileOnly.Name = "checkBoxStatFileOnly";
            this.checkBoxStatFileOnly.Size = new System.Drawing.Size(271, 17);
            this.checkBoxStatFileOnly.TabIndex = 5;
            this.checkBoxStatFileOnly.Text = "Nur Prüfungen mit vorhandener Statistikdatei zeigen";
            this.checkBoxStatFileOnly.UseVisualStyleBackColor = true;
            this.checkBoxStatFileOnly.CheckedChanged += new System.EventHandler(this.checkBoxStatFileOnly_CheckedChanged);
            // 
            // tbsCopy
            // 
            this.tbsCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbsCopy.Image = ((System.Drawing.Image)(resources.GetObject("tbsCopy.Image")));
            this.tbsCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbsCopy.Name = "tbsCopy";
            this.tbsCopy.Size = new System.Drawing.Size(23, 22);
            this.tbsCopy.Text = "Tabelle in die Zwischenablage kopieren";
            this.tbsCopy.Click += new System.EventHandler(this.tbsCopy_Click);
            // 
            // tsbSelCol2
            // 
            this.tsbSelCol2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelCol2.Image = ((System.Drawing.Image)(resources.GetObject("tsbSelCol2.Image")));
            this.tsbSelCol2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelCol2.Name = "tsbSelCol2";
            this.tsbSelCol2.Size = new System.Drawing.Size(23, 22);
            this.tsbSelCol2.Text = "Spalten auswählen";
            this.tsbSelCol2.Click += new System.EventHandler(this.tsbSelCol2_Click);
            // 
            // tsbRep
            // 
            this.tsbRep.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRep.Image = ((System.Drawing.Image)(resources.GetObject("tsbRep.Image")));
            this.tsbRep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRep.Name = "tsbRep";
            this.tsbRep.Size = new System.Drawing.Size(23, 22);
            this.tsbRep.Text = "Report aus der Tabelle erstellen";
            this.tsbRep.Click += new System.EventHandler(this.tsbRep_Click);
            // 
            // tsbSelCol
            // 
            this.tsbSelCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelCol.Image = ((System.Drawing.Image)(resources.GetObject("tsbSelCol.Image")));
            this.tsbSelCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelCol.Name = "tsbSelCol";
            this.tsbSelCol.Size = new System.Drawing.Size(23, 22);
            this.tsbSelCol.Text = "Spalten auswählen";
            this.tsbSelCol.Click += new System.EventHandler(this.tsbSelCol_Click);
            // 
            // tsb20
            // 
            this.tsb20.Checked = true;
            this.tsb20.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsb20.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb20.Image = ((System.Drawing.Image)(resources.GetObject("tsb20.Image")));
            this.tsb20.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb20.Name = "tsb20";
            this.tsb20.Size = new System.Drawing.Size(23, 22);
            this.tsb20.Text = "toolStripButton1";
            this.tsb20.ToolTipText = "Prüfungen mit Status \'20 - angelegt\' anzeigen";
            this.tsb20.Click += new System.EventHandler(this.tsb20_Click);
            // 
            // tsb40
            // 
            this.tsb40.Checked = true;
            this.tsb40.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsb40.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb40.Image = ((System.Drawing.Image)(resources.GetObject("tsb40.Image")));
            this.tsb40.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb40.Name = "tsb40";
            this.tsb40.Size = new System.Drawing.Size(23, 22);
            this.tsb40.Text = "toolStripButton1";
            this.tsb40.ToolTipText = "Prüfungen mit Status \'40 - in Arbeit\' anzeigen";
            this.tsb40.Click += new System.EventHandler(this.tsb40_Click);
            // 
            // tsb60
            // 
            this.tsb60.Checked = true;
            this.tsb60.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsb60.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb60.Image = ((System.Drawing.Image)(resources.GetObject("tsb60.Image")));
            this.tsb60.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb60.Name = "tsb60";
            this.tsb60.Size = new System.Drawing.Size(23, 22);
            this.tsb60.Text = "toolStripButton1";
            this.tsb60.ToolTipText = "Prüfungen mit Status \'60 - abgeschlossen\' anzeigen";
            this.tsb60.Click += new System.EventHandler(this.tsb60_Click);
            // 
            // tsbPSel
            // 
            this.tsbPSel.Image = ((System.Drawing.Image)(resources.GetObject("tsbPSel.Image")));
            this.tsbPSel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPSel.Name = "tsbPSel";
            this.tsbPSel.Size = new System.Drawing.Size(131, 22);
            this.tsbPSel.Text = "Prüfungen auswählen";
            this.tsbPSel.ToolTipText = "Auswahl, welche Prüfungen in der Statistik zusammengefaßt werden";
            this.tsbPSel.Click += new System.EventHandler(this.tsbPSel_Click);
            // 
            // tsbPStat
            // 
            this.tsbPStat.Image = ((System.Drawing.Image)(resources.GetObject("tsbPStat.Image")));
            this.tsbPStat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPStat.Name = "tsbPStat";
            this.tsbPStat.Size = new System.Drawing.Size(123, 22);
            this.tsbPStat.Text = "Statistiken anzeigen";
            this.tsbPStat.ToolTipText = "Statistiken für die ausgewählten Prüfungen anzeigen";
            this.tsbPStat.Click += new System.EventHandler(this.tsbPStat_Click);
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
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // tsbPSearch
            // 
            this.tsbPSearch.Image = ((System.Drawing.Image)(resources.GetObject("tsbPSearch.Image")));
            this.tsbPSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPSearch.Name = "tsbPSearch";
            this.tsbPSearch.Size = new System.Drawing.Size(92, 22);
            this.tsbPSearch.Text = "Frage suchen";
            this.tsbPSearch.ToolTipText = "Suche nach einer Checklistenfrage (und den zugehörigen Antworten) in den ausgewäh" +
    "lten Prüfungen";
            this.tsbPSearch.Click += new System.EventHandler(this.tsbPSearch_Click);
            // 
            // PStatistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 285);
            this.Controls.Add(this.checkBoxStatFileOnly);
            this.Controls.Add(this.panelPStat);
            this.Controls.Add(this.panelPSel);
            this.Controls.Add(this.toolStripP);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "PStatistics";
            this.Text = "Prüfungsübergreifende Statistiken";
            this.Load += new System.EventHandler(this.PStatistics_Load);
            this.Shown += new System.EventHandler(this.PStatistics_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PStatistics_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PStatistics_KeyDown);
            this.panelPSel.ResumeLayout(false);
            this.panelPSelTable.ResumeLayout(false);
            this.panelPSelTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSel)).EndInit();
            this.toolStripPSel.ResumeLayout(false);
            this.toolStripPSel.PerformLayout();
            this.toolStripP.ResumeLayout(false);
            this.toolStripP.PerformLayout();
            this.panelPStat.ResumeLayout(false);
            this.panelPStatTable.ResumeLayout(false);
            this.panelPStatTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPStat)).EndInit();
            this.toolStripPStat.ResumeLayout(false);
            this.toolStripPStat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panelPSel;
        private System.Windows.Forms.ToolStrip toolStripP;
        private System.Windows.Forms.ToolStripButton tsbPSel;
        private System.Windows.Forms.ToolStripButton tsbPStat;
        private System.Windows.Forms.Panel panelPStat;
        private System.Windows.Forms.Panel panelPSelTable;
        private System.Windows.Forms.ToolStrip toolStripPSel;
        private System.Windows.Forms.ToolStripButton tsb20;
        private System.Windows.Forms.ToolStripButton tsb40;
        private System.Windows.Forms.ToolStripButton tsb60;
        private System.Windows.Forms.DataGridView dataGridViewPSel;
        private System.Windows.Forms.ToolStripButton tsbSelCol;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panelPStatTable;
        private System.Windows.Forms.ToolStrip toolStripPStat;
        private System.Windows.Forms.DataGridView dataGridViewPStat;
        private System.Windows.Forms.ToolStripButton tsbSelCol2;
        private System.Windows.Forms.ToolStripButton tsbRep;
        private System.Windows.Forms.Label labelPerm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslSelection;
        private System.Windows.Forms.Label labelStat;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tslStatistics;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.ToolStripButton tbsCopy;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.CheckBox checkBoxStatFileOnly;
        private System.Windows.Forms.ToolStripButton tsbPSearch;
    }
}
