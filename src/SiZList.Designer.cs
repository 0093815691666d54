namespace PRILARIX.RK
{
    partial class SiZList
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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.CKTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CSI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTYP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CBEW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CIA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHeader.Location = new System.Drawing.Point(12, 12);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(610, 18);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Sicherheitenzuordnungen";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CKTO,
            this.CSI,
            this.CTYP,
            this.CBEW,
            this.CIA});
            this.dataGridView1.Location = new System.Drawing.Point(12, 36);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(610, 300);
            this.dataGridView1.TabIndex = 1;
            // 
            // CKTO
            // 
            this.CKTO.HeaderText = "Konto";
            this.CKTO.Name = "CKTO";
            this.CKTO.ReadOnly = true;
            // 
            // CSI
            // 
            this.CSI.HeaderText = "Sicherheit";
            this.CSI.Name = "CSI";
            this.CSI.ReadOnly = true;
            // 
            // CTYP
            // 
            this.CTYP.HeaderText = "Sicherheitentyp";
            this.CTYP.Name = "CTYP";
            this.CTYP.ReadOnly = true;
            // 
            // CBEW
            // 
            this.CBEW.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.CBEW.HeaderText = "Bewilligung";
            this.CBEW.Name = "CBEW";
            this.CBEW.ValueType = typeof(decimal);
            // 
            // CIA
            // 
            this.CIA.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.CIA.HeaderText = "Inanspruchnahme";
            this.CIA.Name = "CIA";
            this.CIA.ValueType = typeof(decimal);
            // 
            // buttonDel
            // 
            this.buttonDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDel.Location = new System.Drawing.Point(12, 345);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(75, 25);
            this.buttonDel.TabIndex = 2;
            this.buttonDel.Text = "Löschen";
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(466, 345);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Location = new System.Drawing.Point(547, 345);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 4;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // SiZList
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(634, 381);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.labelHeader);
            this.MinimizeBox = false;
            this.Name = "SiZList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sicherheitenzuordnungen";
            this.Load += new System.EventHandler(this.SiZList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelHeader;
        internal System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CKTO;
        private System.Windows.Forms.DataGridViewTextBoxColumn CSI;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTYP;
        private System.Windows.Forms.DataGridViewTextBoxColumn CBEW;
        private System.Windows.Forms.DataGridViewTextBoxColumn CIA;
        internal System.Windows.Forms.Button buttonDel;
        internal System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
    }
}
