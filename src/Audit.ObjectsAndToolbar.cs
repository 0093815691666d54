/*
 * Reshapes the object hierarchy held in rkData.rkDaten and builds the checklist toolbar and grid
 * of the Audit form. MergeObjects folds one object's children and si links into another object of
 * the same type. MoveObject hangs an object under a new parent one level up. Both then call
 * ReCalcSCols, save the affected WE data, rebuild the tree and reselect the target node.
 * DisplayToolbar fills both toolstrips, and tsbDynamic2_Click handles clicks on the second one,
 * either by button name or, for topic buttons, by position in tsbChkButtonList.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using PRILARIX.RK.Data;

namespace PRILARIX.RK {
	public partial class Audit : Form {

		/// <summary>
		/// Types are limited to 1..4 because children are looked up at ObjType + 1, which reaches
		/// list 5 at most, and si entries are always looked up in list 5.
		/// </summary>
		public void MergeObjects(int ObjType, int SourceObjNr, int TargetObjNr) {
			if (ObjType < 1 || ObjType > 4) return;
			// Object numbers are 1-based and may not exceed rkObjAnz for the type. Out-of-range
			// numbers, or a merge of an object into itself, return without changing anything.
			if (SourceObjNr < 1 || SourceObjNr > rkData.rkDaten.rkObjAnz[ObjType]) return;
			if (TargetObjNr < 1 || TargetObjNr > rkData.rkDaten.rkObjAnz[ObjType]) return;
			if (SourceObjNr == TargetObjNr) return;
			// WE numbers are read before any list is rewritten, so both the old WE and the new WE
			// can be saved at the end.
			int SourceWeNr = rkData.rkDaten.GetWeNr(ObjType, SourceObjNr);
			int TargetWeNr = rkData.rkDaten.GetWeNr(ObjType, TargetObjNr);
			// Each child keeps a back-reference list (pList) to its parents. Every entry that
			// points at the source is changed to point at the target before the child lists are
			// combined.
			if (rkData.rkDaten.rkObjList[ObjType][SourceObjNr].cAnz > 0) {
				for (int c = 0; c < rkData.rkDaten.rkObjList[ObjType][SourceObjNr].cAnz; c++) {
					int c1 = rkData.rkDaten.rkObjList[ObjType][SourceObjNr].cList[c];
					for (int p = 0; p < rkData.rkDaten.rkObjList[ObjType + 1][c1].pAnz; p++)
						if (rkData.rkDaten.rkObjList[ObjType + 1][c1].pList[p] == SourceObjNr)
							rkData.rkDaten.rkObjList[ObjType + 1][c1].pList[p] = TargetObjNr;
				}
				// The combined list holds the target's children first and the source's after them,
				// then is sorted ascending. For example, target {2,7} plus source {3} gives
				// {2,3,7}.
				int cAnz = rkData.rkDaten.rkObjList[ObjType][TargetObjNr].cAnz + rkData.rkDaten.rkObjList[ObjType][SourceObjNr].cAnz;
				int[] cList = new int[cAnz];
				if (rkData.rkDaten.rkObjList[ObjType][TargetObjNr].cAnz > 0)
					Array.Copy(rkData.rkDaten.rkObjList[ObjType][TargetObjNr].cList, cList, rkData.rkDaten.rkObjList[ObjType][TargetObjNr].cAnz);
				Array.Copy(rkData.rkDaten.rkObjList[ObjType][SourceObjNr].cList, 0, cList, rkData.rkDaten.rkObjList[ObjType][TargetObjNr].cAnz, rkData.rkDaten.rkObjList[ObjType][SourceObjNr].cAnz);
				Array.Sort(cList);
				// The target gets a new array of exactly cAnz entries. The source is left with an
				// empty list and a count of 0, so it no longer owns any children.
				rkData.rkDaten.rkObjList[ObjType][TargetObjNr].cList = new int[cAnz];
				Array.Copy(cList, rkData.rkDaten.rkObjList[ObjType][TargetObjNr].cList, cAnz);
				rkData.rkDaten.rkObjList[ObjType][TargetObjNr].cAnz = cAnz;
				rkData.rkDaten.rkObjList[ObjType][SourceObjNr].cList = new int[0];
				rkData.rkDaten.rkObjList[ObjType][SourceObjNr].cAnz = 0;
			}
			// si entries in list 5 point back through zeNr. Only those that name the source are
			// moved to the target, and then the si lists are combined the same way as the child
			// lists.
			if (rkData.rkDaten.rkObjList[ObjType][SourceObjNr].siAnz > 0) {
				for (int i = 0; i < rkData.rkDaten.rkObjList[ObjType][SourceObjNr].siAnz; i++) {
					int si = rkData.rkDaten.rkObjList[ObjType][SourceObjNr].siList[i];
					if (rkData.rkDaten.rkObjList[5][si].zeNr == SourceObjNr)
						rkData.rkDaten.rkObjList[5][si].zeNr = TargetObjNr;
				}
				int siAnz = rkData.rkDaten.rkObjList[ObjType][TargetObjNr].siAnz + rkData.rkDaten.rkObjList[ObjType][SourceObjNr].siAnz;
				int[] siList = new int[siAnz];
				if (rkData.rkDaten.rkObjList[ObjType][TargetObjNr].siAnz > 0)
					Array.Copy(rkData.rkDaten.rkObjList[ObjType][TargetObjNr].siList, siList, rkData.rkDaten.rkObjList[ObjType][TargetObjNr].siAnz);
				Array.Copy(rkData.rkDaten.rkObjList[ObjType][SourceObjNr].siList, 0, siList, rkData.rkDaten.rkObjList[ObjType][TargetObjNr].siAnz, rkData.rkDaten.rkObjList[ObjType][SourceObjNr].siAnz);
				Array.Sort(siList);
				rkData.rkDaten.rkObjList[ObjType][TargetObjNr].siList = new int[siAnz];
				Array.Copy(siList, rkData.rkDaten.rkObjList[ObjType][TargetObjNr].siList, siAnz);
				rkData.rkDaten.rkObjList[ObjType][TargetObjNr].siAnz = siAnz;
				rkData.rkDaten.rkObjList[ObjType][SourceObjNr].siList = new int[0];
				rkData.rkDaten.rkObjList[ObjType][SourceObjNr].siAnz = 0;
			}
			// Column data is recomputed before saving. The target's WE is saved only when it
			// differs from the source's, so each WE is written once.
			rkData.rkDaten.ReCalcSCols();
			rkData.rkDaten.SaveWeData(SourceWeNr, false);
			if (SourceWeNr != TargetWeNr) rkData.rkDaten.SaveWeData(TargetWeNr, false);
			DisplayTree(false);
			// Tree nodes are keyed as type token + "#" + number, and Find searches every level. If
			// no node matches, ProcessNodeSelect receives null and nothing is expanded.
			string oname = OBJ.Token[ObjType] + "#" + TargetObjNr.ToString();
			TreeNode[] tns = treeView1.Nodes.Find(oname, true);
			ProcessNodeSelect(tns.Length > 0 ? tns[0] : null);
			if (tns.Length > 0) tns[0].Expand();
		}

		/// <summary>
		/// Valid source types are 2..4, and the new parent always has the type one level up. The
		/// object is detached from all of its current parents and attached to TargetObjNr alone.
		/// </summary>
		public void MoveObject(int SourceObjType, int SourceObjNr, int TargetObjNr) {
			if (SourceObjType <= 1 || SourceObjType > 4) return;
			int TargetObjType = SourceObjType - 1;
			if (SourceObjNr < 1 || SourceObjNr > rkData.rkDaten.rkObjAnz[SourceObjType]) return;
			if (TargetObjNr < 1 || TargetObjNr > rkData.rkDaten.rkObjAnz[TargetObjType]) return;
			int SourceWeNr = rkData.rkDaten.GetWeNr(SourceObjType, SourceObjNr);
			int TargetWeNr = rkData.rkDaten.GetWeNr(TargetObjType, TargetObjNr);
			int[] oList = null;
			// Each current parent's child list is rebuilt without the source. For example, {4,5,9}
			// minus 5 gives {4,9}. The array is sized cAnz - 1, so this relies on the source
			// appearing exactly once in that parent's list.
			for (int p = 0; p < rkData.rkDaten.rkObjList[SourceObjType][SourceObjNr].pAnz;p++ ) {
				int p1 = rkData.rkDaten.rkObjList[SourceObjType][SourceObjNr].pList[p];
				oList = new int[rkData.rkDaten.rkObjList[(SourceObjType - 1)][p1].cAnz - 1];
				int x = 0;
				for (int i = 0; i < rkData.rkDaten.rkObjList[(SourceObjType - 1)][p1].cAnz; i++) {
					if (rkData.rkDaten.rkObjList[(SourceObjType - 1)][p1].cList[i] == SourceObjNr) continue;
					oList[x++] = rkData.rkDaten.rkObjList[(SourceObjType - 1)][p1].cList[i];
				}
				rkData.rkDaten.rkObjList[(SourceObjType - 1)][p1].cList = new int[rkData.rkDaten.rkObjList[(SourceObjType - 1)][p1].cAnz - 1];
				Array.Copy(oList, rkData.rkDaten.rkObjList[(SourceObjType - 1)][p1].cList, oList.Length);
				rkData.rkDaten.rkObjList[(SourceObjType - 1)][p1].cAnz = oList.Length;
			}
			// The source is appended to the target's children and the list is sorted. For example,
			// target {1,8} plus 5 gives {1,5,8}.
			oList = new int[rkData.rkDaten.rkObjList[TargetObjType][TargetObjNr].cAnz + 1];
			Array.Copy(rkData.rkDaten.rkObjList[TargetObjType][TargetObjNr].cList, oList, rkData.rkDaten.rkObjList[TargetObjType][TargetObjNr].cAnz);
			oList[rkData.rkDaten.rkObjList[TargetObjType][TargetObjNr].cAnz] = SourceObjNr;
			Array.Sort(oList);
			rkData.rkDaten.rkObjList[TargetObjType][TargetObjNr].cList = new int[oList.Length];
			Array.Copy(oList, rkData.rkDaten.rkObjList[TargetObjType][TargetObjNr].cList, oList.Length);
			rkData.rkDaten.rkObjList[TargetObjType][TargetObjNr].cAnz = oList.Length;
			// After the move the object has exactly one parent, whatever number of parents it had
			// before.
			rkData.rkDaten.rkObjList[SourceObjType][SourceObjNr].pAnz = 1;
			rkData.rkDaten.rkObjList[SourceObjType][SourceObjNr].pList = new int[1];
			rkData.rkDaten.rkObjList[SourceObjType][SourceObjNr].pList[0] = TargetObjNr;
			rkData.rkDaten.ReCalcSCols();
			rkData.rkDaten.SaveWeData(SourceWeNr, false);
			if (SourceWeNr != TargetWeNr) rkData.rkDaten.SaveWeData(TargetWeNr, false);
			DisplayTree(false);
			string oname = OBJ.Token[TargetObjType] + "#" + TargetObjNr.ToString();
			TreeNode[] tns = treeView1.Nodes.Find(oname, true);
			ProcessNodeSelect(tns.Length > 0 ? tns[0] : null);
			if (tns.Length > 0) tns[0].Expand();
		}

		/// <summary>
		/// Records the displayed type, then rebuilds both toolstrips for that type.
		/// </summary>
		public void DisplayToolbar(int ObjType) {
			DispObjType = ObjType;
			// Only items that carry a Tag are type-specific, and untagged items stay. The loop
			// runs backwards so that RemoveAt does not shift indices it has yet to visit.
			for (int t = toolStripData1.Items.Count - 1; t >= 0; t--)
				if (toolStripData1.Items[t].Tag != null) toolStripData1.Items.RemoveAt(t);
			toolStripData2.Items.Clear();
			// tsbButtonList is 1-based per type, with tsbButtonAnz[ObjType] entries.
			for (int t = 1; t <= tsbButtonAnz[ObjType]; t++) toolStripData1.Items.Add(tsbButtonList[ObjType][t]);
			tsbShowPanel();
			dataGridViewChk.Visible = (DispObjType != 0);

			// The default of 6 hides no type from 1 to 5. If the ChkBind setting matches
			// OBJ.Name[i], only types up to i show the checklist. For example, a match at 2 hides
			// it for types 3 and 4. When several names match, the last one wins.
			int iBind = 6;
			var ae = AppConfig.AppCfg.GetEntry("UserSettings", "ChkBind");
			if (ae.Length > 0) {
				for (int i = 1; i < 6; i++) {
					if (ae[0].Value == OBJ.Name[i]) iBind = i;
				}
			}

			// Type 0, or a type deeper than the bound, keeps the checklist hidden and leaves
			// toolStripData2 empty, because it was cleared above.
			if ((DispObjType == 0) || (iBind < DispObjType)) {
				dataGridViewChk.Visible = false;
			}
			else {
				Image TIm = imageList1.Images.ContainsKey("UsrCol.ico") ? imageList1.Images["UsrCol.ico"] : null;
				ToolStripButton tsbISpalten = new ToolStripButton("Individuelle Spaltenbreiten", TIm, tsbDynamic2_Click, "tsb_IS");
				tsbISpalten.DisplayStyle = ToolStripItemDisplayStyle.Image;
				tsbISpalten.ToolTipText = "- Klicken, um die eingestellten Spaltenbreiten zu speichern\n- Strg+Mausklick, um die Standardspaltenbreiten wiederherzustellen";
				toolStripData2.Items.Add(tsbISpalten);

				ae = AppConfig.AppCfg.GetEntry("UserSettings", "ChkCloseChk");
				// The completeness and Memory Marker buttons need a ChkCloseChk entry whose value
				// is anything other than "nicht verfügbar".
				if (ae.Length > 0 && ae[0].Value != "nicht verfügbar") {
					TIm = imageList1.Images.ContainsKey("checkV.ico") ? imageList1.Images["checkV.ico"] : null;
					ToolStripButton tsbChk = new ToolStripButton("Vollständigkeitsprüfung", TIm, tsbDynamic2_Click, "tsb_chkV");
					tsbChk.DisplayStyle = ToolStripItemDisplayStyle.Image;
					toolStripData2.Items.Add(tsbChk);

					TIm = imageList1.Images.ContainsKey("checkM.ico") ? imageList1.Images["checkM.ico"] : null;
					ToolStripButton tsbMM = new ToolStripButton("Memory Marker", TIm, tsbDynamic2_Click, "tsb_chkM");
					tsbMM.DisplayStyle = ToolStripItemDisplayStyle.Image;
					toolStripData2.Items.Add(tsbMM);

					toolStripData2.Items.Add(new ToolStripSeparator());
				}

				// Topic buttons run from 0 to ChkTopicAnz inclusive. Index 0 is the summary view,
				// which tsbShowChkList_alt routes to tsbShowChkFazit.
				for (int t = 0; t <= rkData.rkDaten.ChkTopicAnz; t++) toolStripData2.Items.Add(tsbChkButtonList[t]);
				tsbShowChkList();
				TIm = imageList1.Images.ContainsKey("gb_collapse.ico") ? imageList1.Images["gb_collapse.ico"] : null;
				ToolStripButton tsbCollapse = new ToolStripButton("Collapse", TIm, tsbDynamic2_Click, "tsb_chkC");
				tsbCollapse.DisplayStyle = ToolStripItemDisplayStyle.Image;
				tsbCollapse.Alignment = ToolStripItemAlignment.Right;
				tsbCollapse.ToolTipText = "Unteres Panel einklappen";
				toolStripData2.Items.Add(tsbCollapse);
				AdjustToolStripLayout();
			}
			// Column selection is enabled only when a column set is active (ColSetNr is not 0).
			tsbSelCol.Enabled = ColSetNr != 0;
		}

		/// <summary>
		/// Fixed buttons are recognised by Name and each returns at once. Any other sender is taken
		/// as a topic button, and its index is found by reference comparison against
		/// tsbChkButtonList.
		/// </summary>
		private void tsbDynamic2_Click(object sender, EventArgs e) {
			ToolStripButton tsb = (ToolStripButton)sender;
			Debug.Print("Clicked: " + tsb.Name + " Tag: " + (tsb.Tag == null ? "" : tsb.Tag.ToString()));
			switch (tsb.Name) {
				case "tsb_IS":
					// Ctrl+click clears the stored widths and reapplies the defaults through
					// ChkListApplyIS(true). This branch does not call WriteDisplaySettings.
					if (Control.ModifierKeys == Keys.Control) {
						if (MessageBox.Show("Benutzerspezifische Spaltenbreiten der Checkliste auf Standardwerte zurücksetzen?",
									"Checklistenspalten",
									MessageBoxButtons.YesNoCancel,
									MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button3) ==
								DialogResult.Yes) {
							Debug.Print("UsrCol Reset");
							AppConfig.AppCfg.ChkIS.Clear();
							ChkListApplyIS(true);
						}
					}
					else {
						// The default button is Button3 (Cancel). In the save branch,
						// WriteDisplaySettings runs after the dialog whatever the answer was, and
						// a Yes first replaces ChkIS with the current name and width of every
						// column.
						if (MessageBox.Show("Aktuelle Spaltenbreiten der Checkliste als benutzerspezifische Einstellung speichern?",
									"Checklistenspalten",
									MessageBoxButtons.YesNoCancel,
									MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button3) ==
								DialogResult.Yes) {
							Debug.Print("UsrCol Save");
							AppConfig.AppCfg.ChkIS.Clear();
							for (int i = 0; i < dataGridViewChk.Columns.Count; i++) {
								var strBr = new IndividuelleSpaltenbreite(dataGridViewChk.Columns[i].Name, dataGridViewChk.Columns[i].Width);
								AppConfig.AppCfg.ChkIS.Add(strBr);
							}
						}
						AppConfig.AppCfg.WriteDisplaySettings();
					}
					return;
				case "tsb_chkV":
					// The check runs for the object in DispObjNr[1]. An empty result means no open
					// questions were reported, and the confirmation text is shown instead.
					string strText = rkData.rkDaten.CheckChkListCompleted(DispObjNr[1]);
					if (strText == "") strText = "Für dieses Engagement wurden alle Checklistenfragen beantwortet";
					MessageBox.Show(strText,
							 "Vollständigkeitsprüfung",
							 MessageBoxButtons.OK,
							 MessageBoxIcon.Asterisk);
					return;
				case "tsb_chkM":
					// A topic of -1 selects the Memory Marker view in tsbShowChkList_alt.
					tsbSelChkTopic = -1;
					tsbShowChkList();
					return;
				case "tsb_chkC":
					// Collapsing leaves only tsb_DGV1 checked, and AdjustSplitterMode then applies
					// that mode.
					tsb_DGV0.Checked = tsb_DGV2.Checked = false;
					tsb_DGV1.Checked = true;
					AdjustSplitterMode();
					return;
			}
			// If the sender is not in the list, tsbSelChkTopic keeps its previous value.
			for (int t = 0; t < tsbChkButtonList.Length; t++)
				if (tsb == tsbChkButtonList[t]) tsbSelChkTopic = t;
			// Choosing the summary resets ChkTopicState to one "-|" per topic. For example, 3
			// topics give "-|-|-|".
			if (tsbSelChkTopic == 0) {
				rkData.rkDaten.ChkTopicState = "";
				for (int t = 1; t <= rkData.rkDaten.ChkTopicAnz; t++) rkData.rkDaten.ChkTopicState += "-|";
			}
			tsbShowChkList();
			RegisterHistoryEntry();
		}

		/// <summary>
		/// Sets each topic button's label to "Topic (answered/total)" for topics 1..ChkTopicAnz,
		/// leaving button 0 alone. If building the count throws, the label falls back to the bare
		/// topic name.
		/// </summary>
		public void UpdateRubrikStatus() {
			for (int t = 1; t <= rkData.rkDaten.ChkTopicAnz; t++) {
				try {
					tsbChkButtonList[t].Text = rkData.rkDaten.ChkTopicList[t] + " (" + GetChkListRubrikStatus(t) + ")";
				}
				catch {
					tsbChkButtonList[t].Text = rkData.rkDaten.ChkTopicList[t];
				}
			}
		}

		/// <summary>
		/// Counts checklist items of the topic that belong to FocusObjType, and counts one as
		/// answered when jni is nonzero or either text is non-empty. For example, 5 items with 2
		/// answered give "2/5". An exception on one item is swallowed, and an item that throws
		/// after being counted still adds to the total.
		/// </summary>
		public string GetChkListRubrikStatus(int TopicNr) {
			int chkAnz = 0;
			int chkAns = 0;
			for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++) {
				try {
					if (rkData.rkDaten.ChkItemList[i].TopicNr == TopicNr && rkData.rkDaten.ChkItemList[i].ObjType == FocusObjType) {
						chkAnz++;
						CheckListAnswer chk = rkData.rkDaten.rkObjList[FocusObjType][FocusObjNr].chkListAns[i];
						if (chk.jni != 0 || chk.Data != "" || chk.Data2 != "") chkAns++;
					}
				}
				catch{ }
			}
			return (chkAns.ToString() + "/" + chkAnz.ToString());
		}

		/// <summary>
		/// Fills dataGridViewChk with the selected topic's items for the WE in DispObjNr[1]. Topic
		/// 0 shows the summary and -1 shows Memory Markers; both return before the grid is cleared.
		/// </summary>
		public void tsbShowChkList_alt() {
			// CheckListSpalten konfigurieren
			DataGridView dgv = dataGridViewChk;
			DataGridViewColumn cnr = dgv.Columns["CI"];
			DataGridViewColumn cnb = dgv.Columns["CB"];
			dgv.Columns["CNA"].Visible = dgv.Columns["CFAZIT"].Visible = true;
			cnb.Visible = cnr.Visible = true;
			// Übersicht Checkliste
			for (int i = 0; i <= rkData.rkDaten.ChkTopicAnz; i++) tsbChkButtonList[i].Checked = (i == tsbSelChkTopic);
			if (tsbSelChkTopic == 0) {
				tsbShowChkFazit(); // Summenübersicht
				return;
			}
			if (tsbSelChkTopic == -1) {
				tsbShowChkMemoryMarker();
				return;
			}
			// Checkliste immer in Topica Item Reihenfolge anzeigen
			dgv.ReadOnly = !AllowEditObject;
			dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

			var ae = AppConfig.AppCfg.GetEntry("UserSettings", "ChkMemory");
			// The visibility settings are matched by substring, and "alle" in a value shows every
			// column in that group.
			if (ae.Length > 0) dgv.Columns["CM"].Visible = (ae[0].Value.IndexOf("ja") != -1);

			ae = AppConfig.AppCfg.GetEntry("UserSettings", "ChkExtraCols");
			if (ae.Length > 0) {
				dgv.Columns["CI"].Visible = (ae[0].Value.IndexOf("alle") != -1 || ae[0].Value.IndexOf("!") != -1);
				dgv.Columns["CB"].Visible = (ae[0].Value.IndexOf("alle") != -1 || ae[0].Value.IndexOf("?") != -1);
			}
			ae = AppConfig.AppCfg.GetEntry("UserSettings", "ChkFestCols");
			if (ae.Length > 0) {
				dgv.Columns["CLEVEL"].Visible = (ae[0].Value.IndexOf("alle") != -1 || ae[0].Value.IndexOf("Klassifizierung") != -1);
				dgv.Columns["CTARGET"].Visible = (ae[0].Value.IndexOf("alle") != -1 || ae[0].Value.IndexOf("Umsetzung") != -1);
			}
			ae = AppConfig.AppCfg.GetEntry("UserSettings", "ChkRemCols");
			if (ae.Length > 0) {
				dgv.Columns["CREM"].Visible = (ae[0].Value.IndexOf("alle") != -1 || ae[0].Value.IndexOf("Langform") != -1);
				dgv.Columns["CREM2"].Visible = (ae[0].Value.IndexOf("alle") != -1 || ae[0].Value.IndexOf("Kurzform") != -1);
			}

			dgv.Rows.Clear();
			// With no checklist items, the grid is left empty after clearing.
			if (rkData.rkDaten.ChkItemAnz == 0) return;
			dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
			DataGridViewCellStyle dcsImportant = new DataGridViewCellStyle();
			dcsImportant.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Bold);
			int rowNum = -1;
			// Texts drop empty entries, but states keep them. A state of "+" marks a subtopic
			// whose items are skipped below.
			string[] subTopicTextes = rkData.rkDaten.ChkSubTopicList[tsbSelChkTopic].Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			string[] subTopicStates = rkData.rkDaten.ChkSubTopicState[tsbSelChkTopic].Split("|".ToCharArray(), StringSplitOptions.None);
			// The array is one longer than the number of subtopics, so indices 0..Length are
			// valid. Index 0 numbers the items that belong to no subtopic.
			int[] subTopicItemNum = new int[subTopicTextes.Length + 1];
			for (int i = 0; i < subTopicTextes.Length; i++) {
				rowNum++;
				dgv.Rows.Add();
				// Header rows are tagged CHKTOPIC and numbered i + 1. Their answer and combo cells
				// are replaced by text boxes, so no check boxes or drop-downs appear, and the row
				// is read-only.
				dgv.Rows[rowNum].Tag = "CHKTOPIC#" + tsbSelChkTopic.ToString() + "#" + i.ToString();
				dgv.Rows[rowNum].Cells["CNR"].Value = (i + 1).ToString();
				dgv.Rows[rowNum].Cells["CI"].Value = subTopicStates[i];
				dgv.Rows[rowNum].Cells["CTXT"].Value = subTopicTextes[i];
				dgv.Rows[rowNum].DefaultCellStyle = dcsSubTitle;
				dgv.Rows[rowNum].Cells["CJA"] = new DataGridViewTextBoxCell();
				dgv.Rows[rowNum].Cells["CNEIN"] = new DataGridViewTextBoxCell();
				dgv.Rows[rowNum].Cells["CNA"] = new DataGridViewTextBoxCell();
				dgv.Rows[rowNum].Cells["CFEST"] = new DataGridViewTextBoxCell();
				dgv.Rows[rowNum].Cells["CFAZIT"] = new DataGridViewTextBoxCell();
				dgv.Rows[rowNum].Cells["CLEVEL"] = new DataGridViewTextBoxCell();
				dgv.Rows[rowNum].Cells["CTARGET"] = new DataGridViewTextBoxCell();
				dgv.Rows[rowNum].ReadOnly = true;
			}
			int weNr = DispObjNr[1];
			for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++) {
				if (rkData.rkDaten.ChkItemList[i].TopicNr == tsbSelChkTopic) {
					int sto = rkData.rkDaten.ChkItemList[i].SubTopicNr;
					// An item is shown if it belongs to no subtopic, or if its subtopic is not
					// marked "+".
					if (sto == 0 || subTopicStates[sto - 1] != "+") {
						rowNum++;
						dgv.Rows.Add();
						dgv.Rows[rowNum].Tag = "CHKITEM#" + i.ToString();
						subTopicItemNum[sto]++;
						// Item numbers are subtopic + "." + two-digit running number. For example,
						// the third item of subtopic 2 gets "2.03", which the final sort places
						// after the header "2".
						dgv.Rows[rowNum].Cells["CNR"].Value = sto.ToString() + "." + subTopicItemNum[sto].ToString().PadLeft(2, '0');
						dgv.Rows[rowNum].Cells["CM"].Value = rkData.rkDaten.rkWEList[weNr].chkListAns[i].MemoryMarker;
						dgv.Rows[rowNum].DefaultCellStyle.ForeColor = (rkData.rkDaten.rkWEList[weNr].chkListAns[i].MemoryMarker ? ApplicationData.AppData.ColorMemoryMarker : Color.Black);
						dgv.Rows[rowNum].Cells["CI"].Value = (rkData.rkDaten.ChkItemList[i].Important ? "!" : "");
						dgv.Rows[rowNum].Cells["CB"].Value = "";
						dgv.Rows[rowNum].Cells["CTXT"].Value = rkData.rkDaten.ChkItemList[i].Text;
						if (rkData.rkDaten.ChkItemList[i].Important) dgv.Rows[rowNum].Cells["CTXT"].Style = dcsImportant;
						dgv.Rows[rowNum].Cells["CJA"].ReadOnly = rkData.rkDaten.ChkItemList[i].NotBoolean;
						dgv.Rows[rowNum].Cells["CNEIN"].ReadOnly = rkData.rkDaten.ChkItemList[i].NotBoolean;
						dgv.Rows[rowNum].Cells["CREM"].Value = GetUnformattedText(rkData.rkDaten.rkWEList[weNr].chkListAns[i].Data);
						dgv.Rows[rowNum].Cells["CREM2"].Value = GetUnformattedText(rkData.rkDaten.rkWEList[weNr].chkListAns[i].Data2);
						// A combo value is set only when it matches an entry from index 1 onwards;
						// otherwise it stays "".
						var ccb = (DataGridViewComboBoxCell)dgv.Rows[rowNum].Cells["CLEVEL"];
						dgv.Rows[rowNum].Cells["CLEVEL"].Value = "";
						for (int ccbi = 1; ccbi < ccb.Items.Count; ccbi++)
							if (ccb.Items[ccbi].ToString() == rkData.rkDaten.rkWEList[weNr].chkListAns[i].Klassifizierung)
								dgv.Rows[rowNum].Cells["CLEVEL"].Value = rkData.rkDaten.rkWEList[weNr].chkListAns[i].Klassifizierung;
						ccb = (DataGridViewComboBoxCell)dgv.Rows[rowNum].Cells["CTARGET"];
						dgv.Rows[rowNum].Cells["CTARGET"].Value = "";
						for (int ccbi = 1; ccbi < ccb.Items.Count; ccbi++)
							if (ccb.Items[ccbi].ToString() == rkData.rkDaten.rkWEList[weNr].chkListAns[i].Umsetzung)
								dgv.Rows[rowNum].Cells["CTARGET"].Value = rkData.rkDaten.rkWEList[weNr].chkListAns[i].Umsetzung;
						// Items that are not yes/no get text cells instead of check boxes. For the
						// others, jni 1 means yes and 2 means no, while -1 marks not applicable
						// for every item.
						if (rkData.rkDaten.ChkItemList[i].NotBoolean) {
							dgv.Rows[rowNum].Cells["CJA"] = new DataGridViewTextBoxCell();
							dgv.Rows[rowNum].Cells["CNEIN"] = new DataGridViewTextBoxCell();
						}
						else {
							dgv.Rows[rowNum].Cells["CJA"].Value = (rkData.rkDaten.rkWEList[weNr].chkListAns[i].jni == 1);
							dgv.Rows[rowNum].Cells["CNEIN"].Value = (rkData.rkDaten.rkWEList[weNr].chkListAns[i].jni == 2);
						}
						dgv.Rows[rowNum].Cells["CNA"].Value = (rkData.rkDaten.rkWEList[weNr].chkListAns[i].jni == -1);
						dgv.Rows[rowNum].Cells["CFEST"].Value = rkData.rkDaten.rkWEList[weNr].chkListAns[i].Feststellung;
						dgv.Rows[rowNum].Cells["CFAZIT"].Value = rkData.rkDaten.rkWEList[weNr].chkListAns[i].Fazit;
						try {
							dgv.Rows[rowNum].Cells["CLEVEL"].Value = rkData.rkDaten.rkWEList[weNr].chkListAns[i].Klassifizierung;
						}
						catch {
							dgv.Rows[rowNum].Cells["CLEVEL"].Value = "";
						}
						try {
							dgv.Rows[rowNum].Cells["CTARGET"].Value = rkData.rkDaten.rkWEList[weNr].chkListAns[i].Umsetzung;
						}
						catch {
							dgv.Rows[rowNum].Cells["CTARGET"].Value = "";
						}
						// CB is "N" when nothing is answered, using the same test as
						// GetChkListRubrikStatus, and "J" otherwise.
						dgv.Rows[rowNum].Cells["CB"].Value = ((rkData.rkDaten.rkWEList[weNr].chkListAns[i].jni == 0 && rkData.rkDaten.rkWEList[weNr].chkListAns[i].Data == "" && rkData.rkDaten.rkWEList[weNr].chkListAns[i].Data2 == "") ? "N" : "J");
					}
				}
			}
			// Row auto-sizing stays off while the rows are filled and is switched on once at the
			// end. The rows are then sorted by their CNR text.
			dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			dgv.Sort(dgv.Columns["CNR"], System.ComponentModel.ListSortDirection.Ascending);
		}
	}
}
