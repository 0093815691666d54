/*
 * Lets the user pick row and column counts: the caller presets RowAnz and ColAnz, Load shows them,
 * and OK writes the spinner values back and sets OK.
 */
using System;
using System.Windows.Forms;

namespace PRILARIX.RK
{
    public partial class AddTable : Form
    {
        public int RowAnz = 2;
        public int ColAnz = 2;
        public bool OK = false;

        public AddTable()
        {
            InitializeComponent();
        }

        private void AddTable_Load(object sender, EventArgs e)
        {
            // Presets must lie within the spinner ranges, 1–999 rows and 1–99 columns, or setting
            // Value throws.
            numericUpDownRows.Value = RowAnz;
            numericUpDownCols.Value = ColAnz;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            RowAnz = (int)numericUpDownRows.Value;
            ColAnz = (int)numericUpDownCols.Value;
            OK = true;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            OK = false;
            Close();
        }
    }
}
