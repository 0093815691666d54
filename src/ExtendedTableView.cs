using System;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    /// <summary>
    /// Shows a table of the audit window in a window of its own: a copy of CustomDGV's columns and
    /// rows or, without a grid, the columns of column set CustomColSet (AppCfg.ColSetList).
    /// </summary>
    public partial class ExtendedTableView : Form
    {
        public DataGridView CustomDGV = null;
        public int CustomColSet = 0;
        public string CustomName = "";

        public ExtendedTableView()
        {
            InitializeComponent();
        }

        private void ExtendedTableView_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(CustomName)) Text = CustomName;
            DataGridView dgv = dataGridView1;
            if (CustomDGV != null)
            {
                // Under Mono a clone shares the header cell with the column of the audit window; it gets a copy of its own.
                foreach (DataGridViewColumn c in CustomDGV.Columns)
                {
                    DataGridViewColumn n = (DataGridViewColumn)c.Clone();
                    n.HeaderCell = (DataGridViewColumnHeaderCell)c.HeaderCell.Clone();
                    dgv.Columns.Add(n);
                }
                foreach (DataGridViewRow r in CustomDGV.Rows)
                {
                    if (r.IsNewRow) continue;
                    DataGridViewRow n = (DataGridViewRow)r.Clone();
                    for (int i = 0; i < r.Cells.Count; i++) n.Cells[i].Value = r.Cells[i].Value;
                    dgv.Rows.Add(n);
                }
            }
            else if (CustomColSet > 0)
            {
                // The column objects of a set belong to the grid of the audit window, so clones are added.
                for (int i = 0; i < AppConfig.AppCfg.ColSetList[CustomColSet].ColAnz; i++)
                    dgv.Columns.Add((DataGridViewColumn)AppConfig.AppCfg.ColSetList[CustomColSet].ColList[i].Clone());
            }
        }
    }
}
