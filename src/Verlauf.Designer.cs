namespace PRILARIX.RK
{
    partial class Verlauf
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
            this.labelInfo = new System.Windows.Forms.Label();
            this.progressBarImport = new System.Windows.Forms.ProgressBar();
            this.backgroundWorkerImport = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(400, 45);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Die Importdaten werden eingelesen...";
            // 
            // progressBarImport
            // 
            this.progressBarImport.Location = new System.Drawing.Point(15, 65);
            this.progressBarImport.MarqueeAnimationSpeed = 50;
            this.progressBarImport.Name = "progressBarImport";
            this.progressBarImport.Size = new System.Drawing.Size(397, 20);
            this.progressBarImport.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarImport.TabIndex = 1;
            // 
            // backgroundWorkerImport
            // 
            this.backgroundWorkerImport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerImport_DoWork);
            this.backgroundWorkerImport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerImport_RunWorkerCompleted);
            // 
            // Verlauf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 100);
            this.ControlBox = false;
            this.Controls.Add(this.progressBarImport);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Verlauf";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Datenimport";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Verlauf_FormClosing);
            this.Shown += new System.EventHandler(this.Verlauf_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ProgressBar progressBarImport;
        private System.ComponentModel.BackgroundWorker backgroundWorkerImport;
    }
}
