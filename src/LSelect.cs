using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRILARIX.RK
{
    /// <summary>
    /// Generic check list. lsItems, lsResult and lsDisabled have one entry per row; cells and
    /// column headers are '|'-separated. lsResult comes in with the preset ticks and goes out with
    /// the ticks at OK, or null when the dialog is closed without OK.
    /// </summary>
    public partial class LSelect : Form
    {
        public string lsTitle = "";
        public string lsHeader = "";
        public string lsColumns = "";
        public string[] lsItems = new string[0];
        public bool[] lsResult = new bool[0];
        public bool[] lsDisabled = null;    // null = alle Zeilen wählbar
        public bool lsSingleSelect = false;

        private bool lsOK = false;

        public LSelect()
        {
            InitializeComponent();
        }

        private void LSelect_Load(object sender, EventArgs e)
        {
            Text = lsTitle;
            labelHeader.Text = lsHeader;

            DataGridView dg = dataGridViewLS;
            foreach (string c in lsColumns.Split('|'))
                dg.Columns[dg.Columns.Add("C" + dg.Columns.Count.ToString(), c)].ReadOnly = true;

            for (int i = 0; i < lsItems.Length; i++)
            {
                string[] cells = lsItems[i].Split('|');
                object[] v = new object[cells.Length + 1];
                v[0] = lsResult[i];
                cells.CopyTo(v, 1);
                int r = dg.Rows.Add(v);
                dg.Rows[r].Tag = i;
                if (lsDisabled != null && lsDisabled[i])
                {
                    dg.Rows[r].ReadOnly = true;
                    dg.Rows[r].DefaultCellStyle.ForeColor = SystemColors.GrayText;
                }
            }
        }

        private void dataGridViewLS_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A tick is committed at once so that single selection can clear the other rows.
            if (dataGridViewLS.IsCurrentCellDirty) dataGridViewLS.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridViewLS_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!lsSingleSelect || e.RowIndex < 0 || e.ColumnIndex != 0) return;
            if (!true.Equals(dataGridViewLS.Rows[e.RowIndex].Cells[0].Value)) return;
            foreach (DataGridViewRow r in dataGridViewLS.Rows)
                if (r.Index != e.RowIndex) r.Cells[0].Value = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            dataGridViewLS.EndEdit();
            bool[] res = new bool[lsItems.Length];
            foreach (DataGridViewRow r in dataGridViewLS.Rows)
                res[(int)r.Tag] = true.Equals(r.Cells[0].Value);
            lsResult = res;
            lsOK = true;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LSelect_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!lsOK) lsResult = null;
        }
    }
}
