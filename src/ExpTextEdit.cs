/*
 * Dialog for editing a text held in EText, where "|" stands for a line break, with a picker for
 * inserting variable tokens. The caller sets EText and the two Include flags before showing the
 * form. Load fills the picker from the chosen variable lists and turns "|" into line breaks, and
 * OK turns the line breaks back into "|". Abbruch leaves EText as it was passed in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class ExpTextEdit : Form
    {
        public String EText;
        public bool IncludeIRBVars;
        public bool IncludeChkVars;

        public ExpTextEdit()
        {
            InitializeComponent();
        }

        private void ExpTextEdit_Load(object sender, EventArgs e)
        {
            comboBoxVar1.Items.Clear();
            if (IncludeIRBVars)
            {
                for (int i = 1; i <= rkData.rkDaten.IRBVarAnz; i++) comboBoxVar1.Items.Add(rkData.rkDaten.IRBVarList[i].Token + " - " + rkData.rkDaten.IRBVarList[i].Text);
            }
            if (IncludeChkVars)
            {
                for (int i = 1; i <= rkData.rkDaten.ChkVarAnz; i++) comboBoxVar1.Items.Add(rkData.rkDaten.ChkVarList[i].Token + " - " + rkData.rkDaten.ChkVarList[i].Text);
            }
            if (comboBoxVar1.Items.Count > 0) comboBoxVar1.SelectedIndex = 0;

            // EText must be non-null here, since Replace is called on it.
            richTextBox1.Text = EText.Replace("|", System.Environment.NewLine);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // "a\r\nb" becomes "a\r|b" and then "a|b". A "|" typed by the user turns into a line
            // break the next time the text is loaded.
            EText = richTextBox1.Text.Replace("\n", "|").Replace("\r", "");

            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonVar1_Click(object sender, EventArgs e)
        {
            String s = comboBoxVar1.Text;
            // Only the part up to and including the first "}" is inserted, so "{X} - Text" inserts
            // "{X}". An entry without "}" inserts nothing.
            int p = s.IndexOf('}');
            if (p == -1) return;
            s = s.Substring(0, p + 1);
            int pos = richTextBox1.SelectionStart;
            if (pos > 0) richTextBox1.Text = richTextBox1.Text.Remove(pos, richTextBox1.SelectionLength);
            richTextBox1.Text = richTextBox1.Text.Insert(pos, s);
            // Assigning Text resets the caret, so it is placed after the inserted token
            // explicitly.
            richTextBox1.SelectionStart = pos + s.Length;
        }
    }
}
