namespace PRILARIX.RK
{
    partial class ESucheFeldListe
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESucheFeldListe));
            this.labelInfo = new System.Windows.Forms.Label();
            this.dataGridViewFL = new System.Windows.Forms.DataGridView();
            this.COBJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCOL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxObj = new System.Windows.Forms.ComboBox();
            this.comboBoxCol = new System.Windows.Forms.ComboBox();
            this.buttonADD = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFL)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(509, 85);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Hier können Sie eine Liste von Feldern zusammenstellen, die im Zuge der Engagementsuche nach dem angegebenen Suchbegriff durchsucht werden sollen.";
            // 
            // dataGridViewFL
            // 
            this.dataGridViewFL.AllowUserToAddRows = false;
            this.dataGridViewFL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewFL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFL.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COBJ,
            this.CCOL});
            this.dataGridViewFL.Location = new System.Drawing.Point(15, 147);
            this.dataGridViewFL.Name = "dataGridViewFL";
            this.dataGridViewFL.RowHeadersVisible = false;
            this.dataGridViewFL.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFL.Size = new System.Drawing.Size(393, 166);
            this.dataGridViewFL.TabIndex = 1;
            this.dataGridViewFL.SelectionChanged += new System.EventHandler(this.dataGridViewFL_SelectionChanged);
            // 
            // COBJ
            // 
            this.COBJ.HeaderText = "Objektname";
            this.COBJ.Name = "COBJ";
            this.COBJ.ReadOnly = true;
            this.COBJ.Width = 125;
            // 
            // CCOL
            // 
            this.CCOL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CCOL.HeaderText = "Feldname (Spaltenname)";
            this.CCOL.Name = "CCOL";
            this.CCOL.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Objektname";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(139, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Feldname (Spaltenname)";
            // 
            // comboBoxObj
            // 
            this.comboBoxObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxObj.FormattingEnabled = true;
            this.comboBoxObj.Location = new System.Drawing.Point(15, 120);
            this.comboBoxObj.Name = "comboBoxObj";
            this.comboBoxObj.Size = new System.Drawing.Size(128, 21);
            this.comboBoxObj.TabIndex = 4;
            this.comboBoxObj.SelectedIndexChanged += new System.EventHandler(this.comboBoxObj_SelectedIndexChanged);
            // 
            // comboBoxCol
            // 
            this.comboBoxCol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCol.FormattingEnabled = true;
            this.comboBoxCol.Location = new System.Drawing.Point(149, 120);
            this.comboBoxCol.Name = "comboBoxCol";
            this.comboBoxCol.Size = new System.Drawing.Size(259, 21);
            this.comboBoxCol.TabIndex = 5;
            this.comboBoxCol.SelectedValueChanged += new System.EventHandler(this.comboBoxCol_SelectedValueChanged);
            // 
            // buttonADD
            // 
            this.buttonADD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonADD.Image = ((System.Drawing.Image)(resources.GetObject("buttonADD.Image")));
            this.buttonADD.Location = new System.Drawing.Point(426, 116);
            this.buttonADD.Name = "buttonADD";
            this.buttonADD.Size = new System.Drawing.Size(87, 25);
            this.buttonADD.TabIndex = 6;
            this.buttonADD.Text = "Hinzufügen";
            this.buttonADD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonADD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonADD.UseVisualStyleBackColor = true;
            this.buttonADD.Click += new System.EventHandler(this.buttonADD_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonDel.Image")));
            this.buttonDel.Location = new System.Drawing.Point(426, 165);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(87, 25);
            this.buttonDel.TabIndex = 7;
            this.buttonDel.Text = "Entfernen";
            this.buttonDel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(346, 334);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(438, 334);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 9;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // ESucheFeldListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 373);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonADD);
            this.Controls.Add(this.comboBoxCol);
            this.Controls.Add(this.comboBoxObj);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridViewFL);
            this.Controls.Add(this.labelInfo);
            this.Name = "ESucheFeldListe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Suchfelder angeben";
            this.Load += new System.EventHandler(this.ESucheFeldListe_Load);
            this.Shown += new System.EventHandler(this.ESucheFeldListe_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.DataGridView dataGridViewFL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxObj;
        private System.Windows.Forms.ComboBox comboBoxCol;
        private System.Windows.Forms.Button buttonADD;
        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.DataGridViewTextBoxColumn COBJ;
        private System.Windows.Forms.DataGridViewTextBoxColumn CCOL;
    }
}
