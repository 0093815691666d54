/*
 * Dialog for creating or editing one entry of rkData.rkDaten.SelCond, chosen by the static CondNr,
 * where 0 means a new condition. The caller sets CondNr and CondScore before showing it. On load
 * the form is placed and the operator list filled, then DisplayCond copies the stored condition
 * into the controls. Picking an object type refills the column list, and picking a column refills
 * the value suggestions from that column's KeyVals. OK writes the controls back into SelCond,
 * takes a new slot for a new condition, and recalculates when it is a score condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using PRILARIX.RK.Data;
using PRILARIX.RK.Context;

namespace PRILARIX.RK
{
    public partial class CondEdit : Form

    {
        /// <summary>
        /// Index into SelCond; 0 marks a new condition, and after OK on a new one it holds the
        /// number just assigned.
        /// </summary>
        public static int CondNr;
        /// <summary>
        /// Whether the edited condition is a score condition; it shows the score group and triggers
        /// recalculation on OK.
        /// </summary>
        public static bool CondScore = false;
        /// <summary>
        /// 1-based column last chosen per object type 1 to 5; index 0 is unused and the array is
        /// rebuilt by DisplayCond.
        /// </summary>
        private static int[] LastCondCol;
        /// <summary>
        /// 1-based object type, kept equal to comboBoxObjType.SelectedIndex + 1.
        /// </summary>
        private int ObjType = 1;
        public bool OK = false;

        public CondEdit()
        {
            InitializeComponent();
        }

        private void CondEdit_Load(object sender, EventArgs e)
        {
            // The link group sits exactly over the single-condition group, and the type radio
            // buttons show only one of them.
            groupBoxRef.Left = groupBoxCond.Left;
            groupBoxRef.Top = groupBoxCond.Top;
            checkBoxScoreMulti.Text = "Der Scorewert kann pro " + OBJ.Name[1] + " mehrfach anfallen";

            // Centres the dialog over the main MDI window.
            Top = Context.RunContext.MDIMain.Top + (Context.RunContext.MDIMain.Height - Height) / 2;
            Left = Context.RunContext.MDIMain.Left + (Context.RunContext.MDIMain.Width - Width) / 2;

            comboBoxOp.Items.Clear();
            comboBoxOp.Items.AddRange(OP.OPLONG);
            comboBoxOp.SelectedIndex = 0;

            if (CondScore)
            {
                groupBoxScore.Visible = true;
            }
            else
            {
                groupBoxScore.Visible = false;
                // Takes back the vertical space of the hidden score group.
                this.Height -= 60;
            }

            String txt;
            txt = CondScore ? "Priorisierungsbedingung" : "Bedingung";
            // For example, CondScore true and CondNr 0 give "Neue Priorisierungsbedingung
            // anlegen".
            txt = CondNr == 0 ? "Neue " + txt + " anlegen" : txt + " editieren";
            this.Text = txt;

            // Runs after the operator list is filled, because DisplayCond selects the stored COp
            // in it.
            DisplayCond();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A single comparison needs a column; the dialog stays open until one is chosen.
            if (radioButtonType1.Checked && comboBoxCol.SelectedIndex < 0) return;
            OK = true;
            if (CondNr == 0)
            {
                // At most 1000 conditions; at that count nothing is saved and the dialog stays
                // open.
                if (rkData.rkDaten.SelCondAnz == 1000) return;
                // Numbers start at 1: with 7 conditions the count becomes 8 and the new entry is
                // SelCond[8].
                CondNr = ++rkData.rkDaten.SelCondAnz;
                rkData.rkDaten.SelCond[CondNr] = new SelCondition(CondNr);
            }

            rkData.rkDaten.SelCond[CondNr].Name = textBoxName.Text;
            rkData.rkDaten.SelCond[CondNr].Active = checkBoxActive.Checked;
            rkData.rkDaten.SelCond[CondNr].Not = checkBoxNot.Checked;

            // Type 0 is a single comparison, 1 an AND link and 2 an OR link.
            rkData.rkDaten.SelCond[CondNr].Type = 0;
            if (radioButtonType2.Checked) rkData.rkDaten.SelCond[CondNr].Type = 1;
            if (radioButtonType3.Checked) rkData.rkDaten.SelCond[CondNr].Type = 2;
            rkData.rkDaten.SelCond[CondNr].CRefObjType = comboBoxRefObjType.SelectedIndex + 1;

            rkData.rkDaten.SelCond[CondNr].CObjType = comboBoxObjType.SelectedIndex + 1;
            if (comboBoxCol.SelectedIndex >= 0)
            {
                // objCol is the position in this object type's column list; objDataCols maps it to
                // an index into CfgDataCols, which supplies the stored name.
                int objCol = comboBoxCol.SelectedIndex + 1;
                int cfgCol = rkData.rkDaten.objDataCols[comboBoxObjType.SelectedIndex + 1, objCol];
                rkData.rkDaten.SelCond[CondNr].CColNr = objCol;
                rkData.rkDaten.SelCond[CondNr].CColName = rkData.rkDaten.CfgDataCols[cfgCol].DataColName;
            }

            rkData.rkDaten.SelCond[CondNr].COp = comboBoxOp.SelectedIndex;
            rkData.rkDaten.SelCond[CondNr].CVal = comboBoxVal.Text;
            rkData.rkDaten.SelCond[CondNr].IsFormula = checkBoxIsFormula.Checked;

            rkData.rkDaten.SelCond[CondNr].ScoreCond = CondScore;

            if (CondScore)
            {
                rkData.rkDaten.SelCond[CondNr].ScoreMulti = checkBoxScoreMulti.Checked;
                rkData.rkDaten.SelCond[CondNr].ScoreVal = (int)numericUpDownScoreVal.Value;

                // Clearing valid makes CalcCond recompute this condition before the scores are
                // totalled.
                rkData.rkDaten.SelCond[CondNr].valid = false;
                rkData.rkDaten.CalcCond(CondNr);
                rkData.rkDaten.CalcScore();

                // The first loop clears every non-score flag before the second starts
                // recalculating trees, so no tree calculation sees a flag left from before.
                for (int i = 1; i <= rkData.rkDaten.SelCondAnz; i++) if (!rkData.rkDaten.SelCond[i].ScoreCond) rkData.rkDaten.SelCond[i].valid = false;
                for (int i = 1; i <= rkData.rkDaten.SelCondAnz; i++) if (!rkData.rkDaten.SelCond[i].ScoreCond) rkData.rkDaten.CalcCondTree(i);
            }

            // On parse errors the values are already written to SelCond, but the dialog stays open
            // for correction.
            if (rkData.rkDaten.SelCond[CondNr].IsFormula && rkData.rkDaten.SelCond[CondNr].Formula != null)
            {
                string errString = rkData.rkDaten.SelCond[CondNr].Formula.GetParseErrors();
                if (!string.IsNullOrEmpty(errString))
                {
                    System.Windows.Forms.MessageBox.Show("Fehler bei der Formelauswertung:\n\n" + errString, "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
            }

            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            OK = false;
            Close();
        }

        public void DisplayCond()
        {
            // Each object type starts at its first column.
            LastCondCol = new int[6];
            for (int i = 1; i < 6; i++) LastCondCol[i] = 1;

            textBoxName.Text = rkData.rkDaten.SelCond[CondNr].Name;
            // A new condition (CondNr 0) starts active.
            checkBoxActive.Checked = CondNr == 0 || rkData.rkDaten.SelCond[CondNr].Active;

            radioButtonType1.Checked = rkData.rkDaten.SelCond[CondNr].Type == 0;
            radioButtonType2.Checked = rkData.rkDaten.SelCond[CondNr].Type == 1;
            radioButtonType3.Checked = rkData.rkDaten.SelCond[CondNr].Type == 2;
            checkBoxNot.Checked = rkData.rkDaten.SelCond[CondNr].Not;

            // Set here as well because CheckedChanged fires only when a value actually changes.
            groupBoxCond.Visible = radioButtonType1.Checked;
            groupBoxRef.Visible = radioButtonType2.Checked;

            checkBoxNot.Checked = rkData.rkDaten.SelCond[CondNr].Not;

            comboBoxObjType.Items.Clear();
            for (int i = 1; i < 6; i++) comboBoxObjType.Items.Add(OBJ.Name[i]);
            // Setting this index runs comboBoxObjType_SelectedIndexChanged, which fills
            // comboBoxCol, so it must come before the column is selected below.
            comboBoxObjType.SelectedIndex = ObjType - 1;

            comboBoxRefObjType.Items.Clear();
            for (int i = 1; i < 6; i++) comboBoxRefObjType.Items.Add(OBJ.Name[i]);
            // CRefObjType is 1-based; a stored 0 gives index -1, which leaves nothing selected.
            comboBoxRefObjType.SelectedIndex = rkData.rkDaten.SelCond[CondNr].CRefObjType - 1;

            // Changing the object type here also clears comboBoxVal, so CVal is restored only
            // afterwards.
            if (rkData.rkDaten.SelCond[CondNr].CObjType > 0) comboBoxObjType.SelectedIndex = rkData.rkDaten.SelCond[CondNr].CObjType - 1;
            else comboBoxObjType.SelectedIndex = 0;

            if (rkData.rkDaten.SelCond[CondNr].CColNr > 0) comboBoxCol.SelectedIndex = rkData.rkDaten.SelCond[CondNr].CColNr - 1;
            else comboBoxCol.SelectedIndex = 0;

            comboBoxOp.SelectedIndex = rkData.rkDaten.SelCond[CondNr].COp;
            comboBoxVal.Text = rkData.rkDaten.SelCond[CondNr].CVal;
            checkBoxIsFormula.Checked = rkData.rkDaten.SelCond[CondNr].IsFormula;

            checkBoxScoreMulti.Checked = rkData.rkDaten.SelCond[CondNr].ScoreMulti;
            numericUpDownScoreVal.Value = rkData.rkDaten.SelCond[CondNr].ScoreVal;

            // A condition that has subconditions cannot be turned back into a single comparison.
            radioButtonType1.Enabled = rkData.rkDaten.SelCond[CondNr].SubCondList.Count == 0;
        }

        private void radioButtonType1_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxCond.Visible = radioButtonType1.Checked;
            groupBoxRef.Visible = radioButtonType2.Checked;
        }

        private void radioButtonType2_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxCond.Visible = radioButtonType1.Checked;
            groupBoxRef.Visible = radioButtonType2.Checked;
        }

        private void radioButtonType3_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxCond.Visible = radioButtonType1.Checked;
            groupBoxRef.Visible = radioButtonType2.Checked;
        }

        private void comboBoxObjType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjType = comboBoxObjType.SelectedIndex + 1;

            comboBoxCol.Items.Clear();
            for (int i = 1; i <= rkData.rkDaten.objDataColAnz[ObjType]; i++)
                comboBoxCol.Items.Add(rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType, i]].DisplayName);

            // The last column is reselected only if this type has that many columns; for example,
            // a remembered column 4 with 3 columns clears the selection.
            if (comboBoxCol.Items.Count >= LastCondCol[ObjType]) comboBoxCol.SelectedIndex = LastCondCol[ObjType] - 1;
            else comboBoxCol.Text = "";
            comboBoxVal.Text = "";
        }

        private void comboBoxCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (index -1) is stored as 0.
            LastCondCol[ObjType] = comboBoxCol.SelectedIndex + 1;

            comboBoxVal.Items.Clear();
            if (rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType, LastCondCol[ObjType]]].KeyVals != null)
            {
                // KeyVals is read from index 1, so entry 0 is never offered.
                for (int j = 1; j < rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType, LastCondCol[ObjType]]].KeyVals.Length; j++)
                    comboBoxVal.Items.Add(rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType, LastCondCol[ObjType]]].KeyVals[j]);
            }
        }
    }
}
