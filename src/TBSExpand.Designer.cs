namespace PRILARIX.RK
{
    partial class TBSExpand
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
            this.textBoxTBS = new System.Windows.Forms.TextBox();
            this.dataGridViewVars = new System.Windows.Forms.DataGridView();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CVAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVars)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxTBS
            // 
            this.textBoxTBS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTBS.Location = new System.Drawing.Point(12, 12);
            this.textBoxTBS.Multiline = true;
            this.textBoxTBS.Name = "textBoxTBS";
            this.textBoxTBS.ReadOnly = true;
            this.textBoxTBS.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxTBS.Size = new System.Drawing.Size(500, 100);
            this.textBoxTBS.TabIndex = 0;
            // 
            // dataGridViewVars
            // 
            this.dataGridViewVars.AllowUserToAddRows = false;
            this.dataGridViewVars.AllowUserToDeleteRows = false;
            this.dataGridViewVars.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewVars.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVars.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CNAME,
            this.CVAL});
            this.dataGridViewVars.Location = new System.Drawing.Point(12, 118);
            this.dataGridViewVars.Name = "dataGridViewVars";
            this.dataGridViewVars.RowHeadersVisible = false;
            this.dataGridViewVars.Size = new System.Drawing.Size(500, 180);
            this.dataGridViewVars.TabIndex = 1;
            // 
            // CNAME
            // 
            this.CNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CNAME.HeaderText = "Platzhalter";
            this.CNAME.Name = "CNAME";
            this.CNAME.ReadOnly = true;
            // 
            // CVAL
            // 
            this.CVAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CVAL.HeaderText = "Wert";
            this.CVAL.Name = "CVAL";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(356, 310);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Location = new System.Drawing.Point(437, 310);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 3;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // TBSExpand
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(524, 347);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridViewVars);
            this.Controls.Add(this.textBoxTBS);
            this.MinimizeBox = false;
            this.Name = "TBSExpand";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Textbaustein: Platzhalter füllen";
            this.Load += new System.EventHandler(this.TBSExpand_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVars)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxTBS;
        private System.Windows.Forms.DataGridView dataGridViewVars;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CVAL;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
    }
}
