namespace PRILARIX.RK
{
    partial class AuditDetails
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
            this.toolStripTopics = new System.Windows.Forms.ToolStrip();
            this.labelTopic = new System.Windows.Forms.Label();
            this.labelObj = new System.Windows.Forms.Label();
            this.textBoxFrage = new System.Windows.Forms.TextBox();
            this.textBoxHelp = new System.Windows.Forms.TextBox();
            this.checkBoxJa = new System.Windows.Forms.CheckBox();
            this.checkBoxNein = new System.Windows.Forms.CheckBox();
            this.checkBoxNA = new System.Windows.Forms.CheckBox();
            this.checkBoxFazit = new System.Windows.Forms.CheckBox();
            this.checkBoxFest = new System.Windows.Forms.CheckBox();
            this.labelLevel = new System.Windows.Forms.Label();
            this.comboBoxLevel = new System.Windows.Forms.ComboBox();
            this.labelTarget = new System.Windows.Forms.Label();
            this.comboBoxTarget = new System.Windows.Forms.ComboBox();
            this.labelRem = new System.Windows.Forms.Label();
            this.textBoxRem = new System.Windows.Forms.TextBox();
            this.labelRem2 = new System.Windows.Forms.Label();
            this.textBoxRem2 = new System.Windows.Forms.TextBox();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonChkChg = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // toolStripTopics
            // 
            this.toolStripTopics.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTopics.Location = new System.Drawing.Point(0, 0);
            this.toolStripTopics.Name = "toolStripTopics";
            this.toolStripTopics.Size = new System.Drawing.Size(684, 25);
            this.toolStripTopics.TabIndex = 0;
            // 
            // labelTopic
            // 
            this.labelTopic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTopic.Location = new System.Drawing.Point(12, 32);
            this.labelTopic.Name = "labelTopic";
            this.labelTopic.Size = new System.Drawing.Size(660, 18);
            this.labelTopic.TabIndex = 1;
            this.labelTopic.Text = "(Rubrik)";
            // 
            // labelObj
            // 
            this.labelObj.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelObj.Location = new System.Drawing.Point(12, 52);
            this.labelObj.Name = "labelObj";
            this.labelObj.Size = new System.Drawing.Size(660, 18);
            this.labelObj.TabIndex = 2;
            this.labelObj.Text = "(Objekt)";
            // 
            // textBoxFrage
            // 
            this.textBoxFrage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFrage.Location = new System.Drawing.Point(12, 74);
            this.textBoxFrage.Multiline = true;
            this.textBoxFrage.Name = "textBoxFrage";
            this.textBoxFrage.ReadOnly = true;
            this.textBoxFrage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxFrage.Size = new System.Drawing.Size(660, 60);
            this.textBoxFrage.TabIndex = 3;
            // 
            // textBoxHelp
            // 
            this.textBoxHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHelp.Location = new System.Drawing.Point(12, 140);
            this.textBoxHelp.Multiline = true;
            this.textBoxHelp.Name = "textBoxHelp";
            this.textBoxHelp.ReadOnly = true;
            this.textBoxHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxHelp.Size = new System.Drawing.Size(660, 50);
            this.textBoxHelp.TabIndex = 4;
            // 
            // checkBoxJa
            // 
            this.checkBoxJa.AutoSize = true;
            this.checkBoxJa.Location = new System.Drawing.Point(12, 198);
            this.checkBoxJa.Name = "checkBoxJa";
            this.checkBoxJa.TabIndex = 5;
            this.checkBoxJa.Text = "Ja";
            this.checkBoxJa.CheckedChanged += new System.EventHandler(this.checkBoxJNI_CheckedChanged);
            // 
            // checkBoxNein
            // 
            this.checkBoxNein.AutoSize = true;
            this.checkBoxNein.Location = new System.Drawing.Point(70, 198);
            this.checkBoxNein.Name = "checkBoxNein";
            this.checkBoxNein.TabIndex = 6;
            this.checkBoxNein.Text = "Nein";
            this.checkBoxNein.CheckedChanged += new System.EventHandler(this.checkBoxJNI_CheckedChanged);
            // 
            // checkBoxNA
            // 
            this.checkBoxNA.AutoSize = true;
            this.checkBoxNA.Location = new System.Drawing.Point(140, 198);
            this.checkBoxNA.Name = "checkBoxNA";
            this.checkBoxNA.TabIndex = 7;
            this.checkBoxNA.Text = "n.r.";
            this.checkBoxNA.CheckedChanged += new System.EventHandler(this.checkBoxJNI_CheckedChanged);
            // 
            // checkBoxFazit
            // 
            this.checkBoxFazit.AutoSize = true;
            this.checkBoxFazit.Location = new System.Drawing.Point(230, 198);
            this.checkBoxFazit.Name = "checkBoxFazit";
            this.checkBoxFazit.TabIndex = 8;
            this.checkBoxFazit.Text = "Fazit";
            // 
            // checkBoxFest
            // 
            this.checkBoxFest.AutoSize = true;
            this.checkBoxFest.Location = new System.Drawing.Point(310, 198);
            this.checkBoxFest.Name = "checkBoxFest";
            this.checkBoxFest.TabIndex = 9;
            this.checkBoxFest.Text = "Feststellung";
            // 
            // labelLevel
            // 
            this.labelLevel.Location = new System.Drawing.Point(12, 228);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(115, 18);
            this.labelLevel.TabIndex = 10;
            this.labelLevel.Text = "Klassifizierung:";
            // 
            // comboBoxLevel
            // 
            this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLevel.Location = new System.Drawing.Point(130, 225);
            this.comboBoxLevel.Name = "comboBoxLevel";
            this.comboBoxLevel.Size = new System.Drawing.Size(200, 21);
            this.comboBoxLevel.TabIndex = 11;
            // 
            // labelTarget
            // 
            this.labelTarget.Location = new System.Drawing.Point(350, 228);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(115, 18);
            this.labelTarget.TabIndex = 12;
            this.labelTarget.Text = "Umsetzung durch:";
            // 
            // comboBoxTarget
            // 
            this.comboBoxTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTarget.Location = new System.Drawing.Point(472, 225);
            this.comboBoxTarget.Name = "comboBoxTarget";
            this.comboBoxTarget.Size = new System.Drawing.Size(200, 21);
            this.comboBoxTarget.TabIndex = 13;
            // 
            // labelRem
            // 
            this.labelRem.Location = new System.Drawing.Point(12, 258);
            this.labelRem.Name = "labelRem";
            this.labelRem.Size = new System.Drawing.Size(300, 18);
            this.labelRem.TabIndex = 14;
            this.labelRem.Text = "Erläuterung (Langform):";
            // 
            // textBoxRem
            // 
            this.textBoxRem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRem.Location = new System.Drawing.Point(12, 276);
            this.textBoxRem.Multiline = true;
            this.textBoxRem.Name = "textBoxRem";
            this.textBoxRem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxRem.Size = new System.Drawing.Size(660, 90);
            this.textBoxRem.TabIndex = 15;
            // 
            // labelRem2
            // 
            this.labelRem2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelRem2.Location = new System.Drawing.Point(12, 372);
            this.labelRem2.Name = "labelRem2";
            this.labelRem2.Size = new System.Drawing.Size(300, 18);
            this.labelRem2.TabIndex = 16;
            this.labelRem2.Text = "Erläuterung (Kurzform):";
            // 
            // textBoxRem2
            // 
            this.textBoxRem2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRem2.Location = new System.Drawing.Point(12, 390);
            this.textBoxRem2.Multiline = true;
            this.textBoxRem2.Name = "textBoxRem2";
            this.textBoxRem2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxRem2.Size = new System.Drawing.Size(660, 60);
            this.textBoxRem2.TabIndex = 17;
            // 
            // buttonPrev
            // 
            this.buttonPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrev.Location = new System.Drawing.Point(12, 463);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(75, 25);
            this.buttonPrev.TabIndex = 18;
            this.buttonPrev.Text = "< Zurück";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNext.Location = new System.Drawing.Point(93, 463);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 25);
            this.buttonNext.TabIndex = 19;
            this.buttonNext.Text = "Weiter >";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonChkChg
            // 
            this.buttonChkChg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonChkChg.Location = new System.Drawing.Point(190, 463);
            this.buttonChkChg.Name = "buttonChkChg";
            this.buttonChkChg.Size = new System.Drawing.Size(120, 25);
            this.buttonChkChg.TabIndex = 20;
            this.buttonChkChg.Text = "Fragetext ändern...";
            this.buttonChkChg.UseVisualStyleBackColor = true;
            this.buttonChkChg.Click += new System.EventHandler(this.buttonChkChg_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(516, 463);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 21;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Location = new System.Drawing.Point(597, 463);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 22;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // AuditDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(684, 500);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonChkChg);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.textBoxRem2);
            this.Controls.Add(this.labelRem2);
            this.Controls.Add(this.textBoxRem);
            this.Controls.Add(this.labelRem);
            this.Controls.Add(this.comboBoxTarget);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.comboBoxLevel);
            this.Controls.Add(this.labelLevel);
            this.Controls.Add(this.checkBoxFest);
            this.Controls.Add(this.checkBoxFazit);
            this.Controls.Add(this.checkBoxNA);
            this.Controls.Add(this.checkBoxNein);
            this.Controls.Add(this.checkBoxJa);
            this.Controls.Add(this.textBoxHelp);
            this.Controls.Add(this.textBoxFrage);
            this.Controls.Add(this.labelObj);
            this.Controls.Add(this.labelTopic);
            this.Controls.Add(this.toolStripTopics);
            this.MinimizeBox = false;
            this.Name = "AuditDetails";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Checklistenfrage";
            this.Load += new System.EventHandler(this.AuditDetails_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStripTopics;
        private System.Windows.Forms.Label labelTopic;
        private System.Windows.Forms.Label labelObj;
        private System.Windows.Forms.TextBox textBoxFrage;
        private System.Windows.Forms.TextBox textBoxHelp;
        internal System.Windows.Forms.CheckBox checkBoxJa;
        internal System.Windows.Forms.CheckBox checkBoxNein;
        internal System.Windows.Forms.CheckBox checkBoxNA;
        private System.Windows.Forms.CheckBox checkBoxFazit;
        private System.Windows.Forms.CheckBox checkBoxFest;
        private System.Windows.Forms.Label labelLevel;
        private System.Windows.Forms.ComboBox comboBoxLevel;
        private System.Windows.Forms.Label labelTarget;
        private System.Windows.Forms.ComboBox comboBoxTarget;
        private System.Windows.Forms.Label labelRem;
        internal System.Windows.Forms.TextBox textBoxRem;
        private System.Windows.Forms.Label labelRem2;
        private System.Windows.Forms.TextBox textBoxRem2;
        private System.Windows.Forms.Button buttonPrev;
        internal System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonChkChg;
        internal System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
    }
}
