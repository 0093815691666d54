using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRILARIX.RK
{
    partial class CondEdit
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
            this.groupBoxType = new System.Windows.Forms.GroupBox();
            this.radioButtonType3 = new System.Windows.Forms.RadioButton();
            this.radioButtonType2 = new System.Windows.Forms.RadioButton();
            this.radioButtonType1 = new System.Windows.Forms.RadioButton();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.groupBoxCond = new System.Windows.Forms.GroupBox();
            this.comboBoxObjType = new System.Windows.Forms.ComboBox();
            this.comboBoxVal = new System.Windows.Forms.ComboBox();
            this.comboBoxOp = new System.Windows.Forms.ComboBox();
            this.comboBoxCol = new System.Windows.Forms.ComboBox();
            this.checkBoxNot = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.groupBoxScore = new System.Windows.Forms.GroupBox();
            this.checkBoxScoreMulti = new System.Windows.Forms.CheckBox();
            this.numericUpDownScoreVal = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxRef = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxRefObjType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxIsFormula = new System.Windows.Forms.CheckBox();
            this.groupBoxType.SuspendLayout();
            this.groupBoxCond.SuspendLayout();
            this.groupBoxScore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScoreVal)).BeginInit();
            this.groupBoxRef.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxType
            // 
            this.groupBoxType.Controls.Add(this.radioButtonType3);
            this.groupBoxType.Controls.Add(this.radioButtonType2);
            this.groupBoxType.Controls.Add(this.radioButtonType1);
            this.groupBoxType.Location = new System.Drawing.Point(23, 88);
            this.groupBoxType.Name = "groupBoxType";
            this.groupBoxType.Size = new System.Drawing.Size(151, 93);
            this.groupBoxType.TabIndex = 1;
            this.groupBoxType.TabStop = false;
            this.groupBoxType.Text = "Bedingungsart";
            // 
            // radioButtonType3
            // 
            this.radioButtonType3.AutoSize = true;
            this.radioButtonType3.Location = new System.Drawing.Point(16, 65);
            this.radioButtonType3.Name = "radioButtonType3";
            this.radioButtonType3.Size = new System.Drawing.Size(120, 17);
            this.radioButtonType3.TabIndex = 2;
            this.radioButtonType3.TabStop = true;
            this.radioButtonType3.Text = "ODER-Verknüpfung";
            this.radioButtonType3.UseVisualStyleBackColor = true;
            this.radioButtonType3.CheckedChanged += new System.EventHandler(this.radioButtonType3_CheckedChanged);
            // 
            // radioButtonType2
            // 
            this.radioButtonType2.AutoSize = true;
            this.radioButtonType2.Location = new System.Drawing.Point(16, 42);
            this.radioButtonType2.Name = "radioButtonType2";
            this.radioButtonType2.Size = new System.Drawing.Size(113, 17);
            this.radioButtonType2.TabIndex = 1;
            this.radioButtonType2.TabStop = true;
            this.radioButtonType2.Text = "UND-Verknüpfung";
            this.radioButtonType2.UseVisualStyleBackColor = true;
            this.radioButtonType2.CheckedChanged += new System.EventHandler(this.radioButtonType2_CheckedChanged);
            // 
            // radioButtonType1
            // 
            this.radioButtonType1.AutoSize = true;
            this.radioButtonType1.Location = new System.Drawing.Point(16, 19);
            this.radioButtonType1.Name = "radioButtonType1";
            this.radioButtonType1.Size = new System.Drawing.Size(103, 17);
            this.radioButtonType1.TabIndex = 0;
            this.radioButtonType1.TabStop = true;
            this.radioButtonType1.Text = "Einzelbedingung";
            this.radioButtonType1.UseVisualStyleBackColor = true;
            this.radioButtonType1.CheckedChanged += new System.EventHandler(this.radioButtonType1_CheckedChanged);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(20, 27);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(204, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Name (für Einzelbedingungen entbehrlich)";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(23, 47);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(386, 20);
            this.textBoxName.TabIndex = 3;
            // 
            // groupBoxCond
            // 
            this.groupBoxCond.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCond.Controls.Add(this.checkBoxIsFormula);
            this.groupBoxCond.Controls.Add(this.comboBoxObjType);
            this.groupBoxCond.Controls.Add(this.comboBoxVal);
            this.groupBoxCond.Controls.Add(this.comboBoxOp);
            this.groupBoxCond.Controls.Add(this.comboBoxCol);
            this.groupBoxCond.Location = new System.Drawing.Point(180, 88);
            this.groupBoxCond.Name = "groupBoxCond";
            this.groupBoxCond.Size = new System.Drawing.Size(511, 93);
            this.groupBoxCond.TabIndex = 4;
            this.groupBoxCond.TabStop = false;
            this.groupBoxCond.Text = "Einzelbedingung";
            // 
            // comboBoxObjType
            // 
            this.comboBoxObjType.DropDownHeight = 200;
            this.comboBoxObjType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxObjType.FormattingEnabled = true;
            this.comboBoxObjType.IntegralHeight = false;
            this.comboBoxObjType.Location = new System.Drawing.Point(15, 18);
            this.comboBoxObjType.Name = "comboBoxObjType";
            this.comboBoxObjType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxObjType.TabIndex = 6;
            this.comboBoxObjType.SelectedIndexChanged += new System.EventHandler(this.comboBoxObjType_SelectedIndexChanged);
            // 
            // comboBoxVal
            // 
            this.comboBoxVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxVal.FormattingEnabled = true;
            this.comboBoxVal.Location = new System.Drawing.Point(269, 45);
            this.comboBoxVal.Name = "comboBoxVal";
            this.comboBoxVal.Size = new System.Drawing.Size(224, 21);
            this.comboBoxVal.TabIndex = 5;
            // 
            // comboBoxOp
            // 
            this.comboBoxOp.DropDownHeight = 160;
            this.comboBoxOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOp.DropDownWidth = 150;
            this.comboBoxOp.FormattingEnabled = true;
            this.comboBoxOp.IntegralHeight = false;
            this.comboBoxOp.Location = new System.Drawing.Point(142, 45);
            this.comboBoxOp.Name = "comboBoxOp";
            this.comboBoxOp.Size = new System.Drawing.Size(121, 21);
            this.comboBoxOp.TabIndex = 4;
            // 
            // comboBoxCol
            // 
            this.comboBoxCol.DropDownHeight = 200;
            this.comboBoxCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCol.DropDownWidth = 180;
            this.comboBoxCol.FormattingEnabled = true;
            this.comboBoxCol.IntegralHeight = false;
            this.comboBoxCol.Location = new System.Drawing.Point(15, 45);
            this.comboBoxCol.Name = "comboBoxCol";
            this.comboBoxCol.Size = new System.Drawing.Size(121, 21);
            this.comboBoxCol.TabIndex = 3;
            this.comboBoxCol.SelectedIndexChanged += new System.EventHandler(this.comboBoxCol_SelectedIndexChanged);
            // 
            // checkBoxNot
            // 
            this.checkBoxNot.AutoSize = true;
            this.checkBoxNot.Location = new System.Drawing.Point(422, 50);
            this.checkBoxNot.Name = "checkBoxNot";
            this.checkBoxNot.Size = new System.Drawing.Size(121, 17);
            this.checkBoxNot.TabIndex = 3;
            this.checkBoxNot.Text = "Bedingung negieren";
            this.checkBoxNot.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(616, 17);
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
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(616, 50);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 6;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // checkBoxActive
            // 
            this.checkBoxActive.AutoSize = true;
            this.checkBoxActive.Location = new System.Drawing.Point(422, 22);
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.Size = new System.Drawing.Size(50, 17);
            this.checkBoxActive.TabIndex = 7;
            this.checkBoxActive.Text = "Aktiv";
            this.checkBoxActive.UseVisualStyleBackColor = true;
            // 
            // groupBoxScore
            // 
            this.groupBoxScore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxScore.Controls.Add(this.checkBoxScoreMulti);
            this.groupBoxScore.Controls.Add(this.numericUpDownScoreVal);
            this.groupBoxScore.Controls.Add(this.label1);
            this.groupBoxScore.Location = new System.Drawing.Point(23, 187);
            this.groupBoxScore.Name = "groupBoxScore";
            this.groupBoxScore.Size = new System.Drawing.Size(668, 52);
            this.groupBoxScore.TabIndex = 8;
            this.groupBoxScore.TabStop = false;
            this.groupBoxScore.Text = "Score";
            // 
            // checkBoxScoreMulti
            // 
            this.checkBoxScoreMulti.AutoSize = true;
            this.checkBoxScoreMulti.Location = new System.Drawing.Point(299, 18);
            this.checkBoxScoreMulti.Name = "checkBoxScoreMulti";
            this.checkBoxScoreMulti.Size = new System.Drawing.Size(267, 17);
            this.checkBoxScoreMulti.TabIndex = 2;
            this.checkBoxScoreMulti.Text = "Der Scorewert kann für eine WE mehrfach anfallen";
            this.checkBoxScoreMulti.UseVisualStyleBackColor = true;
            // 
            // numericUpDownScoreVal
            // 
            this.numericUpDownScoreVal.Location = new System.Drawing.Point(209, 16);
            this.numericUpDownScoreVal.Name = "numericUpDownScoreVal";
            this.numericUpDownScoreVal.Size = new System.Drawing.Size(53, 20);
            this.numericUpDownScoreVal.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Scorewert bei Zutreffen der Bedingung";
            // 
            // groupBoxRef
            // 
            this.groupBoxRef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxRef.Controls.Add(this.label3);
            this.groupBoxRef.Controls.Add(this.comboBoxRefObjType);
            this.groupBoxRef.Controls.Add(this.label2);
            this.groupBoxRef.Location = new System.Drawing.Point(180, 88);
            this.groupBoxRef.Name = "groupBoxRef";
            this.groupBoxRef.Size = new System.Drawing.Size(511, 93);
            this.groupBoxRef.TabIndex = 9;
            this.groupBoxRef.TabStop = false;
            this.groupBoxRef.Text = "Verknüpfung";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(14, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(491, 35);
            this.label3.TabIndex = 8;
            this.label3.Text = "Der Bezug gibt an, auf welcher Objektebene die Teilbedingungen einer UND-Verknüpfu" +
                "ng für das gleiche Objekt erfüllt sein müssen";
            // 
            // comboBoxRefObjType
            // 
            this.comboBoxRefObjType.DropDownHeight = 200;
            this.comboBoxRefObjType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRefObjType.FormattingEnabled = true;
            this.comboBoxRefObjType.IntegralHeight = false;
            this.comboBoxRefObjType.Location = new System.Drawing.Point(55, 23);
            this.comboBoxRefObjType.Name = "comboBoxRefObjType";
            this.comboBoxRefObjType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxRefObjType.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Bezug";
            // 
            // checkBoxIsFormula
            // 
            this.checkBoxIsFormula.AutoSize = true;
            this.checkBoxIsFormula.Location = new System.Drawing.Point(269, 70);
            this.checkBoxIsFormula.Name = "checkBoxIsFormula";
            this.checkBoxIsFormula.Size = new System.Drawing.Size(125, 17);
            this.checkBoxIsFormula.TabIndex = 7;
            this.checkBoxIsFormula.Text = "als Formel auswerten";
            this.checkBoxIsFormula.UseVisualStyleBackColor = true;
            // 
            // CondEdit
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(711, 258);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxScore);
            this.Controls.Add(this.checkBoxActive);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxNot);
            this.Controls.Add(this.groupBoxCond);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.groupBoxType);
            this.Controls.Add(this.groupBoxRef);
            this.Name = "CondEdit";
            this.Text = "CondEdit";
            this.Load += new System.EventHandler(this.CondEdit_Load);
            this.groupBoxType.ResumeLayout(false);
            this.groupBoxType.PerformLayout();
            this.groupBoxCond.ResumeLayout(false);
            this.groupBoxCond.PerformLayout();
            this.groupBoxScore.ResumeLayout(false);
            this.groupBoxScore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScoreVal)).EndInit();
            this.groupBoxRef.ResumeLayout(false);
            this.groupBoxRef.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxType;
        private System.Windows.Forms.RadioButton radioButtonType3;
        private System.Windows.Forms.RadioButton radioButtonType2;
        private System.Windows.Forms.RadioButton radioButtonType1;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.GroupBox groupBoxCond;
        private System.Windows.Forms.ComboBox comboBoxVal;
        private System.Windows.Forms.ComboBox comboBoxOp;
        private System.Windows.Forms.ComboBox comboBoxCol;
        private System.Windows.Forms.CheckBox checkBoxNot;
        private System.Windows.Forms.ComboBox comboBoxObjType;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.CheckBox checkBoxActive;
        private System.Windows.Forms.GroupBox groupBoxScore;
        private System.Windows.Forms.CheckBox checkBoxScoreMulti;
        private System.Windows.Forms.NumericUpDown numericUpDownScoreVal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxRef;
        private System.Windows.Forms.ComboBox comboBoxRefObjType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxIsFormula;



    }
}
