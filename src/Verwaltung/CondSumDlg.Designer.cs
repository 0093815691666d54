namespace PRILARIX.RK.Verwaltung
{
	partial class CondSumDlg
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CondSumDlg));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.buttonAbbruch = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.labelCond = new System.Windows.Forms.Label();
			this.labelObjType = new System.Windows.Forms.Label();
			this.comboBoxObjType = new System.Windows.Forms.ComboBox();
			this.comboBoxGCol = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxSCol = new System.Windows.Forms.ComboBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.CGRP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CALLANZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CSELANZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CMATCHANZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbCopy = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbAnz = new System.Windows.Forms.ToolStripButton();
			this.tsbPercent = new System.Windows.Forms.ToolStripButton();
			this.tsbSum = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbColArrange = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbNull = new System.Windows.Forms.ToolStripButton();
			this.dataGridView2 = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.panel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonAbbruch
			// 
			this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
			this.buttonAbbruch.Location = new System.Drawing.Point(540, 383);
			this.buttonAbbruch.Name = "buttonAbbruch";
			this.buttonAbbruch.Size = new System.Drawing.Size(85, 25);
			this.buttonAbbruch.TabIndex = 16;
			this.buttonAbbruch.Text = "&Schließen";
			this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonAbbruch.UseVisualStyleBackColor = true;
			this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOK.Location = new System.Drawing.Point(440, 383);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(85, 25);
			this.buttonOK.TabIndex = 15;
			this.buttonOK.Text = "&Berechnen";
			this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 17;
			this.label1.Text = "Bedingung:";
			// 
			// labelCond
			// 
			this.labelCond.AutoSize = true;
			this.labelCond.ForeColor = System.Drawing.Color.Blue;
			this.labelCond.Location = new System.Drawing.Point(79, 18);
			this.labelCond.Name = "labelCond";
			this.labelCond.Size = new System.Drawing.Size(64, 13);
			this.labelCond.TabIndex = 18;
			this.labelCond.Text = "(Bedingung)";
			// 
			// labelObjType
			// 
			this.labelObjType.AutoSize = true;
			this.labelObjType.Location = new System.Drawing.Point(12, 54);
			this.labelObjType.Name = "labelObjType";
			this.labelObjType.Size = new System.Drawing.Size(55, 13);
			this.labelObjType.TabIndex = 19;
			this.labelObjType.Text = "Objekttyp:";
			// 
			// comboBoxObjType
			// 
			this.comboBoxObjType.DropDownHeight = 200;
			this.comboBoxObjType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxObjType.FormattingEnabled = true;
			this.comboBoxObjType.IntegralHeight = false;
			this.comboBoxObjType.Location = new System.Drawing.Point(73, 51);
			this.comboBoxObjType.Name = "comboBoxObjType";
			this.comboBoxObjType.Size = new System.Drawing.Size(121, 21);
			this.comboBoxObjType.TabIndex = 21;
			this.comboBoxObjType.SelectedIndexChanged += new System.EventHandler(this.comboBoxObjType_SelectedIndexChanged);
			// 
			// comboBoxGCol
			// 
			this.comboBoxGCol.DropDownHeight = 200;
			this.comboBoxGCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGCol.DropDownWidth = 180;
			this.comboBoxGCol.FormattingEnabled = true;
			this.comboBoxGCol.IntegralHeight = false;
			this.comboBoxGCol.Location = new System.Drawing.Point(284, 51);
			this.comboBoxGCol.Name = "comboBoxGCol";
			this.comboBoxGCol.Size = new System.Drawing.Size(121, 21);
			this.comboBoxGCol.TabIndex = 20;
			this.comboBoxGCol.SelectedIndexChanged += new System.EventHandler(this.comboBoxGCol_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(210, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 13);
			this.label2.TabIndex = 22;
			this.label2.Text = "Gruppierung:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(428, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 13);
			this.label3.TabIndex = 23;
			this.label3.Text = "Summierung:";
			// 
			// comboBoxSCol
			// 
			this.comboBoxSCol.DropDownHeight = 200;
			this.comboBoxSCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSCol.DropDownWidth = 180;
			this.comboBoxSCol.FormattingEnabled = true;
			this.comboBoxSCol.IntegralHeight = false;
			this.comboBoxSCol.Location = new System.Drawing.Point(502, 51);
			this.comboBoxSCol.Name = "comboBoxSCol";
			this.comboBoxSCol.Size = new System.Drawing.Size(121, 21);
			this.comboBoxSCol.TabIndex = 24;
			this.comboBoxSCol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSCol_SelectedIndexChanged);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.CGRP,
			this.CALLANZ,
			this.CSELANZ,
			this.CMATCHANZ});
			this.dataGridView1.Location = new System.Drawing.Point(0, 28);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dataGridView1.Size = new System.Drawing.Size(610, 212);
			this.dataGridView1.TabIndex = 25;
			// 
			// CGRP
			// 
			this.CGRP.HeaderText = "Gruppierung";
			this.CGRP.Name = "CGRP";
			this.CGRP.ReadOnly = true;
			this.CGRP.Width = 145;
			// 
			// CALLANZ
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
			dataGridViewCellStyle1.Format = "N0";
			this.CALLANZ.DefaultCellStyle = dataGridViewCellStyle1;
			this.CALLANZ.HeaderText = "Anzahl (Gesamtbestand)";
			this.CALLANZ.Name = "CALLANZ";
			this.CALLANZ.ReadOnly = true;
			this.CALLANZ.Width = 144;
			// 
			// CSELANZ
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
			dataGridViewCellStyle2.Format = "N0";
			this.CSELANZ.DefaultCellStyle = dataGridViewCellStyle2;
			this.CSELANZ.HeaderText = "Anzahl (selektiert)";
			this.CSELANZ.Name = "CSELANZ";
			this.CSELANZ.ReadOnly = true;
			this.CSELANZ.Width = 145;
			// 
			// CMATCHANZ
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
			dataGridViewCellStyle3.Format = "N0";
			this.CMATCHANZ.DefaultCellStyle = dataGridViewCellStyle3;
			this.CMATCHANZ.HeaderText = "Anzahl (direkt selektiert)";
			this.CMATCHANZ.Name = "CMATCHANZ";
			this.CMATCHANZ.ReadOnly = true;
			this.CMATCHANZ.Width = 144;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.dataGridView2);
			this.panel1.Controls.Add(this.toolStrip1);
			this.panel1.Controls.Add(this.dataGridView1);
			this.panel1.Location = new System.Drawing.Point(15, 93);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(610, 273);
			this.panel1.TabIndex = 26;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbCopy,
			this.toolStripSeparator1,
			this.tsbAnz,
			this.tsbPercent,
			this.tsbSum,
			this.toolStripSeparator2,
			this.tsbNull,
			this.toolStripSeparator3,
			this.tsbColArrange});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(610, 25);
			this.toolStrip1.TabIndex = 26;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbCopy
			// 
			this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
			this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCopy.Name = "tsbCopy";
			this.tsbCopy.Size = new System.Drawing.Size(23, 22);
			this.tsbCopy.Text = "Tabelle in die Zwischenablage kopieren";
			this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbAnz
			// 
			this.tsbAnz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAnz.Image = ((System.Drawing.Image)(resources.GetObject("tsbAnz.Image")));
			this.tsbAnz.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAnz.Name = "tsbAnz";
			this.tsbAnz.Size = new System.Drawing.Size(23, 22);
			this.tsbAnz.Text = "Spalte \'Anzahl\' ein-/ausblenden";
			this.tsbAnz.Click += new System.EventHandler(this.tsbAnz_Click);
			// 
			// tsbPercent
			// 
			this.tsbPercent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbPercent.Image = ((System.Drawing.Image)(resources.GetObject("tsbPercent.Image")));
			this.tsbPercent.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPercent.Name = "tsbPercent";
			this.tsbPercent.Size = new System.Drawing.Size(23, 22);
			this.tsbPercent.Text = "Spalte \'Prozentzahl\' ein-/ausblenden";
			this.tsbPercent.Click += new System.EventHandler(this.tsbPercent_Click);
			// 
			// tsbSum
			// 
			this.tsbSum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSum.Image = ((System.Drawing.Image)(resources.GetObject("tsbSum.Image")));
			this.tsbSum.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSum.Name = "tsbSum";
			this.tsbSum.Size = new System.Drawing.Size(23, 22);
			this.tsbSum.Text = "Spalte \'Summe\' ein-/ausblenden";
			this.tsbSum.Click += new System.EventHandler(this.tsbSum_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbColArrange
			// 
			this.tsbColArrange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbColArrange.Image = ((System.Drawing.Image)(resources.GetObject("tsbColArrange.Image")));
			this.tsbColArrange.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbColArrange.Name = "tsbColArrange";
			this.tsbColArrange.Size = new System.Drawing.Size(23, 22);
			this.tsbColArrange.Text = "Spaltengruppierung";
			this.tsbColArrange.Click += new System.EventHandler(this.tsbColArrange_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbNull
			// 
			this.tsbNull.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNull.Image = ((System.Drawing.Image)(resources.GetObject("tsbNull.Image")));
			this.tsbNull.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNull.Name = "tsbNull";
			this.tsbNull.Size = new System.Drawing.Size(23, 22);
			this.tsbNull.Text = "Zeilen mit 0 selektierten Datensätzen ein-/ausblenden";
			this.tsbNull.Click += new System.EventHandler(this.tsbNull_Click);
			// 
			// dataGridView2
			// 
			this.dataGridView2.AllowUserToAddRows = false;
			this.dataGridView2.AllowUserToDeleteRows = false;
			this.dataGridView2.AllowUserToResizeColumns = false;
			this.dataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView2.ColumnHeadersVisible = false;
			this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn1,
			this.dataGridViewTextBoxColumn2,
			this.dataGridViewTextBoxColumn3,
			this.dataGridViewTextBoxColumn4});
			this.dataGridView2.Location = new System.Drawing.Point(0, 246);
			this.dataGridView2.Name = "dataGridView2";
			this.dataGridView2.ReadOnly = true;
			this.dataGridView2.RowHeadersVisible = false;
			this.dataGridView2.Size = new System.Drawing.Size(610, 24);
			this.dataGridView2.TabIndex = 27;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "Gruppierung";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn2
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
			dataGridViewCellStyle4.Format = "N0";
			this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridViewTextBoxColumn2.HeaderText = "Anzahl (Gesamtbestand)";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn3
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
			dataGridViewCellStyle5.Format = "N0";
			this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridViewTextBoxColumn3.HeaderText = "Anzahl (selektiert)";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn4
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
			dataGridViewCellStyle6.Format = "N0";
			this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle6;
			this.dataGridViewTextBoxColumn4.HeaderText = "Anzahl (direkt selektiert)";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			// 
			// CondSumDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(637, 420);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.comboBoxSCol);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxObjType);
			this.Controls.Add(this.comboBoxGCol);
			this.Controls.Add(this.labelObjType);
			this.Controls.Add(this.labelCond);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonAbbruch);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CondSumDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CondSumDlg";
			this.Load += new System.EventHandler(this.CondSumDlg_Load);
			this.Shown += new System.EventHandler(this.CondSumDlg_Shown);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button buttonAbbruch;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelCond;
		private System.Windows.Forms.Label labelObjType;
		private System.Windows.Forms.ComboBox comboBoxObjType;
		private System.Windows.Forms.ComboBox comboBoxGCol;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxSCol;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.DataGridViewTextBoxColumn CGRP;
		private System.Windows.Forms.DataGridViewTextBoxColumn CALLANZ;
		private System.Windows.Forms.DataGridViewTextBoxColumn CSELANZ;
		private System.Windows.Forms.DataGridViewTextBoxColumn CMATCHANZ;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbCopy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsbAnz;
		private System.Windows.Forms.ToolStripButton tsbPercent;
		private System.Windows.Forms.ToolStripButton tsbSum;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsbColArrange;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsbNull;
		private System.Windows.Forms.DataGridView dataGridView2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
	}
}
