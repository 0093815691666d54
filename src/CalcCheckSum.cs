/*
 * Fills a read-only grid on load with one row per CheckSumColumnList entry, after
 * CalcCheckSumColumns has computed them.
 */
using System;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class CalcCheckSum : Form
    {
        public CalcCheckSum()
        {
            InitializeComponent();
        }

        private void CalcCheckSum_Load(object sender, EventArgs e)
        {
            // Sums the columns named in the data configuration (CheckSumCols) over the loaded objects.
            rkData.rkDaten.CalcCheckSumColumns();
            // Counts use group separators and sums two decimals, both in the current culture's
            // format.
            foreach (CheckSumColumn csc in rkData.rkDaten.CheckSumColumnList)
                dataGridView1.Rows.Add(csc.Name, csc.ObjectCount.ToString("#,##0"), csc.CheckSum.ToString("#,##0.00"), csc.ErrMsg);
            // An empty list still yields a single hint row, so the grid is never blank.
            if (dataGridView1.Rows.Count == 0) dataGridView1.Rows.Add("", "", "", "In der Datenkonfiguration sind keine Prüfsummenspalten (CheckSumCols) angegeben.");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
