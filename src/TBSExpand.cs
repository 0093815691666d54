/*
 * Load shows TBSText with each '|' as a line break and builds one grid row per distinct {…} match.
 * Each row keeps the whole match, braces included, in its Tag. OK then replaces each Tag in
 * TBSText with the row's CVAL entry. TBSText has to be set before the form loads.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PRILARIX.RK
{
    /// <summary>
    /// Fills the {…} placeholders of a text block. Each distinct placeholder gets one row; on OK
    /// every occurrence is replaced by the value typed, on Abbruch TBSText stays as it was.
    /// </summary>
    public partial class TBSExpand : Form
    {
        public string TBSText;

        public TBSExpand()
        {
            InitializeComponent();
        }

        private void TBSExpand_Load(object sender, EventArgs e)
        {
            textBoxTBS.Text = TBSText.Replace("|", Environment.NewLine);
            dataGridViewVars.Rows.Clear();
            // The pattern takes innermost braces only: in "{a{b}}" it matches "{b}", and "{}"
            // gives a row with an empty name.
            foreach (Match m in Regex.Matches(TBSText, @"\{([^{}]*)\}"))
            {
                bool known = false;
                foreach (DataGridViewRow row in dataGridViewVars.Rows)
                    if (row.Tag.ToString() == m.Value) known = true;
                if (known) continue;
                int r = dataGridViewVars.Rows.Add(1);
                dataGridViewVars.Rows[r].Tag = m.Value;
                dataGridViewVars.Rows[r].Cells["CNAME"].Value = m.Groups[1].Value;
                dataGridViewVars.Rows[r].Cells["CVAL"].Value = "";
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            dataGridViewVars.EndEdit();
            string s = TBSText;
            foreach (DataGridViewRow row in dataGridViewVars.Rows)
                s = s.Replace(row.Tag.ToString(), row.Cells["CVAL"].Value == null ? "" : row.Cells["CVAL"].Value.ToString());
            TBSText = s;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
