/*
 * Builds a read-only grid of the current audit's engagements in the Load handler, reading the
 * shared rkData.rkDaten and AppConfig.AppCfg instances; the window title uses the name of the
 * ppList entry at CurrentPP.
 */
using System;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    /// <summary>
    /// Lists the engagements of the current audit with their audit state, as AuditChkChg shows
    /// them: a closed engagement shows who closed it, an open one its assignee.
    /// </summary>
    public partial class AuditList : Form
    {
        public AuditList()
        {
            InitializeComponent();
        }

        private void AuditList_Load(object sender, EventArgs e)
        {
            rkData d = rkData.rkDaten;
            Text = "Prüfungsliste '" + d.ppList[d.CurrentPP].Name + "'";
            DataGridView dgv = dataGridViewWE;
            dgv.Rows.Clear();
            int closed = 0;
            // The lists are indexed from 1 up to rkObjAnz[OBJ.WE] inclusive; deleted entries are
            // skipped before counting, so they appear neither in the grid nor in the totals.
            for (int i = 1; i <= d.rkObjAnz[OBJ.WE]; i++)
            {
                if (d.rkWEList[i].Deleted) continue;
                if (d.rkWEList[i].Closed) closed++;
                int r = dgv.Rows.Add(1);
                dgv.Rows[r].Cells["CID"].Value = d.rkObjList[OBJ.WE][i].Name;
                dgv.Rows[r].Cells["CNAME"].Value = d.rkObjList[OBJ.WE][i].DisplayName;
                int pid = AppConfig.AppCfg.GetUserByID(d.rkWEList[i].Closed ? d.rkWEList[i].ClosedBy : d.rkWEList[i].Zuordnung);
                // A user index of 0 leaves the cell empty instead of indexing AppUserList.
                dgv.Rows[r].Cells["CAUDITOR"].Value = pid == 0 ? "" : AppConfig.AppCfg.AppUserList[pid].Name;
                dgv.Rows[r].Cells["CZAUDITOR"].Value = d.rkWEList[i].ZAuditor;
                dgv.Rows[r].Cells["CSTATUS"].Value = d.rkWEList[i].Closed ? "abgeschlossen" : "offen";
            }
            // Rows.Count equals the shown engagements because the grid does not allow adding rows;
            // e.g. 5 kept entries, 2 closed, gives "5 Engagements, davon 2 abgeschlossen".
            labelHeader.Text = dgv.Rows.Count.ToString() + " Engagements, davon " + closed.ToString() + " abgeschlossen";
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
