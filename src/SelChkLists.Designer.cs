namespace PRILARIX.RK
{
    partial class SelChkLists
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelChkLists));
            this.labelHeader = new System.Windows.Forms.Label();
            this.dataGridViewRK = new System.Windows.Forms.DataGridView();
            this.buttonADD = new System.Windows.Forms.Button();
            this.buttonDEL = new System.Windows.Forms.Button();
            this.dataGridViewPP = new System.Windows.Forms.DataGridView();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.labelvChk = new System.Windows.Forms.Label();
            this.labelselChk = new System.Windows.Forms.Label();
            this.CFILENAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CQANZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLASTMODIFIED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CFILENAME2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CQANZ2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLASTMODIFIED2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTEXT2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPP)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHeader.Location = new System.Drawing.Point(5, 21);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(688, 67);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "(Erläuterungen)";
            // 
            // dataGridViewRK
            // 
            this.dataGridViewRK.AllowDrop = true;
            this.dataGridViewRK.AllowUserToAddRows = false;
            this.dataGridViewRK.AllowUserToDeleteRows = false;
            this.dataGridViewRK.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRK.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewRK.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRK.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CFILENAME,
            this.CQANZ,
            this.CLASTMODIFIED,
            this.CTEXT});
            this.dataGridViewRK.Location = new System.Drawing.Point(8, 120);
            this.dataGridViewRK.Name = "dataGridViewRK";
            this.dataGridViewRK.RowHeadersVisible = false;
            this.dataGridViewRK.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRK.Size = new System.Drawing.Size(674, 37);
            this.dataGridViewRK.TabIndex = 1;
            this.dataGridViewRK.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewRK_MouseMove);
            // 
            // buttonADD
            // 
            this.buttonADD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonADD.Location = new System.Drawing.Point(607, 172);
            this.buttonADD.Name = "buttonADD";
            this.buttonADD.Size = new System.Drawing.Size(75, 23);
            this.buttonADD.TabIndex = 2;
            this.buttonADD.Text = "Hinzufügen";
            this.buttonADD.UseVisualStyleBackColor = true;
            this.buttonADD.Click += new System.EventHandler(this.buttonADD_Click);
            // 
            // buttonDEL
            // 
            this.buttonDEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDEL.Location = new System.Drawing.Point(607, 201);
            this.buttonDEL.Name = "buttonDEL";
            this.buttonDEL.Size = new System.Drawing.Size(75, 23);
            this.buttonDEL.TabIndex = 3;
            this.buttonDEL.Text = "Entfernen";
            this.buttonDEL.UseVisualStyleBackColor = true;
            this.buttonDEL.Click += new System.EventHandler(this.buttonDEL_Click);
            // 
            // dataGridViewPP
            // 
            this.dataGridViewPP.AllowDrop = true;
            this.dataGridViewPP.AllowUserToAddRows = false;
            this.dataGridViewPP.AllowUserToDeleteRows = false;
            this.dataGridViewPP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPP.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewPP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CFILENAME2,
            this.CQANZ2,
            this.CLASTMODIFIED2,
            this.CTEXT2});
            this.dataGridViewPP.Location = new System.Drawing.Point(12, 237);
            this.dataGridViewPP.Name = "dataGridViewPP";
            this.dataGridViewPP.RowHeadersVisible = false;
            this.dataGridViewPP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPP.Size = new System.Drawing.Size(670, 222);
            this.dataGridViewPP.TabIndex = 4;
            this.dataGridViewPP.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridViewPP_DragOver);
            this.dataGridViewPP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewPP_KeyDown);
            this.dataGridViewPP.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewPP_DragDrop);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(515, 473);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(607, 473);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 6;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // labelvChk
            // 
            this.labelvChk.AutoSize = true;
            this.labelvChk.Location = new System.Drawing.Point(23, 104);
            this.labelvChk.Name = "labelvChk";
            this.labelvChk.Size = new System.Drawing.Size(117, 13);
            this.labelvChk.TabIndex = 7;
            this.labelvChk.Text = "Verfügbare Checklisten";
            // 
            // labelselChk
            // 
            this.labelselChk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelselChk.AutoSize = true;
            this.labelselChk.Location = new System.Drawing.Point(23, 221);
            this.labelselChk.Name = "labelselChk";
            this.labelselChk.Size = new System.Drawing.Size(211, 13);
            this.labelselChk.TabIndex = 8;
            this.labelselChk.Text = "Für diese Prüfung ausgewählte Checklisten";
            // 
            // CFILENAME
            // 
            this.CFILENAME.HeaderText = "Dateiname";
            this.CFILENAME.Name = "CFILENAME";
            this.CFILENAME.ReadOnly = true;
            this.CFILENAME.Width = 83;
            // 
            // CQANZ
            // 
            this.CQANZ.HeaderText = "Fragen";
            this.CQANZ.Name = "CQANZ";
            this.CQANZ.ReadOnly = true;
            this.CQANZ.Width = 65;
            // 
            // CLASTMODIFIED
            // 
            this.CLASTMODIFIED.HeaderText = "letzte Änderung";
            this.CLASTMODIFIED.Name = "CLASTMODIFIED";
            this.CLASTMODIFIED.ReadOnly = true;
            this.CLASTMODIFIED.Width = 97;
            // 
            // CTEXT
            // 
            this.CTEXT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CTEXT.HeaderText = "Bezeichnung";
            this.CTEXT.Name = "CTEXT";
            this.CTEXT.ReadOnly = true;
            // 
            // CFILENAME2
            // 
            this.CFILENAME2.HeaderText = "Dateiname";
            this.CFILENAME2.Name = "CFILENAME2";
            this.CFILENAME2.ReadOnly = true;
            this.CFILENAME2.Width = 83;
            // 
            // CQANZ2
            // 
            this.CQANZ2.HeaderText = "Fragen";
            this.CQANZ2.Name = "CQANZ2";
            this.CQANZ2.ReadOnly = true;
            this.CQANZ2.Width = 65;
            // 
            // CLASTMODIFIED2
            // 
            this.CLASTMODIFIED2.HeaderText = "letzte Änderung";
            this.CLASTMODIFIED2.Name = "CLASTMODIFIED2";
            this.CLASTMODIFIED2.ReadOnly = true;
            this.CLASTMODIFIED2.Width = 97;
            // 
            // CTEXT2
            // 
            this.CTEXT2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CTEXT2.HeaderText = "Bezeichnung";
            this.CTEXT2.Name = "CTEXT2";
            this.CTEXT2.ReadOnly = true;
            // 
            // SelChkLists
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(694, 510);
            this.Controls.Add(this.labelselChk);
            this.Controls.Add(this.labelvChk);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridViewPP);
            this.Controls.Add(this.buttonDEL);
            this.Controls.Add(this.buttonADD);
            this.Controls.Add(this.dataGridViewRK);
            this.Controls.Add(this.labelHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelChkLists";
            this.Text = "SelChkLists";
            this.Load += new System.EventHandler(this.SelChkLists_Load);
            this.Shown += new System.EventHandler(this.SelChkLists_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.DataGridView dataGridViewRK;
        private System.Windows.Forms.Button buttonADD;
        private System.Windows.Forms.Button buttonDEL;
        private System.Windows.Forms.DataGridView dataGridViewPP;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.Label labelvChk;
        private System.Windows.Forms.Label labelselChk;
        private System.Windows.Forms.DataGridViewTextBoxColumn CFILENAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CQANZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLASTMODIFIED;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT;
        private System.Windows.Forms.DataGridViewTextBoxColumn CFILENAME2;
        private System.Windows.Forms.DataGridViewTextBoxColumn CQANZ2;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLASTMODIFIED2;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT2;
    }
}
