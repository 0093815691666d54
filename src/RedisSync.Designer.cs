namespace PRILARIX.RK
{
    partial class RedisSync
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
            this.labelDir = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonSchließen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDir
            // 
            this.labelDir.AutoEllipsis = true;
            this.labelDir.Location = new System.Drawing.Point(12, 12);
            this.labelDir.Name = "labelDir";
            this.labelDir.Size = new System.Drawing.Size(520, 15);
            this.labelDir.TabIndex = 0;
            this.labelDir.Text = "Importverzeichnis:";
            // 
            // textBoxLog
            // 
            this.textBoxLog.Location = new System.Drawing.Point(15, 35);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(517, 200);
            this.textBoxLog.TabIndex = 1;
            this.textBoxLog.WordWrap = false;
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(316, 245);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(135, 25);
            this.buttonImport.TabIndex = 2;
            this.buttonImport.Text = "Prüfungen übernehmen";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonSchließen
            // 
            this.buttonSchließen.Location = new System.Drawing.Point(457, 245);
            this.buttonSchließen.Name = "buttonSchließen";
            this.buttonSchließen.Size = new System.Drawing.Size(75, 25);
            this.buttonSchließen.TabIndex = 3;
            this.buttonSchließen.Text = "Schließen";
            this.buttonSchließen.UseVisualStyleBackColor = true;
            this.buttonSchließen.Click += new System.EventHandler(this.buttonSchließen_Click);
            // 
            // RedisSync
            // 
            this.AcceptButton = this.buttonImport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonSchließen;
            this.ClientSize = new System.Drawing.Size(544, 282);
            this.Controls.Add(this.buttonSchließen);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.labelDir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RedisSync";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prüfungen aus Redis übernehmen";
            this.Load += new System.EventHandler(this.RedisSync_Load);
            this.Shown += new System.EventHandler(this.RedisSync_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelDir;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonSchließen;
    }
}
