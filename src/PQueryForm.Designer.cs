namespace PRILARIX.RK
{
    partial class PQuery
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PQuery));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxR = new System.Windows.Forms.ComboBox();
            this.comboBoxF = new System.Windows.Forms.ComboBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.dataGridViewR = new System.Windows.Forms.DataGridView();
            this.CPNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CAUDITOR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CRVNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CRVNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COBJNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CMM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CJNI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CFS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CFAZIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CUSRFLAG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLEVEL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CUMSETZUNG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTEXT2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewR)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(636, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "Diese Suchfunktion ermöglicht die Suche nach Checklistenfragen (und deren Antworte" +
    "n) in allen ausgewählten Prüfungen.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Checklistenrubrik:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Checklistenfrage:";
            // 
            // comboBoxR
            // 
            this.comboBoxR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxR.FormattingEnabled = true;
            this.comboBoxR.Location = new System.Drawing.Point(109, 92);
            this.comboBoxR.Name = "comboBoxR";
            this.comboBoxR.Size = new System.Drawing.Size(539, 21);
            this.comboBoxR.TabIndex = 3;
            this.comboBoxR.SelectedIndexChanged += new System.EventHandler(this.comboBoxR_SelectedIndexChanged);
            // 
            // comboBoxF
            // 
            this.comboBoxF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxF.FormattingEnabled = true;
            this.comboBoxF.Location = new System.Drawing.Point(109, 127);
            this.comboBoxF.Name = "comboBoxF";
            this.comboBoxF.Size = new System.Drawing.Size(539, 21);
            this.comboBoxF.TabIndex = 4;
            this.comboBoxF.SelectedIndexChanged += new System.EventHandler(this.comboBoxF_SelectedIndexChanged);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Location = new System.Drawing.Point(523, 172);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(125, 25);
            this.buttonSearch.TabIndex = 5;
            this.buttonSearch.Text = "Suche starten";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.Location = new System.Drawing.Point(12, 40);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(636, 31);
            this.labelInfo.TabIndex = 6;
            this.labelInfo.Text = "(Info)";
            // 
            // dataGridViewR
            // 
            this.dataGridViewR.AllowUserToAddRows = false;
            this.dataGridViewR.AllowUserToDeleteRows = false;
            this.dataGridViewR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CPNR,
            this.CAUDITOR,
            this.CRVNR,
            this.CRVNAME,
            this.COBJNR,
            this.CMM,
            this.CJNI,
            this.CFS,
            this.CFAZIT,
            this.CUSRFLAG,
            this.CLEVEL,
            this.CUMSETZUNG,
            this.CTEXT,
            this.CTEXT2});
            this.dataGridViewR.Location = new System.Drawing.Point(0, 217);
            this.dataGridViewR.Name = "dataGridViewR";
            this.dataGridViewR.ReadOnly = true;
            this.dataGridViewR.RowHeadersVisible = false;
            this.dataGridViewR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewR.Size = new System.Drawing.Size(660, 220);
            this.dataGridViewR.TabIndex = 7;
            // 
            // CPNR
            // 
            this.CPNR.HeaderText = "P-Nr";
            this.CPNR.Name = "CPNR";
            this.CPNR.ReadOnly = true;
            // 
            // CAUDITOR
            // 
            this.CAUDITOR.HeaderText = "Prüfer";
            this.CAUDITOR.Name = "CAUDITOR";
            this.CAUDITOR.ReadOnly = true;
            // 
            // CRVNR
            // 
            this.CRVNR.HeaderText = "RV-Nr";
            this.CRVNR.Name = "CRVNR";
            this.CRVNR.ReadOnly = true;
            // 
            // CRVNAME
            // 
            this.CRVNAME.HeaderText = "RV-Name";
            this.CRVNAME.Name = "CRVNAME";
            this.CRVNAME.ReadOnly = true;
            // 
            // COBJNR
            // 
            this.COBJNR.HeaderText = "Objekt-Nr";
            this.COBJNR.Name = "COBJNR";
            this.COBJNR.ReadOnly = true;
            // 
            // CMM
            // 
            this.CMM.HeaderText = "MM";
            this.CMM.Name = "CMM";
            this.CMM.ReadOnly = true;
            // 
            // CJNI
            // 
            this.CJNI.HeaderText = "Antwort";
            this.CJNI.Name = "CJNI";
            this.CJNI.ReadOnly = true;
            // 
            // CFS
            // 
            this.CFS.HeaderText = "Feststellung?";
            this.CFS.Name = "CFS";
            this.CFS.ReadOnly = true;
            // 
            // CFAZIT
            // 
            this.CFAZIT.HeaderText = "Fazit?";
            this.CFAZIT.Name = "CFAZIT";
            this.CFAZIT.ReadOnly = true;
            // 
            // CUSRFLAG
            // 
            this.CUSRFLAG.HeaderText = "UserFlag";
            this.CUSRFLAG.Name = "CUSRFLAG";
            this.CUSRFLAG.ReadOnly = true;
            // 
            // CLEVEL
            // 
            this.CLEVEL.HeaderText = "Klassifikation";
            this.CLEVEL.Name = "CLEVEL";
            this.CLEVEL.ReadOnly = true;
            // 
            // CUMSETZUNG
            // 
            this.CUMSETZUNG.HeaderText = "Umsetzung";
            this.CUMSETZUNG.Name = "CUMSETZUNG";
            this.CUMSETZUNG.ReadOnly = true;
            // 
            // CTEXT
            // 
            this.CTEXT.HeaderText = "Text";
            this.CTEXT.Name = "CTEXT";
            this.CTEXT.ReadOnly = true;
            // 
            // CTEXT2
            // 
            this.CTEXT2.HeaderText = "Text2";
            this.CTEXT2.Name = "CTEXT2";
            this.CTEXT2.ReadOnly = true;
            // 
            // PQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 437);
            this.Controls.Add(this.dataGridViewR);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.comboBoxF);
            this.Controls.Add(this.comboBoxR);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prüfungen durchsuchen";
            this.Load += new System.EventHandler(this.PQuery_Load);
            this.Shown += new System.EventHandler(this.PQuery_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxR;
        private System.Windows.Forms.ComboBox comboBoxF;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.DataGridView dataGridViewR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPNR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CAUDITOR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CRVNR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CRVNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn COBJNR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CMM;
        private System.Windows.Forms.DataGridViewTextBoxColumn CJNI;
        private System.Windows.Forms.DataGridViewTextBoxColumn CFS;
        private System.Windows.Forms.DataGridViewTextBoxColumn CFAZIT;
        private System.Windows.Forms.DataGridViewTextBoxColumn CUSRFLAG;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLEVEL;
        private System.Windows.Forms.DataGridViewTextBoxColumn CUMSETZUNG;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT2;
    }
}
