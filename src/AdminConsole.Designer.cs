namespace PRILARIX.RK
{
    partial class AdminConsole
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
            this.components = new System.ComponentModel.Container();
            this.buttonCTD2 = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboBoxUser = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.groupBoxLiz = new System.Windows.Forms.GroupBox();
            this.buttonLizSave = new System.Windows.Forms.Button();
            this.buttonLizOK = new System.Windows.Forms.Button();
            this.textBoxLN = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxU2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxU1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxLizMode = new System.Windows.Forms.ComboBox();
            this.maskedTextBoxLizDate = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.textBoxA = new System.Windows.Forms.TextBox();
            this.buttonCTE1 = new System.Windows.Forms.Button();
            this.groupBoxTD = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelVerlauf = new System.Windows.Forms.Label();
            this.textBoxAnzWE = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonSelDirCTD = new System.Windows.Forms.Button();
            this.textBoxDirCTD = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBoxEA = new System.Windows.Forms.GroupBox();
            this.buttonCalcAuth = new System.Windows.Forms.Button();
            this.labelAS = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBoxLiz.SuspendLayout();
            this.groupBoxTD.SuspendLayout();
            this.groupBoxEA.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCTD2
            // 
            this.buttonCTD2.Location = new System.Drawing.Point(433, 110);
            this.buttonCTD2.Name = "buttonCTD2";
            this.buttonCTD2.Size = new System.Drawing.Size(171, 23);
            this.buttonCTD2.TabIndex = 0;
            this.buttonCTD2.Text = "Testdaten erzeugen (KTO/SI)";
            this.buttonCTD2.UseVisualStyleBackColor = true;
            this.buttonCTD2.Click += new System.EventHandler(this.buttonCTD_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(499, 552);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "&OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboBoxUser
            // 
            this.comboBoxUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxUser.FormattingEnabled = true;
            this.comboBoxUser.Location = new System.Drawing.Point(145, 14);
            this.comboBoxUser.Name = "comboBoxUser";
            this.comboBoxUser.Size = new System.Drawing.Size(162, 21);
            this.comboBoxUser.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Angemeldeter Benutzer";
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(583, 552);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 8;
            this.buttonAbbruch.Text = "Abbru&ch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // groupBoxLiz
            // 
            this.groupBoxLiz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxLiz.Controls.Add(this.buttonLizSave);
            this.groupBoxLiz.Controls.Add(this.buttonLizOK);
            this.groupBoxLiz.Controls.Add(this.textBoxLN);
            this.groupBoxLiz.Controls.Add(this.label6);
            this.groupBoxLiz.Controls.Add(this.textBoxU2);
            this.groupBoxLiz.Controls.Add(this.label5);
            this.groupBoxLiz.Controls.Add(this.textBoxU1);
            this.groupBoxLiz.Controls.Add(this.label4);
            this.groupBoxLiz.Controls.Add(this.comboBoxLizMode);
            this.groupBoxLiz.Controls.Add(this.maskedTextBoxLizDate);
            this.groupBoxLiz.Controls.Add(this.label3);
            this.groupBoxLiz.Controls.Add(this.label2);
            this.groupBoxLiz.Location = new System.Drawing.Point(25, 243);
            this.groupBoxLiz.Name = "groupBoxLiz";
            this.groupBoxLiz.Size = new System.Drawing.Size(633, 188);
            this.groupBoxLiz.TabIndex = 9;
            this.groupBoxLiz.TabStop = false;
            this.groupBoxLiz.Text = "Lizenzgenerator";
            // 
            // buttonLizSave
            // 
            this.buttonLizSave.Location = new System.Drawing.Point(347, 150);
            this.buttonLizSave.Name = "buttonLizSave";
            this.buttonLizSave.Size = new System.Drawing.Size(123, 25);
            this.buttonLizSave.TabIndex = 11;
            this.buttonLizSave.Text = "Lizenzdatei Save As...";
            this.toolTip1.SetToolTip(this.buttonLizSave, "Lizenzdatei erzeugen und in ein angegebenes Verzeichnis speichern");
            this.buttonLizSave.UseVisualStyleBackColor = true;
            this.buttonLizSave.Click += new System.EventHandler(this.buttonLizSave_Click);
            // 
            // buttonLizOK
            // 
            this.buttonLizOK.Location = new System.Drawing.Point(481, 150);
            this.buttonLizOK.Name = "buttonLizOK";
            this.buttonLizOK.Size = new System.Drawing.Size(123, 25);
            this.buttonLizOK.TabIndex = 10;
            this.buttonLizOK.Text = "Lizenzdatei erzeugen";
            this.toolTip1.SetToolTip(this.buttonLizOK, "Lizenzdatei erzeugen, im Programmverzeichnis speichern und aktivieren");
            this.buttonLizOK.UseVisualStyleBackColor = true;
            this.buttonLizOK.Click += new System.EventHandler(this.buttonLizOK_Click);
            // 
            // textBoxLN
            // 
            this.textBoxLN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLN.Location = new System.Drawing.Point(234, 46);
            this.textBoxLN.Multiline = true;
            this.textBoxLN.Name = "textBoxLN";
            this.textBoxLN.Size = new System.Drawing.Size(370, 91);
            this.textBoxLN.TabIndex = 9;
            this.toolTip1.SetToolTip(this.textBoxLN, "Wiedergabe des Lizenznehmers (auch mehrzeilig)");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(231, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Lizenznehmer:";
            // 
            // textBoxU2
            // 
            this.textBoxU2.Location = new System.Drawing.Point(147, 116);
            this.textBoxU2.Name = "textBoxU2";
            this.textBoxU2.Size = new System.Drawing.Size(48, 20);
            this.textBoxU2.TabIndex = 7;
            this.toolTip1.SetToolTip(this.textBoxU2, "Anzahl gleichzeitig aktiver Prüfer-IDs, die vom Programm technisch zugelassen werden (0=keine Begrenzung)");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Techn. Benutzerlimit:";
            // 
            // textBoxU1
            // 
            this.textBoxU1.Location = new System.Drawing.Point(147, 89);
            this.textBoxU1.Name = "textBoxU1";
            this.textBoxU1.Size = new System.Drawing.Size(48, 20);
            this.textBoxU1.TabIndex = 5;
            this.textBoxU1.Text = "1";
            this.toolTip1.SetToolTip(this.textBoxU1, "Anzahl aktiver Prüfer-IDs, für die das Produkt lizenziert ist (0=keine Begrenzung)");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Lizenzierte Benutzerzahl:";
            // 
            // comboBoxLizMode
            // 
            this.comboBoxLizMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLizMode.FormattingEnabled = true;
            this.comboBoxLizMode.Location = new System.Drawing.Point(51, 27);
            this.comboBoxLizMode.Name = "comboBoxLizMode";
            this.comboBoxLizMode.Size = new System.Drawing.Size(164, 21);
            this.comboBoxLizMode.TabIndex = 3;
            this.toolTip1.SetToolTip(this.comboBoxLizMode, "Lizenztyp");
            // 
            // maskedTextBoxLizDate
            // 
            this.maskedTextBoxLizDate.Location = new System.Drawing.Point(94, 58);
            this.maskedTextBoxLizDate.Mask = "00/00/0000";
            this.maskedTextBoxLizDate.Name = "maskedTextBoxLizDate";
            this.maskedTextBoxLizDate.Size = new System.Drawing.Size(69, 20);
            this.maskedTextBoxLizDate.TabIndex = 2;
            this.toolTip1.SetToolTip(this.maskedTextBoxLizDate, "Datum, nach dem diese Lizenz ihre Gültigkeit verliert (leer lassen, wenn kein Ablauf gewünscht ist)");
            this.maskedTextBoxLizDate.ValidatingType = typeof(System.DateTime);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Auslaufdatum:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Typ:";
            // 
            // textBoxA
            // 
            this.textBoxA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA.Location = new System.Drawing.Point(156, 25);
            this.textBoxA.Name = "textBoxA";
            this.textBoxA.Size = new System.Drawing.Size(162, 20);
            this.textBoxA.TabIndex = 5;
            this.toolTip1.SetToolTip(this.textBoxA, "Geben Sie hier die zur Authentifizierungssequenz passende Antwort ein");
            // 
            // buttonCTE1
            // 
            this.buttonCTE1.Location = new System.Drawing.Point(230, 109);
            this.buttonCTE1.Name = "buttonCTE1";
            this.buttonCTE1.Size = new System.Drawing.Size(197, 24);
            this.buttonCTE1.TabIndex = 10;
            this.buttonCTE1.Text = "Testdaten erzeugen (WE/KNE/EKN)";
            this.buttonCTE1.UseVisualStyleBackColor = true;
            this.buttonCTE1.Click += new System.EventHandler(this.buttonCTE1_Click);
            // 
            // groupBoxTD
            // 
            this.groupBoxTD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTD.Controls.Add(this.progressBar1);
            this.groupBoxTD.Controls.Add(this.labelVerlauf);
            this.groupBoxTD.Controls.Add(this.textBoxAnzWE);
            this.groupBoxTD.Controls.Add(this.label8);
            this.groupBoxTD.Controls.Add(this.buttonSelDirCTD);
            this.groupBoxTD.Controls.Add(this.buttonCTE1);
            this.groupBoxTD.Controls.Add(this.textBoxDirCTD);
            this.groupBoxTD.Controls.Add(this.label7);
            this.groupBoxTD.Controls.Add(this.buttonCTD2);
            this.groupBoxTD.Location = new System.Drawing.Point(25, 61);
            this.groupBoxTD.Name = "groupBoxTD";
            this.groupBoxTD.Size = new System.Drawing.Size(633, 150);
            this.groupBoxTD.TabIndex = 11;
            this.groupBoxTD.TabStop = false;
            this.groupBoxTD.Text = "Testdaten generieren";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(20, 77);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(584, 12);
            this.progressBar1.TabIndex = 12;
            // 
            // labelVerlauf
            // 
            this.labelVerlauf.AutoSize = true;
            this.labelVerlauf.Location = new System.Drawing.Point(17, 61);
            this.labelVerlauf.Name = "labelVerlauf";
            this.labelVerlauf.Size = new System.Drawing.Size(40, 13);
            this.labelVerlauf.TabIndex = 13;
            this.labelVerlauf.Text = "Verlauf";
            // 
            // textBoxAnzWE
            // 
            this.textBoxAnzWE.Location = new System.Drawing.Point(548, 25);
            this.textBoxAnzWE.Name = "textBoxAnzWE";
            this.textBoxAnzWE.Size = new System.Drawing.Size(56, 20);
            this.textBoxAnzWE.TabIndex = 12;
            this.textBoxAnzWE.Text = "10";
            this.textBoxAnzWE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(496, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Anz.WE";
            // 
            // buttonSelDirCTD
            // 
            this.buttonSelDirCTD.Location = new System.Drawing.Point(415, 23);
            this.buttonSelDirCTD.Name = "buttonSelDirCTD";
            this.buttonSelDirCTD.Size = new System.Drawing.Size(75, 23);
            this.buttonSelDirCTD.TabIndex = 8;
            this.buttonSelDirCTD.Text = "Auswählen";
            this.buttonSelDirCTD.UseVisualStyleBackColor = true;
            // 
            // textBoxDirCTD
            // 
            this.textBoxDirCTD.Location = new System.Drawing.Point(95, 25);
            this.textBoxDirCTD.Name = "textBoxDirCTD";
            this.textBoxDirCTD.Size = new System.Drawing.Size(314, 20);
            this.textBoxDirCTD.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Zielverzeichnis";
            // 
            // groupBoxEA
            // 
            this.groupBoxEA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEA.Controls.Add(this.buttonCalcAuth);
            this.groupBoxEA.Controls.Add(this.labelAS);
            this.groupBoxEA.Controls.Add(this.label9);
            this.groupBoxEA.Controls.Add(this.textBoxA);
            this.groupBoxEA.Controls.Add(this.label10);
            this.groupBoxEA.Location = new System.Drawing.Point(25, 437);
            this.groupBoxEA.Name = "groupBoxEA";
            this.groupBoxEA.Size = new System.Drawing.Size(427, 100);
            this.groupBoxEA.TabIndex = 12;
            this.groupBoxEA.TabStop = false;
            this.groupBoxEA.Text = "Erstauthentifizierung";
            // 
            // buttonCalcAuth
            // 
            this.buttonCalcAuth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCalcAuth.Location = new System.Drawing.Point(334, 25);
            this.buttonCalcAuth.Name = "buttonCalcAuth";
            this.buttonCalcAuth.Size = new System.Drawing.Size(75, 23);
            this.buttonCalcAuth.TabIndex = 9;
            this.buttonCalcAuth.Text = "Berechnen";
            this.buttonCalcAuth.UseVisualStyleBackColor = true;
            this.buttonCalcAuth.Click += new System.EventHandler(this.buttonCalcAuth_Click);
            // 
            // labelAS
            // 
            this.labelAS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAS.AutoSize = true;
            this.labelAS.ForeColor = System.Drawing.Color.Blue;
            this.labelAS.Location = new System.Drawing.Point(153, 58);
            this.labelAS.Name = "labelAS";
            this.labelAS.Size = new System.Drawing.Size(133, 13);
            this.labelAS.TabIndex = 8;
            this.labelAS.Text = "{Authentifizierungsantwort}";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 58);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(128, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Authentifizierungsantwort:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(133, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "Authentifizierungssequenz:";
            // 
            // AdminConsole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 605);
            this.Controls.Add(this.groupBoxEA);
            this.Controls.Add(this.groupBoxTD);
            this.Controls.Add(this.groupBoxLiz);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxUser);
            this.Controls.Add(this.buttonOK);
            this.Name = "AdminConsole";
            this.Text = "AdminConsole";
            this.Load += new System.EventHandler(this.AdminConsole_Load);
            this.groupBoxLiz.ResumeLayout(false);
            this.groupBoxLiz.PerformLayout();
            this.groupBoxTD.ResumeLayout(false);
            this.groupBoxTD.PerformLayout();
            this.groupBoxEA.ResumeLayout(false);
            this.groupBoxEA.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonCTD2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ComboBox comboBoxUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.GroupBox groupBoxLiz;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxLizDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxLN;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxU2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxU1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxLizMode;
        private System.Windows.Forms.Button buttonLizSave;
        private System.Windows.Forms.Button buttonLizOK;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonCTE1;
        private System.Windows.Forms.GroupBox groupBoxTD;
        private System.Windows.Forms.Button buttonSelDirCTD;
        private System.Windows.Forms.TextBox textBoxDirCTD;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxAnzWE;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelVerlauf;
        private System.Windows.Forms.GroupBox groupBoxEA;
        private System.Windows.Forms.Button buttonCalcAuth;
        private System.Windows.Forms.Label labelAS;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxA;
        private System.Windows.Forms.Label label10;
    }
}
