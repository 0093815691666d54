namespace PRILARIX.RK
{
    partial class CalcCheckSum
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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CANZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CSUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CERR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CNAME,
            this.CANZ,
            this.CSUM,
            this.CERR});
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(560, 250);
            this.dataGridView1.TabIndex = 0;
            // 
            // CNAME
            // 
            this.CNAME.HeaderText = "Spalte";
            this.CNAME.Name = "CNAME";
            this.CNAME.ReadOnly = true;
            this.CNAME.Width = 140;
            // 
            // CANZ
            // 
            this.CANZ.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.CANZ.HeaderText = "Objekte";
            this.CANZ.Name = "CANZ";
            this.CANZ.ReadOnly = true;
            this.CANZ.Width = 80;
            // 
            // CSUM
            // 
            this.CSUM.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.CSUM.HeaderText = "Prüfsumme";
            this.CSUM.Name = "CSUM";
            this.CSUM.ReadOnly = true;
            this.CSUM.Width = 140;
            // 
            // CERR
            // 
            this.CERR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CERR.HeaderText = "Hinweis";
            this.CERR.Name = "CERR";
            this.CERR.ReadOnly = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(497, 272);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // CalcCheckSum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 309);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.dataGridView1);
            this.Name = "CalcCheckSum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prüfsummenkontrolle";
            this.Load += new System.EventHandler(this.CalcCheckSum_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CANZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn CSUM;
        private System.Windows.Forms.DataGridViewTextBoxColumn CERR;
        private System.Windows.Forms.Button buttonClose;
    }
}
