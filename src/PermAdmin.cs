/*
 * Shows a dialog where permissions are viewed and edited as a grid, with one row per permission
 * and one checkbox column per user, backed by the shared user and permission lists in
 * AppConfig.AppCfg. On load the form centers itself over the main MDI window and names the current
 * user. When that user's number is nonzero, it fills the grid through DisplayPermissions. GetPerms
 * later reads the checkboxes back into each user's Perm array and logs which tokens were added or
 * removed, relying on the column layout DisplayPermissions built.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using TXTextControl;

namespace PRILARIX.RK
{
    public class PermAdmin : Form
    {
        public PermAdmin()
        {
            InitializeComponent();
        }

     
        /// <summary>
        /// Changes reach the user list only when the current user holds PERMEDIT: GetPerms copies
        /// the grid into memory, then WriteUserList stores it. Without PERMEDIT the form just
        /// closes, which matches the read-only checkbox columns DisplayPermissions sets in that
        /// case.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            bool perm = AppConfig.AppCfg.CheckPerm("PERMEDIT");
            if (perm)
            {
                GetPerms();
                AppConfig.AppCfg.WriteUserList();
            }
            Close();
        }

        private void PermAdmin_Load(object sender, EventArgs e)
        {
            // Centers the form over the MDI main window; e.g. a main window at Top 100 with Height
            // 800 and a form Height 600 gives Top = 100 + (800 - 600) / 2 = 200.
            Top = RunContext.MDIMain.Top + (RunContext.MDIMain.Height - Height) / 2;
            Left = RunContext.MDIMain.Left + (RunContext.MDIMain.Width - Width) / 2;
            // User number 0 means the logged-in account has no entry in the user list, so only the
            // account name is shown and the grid stays empty.
            if (AppConfig.AppCfg.CurrentUserNr == 0)
                labelCurrentUser.Text = RunContext.UserName + " (kein " + RunContext.ProgName + "-User)";
            else
            {
                labelCurrentUser.Text = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name + " ("+ AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID +")";
                DisplayPermissions();
            }

        }

        /// <summary>
        /// Rebuilds the grid from scratch: column 0 holds permission display names, followed by one
        /// checkbox column per visible user, and the rows follow PermList order.
        /// </summary>
        public void DisplayPermissions()
        {
            DataGridView dgv = dataGridView1;
            dgv.Columns.Clear();
            bool perm_read = AppConfig.AppCfg.CheckPerm("PERMREAD");
            bool perm_edit = AppConfig.AppCfg.CheckPerm("PERMEDIT");
            if (perm_read)
            {
                if (perm_edit)
                    labelPermRead.Text = "Sie dürfen die Berechtigungen aller Benutzer sehen und ändern.";
                else
                    labelPermRead.Text = "Sie dürfen die Berechtigungen aller Benutzer sehen, aber nicht ändern.";
            }
            else
            {
                labelPermRead.Text = "Sie dürfen nur Ihre eigenen Berechtigungen sehen.";
            }
            DataGridViewTextBoxColumn dgvcol = new DataGridViewTextBoxColumn();
            dgvcol.Name = "PERM";
            dgvcol.HeaderText = "Berechtigung";
            dgvcol.Width = 200;
            dgv.Columns.Add(dgvcol);
            dgvcol.ReadOnly = true;
            // Users are numbered 1 to AppUserAnz. With PERMREAD every user gets a column, so
            // column k belongs to user k. Without it only the current user's column is added, and
            // it sits at index 1.
            for (int k = 1; k <= AppConfig.AppCfg.AppUserAnz; k++)
            {
                if (perm_read || k == AppConfig.AppCfg.CurrentUserNr)
                {
                    var dgvcolchk = new DataGridViewCheckBoxColumn();
                    dgvcolchk.Name = "USR" + k.ToString();
                    dgvcolchk.HeaderText = AppConfig.AppCfg.AppUserList[k].Name;
                    dgvcolchk.ToolTipText = AppConfig.AppCfg.AppUserList[k].UserID;
                    dgvcolchk.Width = 100;
                    // Checkboxes stay editable only for PERMEDIT holders.
                    dgvcolchk.ReadOnly = ! perm_edit;
                    dgv.Columns.Add(dgvcolchk);
                }
            }

            dgv.Rows.Clear();
            dgv.Rows.Add(AppConfig.AppCfg.PermAnz);
            for (int i = 1; i <= AppConfig.AppCfg.PermAnz; i++)
            {
                // The row index is one lower than the permission number, so each row's Tag keeps
                // the 1-based permission number for GetPerms to read back.
                dgv.Rows[i-1].Tag = i;
                dgv.Rows[i - 1].Cells[0].Value = AppConfig.AppCfg.PermList[i].DisplayName;
                if (perm_read)
                {
                    for (int j = 1; j <= AppConfig.AppCfg.AppUserAnz; j++)
                    {
                        dgv.Rows[i - 1].Cells[j].Value = AppConfig.AppCfg.AppUserList[j].Perm[i];
                    }
                }
                else
                {
                    // Without PERMREAD the single checkbox column is index 1, whatever the current
                    // user's number is.
                    dgv.Rows[i - 1].Cells[1].Value = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Perm[i];
                }
            }
        }

        /// <summary>
        /// Copies checkbox values back into the users' Perm arrays, assuming the grid was built by
        /// DisplayPermissions under the same PERMREAD result.
        /// </summary>
        public void GetPerms()
        {
            DataGridView dgv = dataGridView1;
            bool perm_read = AppConfig.AppCfg.CheckPerm("PERMREAD");
            if (perm_read)
            {
                // Holds one log string per column index, so log[j] collects the changes for user
                // j; unchanged users' entries stay null.
                string[] log = new string[dgv.Columns.Count+1];
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    int perm_ix = RunContext.String2Int(dgv.Rows[i].Tag.ToString());
                    for (int j = 1; j < dgv.Columns.Count; j++)
                    {
                        // Only differences are logged: a permission switched off appends "-" plus
                        // its token, and one switched on appends "+". E.g. clearing permission 2
                        // and setting permission 5 for one user yields "-" + token of 2 + "+" +
                        // token of 5.
                        if (AppConfig.AppCfg.AppUserList[j].Perm[perm_ix] != (bool)dgv.Rows[i].Cells[j].Value)
                        {
                            if (AppConfig.AppCfg.AppUserList[j].Perm[perm_ix])
                                log[j] += "-" + AppConfig.AppCfg.PermList[perm_ix].Token;
                            else
                                log[j] += "+" + AppConfig.AppCfg.PermList[perm_ix].Token;
                        }
                        AppConfig.AppCfg.AppUserList[j].Perm[perm_ix] = (bool)dgv.Rows[i].Cells[j].Value;
                    }
                }
                // Writes one log entry per user with at least one change, after all rows have been
                // applied.
                for (int j = 1; j < dgv.Columns.Count; j++)
                    if (log[j]!=null && log[j] != "")
                        RunContext.LogOp("Berechtigungen geändert für Benutzer "+ AppConfig.AppCfg.AppUserList[j].UserID+": "+ log[j]);
            }
            else
            {
                // Here column 1 is the current user's. Unlike the branch above, a separate log
                // entry is written for each changed permission.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    int perm_ix = RunContext.String2Int(dgv.Rows[i].Tag.ToString());
                    int usr_ix = AppConfig.AppCfg.CurrentUserNr;
                    string log = "";
                    if (AppConfig.AppCfg.AppUserList[usr_ix].Perm[perm_ix] != (bool)dgv.Rows[i].Cells[1].Value)
                    {
                        if (AppConfig.AppCfg.AppUserList[usr_ix].Perm[perm_ix])
                            log += "-" + AppConfig.AppCfg.PermList[perm_ix].Token;
                        else
                            log += "+" + AppConfig.AppCfg.PermList[perm_ix].Token;
                    }
                    AppConfig.AppCfg.AppUserList[usr_ix].Perm[perm_ix] = (bool)dgv.Rows[i].Cells[1].Value;
                    if (log != null && log != "")
                        RunContext.LogOp("Berechtigungen geändert für Benutzer " + AppConfig.AppCfg.AppUserList[usr_ix].UserID + ": " + log);
                }
            }
        }

        /// <summary>
        /// Closes without calling GetPerms, so grid edits are discarded.
        /// </summary>
        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.label1 = new System.Windows.Forms.Label();
            this.labelCurrentUser = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.labelPermRead = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Sie sind angemeldet als:";
            // 
            // labelCurrentUser
            // 
            this.labelCurrentUser.AutoSize = true;
            this.labelCurrentUser.Location = new System.Drawing.Point(152, 21);
            this.labelCurrentUser.Name = "labelCurrentUser";
            this.labelCurrentUser.Size = new System.Drawing.Size(13, 13);
            this.labelCurrentUser.TabIndex = 1;
            this.labelCurrentUser.Text = "--";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(625, 21);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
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
            this.dataGridView1.Location = new System.Drawing.Point(28, 91);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(672, 428);
            this.dataGridView1.TabIndex = 3;
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.Location = new System.Drawing.Point(625, 50);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 23);
            this.buttonAbbruch.TabIndex = 4;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // labelPermRead
            // 
            this.labelPermRead.AutoSize = true;
            this.labelPermRead.Location = new System.Drawing.Point(25, 50);
            this.labelPermRead.Name = "labelPermRead";
            this.labelPermRead.Size = new System.Drawing.Size(35, 13);
            this.labelPermRead.TabIndex = 5;
            this.labelPermRead.Text = "label2";
            // 
            // PermAdmin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(727, 549);
            this.Controls.Add(this.labelPermRead);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelCurrentUser);
            this.Controls.Add(this.label1);
            this.Name = "PermAdmin";
            this.Text = "PermAdmin";
            this.Load += new System.EventHandler(this.PermAdmin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelCurrentUser;
        private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// Filled at runtime by DisplayPermissions, since the designer code defines no columns.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonAbbruch;
        private Label labelPermRead;
    }
}
