namespace PRILARIX.RK
{
    partial class EditPP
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
            this.labelNr = new System.Windows.Forms.Label();
            this.textBoxNr = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelStandort = new System.Windows.Forms.Label();
            this.textBoxStandort = new System.Windows.Forms.TextBox();
            this.labelDataDate = new System.Windows.Forms.Label();
            this.dateTimePickerDataDate = new System.Windows.Forms.DateTimePicker();
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.labelDesc = new System.Windows.Forms.Label();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.dataGridViewSet = new System.Windows.Forms.DataGridView();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CVALUE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSet)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNr
            // 
            this.labelNr.AutoSize = true;
            this.labelNr.Location = new System.Drawing.Point(12, 15);
            this.labelNr.Name = "labelNr";
            this.labelNr.Size = new System.Drawing.Size(90, 13);
            this.labelNr.TabIndex = 0;
            this.labelNr.Text = "Prüfungsnummer:";
            // 
            // textBoxNr
            // 
            this.textBoxNr.Location = new System.Drawing.Point(110, 12);
            this.textBoxNr.Name = "textBoxNr";
            this.textBoxNr.ReadOnly = true;
            this.textBoxNr.Size = new System.Drawing.Size(150, 20);
            this.textBoxNr.TabIndex = 1;
            this.textBoxNr.TabStop = false;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 41);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(70, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Prüfungstitel:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(110, 38);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(440, 20);
            this.textBoxName.TabIndex = 3;
            // 
            // labelStandort
            // 
            this.labelStandort.AutoSize = true;
            this.labelStandort.Location = new System.Drawing.Point(12, 67);
            this.labelStandort.Name = "labelStandort";
            this.labelStandort.Size = new System.Drawing.Size(50, 13);
            this.labelStandort.TabIndex = 4;
            this.labelStandort.Text = "Standort:";
            // 
            // textBoxStandort
            // 
            this.textBoxStandort.Location = new System.Drawing.Point(110, 64);
            this.textBoxStandort.Name = "textBoxStandort";
            this.textBoxStandort.Size = new System.Drawing.Size(440, 20);
            this.textBoxStandort.TabIndex = 5;
            // 
            // labelDataDate
            // 
            this.labelDataDate.AutoSize = true;
            this.labelDataDate.Location = new System.Drawing.Point(12, 93);
            this.labelDataDate.Name = "labelDataDate";
            this.labelDataDate.Size = new System.Drawing.Size(50, 13);
            this.labelDataDate.TabIndex = 6;
            this.labelDataDate.Text = "Stichtag:";
            // 
            // dateTimePickerDataDate
            // 
            this.dateTimePickerDataDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDataDate.Location = new System.Drawing.Point(110, 90);
            this.dateTimePickerDataDate.Name = "dateTimePickerDataDate";
            this.dateTimePickerDataDate.ShowCheckBox = true;
            this.dateTimePickerDataDate.Size = new System.Drawing.Size(150, 20);
            this.dateTimePickerDataDate.TabIndex = 7;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(290, 93);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(40, 13);
            this.labelStatus.TabIndex = 8;
            this.labelStatus.Text = "Status:";
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(340, 90);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(210, 21);
            this.comboBoxStatus.TabIndex = 9;
            // 
            // labelDesc
            // 
            this.labelDesc.AutoSize = true;
            this.labelDesc.Location = new System.Drawing.Point(12, 119);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(75, 13);
            this.labelDesc.TabIndex = 10;
            this.labelDesc.Text = "Beschreibung:";
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Location = new System.Drawing.Point(110, 116);
            this.textBoxDesc.Multiline = true;
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDesc.Size = new System.Drawing.Size(440, 60);
            this.textBoxDesc.TabIndex = 11;
            // 
            // dataGridViewSet
            // 
            this.dataGridViewSet.AllowUserToAddRows = false;
            this.dataGridViewSet.AllowUserToDeleteRows = false;
            this.dataGridViewSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CNAME,
            this.CVALUE});
            this.dataGridViewSet.Location = new System.Drawing.Point(15, 186);
            this.dataGridViewSet.Name = "dataGridViewSet";
            this.dataGridViewSet.RowHeadersVisible = false;
            this.dataGridViewSet.Size = new System.Drawing.Size(535, 185);
            this.dataGridViewSet.TabIndex = 12;
            // 
            // CNAME
            // 
            this.CNAME.HeaderText = "Einstellung";
            this.CNAME.Name = "CNAME";
            this.CNAME.ReadOnly = true;
            this.CNAME.Width = 230;
            // 
            // CVALUE
            // 
            this.CVALUE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CVALUE.HeaderText = "Werte (durch ';' getrennt)";
            this.CVALUE.Name = "CVALUE";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(394, 383);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "Speichern";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Location = new System.Drawing.Point(475, 383);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 14;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // EditPP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(564, 420);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridViewSet);
            this.Controls.Add(this.textBoxDesc);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.comboBoxStatus);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.dateTimePickerDataDate);
            this.Controls.Add(this.labelDataDate);
            this.Controls.Add(this.textBoxStandort);
            this.Controls.Add(this.labelStandort);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxNr);
            this.Controls.Add(this.labelNr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPP";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prüfung bearbeiten";
            this.Load += new System.EventHandler(this.EditPP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelNr;
        private System.Windows.Forms.TextBox textBoxNr;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelStandort;
        private System.Windows.Forms.TextBox textBoxStandort;
        private System.Windows.Forms.Label labelDataDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerDataDate;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.Label labelDesc;
        private System.Windows.Forms.TextBox textBoxDesc;
        private System.Windows.Forms.DataGridView dataGridViewSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CVALUE;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
    }
}
