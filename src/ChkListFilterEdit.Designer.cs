namespace PRILARIX.RK
{
    partial class ChkListFilterEdit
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
            this.labelCLF = new System.Windows.Forms.Label();
            this.listBoxCLF = new System.Windows.Forms.ListBox();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonRen = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.dataGridViewItems = new System.Windows.Forms.DataGridView();
            this.CINC = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CTOPIC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewItems)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCLF
            // 
            this.labelCLF.AutoSize = true;
            this.labelCLF.Location = new System.Drawing.Point(12, 9);
            this.labelCLF.Name = "labelCLF";
            this.labelCLF.Size = new System.Drawing.Size(96, 13);
            this.labelCLF.TabIndex = 0;
            this.labelCLF.Text = "Checklistenfilter";
            // 
            // listBoxCLF
            // 
            this.listBoxCLF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxCLF.IntegralHeight = false;
            this.listBoxCLF.Location = new System.Drawing.Point(12, 27);
            this.listBoxCLF.Name = "listBoxCLF";
            this.listBoxCLF.Size = new System.Drawing.Size(200, 372);
            this.listBoxCLF.TabIndex = 1;
            this.listBoxCLF.SelectedIndexChanged += new System.EventHandler(this.listBoxCLF_SelectedIndexChanged);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNew.Location = new System.Drawing.Point(12, 407);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(64, 25);
            this.buttonNew.TabIndex = 2;
            this.buttonNew.Text = "Neu...";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonRen
            // 
            this.buttonRen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRen.Location = new System.Drawing.Point(80, 407);
            this.buttonRen.Name = "buttonRen";
            this.buttonRen.Size = new System.Drawing.Size(68, 25);
            this.buttonRen.TabIndex = 3;
            this.buttonRen.Text = "Umbenennen...";
            this.buttonRen.UseVisualStyleBackColor = true;
            this.buttonRen.Click += new System.EventHandler(this.buttonRen_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDel.Location = new System.Drawing.Point(152, 407);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(60, 25);
            this.buttonDel.TabIndex = 4;
            this.buttonDel.Text = "Löschen";
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.Location = new System.Drawing.Point(224, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(548, 13);
            this.labelInfo.TabIndex = 5;
            // 
            // dataGridViewItems
            // 
            this.dataGridViewItems.AllowUserToAddRows = false;
            this.dataGridViewItems.AllowUserToDeleteRows = false;
            this.dataGridViewItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CINC,
            this.CTOPIC,
            this.CTEXT});
            this.dataGridViewItems.Location = new System.Drawing.Point(224, 27);
            this.dataGridViewItems.Name = "dataGridViewItems";
            this.dataGridViewItems.RowHeadersVisible = false;
            this.dataGridViewItems.Size = new System.Drawing.Size(548, 372);
            this.dataGridViewItems.TabIndex = 6;
            this.dataGridViewItems.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewItems_CellValueChanged);
            this.dataGridViewItems.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewItems_CurrentCellDirtyStateChanged);
            // 
            // CINC
            // 
            this.CINC.HeaderText = "Anzeigen";
            this.CINC.Name = "CINC";
            this.CINC.Width = 60;
            // 
            // CTOPIC
            // 
            this.CTOPIC.HeaderText = "Thema";
            this.CTOPIC.Name = "CTOPIC";
            this.CTOPIC.ReadOnly = true;
            this.CTOPIC.Width = 150;
            // 
            // CTEXT
            // 
            this.CTEXT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CTEXT.HeaderText = "Frage";
            this.CTEXT.Name = "CTEXT";
            this.CTEXT.ReadOnly = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(616, 407);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Location = new System.Drawing.Point(697, 407);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 8;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // ChkListFilterEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(784, 444);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridViewItems);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonRen);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.listBoxCLF);
            this.Controls.Add(this.labelCLF);
            this.Name = "ChkListFilterEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Checklistenfilter bearbeiten";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChkListFilterEdit_FormClosed);
            this.Load += new System.EventHandler(this.ChkListFilterEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelCLF;
        private System.Windows.Forms.ListBox listBoxCLF;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonRen;
        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.DataGridView dataGridViewItems;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CINC;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTOPIC;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
    }
}
