namespace PRILARIX.RK
{
    partial class Info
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
            this.labelProg = new System.Windows.Forms.Label();
            this.labelVer = new System.Windows.Forms.Label();
            this.textBoxLiz = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelProg
            // 
            this.labelProg.AutoSize = true;
            this.labelProg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.labelProg.Location = new System.Drawing.Point(12, 12);
            this.labelProg.Name = "labelProg";
            this.labelProg.Size = new System.Drawing.Size(40, 24);
            this.labelProg.TabIndex = 0;
            this.labelProg.Text = "RK";
            // 
            // labelVer
            // 
            this.labelVer.AutoSize = true;
            this.labelVer.Location = new System.Drawing.Point(14, 45);
            this.labelVer.Name = "labelVer";
            this.labelVer.Size = new System.Drawing.Size(42, 13);
            this.labelVer.TabIndex = 1;
            this.labelVer.Text = "Version";
            // 
            // textBoxLiz
            // 
            this.textBoxLiz.Location = new System.Drawing.Point(15, 70);
            this.textBoxLiz.Multiline = true;
            this.textBoxLiz.Name = "textBoxLiz";
            this.textBoxLiz.ReadOnly = true;
            this.textBoxLiz.Size = new System.Drawing.Size(360, 90);
            this.textBoxLiz.TabIndex = 2;
            this.textBoxLiz.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(300, 172);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // timerClose
            // 
            this.timerClose.Interval = 3000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // Info
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(390, 209);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxLiz);
            this.Controls.Add(this.labelVer);
            this.Controls.Add(this.labelProg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Info";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Info";
            this.Load += new System.EventHandler(this.Info_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelProg;
        private System.Windows.Forms.Label labelVer;
        private System.Windows.Forms.TextBox textBoxLiz;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Timer timerClose;
    }
}
