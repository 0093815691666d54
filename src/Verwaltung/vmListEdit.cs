/*
 * Edits the shared list rkData.rkDaten.vmList in a grid, in one of two modes chosen by EditMode
 * before the form is shown. In add mode, Shown builds one new row per index in AddWEs from
 * rkObjList[1]. Otherwise it lists the entries read by ReadVormerkungen, with a Direktwahl check
 * box for entries whose wePtr is nonzero. Deleting a row only hides it. On OK, each row is matched
 * to vmList by Nr, ignoring case, and the list is changed or extended, written back whole and read
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRILARIX.RK.Verwaltung
{
    public class vmListEdit : Form
    {
        /// <summary>
        /// True selects add mode, which builds new entries from AddWEs and hides the Direktwahl
        /// column; must be set before the form is shown.
        /// </summary>
        public bool EditMode = false;
        /// <summary>
        /// Indices into rkObjList[1], one new row each in add mode; null gives an empty grid.
        /// </summary>
        public int[] AddWEs = null;
        public string AddSel = null;

        public vmListEdit()
        {
            InitializeComponent();
        }

        private void vmListEdit_Load(object sender, EventArgs e)
        {

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            PRILARIX.RK.Data.rkData.rkDaten.ReadVormerkungen();

            DataGridView dgv = this.dataGridView1;
            for (int r = 0; r < dgv.Rows.Count; r++)
            {
                // An unset check box cell counts as unchecked, so the cast to bool only runs on a
                // non-null value.
                bool setwe = (dgv.Rows[r].Cells["CDS"].Value != null && (bool)((DataGridViewCheckBoxCell)dgv.Rows[r].Cells["CDS"]).Value);
                // A row with no date gets the current time; otherwise the cell text, such as the
                // DateTime put in by Shown, is turned back into a date by
                // RunContext.String2DateTime.
                DateTime vmDate = (dgv.Rows[r].Cells["CDATE"].Value == null) ? DateTime.Now : Context.RunContext.String2DateTime(dgv.Rows[r].Cells["CDATE"].Value.ToString());
                string vmUser = (dgv.Rows[r].Cells["CUSER"].Value == null) ? "" : dgv.Rows[r].Cells["CUSER"].Value.ToString();
                string vmNr = (dgv.Rows[r].Cells["CNR"].Value == null) ? "" : dgv.Rows[r].Cells["CNR"].Value.ToString();
                string vmName = (dgv.Rows[r].Cells["CNAME"].Value == null) ? "" : dgv.Rows[r].Cells["CNAME"].Value.ToString();
                string vmText = (dgv.Rows[r].Cells["CTEXT"].Value == null) ? "" : dgv.Rows[r].Cells["CTEXT"].Value.ToString();
                string vmSel = (dgv.Rows[r].Cells["CSEL"].Value == null) ? "" : dgv.Rows[r].Cells["CSEL"].Value.ToString();
                // Rows removed by the user are still in the grid but hidden; in add mode such a
                // row is simply not added.
                bool rowDeleted = !dgv.Rows[r].Visible;
                if (EditMode && rowDeleted) continue;

                if (EditMode)
                {
                    // Add mode stores the entry without date and user. Every existing entry with
                    // the same Nr is replaced and marked Mod, and the entry is appended only when
                    // none matches, so two rows with one Nr give one entry.
                    PRILARIX.RK.Data.Vormerkung vm = new PRILARIX.RK.Data.Vormerkung(vmNr, vmName, vmText, vmSel);
                    bool found = false;
                    for (int i = 0; i < PRILARIX.RK.Data.rkData.rkDaten.vmList.Count; i++)
                        if (string.Compare(PRILARIX.RK.Data.rkData.rkDaten.vmList[i].Nr, vmNr, true) == 0)
                        {
                            found = true;
                            PRILARIX.RK.Data.rkData.rkDaten.vmList[i] = vm;
                            PRILARIX.RK.Data.rkData.rkDaten.vmList[i].ChangeType = PRILARIX.RK.Data.Vormerkung.VmChangeType.Mod;
                        }
                    if (!found)
                        PRILARIX.RK.Data.rkData.rkDaten.vmList.Add(vm);
                }
                else
                {
                    // List mode only changes entries that already exist. A row whose Nr matches
                    // nothing is ignored, a hidden row marks its entry Del but leaves it in the
                    // list, and any other row replaces the entry with one carrying date and user,
                    // marked Mod.
                    for (int i = 0; i < PRILARIX.RK.Data.rkData.rkDaten.vmList.Count; i++)
                        if (string.Compare(PRILARIX.RK.Data.rkData.rkDaten.vmList[i].Nr, vmNr, true) == 0)
                            if (rowDeleted) PRILARIX.RK.Data.rkData.rkDaten.vmList[i].ChangeType = PRILARIX.RK.Data.Vormerkung.VmChangeType.Del;
                            else
                            {
                                PRILARIX.RK.Data.rkData.rkDaten.vmList[i] = new PRILARIX.RK.Data.Vormerkung(vmNr, vmName, vmText, vmSel, vmDate, vmUser);
                                PRILARIX.RK.Data.rkData.rkDaten.vmList[i].ChangeType = PRILARIX.RK.Data.Vormerkung.VmChangeType.Mod;
                                // Shown greys out a wePtr of 0 with a read-only box, so only a
                                // nonzero wePtr of the replacement entry writes the check box
                                // state to weDirectSelect.
                                if (PRILARIX.RK.Data.rkData.rkDaten.vmList[i].wePtr != 0)
                                    PRILARIX.RK.Data.rkData.rkDaten.weDirectSelect[PRILARIX.RK.Data.rkData.rkDaten.vmList[i].wePtr] = setwe;
                            }
                }
            }

            // Written once after all rows are applied, then read again before closing.
            PRILARIX.RK.Data.rkData.rkDaten.WriteVormerkungen(PRILARIX.RK.Data.rkData.rkDaten.vmList); // ALL
            PRILARIX.RK.Data.rkData.rkDaten.ReadVormerkungen();
            this.Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            // Nothing is written here; the list is only read again.
            PRILARIX.RK.Data.rkData.rkDaten.ReadVormerkungen();
            this.Close();
        }

        private void vmListEdit_Shown(object sender, EventArgs e)
        {
            // Without the PPVMCHG permission, the dialog opens but cannot be saved.
            this.buttonOK.Enabled = PRILARIX.RK.Data.AppConfig.AppCfg.CheckPerm("PPVMCHG");
            PRILARIX.RK.Data.rkData.rkDaten.vmList = PRILARIX.RK.Data.rkData.rkDaten.ReadVormerkungen();

            DataGridView dgv = this.dataGridView1;
            dgv.Columns["CDS"].Visible  = !this.EditMode;
            dgv.Rows.Clear();
            int r=0;

            if (EditMode)
            {
                this.Text = "Vormerkungen hinzufügen";
                if (this.AddWEs!=null)
                for (int i = 0; i < this.AddWEs.Length; i++)
                {
                    dgv.Rows.Add(1);
                    dgv.Rows[r].Tag = i;
                    dgv.Rows[r].Cells["CDATE"].Value = DateTime.Now;
                    // Current user and time are prefilled, while Nr and Name come from the object
                    // at AddWEs[i].
                    dgv.Rows[r].Cells["CUSER"].Value = PRILARIX.RK.Data.AppConfig.AppCfg.AppUserList[PRILARIX.RK.Data.AppConfig.AppCfg.CurrentUserNr].Name;
                    dgv.Rows[r].Cells["CNR"].Value = PRILARIX.RK.Data.rkData.rkDaten.rkObjList[1][this.AddWEs[i]].Name;
                    dgv.Rows[r].Cells["CNAME"].Value = PRILARIX.RK.Data.rkData.rkDaten.rkObjList[1][this.AddWEs[i]].DisplayName;
                    dgv.Rows[r].Cells["CTEXT"].Value = "";
                    dgv.Rows[r].Cells["CSEL"].Value = this.AddSel;
                    r++;
                }

            }
            else
            {
                this.Text = "Vormerkungsliste";
                for (int i = 0; i < PRILARIX.RK.Data.rkData.rkDaten.vmList.Count; i++)
                {
                    dgv.Rows.Add(1);
                    dgv.Rows[r].Tag = i;
                    // Entries with wePtr 0 are shown grey and cannot be ticked; otherwise the box
                    // shows weDirectSelect at that index.
                    dgv.Rows[r].DefaultCellStyle.ForeColor = (PRILARIX.RK.Data.rkData.rkDaten.vmList[i].wePtr == 0) ? System.Drawing.Color.Gray : System.Drawing.Color.Black;
                    dgv.Rows[r].Cells["CDS"].ReadOnly = (PRILARIX.RK.Data.rkData.rkDaten.vmList[i].wePtr == 0);
                    dgv.Rows[r].Cells["CDS"].Value = ((PRILARIX.RK.Data.rkData.rkDaten.vmList[i].wePtr != 0) && PRILARIX.RK.Data.rkData.rkDaten.weDirectSelect[PRILARIX.RK.Data.rkData.rkDaten.vmList[i].wePtr]);
                    dgv.Rows[r].Cells["CDATE"].Value = PRILARIX.RK.Data.rkData.rkDaten.vmList[i].Date;
                    dgv.Rows[r].Cells["CUSER"].Value = PRILARIX.RK.Data.rkData.rkDaten.vmList[i].User;
                    dgv.Rows[r].Cells["CNR"].Value = PRILARIX.RK.Data.rkData.rkDaten.vmList[i].Nr;
                    dgv.Rows[r].Cells["CNAME"].Value = PRILARIX.RK.Data.rkData.rkDaten.vmList[i].Name;
                    // Stored text separates lines with "|", shown here as line breaks in the
                    // wrapping Kommentar cell, so "a|b" appears on two lines.
                    dgv.Rows[r].Cells["CTEXT"].Value = PRILARIX.RK.Data.rkData.rkDaten.vmList[i].Text.Replace("|", "\n");
                    dgv.Rows[r].Cells["CSEL"].Value = PRILARIX.RK.Data.rkData.rkDaten.vmList[i].Selection;
                    r++;
                }
            }

            // Leaves no cell selected when the dialog opens.
            dgv.CurrentCell = null;
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The real removal is cancelled and the row is only hidden, so buttonOK_Click can
            // still find it and treat it as deleted through Visible being false.
            e.Row.Visible = false;
            e.Cancel = true;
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vmListEdit));
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.CDS = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CUSER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CSEL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(650, 356);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 30;
            this.buttonAbbruch.Text = "&Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(555, 356);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 29;
            this.buttonOK.Text = "&OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CDS,
            this.CDATE,
            this.CUSER,
            this.CNR,
            this.CNAME,
            this.CTEXT,
            this.CSEL});
            this.dataGridView1.Location = new System.Drawing.Point(0, -2);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 10;
            this.dataGridView1.Size = new System.Drawing.Size(739, 340);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            // 
            // CDS
            // 
            this.CDS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CDS.HeaderText = "Direktwahl";
            this.CDS.Name = "CDS";
            this.CDS.ToolTipText = "per Direktwahl übernehmen";
            this.CDS.Width = 63;
            // 
            // CDATE
            // 
            this.CDATE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CDATE.HeaderText = "Datum";
            this.CDATE.Name = "CDATE";
            this.CDATE.ReadOnly = true;
            this.CDATE.Width = 63;
            // 
            // CUSER
            // 
            this.CUSER.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CUSER.HeaderText = "Benutzer";
            this.CUSER.Name = "CUSER";
            this.CUSER.ReadOnly = true;
            this.CUSER.Width = 74;
            // 
            // CNR
            // 
            this.CNR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CNR.HeaderText = "Nr";
            this.CNR.Name = "CNR";
            this.CNR.ReadOnly = true;
            this.CNR.Width = 43;
            // 
            // CNAME
            // 
            this.CNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CNAME.HeaderText = "Name";
            this.CNAME.Name = "CNAME";
            this.CNAME.ReadOnly = true;
            this.CNAME.Width = 60;
            // 
            // CTEXT
            // 
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CTEXT.DefaultCellStyle = dataGridViewCellStyle1;
            this.CTEXT.HeaderText = "Kommentar";
            this.CTEXT.Name = "CTEXT";
            this.CTEXT.Width = 250;
            // 
            // CSEL
            // 
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CSEL.DefaultCellStyle = dataGridViewCellStyle2;
            this.CSEL.HeaderText = "Selektion";
            this.CSEL.Name = "CSEL";
            this.CSEL.Width = 200;
            // 
            // vmListEdit
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(739, 393);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "vmListEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "vmListEdit";
            this.Load += new System.EventHandler(this.vmListEdit_Load);
            this.Shown += new System.EventHandler(this.vmListEdit_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CDS;
        private System.Windows.Forms.DataGridViewTextBoxColumn CDATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn CUSER;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT;
        private System.Windows.Forms.DataGridViewTextBoxColumn CSEL;
    }
}
