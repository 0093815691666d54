/*
 * Dialog that either adds an object of a given type to the shared rkData.rkDaten store or renames
 * an existing one, chosen by whether NewObjNr is zero. The caller sets the public type and index
 * fields before showing it. Shown fills the labels and boxes, and the TextChanged handlers keep OK
 * enabled only for usable input. OK checks that the key is unique before writing. Adding goes
 * through AddObject, which grows the per-type arrays by one slot and links the object to its
 * parent, and optionally through AddObjectData, which pulls import data and recursively adds child
 * objects it finds. After closing, NewObjNr holds the new or edited index, or zero after cancel.
 */
using System;
using System.Windows.Forms;
using PRILARIX.RK;
using PRILARIX.RK.Data;
using PRILARIX.RK.Context;

namespace PRILARIX.RK
{
	public class NewObject : Form
	{
		public int ParentObjType = 0;		// Beim Aufruf angeben		// Typ des übergeordneten Objekts
		public int NewObjType;				// Beim Aufruf angeben		// Typ des zu ändernden oder hinzuzufügenden Objekts		WE:1 ; MP:2 ; EL:3 ; KE:4 ; SI:5
		public int ParentObjNr;				// Beim Aufruf angeben		// Index des übergeordneten Objekts
		public int NewObjNr;				// Beim Aufruf angeben		// Wenn Null dann NeuesObjekt hinzufügen sonst dieses Objekt ändern
		/// <summary>
		/// Incremented by every AddObject call, so it also counts children created recursively by
		/// AddObjectData.
		/// </summary>
		public int NewObjCount = 0;			// Anzahl in dieser Instanz hinzugefügte Objekte
		private Button buttonOK;
		private Button buttonAbbruch;
		private TextBox textBoxName;
		private TextBox textBoxDisplayName;
		private Label labelName;
		private Label labelDisplayName;
		private CheckBox checkBoxRetrieveObjectData;
		private CheckBox checkBoxRetrieveChildList;

