namespace PRILARIX.RK
{
    partial class SelCol
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelCol));
            this.comboBoxSelSet = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRem = new System.Windows.Forms.Button();
            this.buttonAuf = new System.Windows.Forms.Button();
            this.buttonAb = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.listBoxL = new System.Windows.Forms.ListBox();
            this.listBoxR = new System.Windows.Forms.ListBox();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.buttonSetStd = new System.Windows.Forms.Button();
            this.buttonResetStd = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxSelSet
            // 
            this.comboBoxSelSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSelSet.FormattingEnabled = true;
            this.comboBoxSelSet.Items.AddRange(new object[] {
            "RAW - Rohdaten",
            "WE - Wirtschaftliche Einheiten",
            "KNE - Kreditnehmereinheiten",
            "PE - Personen",
            "KTO - Konten",
            "SI - Sicherheiten"});
            this.comboBoxSelSet.Location = new System.Drawing.Point(130, 6);
            this.comboBoxSelSet.Name = "comboBoxSelSet";
            this.comboBoxSelSet.Size = new System.Drawing.Size(269, 21);
            this.comboBoxSelSet.TabIndex = 0;
            this.comboBoxSelSet.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelSet_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Spalten auswählen für";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.Location = new System.Drawing.Point(285, 408);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.Location = new System.Drawing.Point(96, 3);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(88, 25);
            this.buttonAdd.TabIndex = 6;
            this.buttonAdd.Text = "Hinzufügen >>";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRem
            // 
            this.buttonRem.Location = new System.Drawing.Point(3, 3);
            this.buttonRem.Name = "buttonRem";
            this.buttonRem.Size = new System.Drawing.Size(88, 25);
            this.buttonRem.TabIndex = 7;
            this.buttonRem.Text = "<< Entfernen";
            this.buttonRem.UseVisualStyleBackColor = true;
            this.buttonRem.Click += new System.EventHandler(this.buttonRem_Click);
            // 
            // buttonAuf
            // 
            this.buttonAuf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAuf.Image = ((System.Drawing.Image)(resources.GetObject("buttonAuf.Image")));
            this.buttonAuf.Location = new System.Drawing.Point(406, 128);
            this.buttonAuf.Name = "buttonAuf";
            this.buttonAuf.Size = new System.Drawing.Size(47, 25);
            this.buttonAuf.TabIndex = 8;
            this.buttonAuf.Text = "Auf";
            this.buttonAuf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAuf.UseVisualStyleBackColor = true;
            this.buttonAuf.Click += new System.EventHandler(this.buttonAuf_Click);
            // 
            // buttonAb
            // 
            this.buttonAb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAb.Image = ((System.Drawing.Image)(resources.GetObject("buttonAb.Image")));
            this.buttonAb.Location = new System.Drawing.Point(406, 159);
            this.buttonAb.Name = "buttonAb";
            this.buttonAb.Size = new System.Drawing.Size(47, 25);
            this.buttonAb.TabIndex = 9;
            this.buttonAb.Text = "Ab";
            this.buttonAb.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAb.UseVisualStyleBackColor = true;
            this.buttonAb.Click += new System.EventHandler(this.buttonAb_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(3, -4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 32);
            this.label2.TabIndex = 10;
            this.label2.Text = "nicht angezeigte Spalten";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(90, -4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 32);
            this.label3.TabIndex = 11;
            this.label3.Text = "angezeigte Spalten";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // listBoxL
            // 
            this.listBoxL.AllowDrop = true;
            this.listBoxL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxL.FormattingEnabled = true;
            this.listBoxL.Location = new System.Drawing.Point(0, 38);
            this.listBoxL.Name = "listBoxL";
            this.listBoxL.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxL.Size = new System.Drawing.Size(186, 316);
            this.listBoxL.Sorted = true;
            this.listBoxL.TabIndex = 13;
            this.listBoxL.DragOver += new System.Windows.Forms.DragEventHandler(this.listBoxL_DragOver);
            this.listBoxL.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBoxL_DragDrop);
            this.listBoxL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxL_MouseDown);
            // 
            // listBoxR
            // 
            this.listBoxR.AllowDrop = true;
            this.listBoxR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxR.FormattingEnabled = true;
            this.listBoxR.Location = new System.Drawing.Point(0, 38);
            this.listBoxR.Name = "listBoxR";
            this.listBoxR.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxR.Size = new System.Drawing.Size(188, 316);
            this.listBoxR.TabIndex = 12;
            this.listBoxR.DragOver += new System.Windows.Forms.DragEventHandler(this.listBoxR_DragOver);
            this.listBoxR.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBoxR_DragDrop);
            this.listBoxR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxR_MouseDown);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = ((System.Drawing.Image)(resources.GetObject("buttonAbbruch.Image")));
            this.buttonAbbruch.Location = new System.Drawing.Point(378, 408);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 3;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonReset.Location = new System.Drawing.Point(15, 410);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(178, 23);
            this.buttonReset.TabIndex = 14;
            this.buttonReset.Text = "auf Standardwerte zurücksetzen";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Visible = false;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(15, 46);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.buttonAdd);
            this.splitContainer1.Panel1.Controls.Add(this.listBoxL);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listBoxR);
            this.splitContainer1.Panel2.Controls.Add(this.buttonRem);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Size = new System.Drawing.Size(385, 356);
            this.splitContainer1.SplitterDistance = 187;
            this.splitContainer1.SplitterWidth = 9;
            this.splitContainer1.TabIndex = 15;
            // 
            // buttonSetStd
            // 
            this.buttonSetStd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetStd.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetStd.Image")));
            this.buttonSetStd.Location = new System.Drawing.Point(406, 6);
            this.buttonSetStd.Name = "buttonSetStd";
            this.buttonSetStd.Size = new System.Drawing.Size(21, 21);
            this.buttonSetStd.TabIndex = 16;
            this.toolTip1.SetToolTip(this.buttonSetStd, "Als Standard speichern");
            this.buttonSetStd.UseVisualStyleBackColor = true;
            this.buttonSetStd.Click += new System.EventHandler(this.buttonSetStd_Click);
            // 
            // buttonResetStd
            // 
            this.buttonResetStd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonResetStd.Image = ((System.Drawing.Image)(resources.GetObject("buttonResetStd.Image")));
            this.buttonResetStd.Location = new System.Drawing.Point(432, 6);
            this.buttonResetStd.Name = "buttonResetStd";
            this.buttonResetStd.Size = new System.Drawing.Size(21, 21);
            this.buttonResetStd.TabIndex = 17;
            this.toolTip1.SetToolTip(this.buttonResetStd, "auf gespeicherte Standardwerte zurücksetzen");
            this.buttonResetStd.UseVisualStyleBackColor = true;
            this.buttonResetStd.Click += new System.EventHandler(this.buttonResetStd_Click);
            // 
            // SelCol
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(465, 445);
            this.Controls.Add(this.buttonResetStd);
            this.Controls.Add(this.buttonSetStd);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonAb);
            this.Controls.Add(this.buttonAuf);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxSelSet);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelCol";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SelCol";
            this.Load += new System.EventHandler(this.SelCol_Load);
            this.Shown += new System.EventHandler(this.SelCol_Shown);
            this.ResizeEnd += new System.EventHandler(this.SelCol_ResizeEnd);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxSelSet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRem;
        private System.Windows.Forms.Button buttonAuf;
        private System.Windows.Forms.Button buttonAb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox listBoxL;
        private System.Windows.Forms.ListBox listBoxR;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button buttonSetStd;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonResetStd;
    }
}
