namespace PRILARIX.RK.Verwaltung
{
    partial class ERepDesign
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ERepDesign));
            this.checkBoxStdRep = new System.Windows.Forms.CheckBox();
            this.comboBoxCLF = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxScope = new System.Windows.Forms.CheckBox();
            this.listBoxE = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboBoxOut = new System.Windows.Forms.ComboBox();
            this.buttonCLF = new System.Windows.Forms.Button();
            this.buttonGen = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonDesign = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSwitch = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.checkBoxOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintOptions = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxStdRep
            // 
            this.checkBoxStdRep.AutoSize = true;
            this.checkBoxStdRep.Location = new System.Drawing.Point(70, 98);
            this.checkBoxStdRep.Name = "checkBoxStdRep";
            this.checkBoxStdRep.Size = new System.Drawing.Size(96, 17);
            this.checkBoxStdRep.TabIndex = 67;
            this.checkBoxStdRep.Text = "Standardreport";
            this.checkBoxStdRep.UseVisualStyleBackColor = true;
            this.checkBoxStdRep.Visible = false;
            // 
            // comboBoxCLF
            // 
            this.comboBoxCLF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCLF.FormattingEnabled = true;
            this.comboBoxCLF.Location = new System.Drawing.Point(104, 196);
            this.comboBoxCLF.Name = "comboBoxCLF";
            this.comboBoxCLF.Size = new System.Drawing.Size(218, 21);
            this.comboBoxCLF.TabIndex = 65;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 199);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 13);
            this.label8.TabIndex = 64;
            this.label8.Text = "Checklistenfilter";
            // 
            // checkBoxScope
            // 
            this.checkBoxScope.AutoSize = true;
            this.checkBoxScope.Location = new System.Drawing.Point(172, 98);
            this.checkBoxScope.Name = "checkBoxScope";
            this.checkBoxScope.Size = new System.Drawing.Size(150, 17);
            this.checkBoxScope.TabIndex = 60;
            this.checkBoxScope.Text = "für alle Benutzer verfügbar";
            this.checkBoxScope.UseVisualStyleBackColor = true;
            this.checkBoxScope.Visible = false;
            // 
            // listBoxE
            // 
            this.listBoxE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxE.FormattingEnabled = true;
            this.listBoxE.HorizontalScrollbar = true;
            this.listBoxE.Location = new System.Drawing.Point(461, 46);
            this.listBoxE.Name = "listBoxE";
            this.listBoxE.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxE.Size = new System.Drawing.Size(217, 173);
            this.listBoxE.TabIndex = 59;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(458, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(183, 13);
            this.label7.TabIndex = 58;
            this.label7.Text = "Diese Engagements berücksichtigen:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(13, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(238, 20);
            this.label5.TabIndex = 57;
            this.label5.Text = "Engagementreporterstellung";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(70, 71);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(252, 21);
            this.comboBox1.TabIndex = 53;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 52;
            this.label4.Text = "Report";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(390, 35);
            this.label3.TabIndex = 51;
            this.label3.Text = "Hier können Sie für die ausgewählten Engagements Reports auf Basis angelegter Reportdesigns erstellen.";
            // 
            // comboBoxOut
            // 
            this.comboBoxOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOut.FormattingEnabled = true;
            this.comboBoxOut.Location = new System.Drawing.Point(70, 118);
            this.comboBoxOut.Name = "comboBoxOut";
            this.comboBoxOut.Size = new System.Drawing.Size(252, 21);
            this.comboBoxOut.TabIndex = 71;
            this.toolTip1.SetToolTip(this.comboBoxOut, "Ausgabeformat des Reports");
            // 
            // buttonCLF
            // 
            this.buttonCLF.Image = ((System.Drawing.Image)(resources.GetObject("buttonCLF.Image")));
            this.buttonCLF.Location = new System.Drawing.Point(342, 193);
            this.buttonCLF.Name = "buttonCLF";
            this.buttonCLF.Size = new System.Drawing.Size(88, 25);
            this.buttonCLF.TabIndex = 66;
            this.buttonCLF.Text = "Editieren";
            this.buttonCLF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCLF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonCLF, "Ausgewählten Checklistenfilter editieren");
            this.buttonCLF.UseVisualStyleBackColor = true;
            this.buttonCLF.Click += new System.EventHandler(this.buttonCLF_Click);
            // 
            // buttonGen
            // 
            this.buttonGen.Image = ((System.Drawing.Image)(resources.GetObject("buttonGen.Image")));
            this.buttonGen.Location = new System.Drawing.Point(342, 68);
            this.buttonGen.Name = "buttonGen";
            this.buttonGen.Size = new System.Drawing.Size(88, 25);
            this.buttonGen.TabIndex = 56;
            this.buttonGen.Text = "&Erstellen";
            this.buttonGen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonGen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonGen, "Report mit dem ausgewählten Reportdesign erstellen");
            this.buttonGen.UseVisualStyleBackColor = true;
            this.buttonGen.Click += new System.EventHandler(this.buttonGen_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonDel.Image")));
            this.buttonDel.Location = new System.Drawing.Point(342, 140);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(88, 25);
            this.buttonDel.TabIndex = 55;
            this.buttonDel.Text = "&Löschen";
            this.buttonDel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonDel, "Ausgewähltes Reportdesign löschen");
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonDesign
            // 
            this.buttonDesign.Image = ((System.Drawing.Image)(resources.GetObject("buttonDesign.Image")));
            this.buttonDesign.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDesign.Location = new System.Drawing.Point(342, 99);
            this.buttonDesign.Name = "buttonDesign";
            this.buttonDesign.Size = new System.Drawing.Size(88, 25);
            this.buttonDesign.TabIndex = 54;
            this.buttonDesign.Text = "&Designer";
            this.buttonDesign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonDesign, "Editor zur Gestaltung des ausgewählten Reportdesigns aufrufen");
            this.buttonDesign.UseVisualStyleBackColor = true;
            this.buttonDesign.Click += new System.EventHandler(this.buttonDesign_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 72;
            this.label1.Text = "Ausgabe";
            // 
            // buttonSwitch
            // 
            this.buttonSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSwitch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSwitch.Image")));
            this.buttonSwitch.Location = new System.Drawing.Point(25, 246);
            this.buttonSwitch.Name = "buttonSwitch";
            this.buttonSwitch.Size = new System.Drawing.Size(202, 25);
            this.buttonSwitch.TabIndex = 70;
            this.buttonSwitch.Text = "zum &Reportgenerator wechseln";
            this.buttonSwitch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSwitch.UseVisualStyleBackColor = true;
            this.buttonSwitch.Click += new System.EventHandler(this.buttonSwitch_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(603, 246);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 69;
            this.buttonAbbruch.Text = "&Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(508, 246);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 68;
            this.buttonOK.Text = "&OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
            this.buttonHelp.Location = new System.Drawing.Point(681, 2);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(25, 25);
            this.buttonHelp.TabIndex = 61;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(342, 239);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 25);
            this.buttonTest.TabIndex = 97;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Visible = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // checkBoxOpen
            // 
            this.checkBoxOpen.AutoSize = true;
            this.checkBoxOpen.Location = new System.Drawing.Point(70, 145);
            this.checkBoxOpen.Name = "checkBoxOpen";
            this.checkBoxOpen.Size = new System.Drawing.Size(194, 17);
            this.checkBoxOpen.TabIndex = 98;
            this.checkBoxOpen.Text = "erstellte Reportdateien sofort öffnen";
            this.checkBoxOpen.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintOptions
            // 
            this.checkBoxPrintOptions.AutoSize = true;
            this.checkBoxPrintOptions.Location = new System.Drawing.Point(70, 167);
            this.checkBoxPrintOptions.Name = "checkBoxPrintOptions";
            this.checkBoxPrintOptions.Size = new System.Drawing.Size(162, 17);
            this.checkBoxPrintOptions.TabIndex = 99;
            this.checkBoxPrintOptions.Text = "Druckoptionen-Dialog öffnen";
            this.checkBoxPrintOptions.UseVisualStyleBackColor = true;
            // 
            // ERepDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(706, 293);
            this.Controls.Add(this.checkBoxPrintOptions);
            this.Controls.Add(this.checkBoxOpen);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxOut);
            this.Controls.Add(this.buttonSwitch);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxStdRep);
            this.Controls.Add(this.buttonCLF);
            this.Controls.Add(this.comboBoxCLF);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.checkBoxScope);
            this.Controls.Add(this.listBoxE);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonGen);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonDesign);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ERepDesign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Engagementreportdesigner";
            this.Load += new System.EventHandler(this.ERepDesign_Load);
            this.Shown += new System.EventHandler(this.ERepDesign_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ERepDesign_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxStdRep;
        private System.Windows.Forms.Button buttonCLF;
        private System.Windows.Forms.ComboBox comboBoxCLF;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.CheckBox checkBoxScope;
        private System.Windows.Forms.ListBox listBoxE;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonGen;
        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.Button buttonDesign;
        internal System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonSwitch;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxOut;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.CheckBox checkBoxOpen;
        private System.Windows.Forms.CheckBox checkBoxPrintOptions;
    }
}
