namespace PRILARIX.RK
{
    partial class MsgDisplay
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
            this.labelHeader = new System.Windows.Forms.Label();
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.buttonAck = new System.Windows.Forms.Button();
            this.buttonLater = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Location = new System.Drawing.Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(330, 13);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Seit Ihrer letzten Bearbeitung wurden Checklistenfragen geändert:";
            // 
            // textBoxMsg
            // 
            this.textBoxMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMsg.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.textBoxMsg.Location = new System.Drawing.Point(12, 30);
            this.textBoxMsg.Multiline = true;
            this.textBoxMsg.Name = "textBoxMsg";
            this.textBoxMsg.ReadOnly = true;
            this.textBoxMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxMsg.Size = new System.Drawing.Size(860, 480);
            this.textBoxMsg.TabIndex = 1;
            this.textBoxMsg.WordWrap = false;
            // 
            // buttonAck
            // 
            this.buttonAck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAck.Location = new System.Drawing.Point(592, 522);
            this.buttonAck.Name = "buttonAck";
            this.buttonAck.Size = new System.Drawing.Size(150, 25);
            this.buttonAck.TabIndex = 2;
            this.buttonAck.Text = "Zur Kenntnis genommen";
            this.buttonAck.UseVisualStyleBackColor = true;
            this.buttonAck.Click += new System.EventHandler(this.buttonAck_Click);
            // 
            // buttonLater
            // 
            this.buttonLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonLater.Location = new System.Drawing.Point(752, 522);
            this.buttonLater.Name = "buttonLater";
            this.buttonLater.Size = new System.Drawing.Size(120, 25);
            this.buttonLater.TabIndex = 3;
            this.buttonLater.Text = "Später erinnern";
            this.buttonLater.UseVisualStyleBackColor = true;
            this.buttonLater.Click += new System.EventHandler(this.buttonLater_Click);
            // 
            // MsgDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonLater;
            this.ClientSize = new System.Drawing.Size(884, 559);
            this.Controls.Add(this.buttonLater);
            this.Controls.Add(this.buttonAck);
            this.Controls.Add(this.textBoxMsg);
            this.Controls.Add(this.labelHeader);
            this.MinimizeBox = false;
            this.Name = "MsgDisplay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nachrichten";
            this.Load += new System.EventHandler(this.MsgDisplay_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.TextBox textBoxMsg;
        private System.Windows.Forms.Button buttonAck;
        private System.Windows.Forms.Button buttonLater;
    }
}