		private System.ComponentModel.IContainer components = null;
		//--- ---
		public NewObject()
		{
			InitializeComponent();
		}
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Zero selects the add path; the else branch edits the existing object at NewObjNr.
			if (NewObjNr == 0)
			{
				// A result of 0 is treated as "no object with this key", so index 0 never counts
				// as a real object.
				int TestObjNr = rkData.rkDaten.GetObjByName(NewObjType, textBoxName.Text);
				if (TestObjNr != 0) MessageBox.Show("Es existiert bereits ein " + OBJ.Name[NewObjType] +
					"-Objekt mit dieser ID", "Namenskonflikt", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				else
				{
					// When the type has no display-name column the hidden box is filled with the
					// key, so the object's DisplayName still gets a value.
					if (!textBoxDisplayName.Visible) textBoxDisplayName.Text = textBoxName.Text;

					// Keeping the returned index lets the caller read the new object's position
					// after the dialog closes; no parent link is made when ParentObjNr is 0.
					NewObjNr = AddObject(NewObjType, ParentObjType, ParentObjNr, textBoxName.Text, textBoxDisplayName.Text);

					if (checkBoxRetrieveObjectData.Checked)
					{
						// A null result means nothing was found for the object; the message then
						// shows only its heading line and the column recalculation below is
						// skipped.
						string strDispList = AddObjectData(NewObjType, NewObjNr);
						MessageBox.Show("Daten für folgende Objekte wurden importiert:\n"+ strDispList, "Objekt hinzufügen",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						if (strDispList != null) rkData.rkDaten.ReCalcSCols();
					}

					Close();
				}
			}
			else
			{
				int TestObjNr = rkData.rkDaten.GetObjByName(NewObjType, textBoxName.Text);
				// Finding its own index is not a conflict, so saving with an unchanged key is
				// allowed.
				if (TestObjNr != 0 && TestObjNr != NewObjNr) MessageBox.Show("Es existiert bereits ein " + OBJ.Name[NewObjType] +
					"-Objekt mit dieser ID", "Namenskonflikt", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				else
				{
					// Name and DisplayName are mirrored into the key and name data columns so both
					// stay in step; the name column is written only when the type has one (nonzero
					// column number).
					rkData.rkDaten.rkObjList[NewObjType][NewObjNr].Name = textBoxName.Text;
					rkData.rkDaten.rkObjList[NewObjType][NewObjNr].DisplayName = textBoxDisplayName.Text;
					rkData.rkDaten.rkObjList[NewObjType][NewObjNr].Data[rkData.rkDaten.objKeyColNr[NewObjType]] = textBoxName.Text;
					if (rkData.rkDaten.objNameColNr[NewObjType] != 0)
						rkData.rkDaten.rkObjList[NewObjType][NewObjNr].Data[rkData.rkDaten.objNameColNr[NewObjType]] = textBoxDisplayName.Text;
					Close();
				}
			}
		}
		// ---	Daten in den Importdateien suchen ---
		public string AddObjectData(int ObjType, int ObjNr)
		{
			string RtrnStr = "";
			// Each returned row is read as column 0 key, column 1 display name, column 2 object
			// type as text.
			string[,] rtrnList = rkData.rkDaten.RetrieveObjectData(ObjType, ObjNr);
			if (rtrnList != null)
			{
				// Indenting by ObjType spaces nests the report lines by type, e.g. an object of
				// type 3 is prefixed with three spaces.
				RtrnStr = new string(' ', ObjType) + OBJ.ShortName[ObjType] + " " +
					rkData.rkDaten.rkObjList[ObjType][ObjNr].Name + "  "
					+ rkData.rkDaten.rkObjList[ObjType][ObjNr].DisplayName + "\n";
				if (checkBoxRetrieveChildList.Checked)
				{
					for (int ansNr = 0; ansNr <= rtrnList.GetUpperBound(0); ansNr++)
						{
							// The child's type comes from the row, so children of any type can be
							// created; each is linked with ObjType/ObjNr as its parent.
							int childType = RunContext.String2Int(rtrnList[ansNr, 2]);
							int TestObjNr = rkData.rkDaten.GetObjByName(childType, rtrnList[ansNr, 0]);
							// Existing keys are not created twice; the row is reported with a
							// leading asterisk instead.
							if (TestObjNr != 0)
							{
								RtrnStr += "*" + new string(' ', ObjType) + OBJ.ShortName[childType] + " " +
									rtrnList[ansNr, 0] + " *** nicht angelegt - ID existiert bereits ***\n";
							}
							else {
								int newNr = AddObject(childType, ObjType, ObjNr, rtrnList[ansNr, 0], rtrnList[ansNr, 1]);
								// Recursion imports the new child's own data and then its children
								// in turn; a null result adds nothing, because concatenating null
								// yields no text.
								RtrnStr += AddObjectData(childType, newNr);
							}
						}
				}
				return RtrnStr;
			}
			else return null;
		}
		// --- Ende Daten in den Importdateien suchen ---
		private void buttonAbbruch_Click(object sender, EventArgs e)
		{
			// Resetting to zero tells the caller that nothing was added or edited.
			NewObjNr = 0;
			Close();
		}
		private void NewObject_Load(object sender, EventArgs e)
		{
			// OK needs a key, plus a display name whenever that box is shown; the same rule is
			// repeated in both TextChanged handlers.
			buttonOK.Enabled = textBoxName.Text != "" && (textBoxDisplayName.Text != "" ||
				!textBoxDisplayName.Visible);
		}
		private void NewObject_Shown(object sender, EventArgs e)
		{
			CenterToParent();

			//------ Neues Objekt (SL4-0_2014_Objektdaten importieren)------
			checkBoxRetrieveObjectData.Text = OBJ.Name[NewObjType] + " in den Importdateien suchen";
			// The configured key and name column names are mapped to configuration column indexes
			// so their display captions can label the boxes.
			int keyColNr = rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objKeyColName[NewObjType], NewObjType);
			int nameColNr = rkData.rkDaten.GetCfgColByName(rkData.rkDaten.objNameColName[NewObjType], NewObjType);
			labelName.Text = rkData.rkDaten.CfgDataCols[keyColNr].DisplayName + " (muß eindeutig sein)";
			labelDisplayName.Text = rkData.rkDaten.CfgDataCols[nameColNr].DisplayName + " (sollte eindeutig sein)";

			if (NewObjNr == 0)
			{
				this.Text = "Neues " + OBJ.Name[NewObjType] + "-Objekt hinzufügen";
				// In add mode both import options start checked and visible; edit mode clears and
				// hides them, so renaming never imports data.
				checkBoxRetrieveObjectData.Checked = checkBoxRetrieveChildList.Checked = true;
				checkBoxRetrieveObjectData.Visible = checkBoxRetrieveChildList.Visible = true;
			}
			else
			{
				this.Text = OBJ.Name[NewObjType] + " '" + rkData.rkDaten.rkObjList[NewObjType][NewObjNr].DisplayName + "' ändern";
				// Filling the boxes fires the TextChanged handlers, which recompute OK's enabled
				// state for the loaded values.
				textBoxName.Text = rkData.rkDaten.rkObjList[NewObjType][NewObjNr].Name;
				textBoxDisplayName.Text = rkData.rkDaten.rkObjList[NewObjType][NewObjNr].DisplayName;
				checkBoxRetrieveObjectData.Checked = checkBoxRetrieveChildList.Checked = false;
				checkBoxRetrieveObjectData.Visible = checkBoxRetrieveChildList.Visible = false;
			}

			// The display-name field is offered only for types with a name column, matching the
			// same nonzero check in the OK handler and in AddObject.
			labelDisplayName.Visible = textBoxDisplayName.Visible = rkData.rkDaten.objNameColNr[NewObjType] != 0;
		}
		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxName.Text != "" && (textBoxDisplayName.Text != "" ||
				!textBoxDisplayName.Visible);
		}
		public int AddObject(int AddObjType, int AddParentObjType, int AddParentObjNr, string AddObjName, string AddObjDisplayName)
		{
			NewObjCount++;
			// Grows the type's array by one slot through a temporary copy. Example: with rkObjAnz
			// 3 the array has slots 0..3; afterwards it has slots 0..4, rkObjAnz becomes 4, and
			// the new object lands in slot 4, which is also the returned index.
			rkObj[] dummyList = new rkObj[rkData.rkDaten.rkObjAnz[AddObjType] + 1];
			Array.Copy(rkData.rkDaten.rkObjList[AddObjType], dummyList, rkData.rkDaten.rkObjAnz[AddObjType] + 1);
			rkData.rkDaten.rkObjList[AddObjType] = new rkObj[rkData.rkDaten.rkObjAnz[AddObjType] + 2];
			Array.Copy(dummyList, rkData.rkDaten.rkObjList[AddObjType], rkData.rkDaten.rkObjAnz[AddObjType] + 1);
			// The WE detail list is indexed in parallel with the WE object list, so it must grow
			// by the same slot.
			if (AddObjType == OBJ.WE)
			{
				rkWE[] dummyList2 = new rkWE[rkData.rkDaten.rkObjAnz[AddObjType] + 1];
				Array.Copy(rkData.rkDaten.rkWEList, dummyList2, rkData.rkDaten.rkObjAnz[AddObjType] + 1);
				rkData.rkDaten.rkWEList = new rkWE[rkData.rkDaten.rkObjAnz[AddObjType] + 2];
				Array.Copy(dummyList2, rkData.rkDaten.rkWEList, rkData.rkDaten.rkObjAnz[AddObjType] + 1);
			}
			rkData.rkDaten.rkObjAnz[AddObjType]++;
			rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]] = new rkObj(AddObjName, AddObjType);
			rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].DisplayName = AddObjDisplayName;
			if (AddObjType == OBJ.WE)
			{
				rkData.rkDaten.rkWEList[rkData.rkDaten.rkObjAnz[AddObjType]] = new rkWE();
				// Answer slot 0 stays empty; items are numbered from 1 to ChkItemAnz.
				rkData.rkDaten.rkWEList[rkData.rkDaten.rkObjAnz[AddObjType]].chkListAns = new CheckListAnswer[rkData.rkDaten.ChkItemAnz + 1];
				for (int chkItemNr = 1; chkItemNr <= rkData.rkDaten.ChkItemAnz; chkItemNr++)
					rkData.rkDaten.rkWEList[rkData.rkDaten.rkObjAnz[AddObjType]].chkListAns[chkItemNr] = new CheckListAnswer();
			}
			// Data columns are numbered from 1; every one is blanked before the key and name
			// columns are filled.
			for (int colNr = 1; colNr <= rkData.rkDaten.objDataColAnz[AddObjType]; colNr++)
				rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].Data[colNr] = "";
			rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].Data[rkData.rkDaten.objKeyColNr[AddObjType]] = AddObjName;
			if (rkData.rkDaten.objNameColNr[AddObjType] != 0)
				rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].Data[rkData.rkDaten.objNameColNr[AddObjType]] = AddObjDisplayName;
			if (AddParentObjNr == 0)
				return rkData.rkDaten.rkObjAnz[AddObjType];
			//---Anfang Eltern-Kind-Stammhaus-Verknüpfung---
			else	// -> AddParentObjNr != 0
			{
				switch(AddObjType)	// (ObjType= new)
				{
					// WE objects get no parent link.
					case OBJ.WE:
						break;
					case OBJ.MP:
					case OBJ.EL:
					case OBJ.KE:
						// The parent's index is appended to the new object's own parent list.
						if (rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pAnz == 0)
						{
							rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pAnz = 1;
							rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pList = new int[1];
							rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pList[0] = AddParentObjNr;
						}
						else
						{
							int[] dummyIntList = new int[rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pAnz];
							Array.Copy(rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pList, dummyIntList,
								   rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pAnz);
							rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pList =
								new int[rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pAnz + 1];
							Array.Copy(dummyIntList, rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pList,
								  rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pAnz);
							rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pList[rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pAnz] = AddParentObjNr;
							Array.Sort(rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType] + 1].pList);
							rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].pAnz++;
						}
						//		Create child list for parent and add a child
						if (rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cAnz == 0)
						{
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cAnz = 1;
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cList = new int[1];
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cList[0] = rkData.rkDaten.rkObjAnz[AddObjType];
						}
						//		add a child to parents child list
						else
						{
							// Grows the parent's child list by one and keeps it sorted. Example:
							// cList {2, 5} with new index 4 becomes {2, 5, 4}, sorted to {2, 4,
							// 5}, and cAnz goes from 2 to 3. Only indexes are stored; the child
							// type is implied.
							int[] dummyIntList = new int[rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cAnz];
							Array.Copy(rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cList, dummyIntList,
								   rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cAnz);
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cList =
								new int[rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cAnz + 1];
							Array.Copy(dummyIntList, rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cList,
								  rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cAnz);
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cList[
								rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cAnz] = rkData.rkDaten.rkObjAnz[AddObjType];
							Array.Sort(rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cList);
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].cAnz++;
						}
						break;
					case OBJ.SI:
						// SI objects do not use pList or cList; configuration column numbers are
						// first translated into the object's own data column numbers.
						int typColNr = rkData.rkDaten.CfgDataCols[rkData.rkDaten.siTypColNr].ObjDataColNr;
						int typWeitColNr = rkData.rkDaten.CfgDataCols[rkData.rkDaten.siTypColNrWeit].ObjDataColNr;
						int typEngColNr = rkData.rkDaten.CfgDataCols[rkData.rkDaten.siTypColNrEng].ObjDataColNr;
						rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].zeNr = AddParentObjNr;
						// An EL parent marks the wide variant: the type column gets siTypKeyWeit
						// and the parent's name goes into the wide column. Any other parent type
						// uses the narrow key and column.
						rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].zeWeit = AddParentObjType == OBJ.EL;
						rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].Data[typColNr] = AddParentObjType == OBJ.EL ? rkData.rkDaten.siTypKeyWeit : rkData.rkDaten.siTypKeyEng;
						if (AddParentObjType == OBJ.EL)
							rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].Data[typWeitColNr]
								= rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].Name;
						else
							rkData.rkDaten.rkObjList[AddObjType][rkData.rkDaten.rkObjAnz[AddObjType]].Data[typEngColNr]
								= rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].Name;
						//		Create child list for parent and add a child
						if (rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siAnz == 0)
						{
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siAnz = 1;
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siList = new int[1];
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siList[0] = rkData.rkDaten.rkObjAnz[AddObjType];
						}
						//		add a child to parents child list
						else
						{
							// Same grow, append and sort pattern as the child list, here applied
							// to the parent's siList.
							int[] dummyIntList = new int[rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siAnz];
							Array.Copy(rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siList, dummyIntList,
								   rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siAnz);
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siList =
								new int[rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siAnz + 1];
							Array.Copy(dummyIntList, rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siList,
								  rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siAnz);
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siList[
								rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siAnz] = rkData.rkDaten.rkObjAnz[AddObjType];
							Array.Sort(rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siList);
							rkData.rkDaten.rkObjList[AddParentObjType][AddParentObjNr].siAnz++;
						}
						break;
				}
				//---Ende Eltern-Kind-Stammhaus-Verknüpfung---
				return rkData.rkDaten.rkObjAnz[AddObjType];
			}
		}
		private void textBoxDisplayName_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxName.Text != "" && (textBoxDisplayName.Text != "" || !textBoxDisplayName.Visible);
		}

		private void checkBoxRetrieveObjectData_CheckedChanged(object sender, EventArgs e)
		{
			// Children are created only during data import, so the child option is usable only
			// while import is checked.
			checkBoxRetrieveChildList.Enabled = checkBoxRetrieveObjectData.Checked;
		}

		//designercode

		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal, not when called from a
			// finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			buttonOK = new System.Windows.Forms.Button();
			buttonAbbruch = new System.Windows.Forms.Button();
			textBoxName = new System.Windows.Forms.TextBox();
			textBoxDisplayName = new System.Windows.Forms.TextBox();
			labelName = new System.Windows.Forms.Label();
			labelDisplayName = new System.Windows.Forms.Label();
			checkBoxRetrieveObjectData = new System.Windows.Forms.CheckBox();
			checkBoxRetrieveChildList = new System.Windows.Forms.CheckBox();
			SuspendLayout();
			//
			// buttonOK
			//
			buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			buttonOK.Image = ((System.Drawing.Image)(PRILARIX.RK.Properties.Resources.ok2));
			buttonOK.Location = new System.Drawing.Point(138, 197);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new System.Drawing.Size(75, 25);
			buttonOK.TabIndex = 0;
			buttonOK.Text = "&OK";
			buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			//
			// buttonAbbruch
			//
			buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonAbbruch.Image = ((System.Drawing.Image)(PRILARIX.RK.Properties.Resources.cancel2));
			buttonAbbruch.Location = new System.Drawing.Point(236, 197);
			buttonAbbruch.Name = "buttonAbbruch";
			buttonAbbruch.Size = new System.Drawing.Size(75, 25);
			buttonAbbruch.TabIndex = 1;
			buttonAbbruch.Text = "Abbru&ch";
			buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			buttonAbbruch.UseVisualStyleBackColor = true;
			buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
			//
			// textBoxName
			//
			textBoxName.Location = new System.Drawing.Point(26, 40);
			textBoxName.Name = "textBoxName";
			textBoxName.Size = new System.Drawing.Size(393, 20);
			textBoxName.TabIndex = 2;
			textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			//
			// textBoxDisplayName
			//
			textBoxDisplayName.Location = new System.Drawing.Point(26, 91);
			textBoxDisplayName.Name = "textBoxDisplayName";
			textBoxDisplayName.Size = new System.Drawing.Size(393, 20);
			textBoxDisplayName.TabIndex = 3;
			textBoxDisplayName.TextChanged += new System.EventHandler(this.textBoxDisplayName_TextChanged);
			//
			// labelName
			//
			labelName.AutoSize = true;
			labelName.Location = new System.Drawing.Point(23, 24);
			labelName.Name = "labelName";
			labelName.Size = new System.Drawing.Size(35, 13);
			labelName.TabIndex = 4;
			labelName.Text = "Name";
			//
			// labelDisplayName
			//
			labelDisplayName.AutoSize = true;
			labelDisplayName.Location = new System.Drawing.Point(23, 75);
			labelDisplayName.Name = "labelDisplayName";
			labelDisplayName.Size = new System.Drawing.Size(71, 13);
			labelDisplayName.TabIndex = 5;
			labelDisplayName.Text = "Anzeigename";
			//
			// checkBoxRetrieveObjectData
			//
			checkBoxRetrieveObjectData.AutoSize = true;
			checkBoxRetrieveObjectData.Checked = true;
			checkBoxRetrieveObjectData.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxRetrieveObjectData.Location = new System.Drawing.Point(26, 133);
			checkBoxRetrieveObjectData.Name = "checkBoxRetrieveObjectData";
			checkBoxRetrieveObjectData.Size = new System.Drawing.Size(192, 17);
			checkBoxRetrieveObjectData.TabIndex = 6;
			checkBoxRetrieveObjectData.Text = "Daten in den Importdateien suchen";
			checkBoxRetrieveObjectData.UseVisualStyleBackColor = true;
			checkBoxRetrieveObjectData.CheckedChanged += new System.EventHandler(this.checkBoxRetrieveObjectData_CheckedChanged);
			//
			// checkBoxRetrieveChildList
			//
			checkBoxRetrieveChildList.AutoSize = true;
			checkBoxRetrieveChildList.Checked = true;
			checkBoxRetrieveChildList.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxRetrieveChildList.Location = new System.Drawing.Point(26, 156);
			checkBoxRetrieveChildList.Name = "checkBoxRetrieveChildList";
			checkBoxRetrieveChildList.Size = new System.Drawing.Size(370, 17);
			checkBoxRetrieveChildList.TabIndex = 7;
			checkBoxRetrieveChildList.Text = "in den Importdateien gefundene abhängige Objekte automatisch anlegen";
			checkBoxRetrieveChildList.UseVisualStyleBackColor = true;
			//
			// NewObject
			//
			AcceptButton = buttonOK;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = buttonAbbruch;
			ClientSize = new System.Drawing.Size(444, 251);
			Controls.Add(checkBoxRetrieveChildList);
			Controls.Add(checkBoxRetrieveObjectData);
			Controls.Add(labelDisplayName);
			Controls.Add(labelName);
			Controls.Add(textBoxDisplayName);
			Controls.Add(textBoxName);
			Controls.Add(buttonAbbruch);
			Controls.Add(buttonOK);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Name = "NewObject";
			Text = "Neues Objekt anlegen";
			Load += new System.EventHandler(this.NewObject_Load);
			Shown += new System.EventHandler(this.NewObject_Shown);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
