namespace PRILARIX.RK
{
    partial class AuditList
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
            this.dataGridViewWE = new System.Windows.Forms.DataGridView();
            this.CID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CAUDITOR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CZAUDITOR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CSTATUS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWE)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Location = new System.Drawing.Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(70, 13);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Engagements";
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
            this.CAUDITOR,
            this.CZAUDITOR,
            this.CSTATUS});
            this.dataGridViewWE.Location = new System.Drawing.Point(12, 30);
            this.dataGridViewWE.Name = "dataGridViewWE";
            this.dataGridViewWE.ReadOnly = true;
            this.dataGridViewWE.RowHeadersVisible = false;
            this.dataGridViewWE.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewWE.Size = new System.Drawing.Size(760, 480);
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
            this.CAUDITOR.HeaderText = "letzter Bearbeiter";
            this.CAUDITOR.Name = "CAUDITOR";
            this.CAUDITOR.Width = 130;
            // 
            // CZAUDITOR
            // 
            this.CZAUDITOR.HeaderText = "Prüfer";
            this.CZAUDITOR.Name = "CZAUDITOR";
            this.CZAUDITOR.Width = 130;
            // 
            // CSTATUS
            // 
            this.CSTATUS.HeaderText = "Status";
            this.CSTATUS.Name = "CSTATUS";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(697, 522);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // AuditList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(784, 559);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.dataGridViewWE);
            this.Controls.Add(this.labelHeader);
            this.MinimizeBox = false;
            this.Name = "AuditList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prüfungsliste";
            this.Load += new System.EventHandler(this.AuditList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.DataGridView dataGridViewWE;
        private System.Windows.Forms.DataGridViewTextBoxColumn CID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CAUDITOR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CZAUDITOR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CSTATUS;
        private System.Windows.Forms.Button buttonClose;
    }
}
