namespace PRILARIX.RK
{
    partial class ESuche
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
            this.labelSuch = new System.Windows.Forms.Label();
            this.textBoxSuch = new System.Windows.Forms.TextBox();
            this.buttonSuchen = new System.Windows.Forms.Button();
            this.checkBoxRegEx = new System.Windows.Forms.CheckBox();
            this.checkBoxFest = new System.Windows.Forms.CheckBox();
            this.buttonFelder = new System.Windows.Forms.Button();
            this.labelFelder = new System.Windows.Forms.Label();
            this.dataGridViewErg = new System.Windows.Forms.DataGridView();
            this.CPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CEID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CENAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CFUND = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonSchließen = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErg)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSuch
            // 
            this.labelSuch.AutoSize = true;
            this.labelSuch.Location = new System.Drawing.Point(12, 15);
            this.labelSuch.Name = "labelSuch";
            this.labelSuch.Size = new System.Drawing.Size(66, 13);
            this.labelSuch.TabIndex = 0;
            this.labelSuch.Text = "Suchbegriff:";
            // 
            // textBoxSuch
            // 
            this.textBoxSuch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSuch.Location = new System.Drawing.Point(84, 12);
            this.textBoxSuch.Name = "textBoxSuch";
            this.textBoxSuch.Size = new System.Drawing.Size(515, 20);
            this.textBoxSuch.TabIndex = 1;
            // 
            // buttonSuchen
            // 
            this.buttonSuchen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSuchen.Location = new System.Drawing.Point(605, 10);
            this.buttonSuchen.Name = "buttonSuchen";
            this.buttonSuchen.Size = new System.Drawing.Size(95, 25);
            this.buttonSuchen.TabIndex = 2;
            this.buttonSuchen.Text = "Suchen";
            this.buttonSuchen.UseVisualStyleBackColor = true;
            this.buttonSuchen.Click += new System.EventHandler(this.buttonSuchen_Click);
            // 
            // checkBoxRegEx
            // 
            this.checkBoxRegEx.AutoSize = true;
            this.checkBoxRegEx.Location = new System.Drawing.Point(84, 40);
            this.checkBoxRegEx.Name = "checkBoxRegEx";
            this.checkBoxRegEx.Size = new System.Drawing.Size(120, 17);
            this.checkBoxRegEx.TabIndex = 3;
            this.checkBoxRegEx.Text = "regulärer Ausdruck";
            this.checkBoxRegEx.UseVisualStyleBackColor = true;
            // 
            // checkBoxFest
            // 
            this.checkBoxFest.AutoSize = true;
            this.checkBoxFest.Location = new System.Drawing.Point(230, 40);
            this.checkBoxFest.Name = "checkBoxFest";
            this.checkBoxFest.Size = new System.Drawing.Size(260, 17);
            this.checkBoxFest.TabIndex = 4;
            this.checkBoxFest.Text = "auch Feststellungen und Berichtstexte durchsuchen";
            this.checkBoxFest.UseVisualStyleBackColor = true;
            // 
            // buttonFelder
            // 
            this.buttonFelder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFelder.Location = new System.Drawing.Point(605, 41);
            this.buttonFelder.Name = "buttonFelder";
            this.buttonFelder.Size = new System.Drawing.Size(95, 25);
            this.buttonFelder.TabIndex = 5;
            this.buttonFelder.Text = "Suchfelder...";
            this.buttonFelder.UseVisualStyleBackColor = true;
            this.buttonFelder.Click += new System.EventHandler(this.buttonFelder_Click);
            // 
            // labelFelder
            // 
            this.labelFelder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFelder.AutoEllipsis = true;
            this.labelFelder.Location = new System.Drawing.Point(12, 68);
            this.labelFelder.Name = "labelFelder";
            this.labelFelder.Size = new System.Drawing.Size(587, 15);
            this.labelFelder.TabIndex = 6;
            this.labelFelder.Text = "Suchfelder:";
            // 
            // dataGridViewErg
            // 
            this.dataGridViewErg.AllowUserToAddRows = false;
            this.dataGridViewErg.AllowUserToDeleteRows = false;
            this.dataGridViewErg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewErg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewErg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CPP,
            this.CEID,
            this.CENAME,
            this.CFUND,
            this.CTEXT});
            this.dataGridViewErg.Location = new System.Drawing.Point(12, 88);
            this.dataGridViewErg.Name = "dataGridViewErg";
            this.dataGridViewErg.ReadOnly = true;
            this.dataGridViewErg.RowHeadersVisible = false;
            this.dataGridViewErg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewErg.Size = new System.Drawing.Size(688, 320);
            this.dataGridViewErg.TabIndex = 7;
            // 
            // CPP
            // 
            this.CPP.HeaderText = "Prüfung";
            this.CPP.Name = "CPP";
            this.CPP.Width = 150;
            // 
            // CEID
            // 
            this.CEID.HeaderText = "Engagement-ID";
            this.CEID.Name = "CEID";
            this.CEID.Width = 100;
            // 
            // CENAME
            // 
            this.CENAME.HeaderText = "Engagement";
            this.CENAME.Name = "CENAME";
            this.CENAME.Width = 150;
            // 
            // CFUND
            // 
            this.CFUND.HeaderText = "Fundstelle";
            this.CFUND.Name = "CFUND";
            this.CFUND.Width = 120;
            // 
            // CTEXT
            // 
            this.CTEXT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CTEXT.HeaderText = "Inhalt";
            this.CTEXT.Name = "CTEXT";
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.Location = new System.Drawing.Point(12, 414);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(587, 40);
            this.labelStatus.TabIndex = 8;
            // 
            // buttonSchließen
            // 
            this.buttonSchließen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSchließen.Location = new System.Drawing.Point(605, 418);
            this.buttonSchließen.Name = "buttonSchließen";
            this.buttonSchließen.Size = new System.Drawing.Size(95, 25);
            this.buttonSchließen.TabIndex = 9;
            this.buttonSchließen.Text = "Schließen";
            this.buttonSchließen.UseVisualStyleBackColor = true;
            this.buttonSchließen.Click += new System.EventHandler(this.buttonSchließen_Click);
            // 
            // ESuche
            // 
            this.AcceptButton = this.buttonSuchen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonSchließen;
            this.ClientSize = new System.Drawing.Size(712, 455);
            this.Controls.Add(this.buttonSchließen);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.dataGridViewErg);
            this.Controls.Add(this.labelFelder);
            this.Controls.Add(this.buttonFelder);
            this.Controls.Add(this.checkBoxFest);
            this.Controls.Add(this.checkBoxRegEx);
            this.Controls.Add(this.buttonSuchen);
            this.Controls.Add(this.textBoxSuch);
            this.Controls.Add(this.labelSuch);
            this.MinimizeBox = false;
            this.Name = "ESuche";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Engagement suchen";
            this.Load += new System.EventHandler(this.ESuche_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelSuch;
        private System.Windows.Forms.TextBox textBoxSuch;
        private System.Windows.Forms.Button buttonSuchen;
        private System.Windows.Forms.CheckBox checkBoxRegEx;
        private System.Windows.Forms.CheckBox checkBoxFest;
        private System.Windows.Forms.Button buttonFelder;
        private System.Windows.Forms.Label labelFelder;
        private System.Windows.Forms.DataGridView dataGridViewErg;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPP;
        private System.Windows.Forms.DataGridViewTextBoxColumn CEID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CENAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CFUND;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonSchließen;
    }
}
