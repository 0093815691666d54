namespace PRILARIX.RK
{
    partial class DataSelection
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbNewScore = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbReplace = new System.Windows.Forms.ToolStripButton();
            this.tsbSum = new System.Windows.Forms.ToolStripButton();
            this.tsbCalc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbGLoad = new System.Windows.Forms.ToolStripButton();
            this.tsbGSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbVmAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbVmList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFinish = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewCond = new System.Windows.Forms.TreeView();
            this.dataGridViewWE = new System.Windows.Forms.DataGridView();
            this.CSEL = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CSCORE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslCalc = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspCalc = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWE)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbNewScore,
            this.tsbEdit,
            this.tsbReplace,
            this.tsbSum,
            this.tsbCalc,
            this.toolStripSeparator1,
            this.tsbGLoad,
            this.tsbGSave,
            this.toolStripSeparator2,
            this.tsbVmAdd,
            this.tsbVmList,
            this.toolStripSeparator3,
            this.tsbFinish});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Text = "Neue Bedingung";
            this.tsbNew.ToolTipText = "Neue Selektionsbedingung (unter der markierten UND-/ODER-Verknüpfung)";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbNewScore
            // 
            this.tsbNewScore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbNewScore.Name = "tsbNewScore";
            this.tsbNewScore.Text = "Neue Priorisierung";
            this.tsbNewScore.ToolTipText = "Neue Priorisierungsbedingung (Score)";
            this.tsbNewScore.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Text = "Bearbeiten";
            this.tsbEdit.ToolTipText = "Markierte Bedingung bearbeiten";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsbReplace
            // 
            this.tsbReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbReplace.Name = "tsbReplace";
            this.tsbReplace.Text = "Suchen/Ersetzen";
            this.tsbReplace.ToolTipText = "Bedingungen suchen und ersetzen";
            this.tsbReplace.Click += new System.EventHandler(this.tsbReplace_Click);
            // 
            // tsbSum
            // 
            this.tsbSum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSum.Name = "tsbSum";
            this.tsbSum.Text = "Teilsummen";
            this.tsbSum.ToolTipText = "Teilsummenberechnung zur markierten Bedingung";
            this.tsbSum.Click += new System.EventHandler(this.tsbSum_Click);
            // 
            // tsbCalc
            // 
            this.tsbCalc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCalc.Name = "tsbCalc";
            this.tsbCalc.Text = "Neu berechnen";
            this.tsbCalc.Click += new System.EventHandler(this.tsbCalc_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbGLoad
            // 
            this.tsbGLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbGLoad.Name = "tsbGLoad";
            this.tsbGLoad.Text = "Globale Bedingung laden";
            this.tsbGLoad.Click += new System.EventHandler(this.tsbGLoad_Click);
            // 
            // tsbGSave
            // 
            this.tsbGSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbGSave.Name = "tsbGSave";
            this.tsbGSave.Text = "Als globale Bedingung speichern";
            this.tsbGSave.Click += new System.EventHandler(this.tsbGSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsbVmAdd
            // 
            this.tsbVmAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbVmAdd.Name = "tsbVmAdd";
            this.tsbVmAdd.Text = "Vormerkung hinzufügen";
            this.tsbVmAdd.ToolTipText = "Die markierten Engagements vormerken";
            this.tsbVmAdd.Click += new System.EventHandler(this.tsbVmAdd_Click);
            // 
            // tsbVmList
            // 
            this.tsbVmList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbVmList.Name = "tsbVmList";
            this.tsbVmList.Text = "Vormerkungsliste";
            this.tsbVmList.Click += new System.EventHandler(this.tsbVmList_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsbFinish
            // 
            this.tsbFinish.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbFinish.Name = "tsbFinish";
            this.tsbFinish.Text = "Datenauswahl übernehmen";
            this.tsbFinish.ToolTipText = "Die ausgewählten Engagements in den Prüfungsbestand übernehmen";
            this.tsbFinish.Click += new System.EventHandler(this.tsbFinish_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewCond);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewWE);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 553);
            this.splitContainer1.SplitterDistance = 340;
            this.splitContainer1.TabIndex = 1;
            // 
            // treeViewCond
            // 
            this.treeViewCond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewCond.HideSelection = false;
            this.treeViewCond.Location = new System.Drawing.Point(0, 0);
            this.treeViewCond.Name = "treeViewCond";
            this.treeViewCond.Size = new System.Drawing.Size(340, 553);
            this.treeViewCond.TabIndex = 0;
            this.treeViewCond.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewCond_NodeMouseDoubleClick);
            // 
            // dataGridViewWE
            // 
            this.dataGridViewWE.AllowUserToAddRows = false;
            this.dataGridViewWE.AllowUserToDeleteRows = false;
            this.dataGridViewWE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewWE.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CSEL,
            this.CID,
            this.CNAME,
            this.CSCORE});
            this.dataGridViewWE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewWE.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewWE.Name = "dataGridViewWE";
            this.dataGridViewWE.ReadOnly = true;
            this.dataGridViewWE.RowHeadersVisible = false;
            this.dataGridViewWE.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewWE.Size = new System.Drawing.Size(656, 553);
            this.dataGridViewWE.TabIndex = 0;
            this.dataGridViewWE.VirtualMode = true;
            this.dataGridViewWE.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewWE_CellFormatting);
            this.dataGridViewWE.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dataGridViewWE_CellToolTipTextNeeded);
            this.dataGridViewWE.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewWE_CellValueNeeded);
            // 
            // CSEL
            // 
            this.CSEL.HeaderText = "Auswahl";
            this.CSEL.Name = "CSEL";
            this.CSEL.ReadOnly = true;
            this.CSEL.Width = 55;
            // 
            // CID
            // 
            this.CID.HeaderText = "Nummer";
            this.CID.Name = "CID";
            this.CID.ReadOnly = true;
            // 
            // CNAME
            // 
            this.CNAME.HeaderText = "Name";
            this.CNAME.Name = "CNAME";
            this.CNAME.ReadOnly = true;
            this.CNAME.Width = 180;
            // 
            // CSCORE
            // 
            this.CSCORE.HeaderText = "Score";
            this.CSCORE.Name = "CSCORE";
            this.CSCORE.ReadOnly = true;
            this.CSCORE.Width = 55;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslCount,
            this.tslCalc,
            this.tspCalc});
            this.statusStrip1.Location = new System.Drawing.Point(0, 578);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // tslCount
            // 
            this.tslCount.Name = "tslCount";
            this.tslCount.Spring = true;
            this.tslCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tslCalc
            // 
            this.tslCalc.Name = "tslCalc";
            this.tslCalc.Visible = false;
            // 
            // tspCalc
            // 
            this.tspCalc.Name = "tspCalc";
            this.tspCalc.Size = new System.Drawing.Size(200, 16);
            this.tspCalc.Visible = false;
            // 
            // DataSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DataSelection";
            this.Text = "Datenauswahl";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataSelection_FormClosed);
            this.Load += new System.EventHandler(this.DataSelection_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWE)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbNewScore;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbReplace;
        private System.Windows.Forms.ToolStripButton tsbSum;
        private System.Windows.Forms.ToolStripButton tsbCalc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbGLoad;
        private System.Windows.Forms.ToolStripButton tsbGSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbVmAdd;
        private System.Windows.Forms.ToolStripButton tsbVmList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbFinish;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeViewCond;
        private System.Windows.Forms.DataGridView dataGridViewWE;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CSEL;
        private System.Windows.Forms.DataGridViewTextBoxColumn CID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CSCORE;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tslCount;
        private System.Windows.Forms.ToolStripStatusLabel tslCalc;
        private System.Windows.Forms.ToolStripProgressBar tspCalc;
    }
}
