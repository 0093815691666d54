using System.ComponentModel;
using System.Windows.Forms;
namespace PRILARIX.RK.Verwaltung
{
  partial class DateiAnonymisieren
  {
    private IContainer components = null;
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateiAnonymisieren));
      this.buttonAbbruch = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.textBoxFile = new System.Windows.Forms.TextBox();
      this.buttonFSel = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.dataGridViewCols = new System.Windows.Forms.DataGridView();
      this.CNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.COP = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.CPARAM = new System.Windows.Forms.DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCols)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonAbbruch
      // 
      this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
      this.buttonAbbruch.Location = new System.Drawing.Point(482, 395);
      this.buttonAbbruch.Name = "buttonAbbruch";
      this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
      this.buttonAbbruch.TabIndex = 91;
      this.buttonAbbruch.Text = "Abbruch";
      this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonAbbruch.UseVisualStyleBackColor = true;
      this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
      this.buttonOK.Location = new System.Drawing.Point(390, 395);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 25);
      this.buttonOK.TabIndex = 90;
      this.buttonOK.Text = "OK";
      this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 55);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(186, 13);
      this.label1.TabIndex = 92;
      this.label1.Text = "zu anonymisierende Datei (CSV-Datei)";
      // 
      // textBoxFile
      // 
      this.textBoxFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxFile.Location = new System.Drawing.Point(12, 72);
      this.textBoxFile.Name = "textBoxFile";
      this.textBoxFile.Size = new System.Drawing.Size(519, 20);
      this.textBoxFile.TabIndex = 93;
      this.textBoxFile.TextChanged += new System.EventHandler(this.textBoxFile_TextChanged);
      // 
      // buttonFSel
      // 
      this.buttonFSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonFSel.Image = ((System.Drawing.Image)(resources.GetObject("buttonFSel.Image")));
      this.buttonFSel.Location = new System.Drawing.Point(537, 71);
      this.buttonFSel.Name = "buttonFSel";
      this.buttonFSel.Size = new System.Drawing.Size(20, 20);
      this.buttonFSel.TabIndex = 94;
      this.buttonFSel.UseVisualStyleBackColor = true;
      this.buttonFSel.Click += new System.EventHandler(this.buttonFSel_Click);
      // 
      // label2
      // 
      this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label2.Location = new System.Drawing.Point(12, 9);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(545, 32);
      this.label2.TabIndex = 95;
      this.label2.Text = "Mit dieser Funktion können Datendateien anonymisiert werden, um diese ohne Verlet" +
          "zung von Datenschutzrichtlinien Dritten überlassen zu können.";
      // 
      // dataGridViewCols
      // 
      this.dataGridViewCols.AllowUserToAddRows = false;
      this.dataGridViewCols.AllowUserToDeleteRows = false;
      this.dataGridViewCols.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dataGridViewCols.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dataGridViewCols.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewCols.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CNR,
            this.CNAME,
            this.COP,
            this.CPARAM});
      this.dataGridViewCols.Location = new System.Drawing.Point(15, 122);
      this.dataGridViewCols.Name = "dataGridViewCols";
      this.dataGridViewCols.RowHeadersVisible = false;
      this.dataGridViewCols.Size = new System.Drawing.Size(542, 256);
      this.dataGridViewCols.TabIndex = 96;
      // 
      // CNR
      // 
      this.CNR.HeaderText = "Nr";
      this.CNR.Name = "CNR";
      this.CNR.ReadOnly = true;
      this.CNR.Width = 43;
      // 
      // CNAME
      // 
      this.CNAME.HeaderText = "Spaltenname";
      this.CNAME.Name = "CNAME";
      this.CNAME.ReadOnly = true;
      this.CNAME.Width = 94;
      // 
      // COP
      // 
      this.COP.HeaderText = "Anonymisierungsoperation";
      this.COP.Items.AddRange(new object[] {
            "0  - keine (Inhalt unverändert lassen)",
            "1 - Numerisch",
            "2 - Text"});
      this.COP.Name = "COP";
      this.COP.Width = 136;
      // 
      // CPARAM
      // 
      this.CPARAM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.CPARAM.HeaderText = "Parameter";
      this.CPARAM.Name = "CPARAM";
      // 
      // DateiAnonymisieren
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(569, 432);
      this.Controls.Add(this.dataGridViewCols);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.buttonFSel);
      this.Controls.Add(this.textBoxFile);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonAbbruch);
      this.Controls.Add(this.buttonOK);
      this.Name = "DateiAnonymisieren";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "DateiAnonymisieren";
      this.Load += new System.EventHandler(this.DateiAnonymisieren_Load);
      this.Shown += new System.EventHandler(this.DateiAnonymisieren_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCols)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    private System.Windows.Forms.Button buttonAbbruch;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBoxFile;
    private System.Windows.Forms.Button buttonFSel;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DataGridView dataGridViewCols;
    private System.Windows.Forms.DataGridViewTextBoxColumn CNR;
    private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
    private System.Windows.Forms.DataGridViewComboBoxColumn COP;
    private System.Windows.Forms.DataGridViewTextBoxColumn CPARAM;
  }
}
