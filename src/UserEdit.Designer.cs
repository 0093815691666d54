namespace PRILARIX.RK
{
    partial class UserEdit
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
            this.labelID = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.labelDom = new System.Windows.Forms.Label();
            this.textBoxDom = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.checkBoxAuditor = new System.Windows.Forms.CheckBox();
            this.checkBoxRSync = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.Location = new System.Drawing.Point(12, 15);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(75, 13);
            this.labelID.TabIndex = 0;
            this.labelID.Text = "Anmeldename";
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(110, 12);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new System.Drawing.Size(220, 20);
            this.textBoxID.TabIndex = 1;
            // 
            // labelDom
            // 
            this.labelDom.AutoSize = true;
            this.labelDom.Location = new System.Drawing.Point(12, 41);
            this.labelDom.Name = "labelDom";
            this.labelDom.Size = new System.Drawing.Size(45, 13);
            this.labelDom.TabIndex = 2;
            this.labelDom.Text = "Domäne";
            // 
            // textBoxDom
            // 
            this.textBoxDom.Location = new System.Drawing.Point(110, 38);
            this.textBoxDom.Name = "textBoxDom";
            this.textBoxDom.Size = new System.Drawing.Size(220, 20);
            this.textBoxDom.TabIndex = 3;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 67);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(69, 13);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Anzeigename";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(110, 64);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(220, 20);
            this.textBoxName.TabIndex = 5;
            // 
            // checkBoxActive
            // 
            this.checkBoxActive.AutoSize = true;
            this.checkBoxActive.Location = new System.Drawing.Point(110, 94);
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.Size = new System.Drawing.Size(47, 17);
            this.checkBoxActive.TabIndex = 6;
            this.checkBoxActive.Text = "aktiv";
            this.checkBoxActive.UseVisualStyleBackColor = true;
            // 
            // checkBoxAuditor
            // 
            this.checkBoxAuditor.AutoSize = true;
            this.checkBoxAuditor.Location = new System.Drawing.Point(110, 117);
            this.checkBoxAuditor.Name = "checkBoxAuditor";
            this.checkBoxAuditor.Size = new System.Drawing.Size(55, 17);
            this.checkBoxAuditor.TabIndex = 7;
            this.checkBoxAuditor.Text = "Prüfer";
            this.checkBoxAuditor.UseVisualStyleBackColor = true;
            // 
            // checkBoxRSync
            // 
            this.checkBoxRSync.AutoSize = true;
            this.checkBoxRSync.Enabled = false;
            this.checkBoxRSync.Location = new System.Drawing.Point(110, 140);
            this.checkBoxRSync.Name = "checkBoxRSync";
            this.checkBoxRSync.Size = new System.Drawing.Size(125, 17);
            this.checkBoxRSync.TabIndex = 8;
            this.checkBoxRSync.Text = "aus Redis übernommen";
            this.checkBoxRSync.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(174, 172);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Location = new System.Drawing.Point(255, 172);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 10;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // UserEdit
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(344, 209);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxRSync);
            this.Controls.Add(this.checkBoxAuditor);
            this.Controls.Add(this.checkBoxActive);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxDom);
            this.Controls.Add(this.labelDom);
            this.Controls.Add(this.textBoxID);
            this.Controls.Add(this.labelID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Benutzer";
            this.Load += new System.EventHandler(this.UserEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.Label labelDom;
        private System.Windows.Forms.TextBox textBoxDom;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.CheckBox checkBoxActive;
        private System.Windows.Forms.CheckBox checkBoxAuditor;
        private System.Windows.Forms.CheckBox checkBoxRSync;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
    }
}
