/*
 * Groups the records of one object type by a chosen column and shows, per group, record counts and
 * sums of a second chosen column in three categories: all records, records in range of the
 * condition CondNr, and records that match it directly. Shown fills the object type list, which
 * fills the grouping and summing lists; CreateColumns then builds the result grid and a one-row
 * totals grid with the same columns. Berechnen runs DisplayData and then disables itself until a
 * list change calls ClearData. The column names CGRP, CANZ#n and CSUM#n tie the builder, the
 * filling code and the tool strip toggles together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Verwaltung
{
	public partial class CondSumDlg : Form
	{
		/// <summary>
		/// Index into SelCond; it must be set before the dialog is shown, because Shown reads it
		/// for the condition text.
		/// </summary>
		public int CondNr;
		/// <summary>
		/// One-based object type; the type list holds types 1 to 5, so list index = ObjType - 1.
		/// </summary>
		public int ObjType;
		/// <summary>
		/// Category labels indexed 0..2, in the same order as the slots of each group's count and
		/// sum arrays.
		/// </summary>
		public string[] DispCatName = new string[] { "Gesamtbestand", "selektiert", "direkt selektiert" };
		private bool OptAnz = true;
		private bool OptPercent = true;
		private bool OptSum = true;
		/// <summary>
		/// True keeps groups with zero selected records visible; false hides them.
		/// </summary>
		private bool OptNull = true;
		/// <summary>
		/// True means each count column sits next to its sum column; false puts all counts before
		/// all sums.
		/// </summary>
		private bool OptColArrange = true;

		public CondSumDlg()
		{
			InitializeComponent();
		}

		private void CondSumDlg_Load(object sender, EventArgs e)
		{
			tsbPercent.Visible = false;
			Text = "Teilsummenberechnung";
		}

		private void CondSumDlg_Shown(object sender, EventArgs e)
		{
			labelCond.Text = rkData.rkDaten.GetConditionText(CondNr);
			comboBoxObjType.Items.Clear();
			for (int h = 1; h < 6; h++) comboBoxObjType.Items.Add(OBJ.Name[h]);
			// Setting the index raises comboBoxObjType_SelectedIndexChanged, which loads the
			// column lists. CreateColumns runs afterwards and replaces the designer columns.
			comboBoxObjType.SelectedIndex = ObjType - 1;
			CreateColumns();
			tsbAnz.Checked = OptAnz;
			tsbPercent.Checked = OptPercent;
			tsbSum.Checked = OptSum;
			tsbNull.Checked = OptNull;
			tsbColArrange.Checked = OptColArrange;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			DisplayData();
		}

		private void buttonAbbruch_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void comboBoxObjType_SelectedIndexChanged(object sender, EventArgs e)
		{
			ObjType = comboBoxObjType.SelectedIndex + 1;
			comboBoxGCol.Items.Clear();
			comboBoxSCol.Items.Clear();
			// List position i stands for data column i + 1, and DisplayData reads
			// Data[SelectedIndex + 1]. This loop's order therefore decides which field is grouped
			// or summed.
			for (int col = 1; col <= rkData.rkDaten.objDataColAnz[ObjType]; col++)
			{
				comboBoxGCol.Items.Add(rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType, col]].DisplayName);
				comboBoxSCol.Items.Add(rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType, col]].DisplayName);
			}
			// A new object type makes any shown result out of date.
			ClearData();
		}

		private void comboBoxGCol_SelectedIndexChanged(object sender, EventArgs e)
		{
			AdjustColumnHeaders();
			ClearData();
		}

		private void comboBoxSCol_SelectedIndexChanged(object sender, EventArgs e)
		{
			AdjustColumnHeaders();
			ClearData();
		}

		/// <summary>
		/// Builds CGRP and then the pairs CANZ#n/CSUM#n in interleaved order, which matches the
		/// default of OptColArrange. Only the count columns get the N0 format.
		/// </summary>
		public void CreateColumns()
		{
			DataGridView dgv1 = this.dataGridView1;
			dgv1.Columns.Clear();
			DataGridViewTextBoxColumn DataGridViewTextBoxColumn;
			DataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn.Name = "CGRP";
			DataGridViewTextBoxColumn.HeaderText = "Gruppierung";
			DataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgv1.Columns.Add(DataGridViewTextBoxColumn);
			for (int dti = 0; dti < 3; dti++)
			{
				DataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
				DataGridViewTextBoxColumn.Name = "CANZ#" + dti.ToString();
				DataGridViewTextBoxColumn.HeaderText = "Anzahl (" + DispCatName[dti] + ")";
				DataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
				DataGridViewTextBoxColumn.DefaultCellStyle.Format = "N0";
				DataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dgv1.Columns.Add(DataGridViewTextBoxColumn);
				DataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
				DataGridViewTextBoxColumn.Name = "CSUM#" + dti.ToString();
				DataGridViewTextBoxColumn.HeaderText = "Summe (" + DispCatName[dti] + ")";
				DataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
				DataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dgv1.Columns.Add(DataGridViewTextBoxColumn);
			}
			AdjustColumnHeaders();

			DataGridView dgv2 = this.dataGridView2;
			dgv2.Columns.Clear();
			// The clones keep their names and positions. This lets the toggles find totals columns
			// by name and lets the totals loop write to them by index.
			for (int col = 0; col < dgv1.Columns.Count; col++)
			{
				dgv2.Columns.Add((DataGridViewTextBoxColumn)dgv1.Columns[col].Clone());
			}
		}

		public void AdjustColumnHeaders()
		{
			DataGridView dgv1 = this.dataGridView1;
			// An empty Text means nothing is selected yet, so a generic header is used.
			string GCol = (string.IsNullOrEmpty(comboBoxGCol.Text)) ? "Gruppierung" : comboBoxGCol.Text;
			dgv1.Columns["CGRP"].HeaderText = GCol;
			string SCol = (string.IsNullOrEmpty(comboBoxSCol.Text)) ? "Summe" : comboBoxSCol.Text;
			dgv1.Columns["CANZ#0"].ToolTipText = "Anzahl der Datensätze im Gesamtbestand";
			dgv1.Columns["CANZ#1"].ToolTipText = "Anzahl der " + OBJ.NamePL[ObjType] + " in " + OBJ.NamePL[1] + "n, die die Bedingung erfüllen";
			dgv1.Columns["CANZ#2"].ToolTipText = "Anzahl der " + OBJ.NamePL[ObjType] + ", die die Bedingung selbst erfüllen";
			for (int dti = 0; dti < 3; dti++)
			{
				dgv1.Columns["CSUM#" + dti.ToString()].HeaderText = SCol + " (" + DispCatName[dti] + ")";
			}
			dgv1.Columns["CSUM#0"].ToolTipText = "Summe der ausgewählten Summenspalte über den Gesamtbestand";
			dgv1.Columns["CSUM#1"].ToolTipText = "Summe der ausgewählten Summenspalte über alle " + OBJ.NamePL[ObjType] + " in " + OBJ.NamePL[1] + "n, die die Bedingung erfüllen";
			dgv1.Columns["CSUM#2"].ToolTipText = "Summe der ausgewählten Summenspalte über alle " + OBJ.NamePL[ObjType] + ", die die Bedingung selbst erfüllen";
		}

		public void ClearData()
		{
			dataGridView1.Rows.Clear();
			dataGridView2.Rows.Clear();
			// Re-enables Berechnen because the grid no longer shows a result.
			buttonOK.Enabled = true;
		}

		public void DisplayData()
		{
			int GCol = comboBoxGCol.SelectedIndex + 1;
			// SelectedIndex -1 gives 0, which means no grouping column is chosen, so nothing is
			// computed.
			if (GCol == 0) return;
			int SCol = comboBoxSCol.SelectedIndex + 1;
			// Three parallel lists indexed by group, with groups kept in first-seen order. For
			// example, group values A, B, A give Grps = [A, B], and A's slot 0 count is 2.
			List<string> Grps = new List<string>();
			List<int[]> Anz = new List<int[]>();
			List<decimal[]> Sum = new List<decimal[]>();
			for (int adr = 1; adr <= rkData.rkDaten.rkObjAnz[ObjType]; adr++)
			{
				// A missing value becomes "", so all empty and missing cells fall into one group.
				string GrpData = rkData.rkDaten.rkObjList[ObjType][adr].Data[GCol] ?? "";
				string SumData = rkData.rkDaten.rkObjList[ObjType][adr].Data[SCol] ?? "";
				decimal SumValue = Context.RunContext.String2Decimal(SumData);
				// The search is linear, so the work grows with the number of records times the
				// number of groups.
				int gidx = Grps.FindIndex(delegate (string value) { return (value == GrpData); });
				if (gidx == -1)
				{
					Grps.Add(GrpData);
					gidx = Grps.Count - 1;
					Anz.Add(new int[3]);
					Sum.Add(new decimal[3]);
				}
				// Slot 0 counts every record of the type, whatever its match status.
				Anz[gidx][0]++;
				Sum[gidx][0] += SumValue;
				// Any status other than CONDMATCH.NONE counts as in range, so exact matches are
				// counted here as well. Per group, category 1 therefore always holds at least as
				// many records as category 2.
				if (rkData.rkDaten.SelCond[CondNr].Match[ObjType][adr] != CONDMATCH.NONE)	// adr in conditonal range
				{
					Anz[gidx][1]++;
					Sum[gidx][1] += SumValue;
				}
				if (rkData.rkDaten.SelCond[CondNr].Match[ObjType][adr] == CONDMATCH.DIRECT)	// adr matches the condition
				{
					Anz[gidx][2]++;
					Sum[gidx][2] += SumValue;
				}
			}
			DataGridView dgv1 = this.dataGridView1;
			dgv1.Rows.Clear();
			for (int gidx = 0; gidx < Grps.Count; gidx++)
			{
				int ri = dgv1.Rows.Add(1);
				dgv1.Rows[ri].Cells["CGRP"].Value = Grps[gidx];
				for (int dti = 0; dti < 3; dti++)
				{
					dgv1.Rows[ri].Cells["CANZ#" + dti.ToString()].Value = Anz[gidx][dti];
					dgv1.Rows[ri].Cells["CSUM#" + dti.ToString()].Value = Sum[gidx][dti];
				}
				// A row is hidden only when OptNull is false and category 1 and category 2 are
				// both 0; for example, counts {5,0,0} are hidden. The code uses gidx as the row
				// index, which equals ri because the rows were cleared first.
				dgv1.Rows[gidx].Visible = !(!OptNull && (Anz[gidx][1] == 0)) || (Anz[gidx][2] != 0);
			}

			DataGridView dgv2 = this.dataGridView2;
			dgv2.Rows.Clear();
			dgv2.Rows.Add(1);
			dgv2.Rows[0].Cells[0].Value = "Gesamtsumme";
			// Column 0 holds the label, so totals start at column 1. Each cell's text is parsed
			// back to decimal, and hidden rows are skipped. For example, visible counts 3 and 4
			// plus a hidden 2 give a total of 7.
			for (int col = 1; col < dgv1.Columns.Count; col++)
			{
				decimal total = default(decimal);
				for (int row = 0; row < dgv1.Rows.Count; row++) if (dgv1.Rows[row].Visible) total += ((dgv1.Rows[row].Cells[col].Value == null) ? 0 : Context.RunContext.String2Decimal(dgv1.Rows[row].Cells[col].Value.ToString()));
				dgv2.Rows[0].Cells[col].Value = total;
			}
			buttonOK.Enabled = false;
		}

		/// <summary>
		/// Writes tab-separated headers, the visible rows and the totals row. Columns are walked in
		/// collection order, so the copied order stays the creation order whatever DisplayIndex
		/// shows. Totals columns use the visibility of the result grid, which the toggles keep
		/// equal.
		/// </summary>
		private void tsbCopy_Click(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			DataGridView dgv1 = this.dataGridView1;
			for (int col = 0; col < dgv1.Columns.Count; col++) if (dgv1.Columns[col].Visible) sb.Append(dgv1.Columns[col].HeaderText + "\t");
			sb.AppendLine();
			for (int row = 0; row < dgv1.Rows.Count; row++) if (dgv1.Rows[row].Visible)
			{
				for (int col = 0; col < dgv1.Columns.Count; col++) if (dgv1.Columns[col].Visible) sb.Append((dgv1.Rows[row].Cells[col].Value == null) ? "" : dgv1.Rows[row].Cells[col].Value.ToString()).Append("\t");
				sb.AppendLine();
			}
			DataGridView dgv2 = this.dataGridView2;
			for (int col = 0; col < dgv2.Columns.Count; col++) if (dgv1.Columns[col].Visible) sb.Append((dgv2.Rows[0].Cells[col].Value == null) ? "" : dgv2.Rows[0].Cells[col].Value.ToString()).Append("\t");
			sb.AppendLine();
			Clipboard.SetText(sb.ToString());
			MessageBox.Show("Die Tabelle wurde in die Zwischenablage kopiert", "Tabelle kopieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void tsbAnz_Click(object sender, EventArgs e)
		{
			DataGridView dgv1 = this.dataGridView1;
			DataGridView dgv2 = this.dataGridView2;
			tsbAnz.Checked = OptAnz = !OptAnz;
			for (int dti = 0; dti < 3; dti++)
			{
				DataGridViewColumn dgvc = dgv1.Columns["CANZ#" + dti.ToString()];
				// Both grids are switched together so the totals stay under their columns.
				dgv2.Columns["CANZ#" + dti.ToString()].Visible = dgvc.Visible = OptAnz;
			}
		}

		private void tsbPercent_Click(object sender, EventArgs e)
		{
			DataGridView dgv1 = this.dataGridView1;
			tsbPercent.Checked = OptPercent = !OptPercent;
			for (int dti = 0; dti < 3; dti++)
			{
				dgv1.Columns["CPERCENT#" + dti.ToString()].Visible = OptPercent;
			}
		}

		private void tsbSum_Click(object sender, EventArgs e)
		{
			DataGridView dgv1 = this.dataGridView1;
			DataGridView dgv2 = this.dataGridView2;
			tsbSum.Checked = OptSum = !OptSum;
			for (int dti = 0; dti < 3; dti++)
			{
				DataGridViewColumn dgvc = dgv1.Columns["CSUM#" + dti.ToString()];
				dgv2.Columns["CSUM#" + dti.ToString()].Visible = dgvc.Visible = OptSum;
			}
		}

		private void tsbNull_Click(object sender, EventArgs e)
		{
			DataGridView dgv1 = this.dataGridView1;
			// Applies the new filter to the rows already present. DisplayData then rebuilds the
			// rows and the totals, so the totals cover only the visible rows.
			tsbNull.Checked = OptNull = !OptNull;
			for (int row = 0; row < dgv1.Rows.Count; row++)
			{
				decimal sel0 = ((dgv1.Rows[row].Cells["CANZ#1"].Value == null) ? 0 : Context.RunContext.String2Decimal(dgv1.Rows[row].Cells["CANZ#1"].Value.ToString()));
				decimal sel1 = ((dgv1.Rows[row].Cells["CANZ#2"].Value == null) ? 0 : Context.RunContext.String2Decimal(dgv1.Rows[row].Cells["CANZ#2"].Value.ToString()));
				dgv1.Rows[row].Visible = !(!OptNull && (sel0 == 0)) || (sel1 != 0);
			}
			DisplayData();
		}

		private void tsbColArrange_Click(object sender, EventArgs e)
		{
			DataGridView dgv1 = this.dataGridView1;
			DataGridView dgv2 = this.dataGridView2;
			tsbColArrange.Checked = OptColArrange = !OptColArrange;
			string[] ColOrder = null;
			if (OptColArrange) ColOrder = new string[] { "CGRP", "CANZ#0", "CSUM#0", "CANZ#1", "CSUM#1", "CANZ#2", "CSUM#2" }; else ColOrder = new string[] { "CGRP", "CANZ#0", "CANZ#1", "CANZ#2", "CSUM#0", "CSUM#1", "CSUM#2" };
			// DisplayIndex only moves columns on screen; their collection indexes, which the copy
			// and totals code use, stay unchanged.
			for (int i = 0; i < ColOrder.Length; i++)dgv1.Columns[ColOrder[i]].DisplayIndex = dgv2.Columns[ColOrder[i]].DisplayIndex = i;
		}
	}
}
