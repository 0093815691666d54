/*
 * Lets the user edit two lists of text snippets (a phrase and its text) side by side: their own
 * list and a library shared by all users. When the form is shown, the shared list is reloaded and
 * DisplayTBS fills both grids. CheckEntry validates a row and stores the result in the row's Tag:
 * an empty string means valid, anything else is an error message. That Tag drives the warning
 * labels and decides whether the row is saved. CopyTBS moves entries between the grids, triggered
 * by the buttons or by drag and drop. OK writes both lists back to rkData.rkDaten, but only when
 * the shared file's last write time still equals TBSGlobalLastChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using PRILARIX.RK.Data;


namespace PRILARIX.RK.Verwaltung
{
    public class TBSGlobal : Form
    {
        private Button buttonAbbruch;
        private Button buttonOK;
        private DataGridView dataGridViewUsr;
        private DataGridViewTextBoxColumn CPHRASE;
        private DataGridViewTextBoxColumn CTEXT;
        private DataGridView dataGridViewAll;
        private Label label1;
        private Label label2;
        private Label labelWarningUsr;
        private Label labelWarningAll;
        private Button buttonHelp;
        private DataGridViewTextBoxColumn GPHRASE;
        private DataGridViewTextBoxColumn GTEXT;
        private Button buttonUsr2All;
        private Button buttonAll2Usr;
        private Label label3;
        private SplitContainer splitContainer1;

        /// <summary>
        /// True while DisplayTBS refills the grids, so the RowEnter handlers return early instead
        /// of validating rows that are only half filled.
        /// </summary>
        public bool InitInProgress = false;

        /// <summary>
        /// Holds the grid a drag started from, and only while the blocking DoDragDrop call runs;
        /// the DragOver handlers use it to refuse drops back onto the same grid.
        /// </summary>
        private DataGridView dragSourceGrid = null;

        public TBSGlobal()
        {
            this.InitializeComponent();

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string fn = Path.Combine(Context.RunContext.AllUserDataVz, "TBS-Pool.tbs");
            // Saving goes ahead if the shared file does not exist yet or its write time still
            // matches; any other time means the file changed in between, and nothing is written.
            if (!File.Exists(fn) || PRILARIX.RK.Data.rkData.rkDaten.TBSGlobalLastChanged == File.GetLastWriteTime(fn))
            {
                DataGridView dgv = dataGridViewUsr;
                // The lists are 1-based, because the counter is incremented before each store, so
                // index 0 stays empty. For example, two valid rows give TBSAnz = 2 with entries at
                // 1 and 2. The extra 1000 slots leave room beyond the current row count.
                rkData.rkDaten.TBSList = new PRILARIX.RK.Data.TBS[dgv.Rows.Count + 1000];
                rkData.rkDaten.TBSAnz = 0;
                // Only rows whose Tag is "" are saved. Rows carrying an error message or a null
                // Tag, including the new-row placeholder, are dropped.
                for (int i = 0; i < dgv.Rows.Count; i++)
                    if (dgv.Rows[i].Tag != null && dgv.Rows[i].Tag.ToString() == "")
                    {
                        rkData.rkDaten.TBSAnz++;
                        rkData.rkDaten.TBSList[rkData.rkDaten.TBSAnz] = new TBS(dgv.Rows[i].Cells["CPHRASE"].Value.ToString(), dgv.Rows[i].Cells["CTEXT"].Value.ToString());
                    }
                // The personal list is written before the shared grid is read, so it is saved even
                // though the shared list follows.
                rkData.rkDaten.WriteTBS();
                dgv = dataGridViewAll;
                rkData.rkDaten.TBSGlobalList = new PRILARIX.RK.Data.TBS[dgv.Rows.Count + 1000];
                rkData.rkDaten.TBSGlobalAnz = 0;
                for (int i = 0; i < dgv.Rows.Count; i++)
                    if (dgv.Rows[i].Tag != null && dgv.Rows[i].Tag.ToString() == "")
                    {
                        rkData.rkDaten.TBSGlobalAnz++;
                        rkData.rkDaten.TBSGlobalList[rkData.rkDaten.TBSGlobalAnz] = new TBS(dgv.Rows[i].Cells["GPHRASE"].Value.ToString(), dgv.Rows[i].Cells["GTEXT"].Value.ToString());
                    }
                rkData.rkDaten.WriteGlobalTBS();
                this.Close();
            }
            else
            {
                // In the conflict branch the form stays open and only the shared grid is reloaded
                // (mode 2). Unsaved edits there are discarded, while the personal grid keeps its
                // edits.
                MessageBox.Show("Die Textbausteinbibliothek für alle Benutzer wurde zwischenzeitlich von einem anderen Benutzer verändert und muß neu geladen werden.", "Synchronisationskonflikt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                rkData.rkDaten.ReadGlobalTBS();
                this.DisplayTBS(2);
            }
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TBSGlobal_Shown(object sender, EventArgs e)
        {
            WinData.MDIData.SetWinSize(this, 850, 625);
            // The shared list is reloaded before both grids (mode 3) are filled.
            rkData.rkDaten.ReadGlobalTBS();
            this.DisplayTBS(3);
            AppConfig.AppCfg.ShowTutorial("TBS", "Textbausteine", true);
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            AppConfig.AppCfg.ShowTutorial("TBS", "Textbausteine", false);
        }

        private void buttonUsr2All_Click(object sender, EventArgs e)
        {
            this.CopyTBS(dataGridViewUsr, dataGridViewAll);
        }

        private void buttonAll2Usr_Click(object sender, EventArgs e)
        {
            this.CopyTBS(dataGridViewAll, dataGridViewUsr);
        }

        /// <summary>
        /// dMode = 1 --> Benutzer DataGridView, dMode = 2 --> globaler DataGridView, dMode = 3 --> beide 
        /// </summary>
        /// <param name="dMode"></param>
        public void DisplayTBS(int dMode)
        {
            // Rows.Clear and Rows.Add raise RowEnter, so the flag must be set before either is
            // called.
            this.InitInProgress = true;
            if (dMode != 2)
            {
                DataGridView dgv = this.dataGridViewUsr;
                dgv.AlternatingRowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListAltRow;
                dgv.RowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListRow;
                dgv.BackgroundColor = ApplicationData.AppData.ColorListViewBack;
                dgv.Rows.Clear();
                // Rows.Add(count) throws for a count below 1, hence the guard. The loop then maps
                // list index i to grid row i - 1.
                if (rkData.rkDaten.TBSAnz > 0) dgv.Rows.Add(rkData.rkDaten.TBSAnz);
                for (int i = 1; i <= rkData.rkDaten.TBSAnz; i++)
                {
                    dgv.Rows[i - 1].Cells["CPHRASE"].Value = rkData.rkDaten.TBSList[i].Phrase;
                    dgv.Rows[i - 1].Cells["CTEXT"].Value = rkData.rkDaten.TBSList[i].Text;
                    // Loaded entries are marked valid without running CheckEntry on each; only row
                    // 0 is checked below, so its warning can appear in the label.
                    dgv.Rows[i - 1].Tag = "";
                }
                if (dgv.Rows.Count > 0)
                {
                    this.CheckEntry(dgv, 0);
                    // The IsNewRow test keeps the placeholder row's "text missing" message out of
                    // the label.
                    this.labelWarningUsr.Text = dgv.Rows[0].Tag != null && !dgv.Rows[0].IsNewRow ? dgv.Rows[0].Tag.ToString() : "";
                }
                // Sorting by phrase after filling means the grid order, which the save loop
                // follows, can differ from the original list order.
                dgv.Sort(dgv.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
                dgv.Focus();
            }
            if (dMode != 1)
            {
                DataGridView dgv = this.dataGridViewAll;
                dgv.AlternatingRowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListAltRow;
                dgv.RowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListRow;
                dgv.BackgroundColor = ApplicationData.AppData.ColorListViewBack;
                dgv.Rows.Clear();
                if (rkData.rkDaten.TBSGlobalAnz > 0) dgv.Rows.Add(rkData.rkDaten.TBSGlobalAnz);
                for (int i = 1; i <= rkData.rkDaten.TBSGlobalAnz; i++)
                {
                    dgv.Rows[i - 1].Cells["GPHRASE"].Value = rkData.rkDaten.TBSGlobalList[i].Phrase;
                    dgv.Rows[i - 1].Cells["GTEXT"].Value = rkData.rkDaten.TBSGlobalList[i].Text;
                    dgv.Rows[i - 1].Tag = "";
                }
                if (dgv.Rows.Count > 0)
                {
                    this.CheckEntry(dgv, 0);
                    this.labelWarningAll.Text = dgv.Rows[0].Tag != null && !dgv.Rows[0].IsNewRow ? dgv.Rows[0].Tag.ToString() : "";
                }
                dgv.Sort(dgv.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            }
            this.InitInProgress = false;
        }

        private void dataGridViewUsr_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.CheckEntry(dataGridViewUsr, e.RowIndex);
            // CurrentRow is used for the label, on the basis that the edited row is still the
            // current one when editing ends.
            this.labelWarningUsr.Text = dataGridViewUsr.CurrentRow.Tag == null ? "" : dataGridViewUsr.CurrentRow.Tag.ToString();
        }

        private void dataGridViewAll_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.CheckEntry(dataGridViewAll, e.RowIndex);
            this.labelWarningAll.Text = dataGridViewAll.CurrentRow.Tag == null ? "" : dataGridViewAll.CurrentRow.Tag.ToString();
        }

        private void dataGridViewUsr_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.InitInProgress) return;
            DataGridView dgv = this.dataGridViewUsr;
            // A row is checked again only if its Tag is null or holds an error, so rows already
            // marked valid are not rescanned each time the selection moves.
            if (dgv.Rows[e.RowIndex].Tag == null) this.CheckEntry(dgv, e.RowIndex);
            else if (dgv.Rows[e.RowIndex].Tag.ToString() != "") this.CheckEntry(dgv, e.RowIndex);
            this.labelWarningUsr.Text = dgv.Rows[e.RowIndex].Tag != null && !dgv.Rows[e.RowIndex].IsNewRow ? dgv.Rows[e.RowIndex].Tag.ToString() : "";
        }

        private void dataGridViewAll_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.InitInProgress) return;
            DataGridView dgv = this.dataGridViewAll;
            if (dgv.Rows[e.RowIndex].Tag == null) this.CheckEntry(dgv, e.RowIndex);
            else if (dgv.Rows[e.RowIndex].Tag.ToString() != "") this.CheckEntry(dgv, e.RowIndex);
            this.labelWarningAll.Text = dgv.Rows[e.RowIndex].Tag != null && !dgv.Rows[e.RowIndex].IsNewRow ? dgv.Rows[e.RowIndex].Tag.ToString() : "";
        }

        /// <summary>
        /// Validates one row and writes the result to its Tag: "" means valid, otherwise a message.
        /// Later checks override earlier ones. A missing phrase replaces a missing-text message.
        /// With a phrase present, a case-insensitive duplicate among the other rows replaces it
        /// too. For example, phrase "mfg" with empty text, next to another row "MFG", ends up with
        /// the duplicate message. Only this row's Tag changes; the other duplicate keeps its Tag
        /// until it is checked again.
        /// </summary>
        public void CheckEntry(DataGridView dgv, int RowNr)
        {
            // An index outside the grid, such as -1, leaves everything unchanged.
            if (RowNr < 0 || RowNr >= dgv.Rows.Count) return;
            string Res = "";
            string s1 = dgv.Rows[RowNr].Cells[0].Value == null ? "" : dgv.Rows[RowNr].Cells[0].Value.ToString();
            string s2 = dgv.Rows[RowNr].Cells[1].Value == null ? "" : dgv.Rows[RowNr].Cells[1].Value.ToString();
            if (string.IsNullOrEmpty(s2)) Res = "Der Text für den Textbaustein fehlt";
            if (string.IsNullOrEmpty(s1)) Res = "Das Kürzel für den Textbaustein fehlt";
            else
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                    if (i != RowNr)
                        if (dgv.Rows[i].Cells[0].Value != null)
                            if (string.Compare(dgv.Rows[i].Cells[0].Value.ToString(), s1, true) == 0) Res = "Das Kürzel '" + s1 + "' ist bereits belegt";
            }
            dgv.Rows[RowNr].Tag = Res;
        }

        /// <summary>
        /// Copies each selected row of dgvSource that has both a phrase and a text into dgvTarget.
        /// Phrases are matched case-insensitively, and if several target rows match, the last one
        /// found wins.
        /// </summary>
        public void CopyTBS(DataGridView dgvSource, DataGridView dgvTarget)
        {
            for (int ii = 0; ii < dgvSource.SelectedRows.Count; ii++)
                if (!dgvSource.SelectedRows[ii].IsNewRow)
                {
                    string s1 = dgvSource.SelectedRows[ii].Cells[0].Value == null ? "" : dgvSource.SelectedRows[ii].Cells[0].Value.ToString();
                    string s2 = dgvSource.SelectedRows[ii].Cells[1].Value == null ? "" : dgvSource.SelectedRows[ii].Cells[1].Value.ToString();
                    if (!string.IsNullOrEmpty(s2) && !string.IsNullOrEmpty(s1))
                    {
                        int I = -1;
                        for (int i = 0; i < dgvTarget.Rows.Count; i++)
                            if (dgvTarget.Rows[i].Cells[0].Value != null)
                                if (string.Compare(dgvTarget.Rows[i].Cells[0].Value.ToString(), s1, true) == 0) I = i;
                        if (I == -1)
                        {
                            // The grid keeps the new-row placeholder last, so the row just added
                            // sits at Count - 2.
                            dgvTarget.Rows.Add(1);
                            dgvTarget.Rows[dgvTarget.Rows.Count - 2].Cells[0].Value = s1;
                            dgvTarget.Rows[dgvTarget.Rows.Count - 2].Cells[1].Value = s2;
                            // The source Tag travels with the row, so a source row with an error
                            // stays unsaved in the target as well.
                            dgvTarget.Rows[dgvTarget.Rows.Count - 2].Tag = dgvSource.SelectedRows[ii].Tag;
                        }
                        else
                        {
                            // An existing entry with identical text is left alone. A different
                            // text asks first, and only Yes overwrites, taking the source's
                            // spelling of the phrase. No and Cancel both skip just this row and
                            // the loop goes on.
                            if ((dgvTarget.Rows[I].Cells[1].Value == null ? "" : dgvTarget.Rows[I].Cells[1].Value.ToString()) != s2)
                            {
                                DialogResult dr = MessageBox.Show("Ein Textbaustein mit dem Kürzel '" + s1 + "' existiert bereits - überschreiben?", "Textbaustein übernehmen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                                if (dr == DialogResult.Yes)
                                {
                                    dgvTarget.Rows[I].Cells[0].Value = s1;
                                    dgvTarget.Rows[I].Cells[1].Value = s2;
                                    dgvTarget.Rows[I].Tag = dgvSource.SelectedRows[ii].Tag;
                                }
                            }
                        }
                    }
                }
        }

        private void dataGridViewUsr_MouseMove(object sender, MouseEventArgs e)
        {
            // Any mouse move with the left button down starts a drag. DoDragDrop blocks until the
            // drop ends, which is why dragSourceGrid can be cleared right after it.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                this.dragSourceGrid = this.dataGridViewUsr;
                // The payload is only the "*" marker. On drop, the current selection of the source
                // grid is copied, not the dragged data.
                this.dataGridViewAll.DoDragDrop("*", DragDropEffects.Copy);
                this.dragSourceGrid = null;
            }
        }

        private void dataGridViewAll_DragOver(object sender, DragEventArgs e)
        {
            // A copy is offered unless the drag started from this grid, so dropping a grid's rows
            // onto itself shows no effect.
            e.Effect = this.dragSourceGrid != this.dataGridViewAll ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void dataGridViewAll_DragDrop(object sender, DragEventArgs e)
        {
            // The copy runs only when the effect is Copy and the payload is the "*" marker; other
            // string drops are ignored.
            if (e.Effect == DragDropEffects.Copy) if ((string)e.Data.GetData(typeof(string)) == "*") this.CopyTBS(dataGridViewUsr, dataGridViewAll);
        }

        private void dataGridViewAll_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                this.dragSourceGrid = this.dataGridViewAll;
                this.dataGridViewUsr.DoDragDrop("*", DragDropEffects.Copy);
                this.dragSourceGrid = null;
            }
        }

        private void dataGridViewUsr_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = this.dragSourceGrid != this.dataGridViewUsr ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void dataGridViewUsr_DragDrop(object sender, DragEventArgs e)
        {
            // This is the mirror of the shared grid's drop handler: the selection in the shared
            // grid is copied into the personal grid.
            if (e.Effect == DragDropEffects.Copy) if ((string)e.Data.GetData(typeof(string)) == "*") this.CopyTBS(dataGridViewAll, dataGridViewUsr);
        }

        #region Vom Windows Form-Designer generierter Code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every handler. The column names CPHRASE, CTEXT, GPHRASE and
        /// GTEXT are looked up by name when saving and displaying, while CheckEntry and CopyTBS
        /// address columns 0 and 1 by index.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TBSGlobal));
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridViewUsr = new System.Windows.Forms.DataGridView();
            this.CPHRASE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewAll = new System.Windows.Forms.DataGridView();
            this.GPHRASE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelWarningUsr = new System.Windows.Forms.Label();
            this.labelWarningAll = new System.Windows.Forms.Label();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonUsr2All = new System.Windows.Forms.Button();
            this.buttonAll2Usr = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUsr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAll)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(657, 408);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 3;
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
            this.buttonOK.Location = new System.Drawing.Point(564, 408);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridViewUsr
            // 
            this.dataGridViewUsr.AllowDrop = true;
            this.dataGridViewUsr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewUsr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewUsr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CPHRASE,
            this.CTEXT});
            this.dataGridViewUsr.Location = new System.Drawing.Point(-1, 16);
            this.dataGridViewUsr.Name = "dataGridViewUsr";
            this.dataGridViewUsr.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewUsr.Size = new System.Drawing.Size(750, 155);
            this.dataGridViewUsr.TabIndex = 4;
            this.dataGridViewUsr.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewUsr_RowEnter);
            this.dataGridViewUsr.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewUsr_MouseMove);
            this.dataGridViewUsr.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridViewUsr_DragOver);
            this.dataGridViewUsr.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewUsr_CellEndEdit);
            this.dataGridViewUsr.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewUsr_DragDrop);
            // 
            // CPHRASE
            // 
            this.CPHRASE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CPHRASE.HeaderText = "Kürzel";
            this.CPHRASE.Name = "CPHRASE";
            this.CPHRASE.ToolTipText = "mit diesem Kürzel (und F12) wird der Textbaustein abgerufen";
            this.CPHRASE.Width = 61;
            // 
            // CTEXT
            // 
            this.CTEXT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CTEXT.HeaderText = "Text";
            this.CTEXT.Name = "CTEXT";
            this.CTEXT.ToolTipText = "Dies ist der Text, der bei Abruf des Textbausteins eingefügt wird";
            // 
            // dataGridViewAll
            // 
            this.dataGridViewAll.AllowDrop = true;
            this.dataGridViewAll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewAll.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAll.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GPHRASE,
            this.GTEXT});
            this.dataGridViewAll.Location = new System.Drawing.Point(-1, 16);
            this.dataGridViewAll.Name = "dataGridViewAll";
            this.dataGridViewAll.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAll.Size = new System.Drawing.Size(750, 152);
            this.dataGridViewAll.TabIndex = 5;
            this.dataGridViewAll.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAll_RowEnter);
            this.dataGridViewAll.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewAll_MouseMove);
            this.dataGridViewAll.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridViewAll_DragOver);
            this.dataGridViewAll.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAll_CellEndEdit);
            this.dataGridViewAll.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewAll_DragDrop);
            // 
            // GPHRASE
            // 
            this.GPHRASE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.GPHRASE.HeaderText = "Kürzel";
            this.GPHRASE.Name = "GPHRASE";
            this.GPHRASE.ToolTipText = "mit diesem Kürzel (und F12) wird der Textbaustein abgerufen";
            this.GPHRASE.Width = 61;
            // 
            // GTEXT
            // 
            this.GTEXT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GTEXT.HeaderText = "Text";
            this.GTEXT.Name = "GTEXT";
            this.GTEXT.ToolTipText = "Dies ist der Text, der bei Abruf des Textbausteins eingefügt wird";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(281, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Eigene Textbausteine (für andere Benutzer nicht sichtbar):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(259, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Textbaustein-Bibliothek (für alle Benutzer zugänglich):";
            // 
            // labelWarningUsr
            // 
            this.labelWarningUsr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.labelWarningUsr.AutoSize = true;
            this.labelWarningUsr.ForeColor = System.Drawing.Color.Red;
            this.labelWarningUsr.Location = new System.Drawing.Point(295, 0);
            this.labelWarningUsr.Name = "labelWarningUsr";
            this.labelWarningUsr.Size = new System.Drawing.Size(85, 13);
            this.labelWarningUsr.TabIndex = 8;
            this.labelWarningUsr.Text = "labelWarningUsr";
            // 
            // labelWarningAll
            // 
            this.labelWarningAll.AutoSize = true;
            this.labelWarningAll.ForeColor = System.Drawing.Color.Red;
            this.labelWarningAll.Location = new System.Drawing.Point(262, 0);
            this.labelWarningAll.Name = "labelWarningAll";
            this.labelWarningAll.Size = new System.Drawing.Size(80, 13);
            this.labelWarningAll.TabIndex = 9;
            this.labelWarningAll.Text = "labelWarningAll";
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
            this.buttonHelp.Location = new System.Drawing.Point(717, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(25, 25);
            this.buttonHelp.TabIndex = 42;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonUsr2All
            // 
            this.buttonUsr2All.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUsr2All.Image = ((System.Drawing.Image)(resources.GetObject("buttonUsr2All.Image")));
            this.buttonUsr2All.Location = new System.Drawing.Point(317, 408);
            this.buttonUsr2All.Name = "buttonUsr2All";
            this.buttonUsr2All.Size = new System.Drawing.Size(105, 25);
            this.buttonUsr2All.TabIndex = 43;
            this.buttonUsr2All.Text = "veröffentlichen";
            this.buttonUsr2All.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonUsr2All.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonUsr2All.UseVisualStyleBackColor = true;
            this.buttonUsr2All.Click += new System.EventHandler(this.buttonUsr2All_Click);
            // 
            // buttonAll2Usr
            // 
            this.buttonAll2Usr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAll2Usr.Image = ((System.Drawing.Image)(resources.GetObject("buttonAll2Usr.Image")));
            this.buttonAll2Usr.Location = new System.Drawing.Point(438, 408);
            this.buttonAll2Usr.Name = "buttonAll2Usr";
            this.buttonAll2Usr.Size = new System.Drawing.Size(105, 25);
            this.buttonAll2Usr.TabIndex = 44;
            this.buttonAll2Usr.Text = "übernehmen";
            this.buttonAll2Usr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAll2Usr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAll2Usr.UseVisualStyleBackColor = true;
            this.buttonAll2Usr.Click += new System.EventHandler(this.buttonAll2Usr_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(388, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Sie können Textbausteine per Drag&Drop von einer Liste in die andere übertragen";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 43);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewUsr);
            this.splitContainer1.Panel1.Controls.Add(this.labelWarningUsr);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewAll);
            this.splitContainer1.Panel2.Controls.Add(this.labelWarningAll);
            this.splitContainer1.Size = new System.Drawing.Size(752, 349);
            this.splitContainer1.SplitterDistance = 174;
            this.splitContainer1.TabIndex = 46;
            // 
            // TBSGlobal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 445);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonAll2Usr);
            this.Controls.Add(this.buttonUsr2All);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TBSGlobal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Globale Textbausteine verwalten";
            this.Shown += new System.EventHandler(this.TBSGlobal_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUsr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAll)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
