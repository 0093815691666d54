namespace PRILARIX.RK.Util
{
	partial class NewSiZuord
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSiZuord));
			this.buttonAbbruch = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelSiText = new System.Windows.Forms.Label();
			this.labelKtoText = new System.Windows.Forms.Label();
			this.labelSiName = new System.Windows.Forms.Label();
			this.labelKtoName = new System.Windows.Forms.Label();
			this.labelSiTypText = new System.Windows.Forms.Label();
			this.labelSiTypName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelFrei = new System.Windows.Forms.Label();
			this.labelBew = new System.Windows.Forms.Label();
			this.labelIA = new System.Windows.Forms.Label();
			this.textBoxBew = new System.Windows.Forms.TextBox();
			this.textBoxIA = new System.Windows.Forms.TextBox();
			this.labelMaxBew = new System.Windows.Forms.Label();
			this.labelMaxIA = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonAbbruch
			// 
			this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
			this.buttonAbbruch.Location = new System.Drawing.Point(447, 207);
			this.buttonAbbruch.Name = "buttonAbbruch";
			this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
			this.buttonAbbruch.TabIndex = 3;
			this.buttonAbbruch.Text = "Abbru&ch";
			this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonAbbruch.UseVisualStyleBackColor = true;
			this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
			this.buttonOK.Location = new System.Drawing.Point(349, 207);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 25);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "&OK";
			this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelSiText
			// 
			this.labelSiText.AutoSize = true;
			this.labelSiText.Location = new System.Drawing.Point(12, 43);
			this.labelSiText.Name = "labelSiText";
			this.labelSiText.Size = new System.Drawing.Size(57, 13);
			this.labelSiText.TabIndex = 4;
			this.labelSiText.Text = "Sicherheit:";
			// 
			// labelKtoText
			// 
			this.labelKtoText.AutoSize = true;
			this.labelKtoText.Location = new System.Drawing.Point(12, 17);
			this.labelKtoText.Name = "labelKtoText";
			this.labelKtoText.Size = new System.Drawing.Size(38, 13);
			this.labelKtoText.TabIndex = 5;
			this.labelKtoText.Text = "Konto:";
			// 
			// labelSiName
			// 
			this.labelSiName.AutoSize = true;
			this.labelSiName.ForeColor = System.Drawing.Color.Blue;
			this.labelSiName.Location = new System.Drawing.Point(106, 43);
			this.labelSiName.Name = "labelSiName";
			this.labelSiName.Size = new System.Drawing.Size(60, 13);
			this.labelSiName.TabIndex = 6;
			this.labelSiName.Text = "(Sicherheit)";
			// 
			// labelKtoName
			// 
			this.labelKtoName.AutoSize = true;
			this.labelKtoName.ForeColor = System.Drawing.Color.Blue;
			this.labelKtoName.Location = new System.Drawing.Point(106, 17);
			this.labelKtoName.Name = "labelKtoName";
			this.labelKtoName.Size = new System.Drawing.Size(41, 13);
			this.labelKtoName.TabIndex = 7;
			this.labelKtoName.Text = "(Konto)";
			// 
			// labelSiTypText
			// 
			this.labelSiTypText.AutoSize = true;
			this.labelSiTypText.Location = new System.Drawing.Point(12, 69);
			this.labelSiTypText.Name = "labelSiTypText";
			this.labelSiTypText.Size = new System.Drawing.Size(83, 13);
			this.labelSiTypText.TabIndex = 8;
			this.labelSiTypText.Text = "Sicherheitentyp:";
			// 
			// labelSiTypName
			// 
			this.labelSiTypName.AutoSize = true;
			this.labelSiTypName.ForeColor = System.Drawing.Color.Blue;
			this.labelSiTypName.Location = new System.Drawing.Point(106, 69);
			this.labelSiTypName.Name = "labelSiTypName";
			this.labelSiTypName.Size = new System.Drawing.Size(86, 13);
			this.labelSiTypName.TabIndex = 9;
			this.labelSiTypName.Text = "(Sicherheitentyp)";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 95);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "freier Betrag:";
			// 
			// labelFrei
			// 
			this.labelFrei.AutoSize = true;
			this.labelFrei.ForeColor = System.Drawing.Color.Blue;
			this.labelFrei.Location = new System.Drawing.Point(106, 95);
			this.labelFrei.Name = "labelFrei";
			this.labelFrei.Size = new System.Drawing.Size(30, 13);
			this.labelFrei.TabIndex = 11;
			this.labelFrei.Text = "(Frei)";
			// 
			// labelBew
			// 
			this.labelBew.AutoSize = true;
			this.labelBew.Location = new System.Drawing.Point(12, 130);
			this.labelBew.Name = "labelBew";
			this.labelBew.Size = new System.Drawing.Size(63, 13);
			this.labelBew.TabIndex = 12;
			this.labelBew.Text = "Bewilligung:";
			// 
			// labelIA
			// 
			this.labelIA.AutoSize = true;
			this.labelIA.Location = new System.Drawing.Point(12, 158);
			this.labelIA.Name = "labelIA";
			this.labelIA.Size = new System.Drawing.Size(95, 13);
			this.labelIA.TabIndex = 13;
			this.labelIA.Text = "Inanspruchnahme:";
			// 
			// textBoxBew
			// 
			this.textBoxBew.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxBew.Location = new System.Drawing.Point(109, 127);
			this.textBoxBew.Name = "textBoxBew";
			this.textBoxBew.Size = new System.Drawing.Size(246, 20);
			this.textBoxBew.TabIndex = 14;
			this.textBoxBew.TextChanged += new System.EventHandler(this.textBoxBew_TextChanged);
			// 
			// textBoxIA
			// 
			this.textBoxIA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxIA.Location = new System.Drawing.Point(109, 155);
			this.textBoxIA.Name = "textBoxIA";
			this.textBoxIA.Size = new System.Drawing.Size(246, 20);
			this.textBoxIA.TabIndex = 15;
			this.textBoxIA.TextChanged += new System.EventHandler(this.textBoxIA_TextChanged);
			// 
			// labelMaxBew
			// 
			this.labelMaxBew.AutoSize = true;
			this.labelMaxBew.ForeColor = System.Drawing.Color.Blue;
			this.labelMaxBew.Location = new System.Drawing.Point(361, 130);
			this.labelMaxBew.Name = "labelMaxBew";
			this.labelMaxBew.Size = new System.Drawing.Size(54, 13);
			this.labelMaxBew.TabIndex = 16;
			this.labelMaxBew.Text = "(MaxBew)";
			// 
			// labelMaxIA
			// 
			this.labelMaxIA.AutoSize = true;
			this.labelMaxIA.ForeColor = System.Drawing.Color.Blue;
			this.labelMaxIA.Location = new System.Drawing.Point(361, 158);
			this.labelMaxIA.Name = "labelMaxIA";
			this.labelMaxIA.Size = new System.Drawing.Size(43, 13);
			this.labelMaxIA.TabIndex = 17;
			this.labelMaxIA.Text = "(MaxIA)";
			// 
			// NewSiZuord
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAbbruch;
			this.ClientSize = new System.Drawing.Size(546, 253);
			this.Controls.Add(this.labelMaxIA);
			this.Controls.Add(this.labelMaxBew);
			this.Controls.Add(this.textBoxIA);
			this.Controls.Add(this.textBoxBew);
			this.Controls.Add(this.labelIA);
			this.Controls.Add(this.labelBew);
			this.Controls.Add(this.labelFrei);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelSiTypName);
			this.Controls.Add(this.labelSiTypText);
			this.Controls.Add(this.labelKtoName);
			this.Controls.Add(this.labelSiName);
			this.Controls.Add(this.labelKtoText);
			this.Controls.Add(this.labelSiText);
			this.Controls.Add(this.buttonAbbruch);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "NewSiZuord";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sicherheitenzuordnung";
			this.Load += new System.EventHandler(this.NewSiZuord_Load);
			this.Shown += new System.EventHandler(this.NewSiZuord_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
