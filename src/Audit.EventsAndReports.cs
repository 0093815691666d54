/*
 * Event handlers and helpers of the Audit window. They toggle checklist topics and open item
 * details, save risk classes, keep a six-slot navigation history, handle keyboard shortcuts,
 * expand text blocks in the rich text editor, copy text or grid contents to the clipboard, open
 * the report tools, load column sets and move tree nodes by drag and drop. Most handlers read or
 * change the shared rkData.rkDaten store, using DispObjNr[1] as the current WE number and
 * tsbSelChkTopic as the selected checklist topic. Many of them finish by calling tsbShowChkList or
 * ProcessNodeSelect to rebuild the view from that state.
 */
namespace PRILARIX.RK
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Context;
	using Data;
	using Verwaltung;

	public partial class Audit : Form
	{
		/// <summary>
		/// Opens the Info dialog modally, owned by the main MDI window, with UserTerminated set
		/// before it is shown.
		/// </summary>
		private void pictureBoxIIT_Click(object sender, EventArgs e)
		{
			Info zInfo = new Info();
			zInfo.UserTerminated = true;
			zInfo.ShowDialog(RunContext.MDIMain);
		}

		/// <summary>
		/// Handles a double-click on the checklist grid. On a topic or subtopic row it flips that
		/// row's "+"/"-" flag in the stored state string and redraws the list. On an item row it
		/// opens either the attachment list or the item details dialog, depending on the column.
		/// </summary>
		private void dataGridViewChk_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks arrive with row or column index -1, and rows without a Tag are not
			// checklist rows, so both are ignored.
			if (e.RowIndex == -1) return;
			if (e.ColumnIndex == -1) return;
			if (dataGridViewChk.Rows[e.RowIndex].Tag == null) return;
			// Commits any pending cell edit first, because tsbShowChkList below rebuilds the grid
			// and an open edit would otherwise be lost or left on a replaced row.
			if (dataGridViewChk.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode) dataGridViewChk.EndEdit();
			// Row tags have the form "CHKTOPIC#topic", "CHKTOPIC#topic#subtopic" or
			// "CHKITEM#item", so the part count tells a topic row from a subtopic row.
			string[] zTags = dataGridViewChk.Rows[e.RowIndex].Tag.ToString().Split('#');
			if (zTags[0] == "CHKTOPIC")
			{
				// Subtopic flags are stored per selected topic as a '|' separated string with a
				// 0-based index. For example, "-|+" with subtopic 0 becomes "+|+|", because the
				// rebuild appends '|' after every part.
				if (zTags.Length == 3)
				{
					int zSubTopicNr = RunContext.String2Int(zTags[2]);
					string[] zSubTopicState = rkData.rkDaten.ChkSubTopicState[tsbSelChkTopic].Split('|');
					if (zSubTopicState.Length > zSubTopicNr)
					{
						zSubTopicState[zSubTopicNr] = (zSubTopicState[zSubTopicNr] == "-" ? "+" : "-");
						string zStr = "";
						for (int j = 0; j < zSubTopicState.Length; j++) zStr += zSubTopicState[j] + '|';
						rkData.rkDaten.ChkSubTopicState[tsbSelChkTopic] = zStr;
						tsbShowChkList();
					}
				}
				// Topic flags form a single '|' separated string, but topic numbers in the tag are
				// 1-based. Topic 2 therefore flips the part at index 1.
				if (zTags.Length == 2)
				{
					int zTopicNr = RunContext.String2Int(zTags[1]);
					string[] zTopicState = rkData.rkDaten.ChkTopicState.Split('|');
					if (zTopicState.Length >= zTopicNr)
					{
						zTopicState[zTopicNr - 1] = (zTopicState[zTopicNr - 1] == "-" ? "+" : "-");
						string zStr = "";
						for (int j = 0; j < zTopicState.Length; j++) zStr += zTopicState[j] + '|';
						rkData.rkDaten.ChkTopicState = zStr;
						tsbShowChkList();
					}
				}
			}
			if (zTags[0] == "CHKITEM")
			{
				if (zTags.Length == 2)
				{
					int zItemNr = RunContext.String2Int(zTags[1]);
					// The column that was clicked decides the action. Only the attachment column
					// is handled apart; any other column opens the details dialog.
					switch (dataGridViewChk.Columns[e.ColumnIndex].Name)
					{
						// Shows the attachment panel and lists the attachments of this item, using
						// its topic and subtopic together with the current WE and focus object.
						case "CATTACH":
							DisplayAttachmentPanel();
							DisplayAttachmentList(DispObjNr[1], FocusObjType, FocusObjNr, rkData.rkDaten.ChkItemList[zItemNr].TopicNr, rkData.rkDaten.ChkItemList[zItemNr].SubTopicNr, zItemNr);
							break;
						default:
							// The details dialog opens only when ChkRefState returns false for
							// this item and focus object; otherwise the double-click does nothing.
							if (rkData.rkDaten.ChkRefState(zItemNr, FocusObjType, FocusObjNr) == false)
							{
								AuditDetails zAuditDetails = new AuditDetails();
								zAuditDetails.weNr = DispObjNr[1];
								zAuditDetails.FocusObjNr = FocusObjNr;
								zAuditDetails.FocusObjType = FocusObjType;
								zAuditDetails.tsbSelChkDetailsTopic = (tsbSelChkTopic <= 0 ? rkData.rkDaten.ChkItemList[zItemNr].TopicNr : tsbSelChkTopic);
								zAuditDetails.ItemNr = zItemNr;
								// The dialog is read-only exactly when the remark column CREM is
								// read-only in this grid.
								zAuditDetails.ReadOnlyMode = dataGridViewChk.Columns["CREM"].ReadOnly;
								zAuditDetails.ShowDialog(this);
								// The dialog can end on a different item than the one it opened
								// with. Topic selection and cursor placement therefore follow the
								// returned ItemNr, not the clicked one.
								zItemNr = zAuditDetails.ItemNr;
								tsbSelChkTopic = rkData.rkDaten.ChkItemList[zItemNr].TopicNr;
								tsbShowChkList();
								// After the redraw, the item's row is found by its tag and the
								// current cell moves to whichever remark column is visible, CREM
								// before CREM2.
								for (int j = 0; j < dataGridViewChk.Rows.Count; j++)
								{
									if ((dataGridViewChk.Rows[j].Tag != null) && (dataGridViewChk.Rows[j].Tag.ToString() == "CHKITEM#" + zItemNr))
									{
										if (dataGridViewChk.Columns["CREM"].Visible == true)
											dataGridViewChk.CurrentCell = dataGridViewChk.Rows[j].Cells["CREM"];
										else if (dataGridViewChk.Columns["CREM2"].Visible == true)
											dataGridViewChk.CurrentCell = dataGridViewChk.Rows[j].Cells["CREM2"];
										break;
									}
								}
								UpdateRubrikStatus();
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Saves the first risk class of the current WE when the user picks a new index. Changes
		/// made while InitInProgress is set, empty selections and empty lists are ignored.
		/// </summary>
		private void comboBoxRisiko_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (InitInProgress) return;
			if (comboBoxRisiko1.SelectedIndex == -1) return;
			if (comboBoxRisiko1.Items.Count == 0) return;
			int zWENr = DispObjNr[1];
			// Only a real change is written, so re-selecting the same entry does not trigger
			// SaveChkData.
			if (rkData.rkDaten.rkWEList[zWENr].RisikoKlasse != comboBoxRisiko1.SelectedIndex)
			{
				rkData.rkDaten.rkWEList[zWENr].RisikoKlasse = comboBoxRisiko1.SelectedIndex;
				rkData.rkDaten.SaveChkData(zWENr);
			}
		}

		/// <summary>
		/// Same as the first risk box, but for RisikoKlasse2.
		/// </summary>
		private void comboBoxRisiko2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (InitInProgress) return;
			if (comboBoxRisiko2.SelectedIndex == -1) return;
			if (comboBoxRisiko2.Items.Count == 0) return;
			int zWENr = DispObjNr[1];
			if (rkData.rkDaten.rkWEList[zWENr].RisikoKlasse2 != comboBoxRisiko2.SelectedIndex)
			{
				rkData.rkDaten.rkWEList[zWENr].RisikoKlasse2 = comboBoxRisiko2.SelectedIndex;
				rkData.rkDaten.SaveChkData(zWENr);
			}
		}

		/// <summary>
		/// Same as the first risk box, but for RisikoKlasse3.
		/// </summary>
		private void comboBoxRisiko3_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (InitInProgress) return;
			if (comboBoxRisiko3.SelectedIndex == -1) return;
			if (comboBoxRisiko3.Items.Count == 0) return;
			int zWENr = DispObjNr[1];
			if (rkData.rkDaten.rkWEList[zWENr].RisikoKlasse3 != comboBoxRisiko3.SelectedIndex)
			{
				rkData.rkDaten.rkWEList[zWENr].RisikoKlasse3 = comboBoxRisiko3.SelectedIndex;
				rkData.rkDaten.SaveChkData(zWENr);
			}
		}

		/// <summary>
		/// With a DataError handler attached, the grid does not show its default error dialog for
		/// cell data errors; this one ignores them.
		/// </summary>
		private void dataGridViewChk_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		private void Audit_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Counts the answers once more for the statistics written after this window closes,
			// then clears the global reference, so nothing reaches this form after it is disposed.
			CalcCheckListStatsWE(0);
			RunContext.MDIAudit = null;
			Dispose();
		}

		/// <summary>
		/// Puts the current view (node, object type, selected button, checklist topic) at slot 0 of
		/// the six-slot history. The entry's display name is built from the node text plus the
		/// selected button and topic captions when they exist.
		/// </summary>
		public void RegisterHistoryEntry()
		{
			try
			{
				DHistory[] zDHistoryList = new DHistory[6];
				string zDname = LastSelNode.Text;
				if (tsbButtonList[DispObjType][tsbSelButton[DispObjType]] != null)
					zDname += " / " + tsbButtonList[DispObjType][tsbSelButton[DispObjType]].Text;
				if (tsbChkButtonList[tsbSelChkTopic] != null)
					zDname += " - " + tsbChkButtonList[tsbSelChkTopic].Text;
				zDHistoryList[0] = new DHistory(zDname, LastSelNode, DispObjType, tsbSelButton[DispObjType], tsbSelChkTopic);
				// Copies 5 - DHistoryPtr entries starting at the current position into slots 1 and
				// up. With the pointer at 0, slots 0..4 move to 1..5 and slot 5 falls off. With
				// the pointer at 2, slots 2..4 move to 1..3, so the two forward entries are
				// dropped.
				Array.Copy(DHistoryList, DHistoryPtr, zDHistoryList, 1, 5 - DHistoryPtr);
				Array.Copy(zDHistoryList, DHistoryList, 6);
				// A new entry always becomes the current position, so nothing lies forward of it
				// and the forward button is disabled.
				DHistoryPtr = 0;
				tsb_Hzurück.DropDownItems.Clear();
				for (int j = 1; j <= 5; j++) if (DHistoryList[j] != null) tsb_Hzurück.DropDownItems.Add(j.ToString() + " - " + DHistoryList[j].DName);
				tsb_Hzurück.Enabled = ((DHistoryPtr != 5) && (DHistoryList[DHistoryPtr + 1] != null));
				tsb_Hvor.DropDownItems.Clear();
				tsb_Hvor.Enabled = (DHistoryPtr > 0);
			}
			catch { }
		}

		/// <summary>
		/// Steps back to an older entry, which has a higher index. It stops at slot 5 or when the
		/// next slot is empty.
		/// </summary>
		private void tsb_Hzurück_ButtonClick(object sender, EventArgs e)
		{
			if (DHistoryPtr == 5) return;
			if (DHistoryList[DHistoryPtr + 1] == null) return;
			DHistoryPtr = DHistoryPtr + 1;
			RecallHistoryEntry();
		}

		/// <summary>
		/// Steps forward to a newer entry, which has a lower index, down to slot 0.
		/// </summary>
		private void tsb_Hvor_ButtonClick(object sender, EventArgs e)
		{
			if (DHistoryPtr == 0) return;
			DHistoryPtr = DHistoryPtr - 1;
			RecallHistoryEntry();
		}

		/// <summary>
		/// Restores the view stored at DHistoryPtr and redraws it through ProcessNodeSelect(null).
		/// It then rebuilds both drop-down lists: older entries above the pointer for back, newer
		/// entries below it for forward.
		/// </summary>
		public void RecallHistoryEntry()
		{
			LastSelNode = DHistoryList[DHistoryPtr].Dtn;
			DispObjType = DHistoryList[DHistoryPtr].DObjType;
			tsbSelButton[DispObjType] = DHistoryList[DHistoryPtr].DSelButton;
			tsbSelChkTopic = DHistoryList[DHistoryPtr].DChkTopic;
			ProcessNodeSelect(null);
			tsb_Hzurück.DropDownItems.Clear();
			for (int j = DHistoryPtr + 1; j <= 5; j++) if (DHistoryList[j] != null) tsb_Hzurück.DropDownItems.Add(j.ToString() + " - " + DHistoryList[j].DName);
			tsb_Hzurück.Enabled = ((DHistoryPtr != 5) && (DHistoryList[DHistoryPtr + 1] != null));
			tsb_Hvor.DropDownItems.Clear();
			for (int j = DHistoryPtr - 1; j >= 0; j--) if (DHistoryList[j] != null) tsb_Hvor.DropDownItems.Add(j.ToString() + " - " + DHistoryList[j].DName);
			tsb_Hvor.Enabled = (DHistoryPtr > 0);
		}

		/// <summary>
		/// The expand button is visible only while the tree panel is collapsed, so it is the way to
		/// bring the panel back.
		/// </summary>
		private void tsb_collapse_Click(object sender, EventArgs e)
		{
			splitContainerBase.Panel1Collapsed = true;
			tsb_expand.Visible = true;
		}

		private void tsb_expand_Click(object sender, EventArgs e)
		{
			splitContainerBase.Panel1Collapsed = false;
			tsb_expand.Visible = false;
		}

		/// <summary>
		/// Ctrl plus a key value switches the tree panel or chooses which of the three grid modes
		/// (tsb_DGV0/1/2) is checked. F1 without Ctrl opens the tutorial. AdjustSplitterMode runs
		/// after every key, including keys not handled here.
		/// </summary>
		private void Audit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control)
			{
				switch (e.KeyValue)
				{
					// Toggles the tree panel and keeps the expand button in step with it.
					case 226:
						splitContainerBase.Panel1Collapsed = !splitContainerBase.Panel1Collapsed;
						tsb_expand.Visible = splitContainerBase.Panel1Collapsed;
						break;
					// Key value 33 switches between grid mode 1 and mode 0; pressing it again
					// while mode 1 is checked returns to mode 0.
					case 33:
						if (tsb_DGV1.Checked == true)
						{
							tsb_DGV0.Checked = true;
							tsb_DGV1.Checked = false;
							tsb_DGV2.Checked = false;
						}
						else
						{
							tsb_DGV0.Checked = false;
							tsb_DGV1.Checked = true;
							tsb_DGV2.Checked = false;
						}
						break;
					// Key value 34 does the same for grid mode 2.
					case 34:
						if (tsb_DGV2.Checked == true)
						{
							tsb_DGV0.Checked = true;
							tsb_DGV1.Checked = false;
							tsb_DGV2.Checked = false;
						}
						else
						{
							tsb_DGV0.Checked = false;
							tsb_DGV1.Checked = false;
							tsb_DGV2.Checked = true;
						}
						break;
					// Key value 36 always resets to grid mode 0.
					case 36:
						tsb_DGV0.Checked = true;
						tsb_DGV1.Checked = false;
						tsb_DGV2.Checked = false;
						tsb_expand.Visible = splitContainerBase.Panel1Collapsed;
						break;
					case 35:
						break;
				}
			}
			else
			{
				if (e.KeyCode == Keys.F1) AppConfig.AppCfg.ShowTutorial("Audit", "Engagementprüfung", false);
			}
			AdjustSplitterMode();
		}

		/// <summary>
		/// Works in two ways on the given text control. With a selection, it stores the selected
		/// text as a new text block or replaces an existing one. Without a selection, it takes the
		/// word left of the cursor as a block phrase and replaces that word with the block's text.
		/// </summary>
		public void UseTB(TXTextControl.TextControl tbox)
		{
			string zStr = tbox.Text;		// Copy full original text
			if (tbox.Selection.Length > 0)	// Neuen Baustein?
			{
				TInput zTInput = new TInput();
				RunContext.tiTitle = "Neuen Textbaustein anlegen";
				RunContext.tiLabelTitle = "Eindeutiges Kürzel für den Textbaustein:";
				RunContext.tiMask = "";
				RunContext.tiResult = "";
				zTInput.ShowDialog();
				if ((RunContext.tiResult != null) && (RunContext.tiResult != ""))
				{
					int zTBNr = 0;
					// Phrases are compared without regard to case over the 1-based TBSList. The
					// last match wins, and 0 means no block has that phrase.
					for (int j = 1; j <= rkData.rkDaten.TBSAnz; j++) if (String.Compare(RunContext.tiResult, rkData.rkDaten.TBSList[j].Phrase, true) == 0) zTBNr = j;
					if (zTBNr == 0)
					{
						rkData.rkDaten.TBSAnz++;
						// Line breaks are stored as '|' with carriage returns removed, which keeps
						// each block text on one line; insertion turns '|' back into CRLF.
						rkData.rkDaten.TBSList[rkData.rkDaten.TBSAnz] = new TBS(RunContext.tiResult, tbox.Selection.Text.Replace('\n', '|').Replace("\r", ""));
						rkData.rkDaten.WriteTBS();
						MessageBox.Show("Der Textbaustein '" + RunContext.tiResult + "' wurde erfolgreich angelegt.",
									"Neuen Textbaustein anlegen",
									MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						DialogResult zResult = MessageBox.Show("Der Textbaustein '" + RunContext.tiResult + "' existiert bereits. Soll der Inhalt durch den neuen Text ersetzt werden?\n\nBisheriger Inhalt:\n'" + rkData.rkDaten.TBSList[zTBNr].Text + "'",
									"Textbaustein ändern",
									MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						// Only Yes replaces the existing text; No and Cancel leave it unchanged.
						if (zResult == DialogResult.Yes)
						{
							rkData.rkDaten.TBSList[zTBNr].Text = tbox.Selection.Text.Replace('\n', '|').Replace("\r", "");
							rkData.rkDaten.WriteTBS();
							MessageBox.Show("Der Textbaustein '" + RunContext.tiResult + "' wurde erfolgreich geändert.",
									"Textbaustein ändern",
									MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}
			}
			else
			{
				string zTxt = tbox.Text;
				int zPage = tbox.InputPosition.Page;
				int zLine = tbox.InputPosition.Line;
				int zPosi = tbox.InputPosition.Column;
				string zTxtl = tbox.Lines[zLine].Text;
				int zNeu = zPosi;
				if (zNeu < 0) return;
				// Walks left from the cursor to the previous space. In the line "siehe abc" with
				// the cursor at column 9, zAlt stops at 6 and the phrase is "abc".
				int zAlt = zNeu;
				while ((zAlt > 0) && (tbox.Lines[zLine].Text[zAlt - 1] != ' ')) zAlt--;
				if ((zAlt >= 0) && (zAlt < zNeu))
				{
					string xTBSPhrase = tbox.Lines[zLine].Text.Substring(zAlt, zNeu - zAlt);
					string xTBSText = "";
					System.Diagnostics.Debug.Print("TB selected: " + zNeu.ToString() + "-" + zAlt.ToString() + " : " + xTBSPhrase);
					// A known phrase supplies its text directly, and clearing xTBSPhrase skips the
					// picker dialog below.
					for (int j = 1; j <= rkData.rkDaten.TBSAnz; j++) if (String.Compare(xTBSPhrase, rkData.rkDaten.TBSList[j].Phrase, true) == 0) { xTBSText = rkData.rkDaten.TBSList[j].Text; xTBSPhrase = ""; }
					// An unknown phrase opens TBSEdit preset with the typed letters. If the user
					// picks nothing, xTBSText stays empty and the word is left alone.
					if (xTBSPhrase != "")
					{
						TBSEdit zTBSEdit = new TBSEdit();
						zTBSEdit.SelTBSPhrase = xTBSPhrase;
						zTBSEdit.ShowDialog();
						xTBSText = zTBSEdit.SelTBSText;
					}
					if (xTBSText != "")
					{
						int zTBSEcond = xTBSText.IndexOf('{');
						int zTBSEcond2 = xTBSText.IndexOf('}');
						// The placeholder dialog opens only when a '{' comes before a '}'.
						if (zTBSEcond >= 0 && zTBSEcond2 > 0 && zTBSEcond < zTBSEcond2)
						{
							TBSExpand zTBSexpand = new TBSExpand();
							zTBSexpand.TBSText = xTBSText;
							zTBSexpand.ShowDialog();
							xTBSText = zTBSexpand.TBSText;
						}
						// Selects the typed phrase, from column zAlt over its length, so the
						// inserted text replaces it rather than being added after it.
						tbox.InputPosition = new TXTextControl.InputPosition(zPage, zLine, zPosi - zNeu + zAlt);
						tbox.Selection.Length = zNeu - zAlt;
						tbox.Selection.Text = xTBSText.Replace("|", "\r\n");
					}
				}
			}
		}

		/// <summary>
		/// Sorting by a column tagged "ShowTopics" keeps the Topic and SubTopic group rows visible,
		/// while "HideTopics" hides them. Columns without a tag change nothing.
		/// </summary>
		private void dataGridViewObjList_Sorted(object sender, EventArgs e)
		{
			DataGridView zDGV = (DataGridView)sender;
			DataGridViewColumn zSCol = zDGV.SortedColumn;
			if (zSCol.Tag == null) return;
			if (zSCol.Tag.ToString() == "ShowTopics"
			||  zSCol.Tag.ToString() == "HideTopics")
			{
				bool zVis = zSCol.Tag.ToString() == "ShowTopics";
				for (int zRow = 0; zRow < zDGV.Rows.Count; zRow++)
				if (zDGV.Rows[zRow].Tag != null)
					if (zDGV.Rows[zRow].Tag.ToString() == "Topic" || zDGV.Rows[zRow].Tag.ToString() == "SubTopic")
						zDGV.Rows[zRow].Visible = zVis;
				if (zVis)
				{
					if (zDGV.SortOrder != SortOrder.Ascending)
					{
						// Calling Sort raises Sorted again, but then the order is ascending, so
						// the second pass only sets visibility.
						zDGV.Sort(zDGV.SortedColumn, System.ComponentModel.ListSortDirection.Ascending);
					}
				}
			}
		}

		/// <summary>
		/// Copies plain text to the clipboard: the editor text in panel2, or a tab-separated table
		/// in panel3 or panel4. Each table starts with a title line and a header row.
		/// </summary>
		private void tbsCopy_Click(object sender, EventArgs e)
		{
			if (ActivePanelUpper == panel2)
			{
				if (textControl1.Selection.Length == 0)
				{
					if (!String.IsNullOrEmpty(textControl1.Text))
					{
						Clipboard.SetText(textControl1.Text);
						MessageBox.Show("Gesamten Text in die Zwischenablage kopiert",
								"Kopieren",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					Clipboard.SetText(textControl1.Selection.Text);
					MessageBox.Show("Markierten Text in die Zwischenablage kopiert",
							"Kopieren",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			if (ActivePanelUpper == panel3 || ActivePanelUpper == panel4)
			{
				DataGridView zDGV = null;
				string zHeader = labelSelObj.Text == "" ? "" : labelSelObj.Text + "\r\n\r\n";
				if (ActivePanelUpper == panel3)
				{
					zDGV = dataGridViewList;
				}
				if (ActivePanelUpper == panel4)
				{
					zDGV = dataGridViewObjList;
					// For the object list, the title comes from labelObjList and replaces the
					// selected-object label used for panel3.
					zHeader = labelObjList.Text + "\r\n\r\n";
				}
				if (zDGV != null)
				{
					// Copies all rows when none are selected, and otherwise only the selected
					// ones.
					if (zDGV.SelectedRows.Count == 0)
					{
						for (int zCol = 0; zCol < zDGV.Columns.Count; zCol++) zHeader += (zCol == 0 ? "" : "\t") + (zDGV.Columns[zCol].HeaderText == null ? "" : zDGV.Columns[zCol].HeaderText);
						zHeader += "\r\n";
						for (int zRow = 0; zRow < zDGV.Rows.Count; zRow++)
						{
							for (int zCol = 0; zCol < zDGV.Columns.Count; zCol++) zHeader += (zCol == 0 ? "" : "\t") + (zDGV.Rows[zRow].Cells[zCol].Value == null ? "" : zDGV.Rows[zRow].Cells[zCol].Value.ToString());
							zHeader += "\r\n";
						}
						Clipboard.SetText(zHeader);
						MessageBox.Show("Gesamte Tabelle in die Zwischenablage kopiert",
								"Kopieren",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						for (int zCol = 0; zCol < zDGV.Columns.Count; zCol++) zHeader += (zCol == 0 ? "" : "\t") + (zDGV.Columns[zCol].HeaderText == null ? "" : zDGV.Columns[zCol].HeaderText);
						zHeader += "\r\n";
						// Walks the rows in grid order and tests Selected, so copied rows keep
						// their on-screen order rather than the order in which they were selected.
						for (int zRow = 0; zRow < zDGV.Rows.Count; zRow++)
						{
							if (zDGV.Rows[zRow].Selected)
							{
								for (int zCol = 0; zCol < zDGV.Columns.Count; zCol++) zHeader += (zCol == 0 ? "" : "\t") + (zDGV.Rows[zRow].Cells[zCol].Value == null ? "" : zDGV.Rows[zRow].Cells[zCol].Value.ToString());
								zHeader += "\r\n";
							}
						}
						Clipboard.SetText(zHeader);
						MessageBox.Show("Markierte Zeilen in die Zwischenablage kopiert",
								"Kopieren",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
		}

		/// <summary>
		/// Copies the editor content with its formatting. The whole text is saved as an RTF string;
		/// a selection goes through the control's own Copy after the clipboard is cleared.
		/// </summary>
		private void tsbCopyRTF_Click(object sender, EventArgs e)
		{
			if (ActivePanelUpper == panel2)
			{
				if (textControl1.Selection.Length == 0)
				{
					string zStr;
					textControl1.Save(out zStr, TXTextControl.StringStreamType.RichTextFormat);
					if (!String.IsNullOrEmpty(zStr))
					{
						Clipboard.SetText(zStr, TextDataFormat.Rtf);
						MessageBox.Show("Gesamten Text mit Formatierungen (als RTF) in die Zwischenablage kopiert",
								"Kopieren",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					if (textControl1.CanCopy)
					{
						Clipboard.Clear();
						textControl1.Copy();
					}
					MessageBox.Show("Markierten Text mit Formatierungen (als RTF) in die Zwischenablage kopiert",
							"Kopieren",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// Same as tbsCopy_Click, except that grid headers and values are quoted and carriage
		/// returns removed, so text with line breaks stays inside its quotes when pasted into a
		/// spreadsheet.
		/// </summary>
		private void tbsCopyXLS_Click(object sender, EventArgs e)
		{
			if (ActivePanelUpper == panel2)
			{
				if (textControl1.Selection.Length == 0)
				{
					if (!String.IsNullOrEmpty(textControl1.Text))
					{
						Clipboard.SetText(textControl1.Text);
						MessageBox.Show("Gesamten Text in die Zwischenablage kopiert",
								"Kopieren",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					Clipboard.SetText(textControl1.Selection.Text);
					MessageBox.Show("Markierten Text in die Zwischenablage kopiert",
							"Kopieren",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			if (ActivePanelUpper == panel3 || ActivePanelUpper == panel4)
			{
				DataGridView zDGV = null;
				string zHeader = labelSelObj.Text == "" ? "" : labelSelObj.Text + "\r\n\r\n";
				if (ActivePanelUpper == panel3)
				{
					zDGV = dataGridViewList;
				}
				if (ActivePanelUpper == panel4)
				{
					zDGV = dataGridViewObjList;
					zHeader = labelObjList.Text  + "\r\n\r\n";
				}
				if (zDGV != null)
				{
					if (zDGV.SelectedRows.Count == 0)
					{
						for (int zCol = 0; zCol < zDGV.Columns.Count; zCol++) zHeader += (zCol == 0 ? "" : "\t") + (zDGV.Columns[zCol].HeaderText == null ? "" : "\"" + zDGV.Columns[zCol].HeaderText.Replace("\r","") + "\"");
						zHeader += "\r\n";
						for (int zRow = 0; zRow < zDGV.Rows.Count; zRow++)
						{
							for (int zCol = 0; zCol < zDGV.Columns.Count; zCol++) zHeader += (zCol == 0 ? "" : "\t") + (zDGV.Rows[zRow].Cells[zCol].Value == null ? "" : "\"" + zDGV.Rows[zRow].Cells[zCol].Value.ToString().Replace("\r","") + "\"");
							zHeader += "\r\n";
						}
						Clipboard.SetText(zHeader);
						MessageBox.Show("Gesamte Tabelle in die Zwischenablage kopiert (zum Einfügen in Excel)",
								"Kopieren",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						for (int zCol = 0; zCol < zDGV.Columns.Count; zCol++) zHeader += (zCol == 0 ? "" : "\t") + (zDGV.Columns[zCol].HeaderText == null ? "" : "\"" + zDGV.Columns[zCol].HeaderText.Replace("\r","") + "\"" );
						zHeader += "\r\n";
						for (int zRow = 0; zRow < zDGV.Rows.Count; zRow++)
						{
							if (zDGV.Rows[zRow].Selected)
							{
								for (int zCol = 0; zCol < zDGV.Columns.Count; zCol++) zHeader += (zCol == 0 ? "" : "\t") + (zDGV.Rows[zRow].Cells[zCol].Value == null ? "" : "\"" + zDGV.Rows[zRow].Cells[zCol].Value.ToString().Replace("\r","") + "\"") ;
								zHeader += "\r\n";
							}
						}
						Clipboard.SetText(zHeader);
						MessageBox.Show("Markierte Zeilen in die Zwischenablage kopiert (zum Einfügen in Excel)",
								"Kopieren",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
		}

		/// <summary>
		/// Topic header rows stay visible only when the checklist is sorted by the CNR column, and
		/// that sort is forced to ascending. Sorting by any other column hides them.
		/// </summary>
		private void dataGridViewChk_Sorted(object sender, EventArgs e)
		{
			DataGridView zDGV = (DataGridView)sender;
			DataGridViewColumn zSCol = zDGV.SortedColumn;
			bool zVis = zSCol.Name == "CNR";
			for (int zRow = 0; zRow < zDGV.Rows.Count; zRow++)
			if (zDGV.Rows[zRow].Tag != null)
				if (zDGV.Rows[zRow].Tag.ToString().StartsWith("CHKTOPIC#"))
					zDGV.Rows[zRow].Visible = zVis;
			if (zVis)
			{
				if (zDGV.SortOrder != SortOrder.Ascending)
				{
					zDGV.Sort(zDGV.SortedColumn, System.ComponentModel.ListSortDirection.Ascending);
				}
			}
		}

		/// <summary>
		/// A stored LastGRepTool value of 2 opens the design tool; any other value opens the
		/// editor.
		/// </summary>
		private void tsbRep_Click(object sender, EventArgs e)
		{
			if (AppConfig.AppCfg.LastGRepTool == 2) StartGRepDesign();
			else StartGRepEdit();
		}

		/// <summary>
		/// Passes the object list grid and its labels to the report designer. The table name is the
		/// caption of the selected button, or empty when button 0 is selected or the lookup throws.
		/// </summary>
		public void StartGRepDesign()
		{
			GRepDesign zGRepDesign = new GRepDesign();
			zGRepDesign.RepDGV = dataGridViewObjList;
			zGRepDesign.RepTitle = labelObjList.Text;
			zGRepDesign.RepSubTitle = labelSelObj.Text;
			try
			{
				int zSelB = tsbSelButton[DispObjType];
				zGRepDesign.RepTableName = (zSelB == 0 ? "" : tsbButtonList[DispObjType][zSelB].Text);
			}
			catch
			{
				zGRepDesign.RepTableName = "";
			}
			zGRepDesign.ShowDialog(this);
			// Each report tool can ask for the other one, which then opens after it closes, so the
			// user can switch back and forth.
			if (zGRepDesign.SwitchTool) StartGRepEdit();
		}

		public void StartGRepEdit()
		{
			RepEdit zRepEdit = new RepEdit();
			zRepEdit.RepDGV = dataGridViewObjList;
			zRepEdit.RepTitel = (labelObjList.Text + " " + labelSelObj.Text).Trim();
			zRepEdit.ShowDialog(this);
			if (zRepEdit.SwitchTool) StartGRepDesign();
		}

		/// <summary>
		/// Replaces the grid's columns with those of the column set whose token matches, ignoring
		/// case. The last match wins, and its number is stored both in ColSetNr and in dgv.Tag.
		/// With no match, the grid is left empty and the tag is 0.
		/// </summary>
		public void DisplayColSet(DataGridView dgv, string csToken)
		{
			dgv.Columns.Clear();
			ColSetNr = 0;
			for (int j = 1; j <= AppConfig.AppCfg.ColSetAnz; j++) if (String.Compare(AppConfig.AppCfg.ColSetList[j].Token, csToken, true) == 0) ColSetNr = j;
			dgv.Tag = ColSetNr;
			if (ColSetNr == 0) return;
			// The column objects are shared from AppConfig, and a column can belong to only one
			// grid. They are therefore removed from the grid that holds them before being added
			// here.
			if (AppConfig.AppCfg.ColSetList[ColSetNr].ColList.Length > 0)
				if (AppConfig.AppCfg.ColSetList[ColSetNr].ColList[0].DataGridView != null)
					AppConfig.AppCfg.ColSetList[ColSetNr].ColList[0].DataGridView.Columns.Clear();
			dgv.Columns.AddRange(AppConfig.AppCfg.ColSetList[ColSetNr].ColList);
		}

		/// <summary>
		/// Looks up the same token as DisplayColSet but returns the first match, or 0 when there is
		/// none.
		/// </summary>
		public int GetColSetNr(string csToken)
		{
			for (int j = 1; j <= AppConfig.AppCfg.ColSetAnz; j++) if (String.Compare(AppConfig.AppCfg.ColSetList[j].Token, csToken, true) == 0)
				{ return j; }
			return 0;
		}

		/// <summary>
		/// After the column selection dialog, the button arrays are cleared so that InitPanels
		/// rebuilds them before the last node is shown again.
		/// </summary>
		private void tsbSelRub_Click(object sender, EventArgs e)
		{
			SelCol zSelCol = new SelCol();
			zSelCol.ObjType = DispObjType;
			zSelCol.ObjMode = 1;
			zSelCol.ShowDialog(this);
			tsbSelButton = null;
			tsbButtonAnz = null;
			tsbButtonList = null;
			InitPanels();
			ProcessNodeSelect(LastSelNode);
		}

		/// <summary>
		/// WE# nodes can always be dragged; other nodes start a drag only while Alt is held.
		/// </summary>
		private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
		{
			TreeNode zSourceNode = (TreeNode)e.Item;

			if (zSourceNode.Name.StartsWith("WE#"))
				DoDragDrop(zSourceNode, DragDropEffects.Move);
			else if ((ModifierKeys & Keys.Alt) == Keys.Alt)
				DoDragDrop(zSourceNode, DragDropEffects.Move);
		}

		/// <summary>
		/// Nodes whose parent is NA#0 are refused as drag sources; every other node shows the move
		/// effect.
		/// </summary>
		private void treeView1_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode zSourceNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
				if (zSourceNode.Parent != null	// Not for Root Nodes
				&&  zSourceNode.Parent.Name.ToString() == "NA#0")	// Not for Units
					e.Effect = DragDropEffects.None;
				else
					e.Effect = DragDropEffects.Move;
			}
		}

		private void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				//Get the node being dragged
				TreeNode zSourceNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;

				//Get the node being dragged to
				Point zTargetPoint = treeView1.PointToClient(new Point(e.X, e.Y));
				TreeNode zTargetNode = treeView1.GetNodeAt(zTargetPoint);

				System.Diagnostics.Debug.Print("Drag&Drop Source: " + zSourceNode.Name + " (" + zSourceNode.Tag?.ToString() + ")");
				System.Diagnostics.Debug.Print("Drag&Drop Target: " + zTargetNode?.Name + " (" + zTargetNode?.Tag?.ToString() + ")");

				// The drop runs ExecuteDD only on a target node whose name starts with "N", or on
				// any target node while Alt is held.
				if (zTargetNode != null && (zTargetNode.Name.StartsWith("N") || ((ModifierKeys & Keys.Alt) == Keys.Alt)))	// Je nach Knoten: In WE oder ein SL-Ebene verschieben, nur mit <Alt> auf Zielknoten !=WE ausführbar
					ExecuteDD(zSourceNode, zTargetNode);

				// Clears the hover highlight left from dragging, whether or not the drop was
				// carried out.
				if (HoverNode != null)
				{
					HoverNode.ForeColor = Color.Black;
					HoverNode.BackColor = Color.White;
					HoverNode = null;
				}
			}
		}
	}
}
