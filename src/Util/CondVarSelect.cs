/*
 * Shows a dialog that lets the user fill in placeholder lines of a condition text, and writes the
 * answers back into the same array. The caller sets RawCondData before showing the form. On Shown,
 * ExtractVars collects each distinct line of the form "Value=[...]" into cpList, and Display adds
 * one grid row per entry, with the entry stored in the row's Tag. On OK, ProcessPlaceholders reads
 * each row's value back through that Tag, overwrites the matching lines in RawCondData and sets OK
 * to true; on Abbruch or Escape the array stays unchanged and OK is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Util
{
    public class CondVarSelect : Form
    {
        /// <summary>
        /// Lines of condition text, read on Shown and edited in place when OK is pressed, so the
        /// caller sees the filled-in lines in the array it passed.
        /// </summary>
        public string[] RawCondData { get; set; }
        public List<SelCondPlaceholderClass> cpList { get; set; }
        /// <summary>
        /// The OK button sets no DialogResult, so callers tell the outcome by this property.
        /// </summary>
        public bool OK { get; set; }

        public CondVarSelect()
        {
            InitializeComponent();
        }

        private void CondVarSelect_Load(object sender, EventArgs e)
        {

        }

        private void CondVarSelect_Shown(object sender, EventArgs e)
        {
            ExtractVars();
            Display();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            ProcessPlaceholders();
            OK = true;
            this.Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            OK = false;
            this.Close();
        }

        public void ExtractVars()
        {
            cpList = new List<SelCondPlaceholderClass>();
            // Only whole lines count: a line must both begin with "Value=[" and end with "]" to
            // become a placeholder.
            for (int l = 0; l < RawCondData.Length; l++)
                if (RawCondData[l].StartsWith("Value=[") && RawCondData[l].EndsWith("]"))
                    AddPlaceholder(RawCondData[l]);
        }

        private SelCondPlaceholderClass AddPlaceholder(string RawCond)
        {
            SelCondPlaceholderClass cp;
            // Identical lines, compared case-sensitively, share one entry, so a placeholder used
            // twice gets a single grid row.
            for (int i = 0; i < cpList.Count; i++)
                if (string.Compare(cpList[i].Source, RawCond) == 0) return cpList[i];
            cp = new SelCondPlaceholderClass(RawCond);
            cpList.Add(cp);
            return cp;
        }

        private void ProcessPlaceholders()
        {
            DataGridView dgv = this.dataGridView1;
            for (int r = 0; r < dgv.Rows.Count; r++)
                if (!dgv.Rows[r].IsNewRow)
                {
                    try
                    {
                        // The Tag set in Display links each row back to its placeholder entry.
                        SelCondPlaceholderClass cp = (SelCondPlaceholderClass)dgv.Rows[r].Tag;
                        cp.UserValue = (dgv.Rows[r].Cells["CVAL"].Value == null) ? "" : dgv.Rows[r].Cells["CVAL"].Value.ToString();
                        // Every identical line, compared case-sensitively, is replaced. E.g. "Value=[Ort]" with
                        // input "Bonn" becomes "Value=Bonn", and an empty cell gives "Value=".
                        for (int i = 0; i < RawCondData.Length; i++)
                            if (string.Compare(RawCondData[i], cp.Source) == 0)
                                RawCondData[i] = "Value=" + cp.UserValue;
                    }
                    catch { }
                }
        }

        private void Display()
        {
            DataGridView dgv = this.dataGridView1;
            dgv.Rows.Clear();
            for (int i = 0; i < cpList.Count; i++)
            {
                int r = dgv.Rows.Add(1);
                dgv.Rows[r].Tag = cpList[i];
                dgv.Rows[r].Cells["CNAME"].Value = cpList[i].Placeholder;
                dgv.Rows[r].Cells["CVAL"].Value = cpList[i].DefaultValue;
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CondVarSelect));
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CVAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(459, 397);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 7;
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
            this.buttonOK.Location = new System.Drawing.Point(368, 397);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CNAME,
            this.CVAL});
            this.dataGridView1.Location = new System.Drawing.Point(2, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(546, 383);
            this.dataGridView1.TabIndex = 8;
            // 
            // CNAME
            // 
            this.CNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CNAME.HeaderText = "Platzhaltername";
            this.CNAME.Name = "CNAME";
            this.CNAME.ReadOnly = true;
            this.CNAME.Width = 107;
            // 
            // CVAL
            // 
            this.CVAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CVAL.HeaderText = "Wert";
            this.CVAL.Name = "CVAL";
            // 
            // CondVarSelect
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(546, 434);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CondVarSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Platzhalter füllen";
            this.Load += new System.EventHandler(this.CondVarSelect_Load);
            this.Shown += new System.EventHandler(this.CondVarSelect_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CVAL;
    }
}
