namespace PRILARIX.RK
{
    partial class Tutorial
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
            this.labelThema = new System.Windows.Forms.Label();
            this.comboBoxThema = new System.Windows.Forms.ComboBox();
            this.listViewHilfe = new System.Windows.Forms.ListView();
            this.CTYPE = new System.Windows.Forms.ColumnHeader();
            this.CTEXT = new System.Windows.Forms.ColumnHeader();
            this.CDESC = new System.Windows.Forms.ColumnHeader();
            this.checkBoxNoAutoShow = new System.Windows.Forms.CheckBox();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelThema
            // 
            this.labelThema.AutoSize = true;
            this.labelThema.Location = new System.Drawing.Point(12, 15);
            this.labelThema.Name = "labelThema";
            this.labelThema.Size = new System.Drawing.Size(40, 13);
            this.labelThema.TabIndex = 0;
            this.labelThema.Text = "Thema";
            // 
            // comboBoxThema
            // 
            this.comboBoxThema.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxThema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThema.Location = new System.Drawing.Point(70, 12);
            this.comboBoxThema.Name = "comboBoxThema";
            this.comboBoxThema.Size = new System.Drawing.Size(442, 21);
            this.comboBoxThema.TabIndex = 1;
            this.comboBoxThema.SelectedIndexChanged += new System.EventHandler(this.comboBoxThema_SelectedIndexChanged);
            // 
            // listViewHilfe
            // 
            this.listViewHilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewHilfe.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CTYPE,
            this.CTEXT,
            this.CDESC});
            this.listViewHilfe.FullRowSelect = true;
            this.listViewHilfe.HideSelection = false;
            this.listViewHilfe.Location = new System.Drawing.Point(12, 42);
            this.listViewHilfe.MultiSelect = false;
            this.listViewHilfe.Name = "listViewHilfe";
            this.listViewHilfe.Size = new System.Drawing.Size(500, 240);
            this.listViewHilfe.TabIndex = 2;
            this.listViewHilfe.UseCompatibleStateImageBehavior = false;
            this.listViewHilfe.View = System.Windows.Forms.View.Details;
            this.listViewHilfe.ItemActivate += new System.EventHandler(this.buttonOpen_Click);
            // 
            // CTYPE
            // 
            this.CTYPE.Text = "Typ";
            this.CTYPE.Width = 60;
            // 
            // CTEXT
            // 
            this.CTEXT.Text = "Titel";
            this.CTEXT.Width = 180;
            // 
            // CDESC
            // 
            this.CDESC.Text = "Beschreibung";
            this.CDESC.Width = 255;
            // 
            // checkBoxNoAutoShow
            // 
            this.checkBoxNoAutoShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxNoAutoShow.AutoSize = true;
            this.checkBoxNoAutoShow.Location = new System.Drawing.Point(12, 296);
            this.checkBoxNoAutoShow.Name = "checkBoxNoAutoShow";
            this.checkBoxNoAutoShow.Size = new System.Drawing.Size(220, 17);
            this.checkBoxNoAutoShow.TabIndex = 3;
            this.checkBoxNoAutoShow.Text = "Dieses Fenster nicht mehr automatisch anzeigen";
            this.checkBoxNoAutoShow.UseVisualStyleBackColor = true;
            // 
            // buttonOpen
            // 
            this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpen.Location = new System.Drawing.Point(356, 292);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(75, 25);
            this.buttonOpen.TabIndex = 4;
            this.buttonOpen.Text = "Öffnen";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(437, 292);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // Tutorial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(524, 329);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.checkBoxNoAutoShow);
            this.Controls.Add(this.listViewHilfe);
            this.Controls.Add(this.comboBoxThema);
            this.Controls.Add(this.labelThema);
            this.Name = "Tutorial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hilfe/Tutorial";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Tutorial_FormClosed);
            this.Load += new System.EventHandler(this.Tutorial_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelThema;
        private System.Windows.Forms.ComboBox comboBoxThema;
        private System.Windows.Forms.ListView listViewHilfe;
        private System.Windows.Forms.ColumnHeader CTYPE;
        private System.Windows.Forms.ColumnHeader CTEXT;
        private System.Windows.Forms.ColumnHeader CDESC;
        private System.Windows.Forms.CheckBox checkBoxNoAutoShow;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonClose;
    }
}
