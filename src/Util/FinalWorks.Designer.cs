namespace PRILARIX.RK.Util
{
    partial class FinalWorks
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
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelWarning = new System.Windows.Forms.Label();
            this.dataGridViewWE = new System.Windows.Forms.DataGridView();
            this.CID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CAUDITOR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWE)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Location = new System.Drawing.Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(250, 13);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Noch nicht abgeschlossene Engagements";
            // 
            // labelWarning
            // 
            this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Location = new System.Drawing.Point(12, 396);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(360, 30);
            this.labelWarning.TabIndex = 2;
            this.labelWarning.Text = "\"Engagements löschen\" entfernt alle aufgeführten Engagements aus der Prüfung.\r\nWarnung: Die Löschung kann nicht rückgängig gemacht werden!";
            // 
            // dataGridViewWE
            // 
            this.dataGridViewWE.AllowUserToAddRows = false;
            this.dataGridViewWE.AllowUserToDeleteRows = false;
            this.dataGridViewWE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewWE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewWE.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CID,
            this.CNAME,
            this.CAUDITOR});
            this.dataGridViewWE.Location = new System.Drawing.Point(12, 30);
            this.dataGridViewWE.Name = "dataGridViewWE";
            this.dataGridViewWE.ReadOnly = true;
            this.dataGridViewWE.RowHeadersVisible = false;
            this.dataGridViewWE.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewWE.Size = new System.Drawing.Size(600, 356);
            this.dataGridViewWE.TabIndex = 1;
            // 
            // CID
            // 
            this.CID.HeaderText = "Nummer";
            this.CID.Name = "CID";
            // 
            // CNAME
            // 
            this.CNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CNAME.HeaderText = "Name";
            this.CNAME.Name = "CNAME";
            // 
            // CAUDITOR
            // 
            this.CAUDITOR.HeaderText = "zugeordnet";
            this.CAUDITOR.Name = "CAUDITOR";
            this.CAUDITOR.Width = 130;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(386, 398);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(135, 25);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Engagements löschen";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(537, 398);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Abbruch";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FinalWorks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(624, 435);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.dataGridViewWE);
            this.Controls.Add(this.labelHeader);
            this.MinimizeBox = false;
            this.Name = "FinalWorks";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Abschlussarbeiten";
            this.Load += new System.EventHandler(this.FinalWorks_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.DataGridView dataGridViewWE;
        private System.Windows.Forms.DataGridViewTextBoxColumn CID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CAUDITOR;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonClose;
    }
}
