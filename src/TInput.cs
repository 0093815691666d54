using System;
using System.Windows.Forms;

using PRILARIX.RK.Context;

namespace PRILARIX.RK
{
    /// <summary>
    /// One-line input. The caller sets RunContext.tiTitle, tiLabelTitle and tiMask ("" = free
    /// text); OK writes the entry to RunContext.tiResult, Abbruch leaves "" there.
    /// </summary>
    public partial class TInput : Form
    {
        public TInput()
        {
            InitializeComponent();
        }

        private void TInput_Load(object sender, EventArgs e)
        {
            Text = RunContext.tiTitle;
            labelTitle.Text = RunContext.tiLabelTitle;
            maskedTextBoxInput.Mask = RunContext.tiMask ?? "";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            RunContext.tiResult = maskedTextBoxInput.Text;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            RunContext.tiResult = "";
            Close();
        }
    }
}
