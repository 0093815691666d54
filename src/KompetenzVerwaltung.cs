/*
 * Windows Forms dialog for maintaining application users, roles and the permissions of each role,
 * and for showing each user's effective rights. Three panels share one area, and kvPanel selects
 * which is visible: effective rights (0), users (1) and roles (2). AppCfg's 1-based AppUserList
 * and AppRoleList, counted by AppUserAnz and AppRoleAnz, are the model. The Display methods
 * rebuild each grid from that model, and GetAssign and GetPerms copy grid edits back while
 * appending one line per change to PendingLogOp. Every step that rebuilds a grid first flushes the
 * grid being left, so unflushed checkbox edits are not lost. OK logs and persists the collected
 * changes, while Cancel reloads the lists when PendingLogOp shows unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.WinData;
using static PRILARIX.RK.Data.AppConfig;

namespace PRILARIX.RK
{
	/// <summary>
	/// The grids are views of AppCfg's arrays: edits exist only in the grid until GetAssign or
	/// GetPerms copies them back, and any Display call discards unflushed edits of the grid it
	/// rebuilds.
	/// </summary>
	public class KompetenzVerwaltung : Form
	{
		/// <summary>
		/// Selects the visible panel: 0 effective rights, 1 users, 2 roles. Load sets 0 for users
		/// without read or edit permission and 1 otherwise, and Display_kvPanel applies it.
		/// </summary>
		public int kvPanel = 0;
		/// <summary>
		/// One change description per line. A non-empty buffer means AppCfg's lists differ from
		/// what was last read, which OK and Cancel both test.
		/// </summary>
		public StringBuilder PendingLogOp;
		public bool RoleListChanged = false;
		public bool UserListChanged = false;

		/// <summary>
		/// Set once in Load. PEdit is also true when AppUserIplAuth is set, so that path can edit
		/// without the PERMEDIT permission.
		/// </summary>
		private bool PRead = false;
		private bool PEdit = false;

		/// <summary>
		/// Style for the category header rows inserted into the role and effective-rights grids.
		/// </summary>
		private DataGridViewCellStyle kvSubTitle;

		private Button buttonAbbruch;
		private Button buttonOK;
		private Label labelE;
		private DataGridView dataGridViewR;
		private Panel panelR;
		private ToolStrip toolStripR;
		private ToolStripButton tsbADDRole;
		private ToolStripButton tsbDELRole;
		private Panel panelKV;
		private ToolStrip toolStripKV;
		private ToolStripButton tsbUSER;
		private ToolStripButton tsbROLE;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripLabel tslAccess;
		private Panel panelU;
		private DataGridView dataGridViewU;
		private ToolStrip toolStripU;
		private ToolStripButton tsbAddUser;
		private ToolStripButton tsbDELUser;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton tsbER;
		private DataGridView dataGridViewER;
		private Panel panelER;
		private ToolStripButton tsbChgUser;
		private ToolStripButton tsbIPL;
		private ToolStripLabel tslAccessU;
		private ToolStripButton tsbHelp;
		private Label labelPermSelect;
		private IContainer components = null;

		public KompetenzVerwaltung()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Prepares state that the Shown handler and the grid builders depend on, so it must run
		/// before them.
		/// </summary>
		private void KompetenzVerwaltung_Load(object sender, EventArgs e)
		{
			PendingLogOp = new StringBuilder();

			// Centers the dialog over the MDI main window using the form's designer size.
			Top = Context.RunContext.MDIMain.Top + (Context.RunContext.MDIMain.Height - Height) / 2;
			Left = Context.RunContext.MDIMain.Left + (Context.RunContext.MDIMain.Width - Width) / 2;

			PRead = AppCfg.CheckPerm("PERMREAD");
			PEdit = AppCfg.CheckPerm("PERMEDIT") || AppCfg.AppUserIplAuth;

			tsbADDRole.Enabled = tsbAddUser.Enabled = PEdit;
			tsbChgUser.Enabled = PEdit;
			tsbDELUser.Enabled = tsbDELRole.Enabled = PEdit;

			// The first-authentication button needs an unblocked authentication sequence and a
			// Full or Beta license mode.
			tsbIPL.Enabled = !Context.RunContext.BlockAuthSeq && (Context.RunContext.LizMode == Context.LizModes.Full || Context.RunContext.LizMode == Context.LizModes.Beta);

			// Users with only read or only edit permission can still open the user and role
			// panels. Users with neither are limited to the effective-rights panel.
			tsbUSER.Enabled = tsbROLE.Enabled = PRead || PEdit; // user may also just be auditor...

			kvPanel = (!PRead && !PEdit) ? 0 : 1; // user is not allowed to see all the info, only effective rights

			kvSubTitle = new DataGridViewCellStyle();
			kvSubTitle.ForeColor = Color.Blue;
			kvSubTitle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
			kvSubTitle.BackColor = Color.LightGray;

			// Stacks the user and effective-rights panels exactly over the role panel, so
			// switching panels only changes visibility.
			panelU.Left = panelER.Left = panelR.Left;
			panelU.Top = panelER.Top = panelR.Top;
			panelU.Width = panelER.Width = panelR.Width;

			labelPermSelect.Visible = false;
			labelPermSelect.Text = "Strg+Maus: Alle Berechtigungen in einer Kategorie vergeben/entziehen\nStrg+Umschalt+Maus: Alle Berechtigungen vergeben/entziehen";
		}

		/// <summary>
		/// Saving happens only in Full or Beta license mode. In any other mode the button just
		/// closes the dialog and keeps the in-memory changes.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (Context.RunContext.LizMode == Context.LizModes.Full || Context.RunContext.LizMode == Context.LizModes.Beta)
			{
				if (PEdit || AppCfg.AppUserIplAuth)
				{
					// Flushes both editable grids whichever panel is showing, so checkbox edits
					// not yet copied by a panel switch reach AppCfg and PendingLogOp.
					GetAssign();
					GetPerms();

					string appendLogs = PendingLogOp.ToString();
					// The user and role lists are written only when at least one change was
					// logged.
					if (appendLogs != "")
					{
						// AppendLine leaves a trailing newline. RemoveEmptyEntries drops the
						// resulting empty string, so each logged operation gets exactly one LogOp
						// call.
						string[] logstrings = appendLogs.Split(new string [] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
						for (int i = 0; i < logstrings.Length; i++)
							Context.RunContext.LogOp(logstrings[i]);

						AppCfg.WriteUserList();
						AppCfg.WriteRoleList();
					}
				}

				// Collects users still without a login name. Any answer except Yes returns and
				// leaves the dialog open, but by then the lists above have already been written.
				String MsgList = "";
				for (int i = 1; i <= AppCfg.AppUserAnz; i++)
					if (AppCfg.AppUserList[i].UserID == "")
						MsgList = MsgList + "  " + AppCfg.AppUserList[i].Name + Environment.NewLine;
				if (MsgList != "")
				{
					DialogResult dr = MessageBox.Show("Für folgende Benutzer wurde kein Anmeldename angegeben:\r\n" + MsgList + "Diese Benutzer können nicht verwendet werden und ihre Rollenzuordnung wird nicht gespeichert - Kompetenzverwaltung trotzdem verlassen?", "Benutzer ohne Anmeldename", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
					if (dr != DialogResult.Yes)
						return;
				}

				// CurrentUserNr 0 means the Windows login matched no user. A lookup is retried now
				// that the list may contain it, and if it still fails the application is shut down
				// with ExitApp set to 3.
				if (AppCfg.CurrentUserNr == 0)
				{
					AppCfg.CurrentUserNr = AppCfg.GetCurrentUser(Context.RunContext.UserName, Context.RunContext.UserDomain);
					if (AppCfg.CurrentUserNr == 0)
					{
						String MsgBoxText = "Ihre Anmeldeangaben sind in der " + Context.RunContext.ProgName + " Benutzerverwaltung nicht angelegt\n";
						MsgBoxText += "  Benutzer-ID='" + Context.RunContext.UserName + "'\n";
						MsgBoxText += "  Domäne='" + (Context.RunContext.UserDomain == "" ? "lokal" : Context.RunContext.UserDomain) + "'\n";
						MsgBoxText += "Die Anwendung wird daher geschlossen.";
						MessageBox.Show(MsgBoxText, "Benutzer nicht erkannt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Context.RunContext.ExitApp = 3;
						Context.RunContext.MDIMain.Close();
					}
					else
						Context.RunContext.MDIMain.UpdateMenus();
				}

				AppCfg.CalcER();

				Context.RunContext.CheckLizInfo();
				// This warning applies only when a license limit is set, and it compares active
				// users against the technical limit. For example, with a technical limit of 6,
				// seven active users trigger it.
				if (Context.RunContext.LizUsersLizLimit != 0 && Context.RunContext.LizActiveUsers > Context.RunContext.LizUsersTechLimit)
					MessageBox.Show("Das Lizenzlimit aktiver Prüfer ist überschritten. Erwerben Sie zusätzliche Lizenzen oder deaktivieren Sie nicht mehr benötigte Prüfer.", "Lizenzlimit erreicht", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			Close();
		}

		/// <summary>
		/// Cancelling with an unrecognized login also ends the application, because the user list
		/// still does not contain the current login.
		/// </summary>
		private void buttonAbbruch_Click(object sender, EventArgs e)
		{
			if (AppCfg.CurrentUserNr == 0)
			{
				String MsgBoxText = "Ihre Anmeldeangaben sind in der " + Context.RunContext.ProgName + " Benutzerverwaltung nicht angelegt\n";
				MsgBoxText += "  Benutzer-ID='" + Context.RunContext.UserName + "'\n";
				MsgBoxText += "  Domäne='" + (Context.RunContext.UserDomain == "" ? "lokal" : Context.RunContext.UserDomain) + "'\n";
				MsgBoxText += "Die Anwendung wird daher geschlossen.";
				MessageBox.Show(MsgBoxText, "Benutzer nicht erkannt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Context.RunContext.ExitApp = 3;
				Context.RunContext.MDIMain.Close();
			}

			// Changes already applied to AppCfg are discarded by reloading. Full and Beta modes
			// read the stored lists, and other modes restore the demo user and role sets.
			if (PendingLogOp.Length > 0) // user & role info changed but not saved yet
			{
				if (Context.RunContext.LizMode == Context.LizModes.Beta || Context.RunContext.LizMode == Context.LizModes.Full)
				{
					AppCfg.ReadUserList();
					AppCfg.ReadRoleList();
				}
				else
				{
					AppCfg.SetDemoUser();
					AppCfg.SetDemoRoleList();
				}

				AppCfg.CalcER(); // so effektive Rechte are up to date after ROLE assignment
			}

			Close();
		}

		/// <summary>
		/// Exactly one of the three panels is visible, and its toolbar button is checked. The
		/// Ctrl-click hint label appears only on the role panel.
		/// </summary>
		public void Display_kvPanel()
		{
			panelER.Visible = tsbER.Checked = (kvPanel == 0);
			panelU.Visible = tsbUSER.Checked = (kvPanel == 1);
			panelR.Visible = tsbROLE.Checked = labelPermSelect.Visible = (kvPanel == 2);

			String s = "";

			switch (kvPanel)
			{
				case 0:
					if (PRead || PEdit)
					{
						s = "Hier werden die effektiven Rechte der Benutzer angezeigt. ";
						s += "Die Rechte eines Benutzers ergeben sich aus den kumulierten Rechten der ihm zugewiesenen Rollen.\r\n";
						s += "Neben den selbst angelegten Rollen sind folgende vordefinierte Rollen vorhanden:\r\n";
						s += " - Alle: wird automatisch allen Benutzern zugewiesen\r\n";
						s += " - Prüfer: wird automatisch den Prüfern der gerade geladenen Prüfung zugewiesen\r\n";
					}
					else
					{
						s = "Hier werden Ihre effektiven Rechte mit der bestehenden Anmeldung angezeigt. ";
						s += "Ihre Rechte ergeben sich aus den kumulierten Rechten der ihnen zugewiesenen Rollen.\r\n";
					}
					break;
				case 1:
					s = "Benutzer werden über die Windows-Anmeldung identifiziert. Die Rechte eines Benutzers ergeben sich aus den kumulierten Rechten der ihm zugewiesenen Rollen.\r\n";
					break;
				case 2:
					s = "Rollen dienen zur Zusammenfassung von Rechten zur Erfüllung einer bestimmten Funktion. Die Rechte der Benutzer ergeben sich aus den Rechten der Rollen, die ihnen zugewiesen sind. ";
					s += "Neben den selbst angelegten Rollen sind folgende vordefinierte Rollen vorhanden:\r\n";
					s += " - Alle: wird automatisch allen Benutzern zugewiesen\r\n";
					s += " - Prüfer: wird automatisch den Prüfern der gerade geladenen Prüfung zugewiesen\r\n";
					break;
			}

			labelE.Text = s;
		}

		/// <summary>
		/// TInput exchanges its title, label and result through Context.RunContext fields. The
		/// result is reset first, so closing the input dialog without text leaves it empty and
		/// nothing is added.
		/// </summary>
		private void tsbADDRole_Click(object sender, EventArgs e)
		{
			var f = new TInput();
			Context.RunContext.tiTitle = "Rolle hinzufügen";
			Context.RunContext.tiLabelTitle = "Name der neuen Rolle";
			Context.RunContext.tiResult = "";
			f.ShowDialog();

			if (Context.RunContext.tiResult != "" && Context.RunContext.tiResult != null)
			{
				int RoleNr = 0;

				// Role names are compared case-insensitively. RoleNr stays 0 only if no existing
				// role has the entered name.
				for (int i = 1; i <= AppCfg.AppRoleAnz; i++)
					if (String.Compare(AppCfg.AppRoleList[i].Name, Context.RunContext.tiResult, true) == 0)
						RoleNr = i;

				if (RoleNr == 0)
				{
					// Flushes the role grid before DisplayRoles rebuilds it. Otherwise unsaved
					// checkbox edits would be lost.
					GetPerms();
					AppCfg.AppRoleAnz++;
					// The new role is appended at the incremented count, so it gets the highest
					// index and its grid column is also that index.
					AppCfg.AppRoleList[AppCfg.AppRoleAnz] = new AppRole(Context.RunContext.tiResult);
					PendingLogOp.AppendLine("Rolle hinzugefügt: " + AppCfg.AppRoleList[AppCfg.AppRoleAnz].Name);

					// Role i is column i in the role grid, with column 0 holding permission names,
					// so passing AppRoleAnz selects the new role's column.
					DisplayRoles(AppCfg.AppRoleAnz);
					DisplayUsers(dataGridViewU.CurrentCell != null ? dataGridViewU.CurrentCell.ColumnIndex : 0);
				}
				else
				{
					MessageBox.Show("Die Rolle '" + Context.RunContext.tiResult + "' existiert bereits.", "Rolle hinzufügen", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// In the role grid, a selected column's index equals the role number because column 0
		/// holds the permission names.
		/// </summary>
		private void tsbDELRole_Click(object sender, EventArgs e)
		{
			var dgv = dataGridViewR;
			if (dgv.SelectedColumns.Count > 0)
			{
				int RoleNr = dataGridViewR.SelectedColumns[0].Index;
				// Column 0 and auto-assigned roles cannot be deleted.
				if (RoleNr > 0 && !AppCfg.AppRoleList[RoleNr].AutoAssigned)
				{
					DialogResult dr = MessageBox.Show("Rolle '" + AppCfg.AppRoleList[RoleNr].Name + "' löschen?", "Rolle löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.Yes)
					{
						// Flushes the grid while its columns still match the old role indices.
						// After the shift below, column j would refer to a different role.
						GetPerms();
						PendingLogOp.AppendLine("Rolle gelöscht: " + AppCfg.AppRoleList[RoleNr].Name);

						for (int i = RoleNr; i < AppCfg.AppRoleAnz; i++) // delete entry from array & shift
							AppCfg.AppRoleList[i] = AppCfg.AppRoleList[i + 1];
						// Nulls the last slot, then decrements the count. Example: with 5 roles,
						// deleting role 3 copies 4 into 3 and 5 into 4, then clears slot 5 and
						// leaves 4 roles.
						AppCfg.AppRoleList[AppCfg.AppRoleAnz--] = null; // due to prior shift

						// Selects the column left of the deleted one. Deleting role 1 passes 0,
						// which DisplayRoles turns into column 1.
						DisplayRoles(RoleNr - 1);
						DisplayUsers(dataGridViewU.CurrentCell != null ? dataGridViewU.CurrentCell.ColumnIndex : 0);
					}
				}
			}
		}


		/// <summary>
		/// Rebuilds the role grid with a permission-name column followed by one checkbox column per
		/// role, named ROLE plus the role number. Category header rows carry the Tag "R" plus the
		/// category index, and permission rows carry the permission index.
		/// </summary>
		public void DisplayRoles(int CurrentCol)
		{
			var dataGridView1 = dataGridViewR;
			dataGridView1.ClearSelection(); // Mono: clearing columns with a selected column fails
			dataGridView1.Columns.Clear();

			// When both flags are set the edit text wins. With neither flag the label keeps its
			// previous text.
			if (PRead)
				tslAccess.Text = "Sie dürfen die Berechtigungen aller Rollen sehen, aber nicht ändern.";
			if (PEdit)
				tslAccess.Text = "Sie dürfen alle Rollen sehen und ändern.";

			var cPERM = new DataGridViewTextBoxColumn();
			cPERM.Name = "PERM";
			cPERM.HeaderText = "Berechtigung";
			cPERM.Width = 200;
			cPERM.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView1.Columns.Add(cPERM);
			cPERM.ReadOnly = true;
			cPERM.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

			for (int i = 1; i <= AppCfg.AppRoleAnz; i++)
			{
				var cROLE = new DataGridViewCheckBoxColumn();
				cROLE.Name = "ROLE" + i;
				cROLE.HeaderText = AppCfg.AppRoleList[i].Name;

				// Members is a '|'-separated list of UserIDs, shown comma-separated in the column
				// tooltip.
				String s = "Diese Rolle ist zugewiesen an:\r\n" + AppCfg.AppRoleList[i].Members.Replace("|", ", ");
				if (AppCfg.AppRoleList[i].Members == "")
					s = "Diese Rolle ist niemandem zugewiesen";
				// The auto-assigned text overrides the other two tooltip variants.
				if (AppCfg.AppRoleList[i].AutoAssigned)
					s = "Diese Zuweisung dieser Rolle erfolgt dynamisch durch " + Context.RunContext.ProgName;

				cROLE.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				cROLE.ToolTipText = s;
				cROLE.Width = 100;
				// Read-only users can see role permissions but cannot toggle them.
				cROLE.ReadOnly = !PEdit;
				dataGridView1.Columns.Add(cROLE);
			}

			dataGridView1.Rows.Clear();
			var CurCat = 0; // current category
			var RowNr = -1;
			// Row maps permission index to grid row.
			var Row = new int[AppCfg.PermAnz + 1];

			// A header row is added whenever a permission's Rubrik differs from PermCats[CurCat],
			// and it shows the next category. Because CurCat only advances by one, this needs
			// PermList grouped by Rubrik in PermCats order. Example: if permissions 1 and 2 belong
			// to PermCats[1] and permission 3 to PermCats[2], rows are header, 1, 2, header, 3.
			for (int i = 1; i <= AppCfg.PermAnz; i++)
			{
				RowNr++;
				if (AppCfg.PermCats[CurCat] != AppCfg.PermList[i].Rubrik)
				{
					dataGridView1.Rows.Add(1);
					dataGridView1.Rows[RowNr].Tag = "R" + ++CurCat;
					dataGridView1.Rows[RowNr].Cells[0].Value = AppCfg.PermCats[CurCat];
					dataGridView1.Rows[RowNr].DefaultCellStyle = kvSubTitle;

					for (int j = 1; j <= AppCfg.AppRoleAnz; j++)
					{
						// Replaces the header row's checkboxes with empty text cells, so
						// categories show no checkbox. CellValueChanged relies on this to ignore
						// clicks there.
						dataGridView1.Rows[RowNr].Cells["ROLE" + j] = new DataGridViewTextBoxCell();
					}

					RowNr++;
				}

				dataGridView1.Rows.Add(1);

				dataGridView1.Rows[RowNr].Tag = i;
				dataGridView1.Rows[RowNr].Cells[0].Value = AppCfg.PermList[i].DisplayName;

				for (int j = 1; j <= AppCfg.AppRoleAnz; j++)
					dataGridView1.Rows[RowNr].Cells[j].Value = AppCfg.AppRoleList[j].Perm[i];

				Row[i] = RowNr;
			}

			// Turns 0 into the first role column when any role exists. The bound check keeps an
			// out-of-range column number from being selected.
			if (CurrentCol == 0 && dataGridView1.Columns.Count > 1)
				CurrentCol = 1;
			if (CurrentCol < dataGridView1.Columns.Count)
				dataGridView1.Columns[CurrentCol].Selected = true;
		}

		/// <summary>
		/// Builds all three grids once, so later panel switches only toggle visibility, apart from
		/// the effective-rights grid, which is rebuilt when it is reopened.
		/// </summary>
		private void KompetenzVerwaltung_Shown(object sender, EventArgs e)
		{
			MDIData.SetWinSize(this, 875, 650);

			Display_kvPanel();
			DisplayER();
			DisplayUsers(0);
			DisplayRoles(1);

			AppCfg.ShowTutorial("UPM", "Kompetenzverwaltung", true);
		}

		/// <summary>
		/// Writes every permission checkbox of the role grid back into AppRoleList[j].Perm[n],
		/// using each row's Tag to find n. Each changed permission logs its own line, such as "+X"
		/// when role j gains the permission whose Token is X.
		/// </summary>
		public void GetPerms()
		{
			var dataGridView1 = dataGridViewR;
			for (int j = 1; j <= AppCfg.AppRoleAnz; j++)
			{
				// for editable columns
				for (int i = 0; i < dataGridView1.Rows.Count; i++)
				{
					var n = Context.RunContext.String2Int(dataGridView1.Rows[i].Tag.ToString());
					if (n > 0) // category entries will fail to convert
					{
						var s = "";
						// Perm still holds the old value here, so the comparison decides between
						// "-" (revoked) and "+" (granted) before the assignment overwrites it.
						if (AppCfg.AppRoleList[j].Perm[n] != (bool)dataGridView1.Rows[i].Cells[j].Value)
						{
							if (AppCfg.AppRoleList[j].Perm[n])
								s = s + "-" + AppCfg.PermList[n].Token;
							else
								s = s + "+" + AppCfg.PermList[n].Token;
						}

						AppCfg.AppRoleList[j].Perm[n] = (bool)dataGridView1.Rows[i].Cells[j].Value;

						if (s != "")
							PendingLogOp.AppendLine("Berechtigungen geändert für Rolle " + AppCfg.AppRoleList[j].Name + ": " + s);
					}
				}
			}
		}

		private void dataGridViewR_SelectionChanged(object sender, EventArgs e) // to decide if row can be deleted, does not matter if left or right rows
		{
			tsbDELRole.Enabled = false;
			if (dataGridViewR.SelectedColumns.Count > 0)
				if (dataGridViewR.SelectedColumns[0].Index > 0)
					tsbDELRole.Enabled = !AppCfg.AppRoleList[dataGridViewR.SelectedColumns[0].Index].AutoAssigned;
		}

		/// <summary>
		/// Leaving the role or effective-rights panel flushes the role grid. The user grid is not
		/// rebuilt, so it keeps any edits made there.
		/// </summary>
		private void tsbUSER_Click(object sender, EventArgs e)
		{
			dataGridViewU.CurrentCell = null; // otherwise columns of next panel might be disabled
			dataGridViewR.CurrentCell = null; // otherwise columns of next panel might be disabled

			if (kvPanel != 1)
			{
				GetPerms();
				kvPanel = 1;
				Display_kvPanel();
			}

		}

		/// <summary>
		/// Flushes the user grid's role assignments into Members before the role panel is shown, so
		/// role tooltips and later rebuilds see them.
		/// </summary>
		private void tsbROLE_Click(object sender, EventArgs e)
		{
			dataGridViewU.CurrentCell = null; // otherwise columns of next panel might be disabled
			dataGridViewR.CurrentCell = null; // otherwise columns of next panel might be disabled

			if (kvPanel != 2)
			{
				GetAssign();
				kvPanel = 2;
				Display_kvPanel();
			}

		}

		/// <summary>
		/// Flushes whichever editable grid is being left, then rebuilds the effective-rights grid,
		/// because it depends on both Members and Perm.
		/// </summary>
		private void tsbER_Click(object sender, EventArgs e)
		{
			dataGridViewU.CurrentCell = null; // otherwise columns of next panel might be disabled
			dataGridViewR.CurrentCell = null; // otherwise columns of next panel might be disabled

			if (kvPanel == 1)
				GetAssign();

			if (kvPanel == 2)
				GetPerms();

			if (kvPanel != 0)
			{
				kvPanel = 0;
				DisplayER();
				Display_kvPanel();
			}
		}

		/// <summary>
		/// The user grid has six fixed columns (sync marker, active, auditor, domain, login name,
		/// display name) and then one checkbox column per non-auto-assigned role. Column index
		/// therefore differs from role number, and cells are addressed by name. Row i-1 shows user
		/// i, and its Tag holds i.
		/// </summary>
		public void DisplayUsers(int CurrentCol)
		{
			var dataGridView1 = dataGridViewU;
			dataGridView1.Columns.Clear();

			if (PRead)
				tslAccessU.Text = "Sie dürfen alle Benutzer sehen, aber nicht ändern.";
			if (PEdit)
				tslAccessU.Text = "Sie dürfen alle Benutzer sehen und ändern.";

			var cUSync = new DataGridViewTextBoxColumn();
			cUSync.Name = "USYNC";
			cUSync.HeaderText = "R";
			cUSync.ToolTipText = "*=Repliziert aus Redis";
			cUSync.Width = 20;
			cUSync.SortMode = DataGridViewColumnSortMode.NotSortable;
			cUSync.ReadOnly = true;
			dataGridView1.Columns.Add(cUSync);

			var cUACTIVE = new DataGridViewCheckBoxColumn();
			cUACTIVE.Name = "UACTIVE";
			cUACTIVE.HeaderText = "Aktiv";
			cUACTIVE.ToolTipText = "zeigt an, ob ein Benutzer aktiviert oder deaktiviert ist";
			cUACTIVE.Width = 40;
			cUACTIVE.ReadOnly = true;
			dataGridView1.Columns.Add(cUACTIVE);

			var cUAUDITOR = new DataGridViewCheckBoxColumn();
			cUAUDITOR.Name = "UAUDITOR";
			cUAUDITOR.HeaderText = "Prüfer";
			cUAUDITOR.ToolTipText = "zeigt an, ob ein Benutzer Prüfer ist und somit Prüfungen zugeordnet werden kann oder nur Verwalter.\r\nVerwalter können keine Prüfungen öffnen, zählen dafür aber auch nicht beim Lizenzlimit.";
			cUAUDITOR.Width = 40;
			cUAUDITOR.ReadOnly = true;
			dataGridView1.Columns.Add(cUAUDITOR);

			var cDOM = new DataGridViewTextBoxColumn();
			cDOM.Name = "UDOM";
			cDOM.HeaderText = "Domäne";
			cDOM.ToolTipText = "Windows Anmeldedomäne";
			cDOM.Width = 50;
			cDOM.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView1.Columns.Add(cDOM);
			cDOM.ReadOnly = true;

			cDOM = new DataGridViewTextBoxColumn();
			cDOM.Name = "UID";
			cDOM.HeaderText = "Anmeldename";
			cDOM.ToolTipText = "Windows Anmeldename (Benutzer-ID)";
			cDOM.Width = 100;
			cDOM.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView1.Columns.Add(cDOM);
			cDOM.ReadOnly = true;

			cDOM = new DataGridViewTextBoxColumn();
			cDOM.Name = "UNAME";
			cDOM.HeaderText = "Anzeigename";
			cDOM.ToolTipText = "Anzeigename in " + Context.RunContext.ProgName;
			cDOM.Width = 200;
			cDOM.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView1.Columns.Add(cDOM);
			cDOM.ReadOnly = true;

			for (int i = 1; i <= AppCfg.AppRoleAnz; i++)
				if (!AppCfg.AppRoleList[i].AutoAssigned) // do not show "ALL" and "Prüfer" user role in column headers, but Members of the Other roles should be 'effectively' Prüfer
				{
					var cROLE = new DataGridViewCheckBoxColumn();
					cROLE.Name = "ROLE" + i;
					cROLE.HeaderText = AppCfg.AppRoleList[i].Name;
					cROLE.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
					cROLE.Width = 100;
					cROLE.ReadOnly = !PEdit;
					dataGridView1.Columns.Add(cROLE);
				}

			dataGridView1.Rows.Clear();

			for (int i = 1; i <= AppCfg.AppUserAnz; i++)
			{
				dataGridView1.Rows.Add(1);

				dataGridView1.Rows[i - 1].Tag = i;
				dataGridView1.Rows[i - 1].Cells["USYNC"].Value = AppCfg.AppUserList[i].RSync ? "*" : "";
				dataGridView1.Rows[i - 1].Cells["UACTIVE"].Value = AppCfg.AppUserList[i].Active;
				dataGridView1.Rows[i - 1].Cells["UAUDITOR"].Value = AppCfg.AppUserList[i].Auditor;
				dataGridView1.Rows[i - 1].Cells["UDOM"].Value = AppCfg.AppUserList[i].UserDomain;
				dataGridView1.Rows[i - 1].Cells["UID"].Value = AppCfg.AppUserList[i].UserID;
				dataGridView1.Rows[i - 1].Cells["UNAME"].Value = AppCfg.AppUserList[i].Name;

				// Users without a login name get read-only role cells, because membership is
				// stored by UserID.
				if (String.IsNullOrEmpty(AppCfg.AppUserList[i].UserID)) // new user
				{
					for (int j = 1; j <= AppCfg.AppRoleAnz; j++)
						if (!AppCfg.AppRoleList[j].AutoAssigned)
							dataGridView1.Rows[i - 1].Cells["ROLE" + j].ReadOnly = true;
				}
			}

			// Membership is a case-sensitive search for "|id|" in "|Members|". The explicit
			// empty-ID check matters because an empty role gives "||", which would otherwise match
			// every user whose ID is empty.
			for (int j = 1; j <= AppCfg.AppRoleAnz; j++)
				if (!AppCfg.AppRoleList[j].AutoAssigned)
				{
					var s = "|" + AppCfg.AppRoleList[j].Members + "|";
					for (int i = 1; i <= AppCfg.AppUserAnz; i++)
						dataGridView1.Rows[i - 1].Cells["ROLE" + j].Value = (s.IndexOf("|" + AppCfg.AppUserList[i].UserID + "|") != -1 && AppCfg.AppUserList[i].UserID != "");
				}
		}

		/// <summary>
		/// Rebuilds Members of every non-auto-assigned role from the user grid's checkboxes, in
		/// grid row order, and logs "+id" or "-id" per changed user. IDs in Members that match no
		/// user row are dropped by this rebuild.
		/// </summary>
		public void GetAssign()
		{
			var dataGridView1 = dataGridViewU;

			for (int j = 1; j <= AppCfg.AppRoleAnz; j++)
				if (!AppCfg.AppRoleList[j].AutoAssigned)
				{
					var AsChg = "";
					var s = "|" + AppCfg.AppRoleList[j].Members + "|";
					var NewEntry = "";

					for (int i = 0; i < dataGridView1.Rows.Count; i++)
					{
						var n = Context.RunContext.String2Int(dataGridView1.Rows[i].Tag.ToString());

						// Users with an empty UserID are skipped entirely, so they never become
						// members.
						if (AppCfg.AppUserList[n].UserID != "") // ignore new user
						{
							var AsOld = (s.IndexOf("|" + AppCfg.AppUserList[n].UserID + "|") != -1);
							var AsNew = (bool)dataGridView1.Rows[i].Cells["ROLE" + j].Value;
							if (!AsOld && AsNew)
								AsChg = AsChg + "+" + AppCfg.AppUserList[n].UserID;
							if (AsOld && !AsNew)
								AsChg = AsChg + "-" + AppCfg.AppUserList[n].UserID;

							if (AsNew)
								NewEntry = NewEntry + "|" + AppCfg.AppUserList[n].UserID;
						}
					}

					// Strips the leading separator. Example: users u1 and u3 checked gives
					// "|u1|u3", stored as "u1|u3".
					if (NewEntry != "")
						NewEntry = NewEntry.Substring(1);
					AppCfg.AppRoleList[j].Members = NewEntry;

					if (AsChg != "")
						PendingLogOp.AppendLine("Benutzerzuweisungen geändert für Rolle " + AppCfg.AppRoleList[j].Name + ": " + AsChg);
				}
		}

		/// <summary>
		/// Rebuilds the read-only effective-rights grid with a permission column followed by column
		/// j for user j. A permission is checked when at least one role assigned to that user
		/// grants it. Without read or edit permission, only the current user's column is visible.
		/// </summary>
		public void DisplayER()
		{
			var dataGridView1 = dataGridViewER;
			dataGridView1.ReadOnly = true;
			// The grid is read-only but stays enabled, so other columns can still be selected.
			dataGridView1.Enabled = true; // so users can click on other entries

			dataGridView1.ClearSelection(); // Mono: clearing columns with a selected column fails
			dataGridView1.Columns.Clear();

			var cPERM = new DataGridViewTextBoxColumn();
			cPERM.Name = "PERM";
			cPERM.HeaderText = "Berechtigung";
			cPERM.Width = 200;
			cPERM.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView1.Columns.Add(cPERM);
			cPERM.ReadOnly = true;
			cPERM.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

			for (int i = 1; i <= AppCfg.AppUserAnz; i++)
			{
				var cUSER = new DataGridViewCheckBoxColumn();
				cUSER.Name = "USER" + i;
				cUSER.HeaderText = AppCfg.AppUserList[i].Name + "\r\n(" + AppCfg.AppUserList[i].UserID + ")";
				cUSER.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				cUSER.ToolTipText = AppCfg.AppUserList[i].Name;
				cUSER.Width = 100;
				cUSER.ReadOnly = true;
				cUSER.Visible = (PRead || PEdit || i == AppCfg.CurrentUserNr);
				dataGridView1.Columns.Add(cUSER);
			}

			dataGridView1.Rows.Clear();

			var CurCat = 0; // current category
			var RowNr = -1;
			var Row = new int[AppCfg.PermAnz + 1];

			for (int i = 1; i <= AppCfg.PermAnz; i++)
			{
				RowNr++;
				if (AppCfg.PermCats[CurCat] != AppCfg.PermList[i].Rubrik)
				{
					dataGridView1.Rows.Add(1);

					// Header rows get Tag 0 here, unlike the "R" tags in the role grid.
					dataGridView1.Rows[RowNr].Tag = 0;
					dataGridView1.Rows[RowNr].Cells[0].Value = AppCfg.PermCats[++CurCat];
					dataGridView1.Rows[RowNr].DefaultCellStyle = kvSubTitle;

					for (int j = 1; j <= AppCfg.AppUserAnz; j++)
					{
						dataGridView1.Rows[RowNr].Cells["USER" + j] = new DataGridViewTextBoxCell();
					}

					RowNr++;
				}

				dataGridView1.Rows.Add(1);

				dataGridView1.Rows[RowNr].Tag = i;
				dataGridView1.Rows[RowNr].Cells[0].Value = AppCfg.PermList[i].DisplayName;

				Row[i] = RowNr;
			}

			// Selects the current user's column. With CurrentUserNr 0 this selects the permission
			// column instead.
			dataGridView1.Columns[AppCfg.CurrentUserNr].Selected = true;

			for (int j = 1; j <= AppCfg.AppUserAnz; j++) // every user column
			{
				if (PRead || PEdit || j == AppCfg.CurrentUserNr)
				{
					// True when a ppList entry is current (CurrentPP not 0) and its ';'-separated
					// Users list contains this UserID, ignoring case. This value decides
					// membership in the APP_ROLE_PRÜFER role.
					var IsAplUser = (rkData.rkDaten.CurrentPP != 0 && ((";" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Users + ";").IndexOf(";" + AppCfg.AppUserList[j].UserID + ";", StringComparison.OrdinalIgnoreCase) != -1));

					if (AppCfg.AppUserList[j].UserID != "") // skip new user
					{
						var s = "|" + AppCfg.AppUserList[j].UserID + "|";
						for (int i = 1; i <= AppCfg.PermAnz; i++)
						{
							var s2 = "";
							for (int k = 1; k <= AppCfg.AppRoleAnz; k++)
							{
								// Unlike DisplayUsers, membership here ignores case. The two
								// special roles then override the Members test: APP_ROLE_ALL
								// always applies, and APP_ROLE_PRÜFER follows IsAplUser.
								var AsRole = (("|" + AppCfg.AppRoleList[k].Members + "|").IndexOf(s, StringComparison.OrdinalIgnoreCase) != -1);

								if (k == AppCfg.APP_ROLE_ALL)
									AsRole = true;
								if (k == AppCfg.APP_ROLE_PRÜFER)
									AsRole = IsAplUser;

								if (AsRole)
									if (AppCfg.AppRoleList[k].Perm[i])
										s2 = s2 + AppCfg.AppRoleList[k].Name + ";";
							}

							// Example: role A grants permission i and includes the user, and role
							// B does not grant it, so s2 is "A;". The cell is checked and its
							// tooltip reads "durch Rolle(n): A".
							dataGridView1.Rows[Row[i]].Cells[j].Value = s2 != "";
							if (s2 != "")
								dataGridView1.Rows[Row[i]].Cells[j].ToolTipText = "durch Rolle(n): " + s2.Trim(';');
						}
					}
				}
			}
		}

		/// <summary>
		/// Adding a user is checked against two limits, both only when LizUsersLizLimit is
		/// non-zero. Reaching the technical limit refuses the add, and reaching the license limit
		/// asks for confirmation. Example with limits 5 and 6: five active users prompt the
		/// question, and six are refused.
		/// </summary>
		private void tsbAddUser_Click(object sender, EventArgs e)
		{
			Context.RunContext.CheckLizInfo();

			if (Context.RunContext.LizUsersLizLimit != 0 && Context.RunContext.LizActiveUsers >= Context.RunContext.LizUsersTechLimit)
			{
				DialogResult dr = MessageBox.Show("Das Lizenzlimit aktiver Prüfer ist bereits erreicht. Erwerben Sie zusätzliche Lizenzen oder deaktivieren Sie nicht mehr benötigte Prüfer.", "Lizenzlimit erreicht", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (Context.RunContext.LizUsersLizLimit != 0 && Context.RunContext.LizActiveUsers >= Context.RunContext.LizUsersLizLimit)
			{
				DialogResult dr = MessageBox.Show("Das Lizenzlimit aktiver Prüfer ist bereits erreicht. Neuen Benutzer trotzdem anlegen?", "Lizenzlimit erreicht", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
				if (dr != DialogResult.Yes)
					return;
			}

			var f = new UserEdit();
			f.UsrNr = 0; // new user
			// Only the very first user is prefilled with the current Windows login name.
			f.UserID = AppCfg.AppUserAnz == 0 ? Context.RunContext.UserName : ""; // first user becomes current user
			f.UserDom = "";
			f.UserDName = "";
			f.RSync = false;
			f.UserActive = true;
			f.UserAuditor = true;
			f.ShowDialog();

			if (f.UserCommit)
			{
				// GetUserByID returns 0 when no user has that ID, which is the only case where the
				// user is added.
				var UsrNr = AppCfg.GetUserByID(f.UserID);

				if (UsrNr == 0)
				{
					// Flushes role assignments before DisplayUsers rebuilds the grid with the new
					// row. The new user starts with no role memberships.
					GetAssign();
					AppCfg.AppUserAnz++;
					AppCfg.AppUserList[AppCfg.AppUserAnz] = new AppUser(f.UserID, f.UserDName);
					AppCfg.AppUserList[AppCfg.AppUserAnz].UserDomain = f.UserDom;
					AppCfg.AppUserList[AppCfg.AppUserAnz].Active = f.UserActive;
					AppCfg.AppUserList[AppCfg.AppUserAnz].Auditor = f.UserAuditor;
					PendingLogOp.AppendLine("Benutzer hinzugefügt: " + AppCfg.AppUserList[AppCfg.AppUserAnz].Name);

					DisplayUsers(AppCfg.AppUserAnz);
					DisplayRoles(dataGridViewR.CurrentCell != null ? dataGridViewR.CurrentCell.ColumnIndex : 0);
				}
				else
				{
					MessageBox.Show("Der Benutzer '" + f.UserID + "' existiert bereits.", "Benutzer hinzufügen", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// The selected cell's row Tag gives the user number, which stays valid because rows are
		/// rebuilt in list order.
		/// </summary>
		private void tsbDELUser_Click(object sender, EventArgs e)
		{
			var dgv = dataGridViewU;
			if (dgv.SelectedCells.Count > 0)
			{
				int RowNr = dgv.SelectedCells[0].RowIndex;
				if (RowNr >= 0)
				{
					int UsrNr = Context.RunContext.String2Int(dgv.Rows[RowNr].Tag.ToString());
					if (UsrNr == AppCfg.CurrentUserNr)
					{
						MessageBox.Show("Die können nicht die Benutzer-ID löschen, mit der Sie angemeldet sind.", "Benutzer löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					DialogResult dr = MessageBox.Show("Benutzer '" + AppCfg.AppUserList[UsrNr].UserID + " (" + AppCfg.AppUserList[UsrNr].Name + ")' löschen?", "Benutzer löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.Yes)
					{
						// Flushes assignments while the rows still match the old user indices. The
						// deleted user's ID stays in Members until the next GetAssign, which drops
						// it because no row holds it.
						GetAssign();

						PendingLogOp.AppendLine("Benutzer gelöscht: " + AppCfg.AppUserList[UsrNr].UserID + " (" + AppCfg.AppUserList[UsrNr].Name + ")");

						for (int i = UsrNr; i < AppCfg.AppUserAnz; i++) // delete entry from array & shift
							AppCfg.AppUserList[i] = AppCfg.AppUserList[i + 1];
						AppCfg.AppUserList[AppCfg.AppUserAnz--] = null;
						// Keeps CurrentUserNr pointing at the same person after the shift.
						// Example: if the current user is 4 and user 2 is deleted, the current
						// user becomes 3.
						if (AppCfg.CurrentUserNr > UsrNr)
							AppCfg.CurrentUserNr--;

						DisplayUsers(UsrNr - 1);
						DisplayRoles(dataGridViewR.CurrentCell != null ? dataGridViewR.CurrentCell.ColumnIndex : 0);
					}
				}
			}
		}

		/// <summary>
		/// Deletion is offered only with edit permission and never for the row of the logged-in
		/// user.
		/// </summary>
		private void dataGridViewU_SelectionChanged(object sender, EventArgs e)
		{
			var dgv = dataGridViewU;
			tsbDELUser.Enabled = false;

			if (!PEdit)
				return;

			if (dgv.SelectedCells.Count > 0)
			{
				int RowNr = dgv.SelectedCells[0].RowIndex;
				if (RowNr >= 0 && dgv.Rows[RowNr].Tag != null)
				{
					int UsrNr = Context.RunContext.String2Int(dgv.Rows[RowNr].Tag.ToString());
					tsbDELUser.Enabled = (UsrNr != AppCfg.CurrentUserNr);
				}
			}
		}

		private void tsbChgUser_Click(object sender, EventArgs e)
		{
			ChgUser();
		}

		/// <summary>
		/// Opens UserEdit prefilled from the selected row's user. On commit, the new ID is accepted
		/// if it is unused or still belongs to this user.
		/// </summary>
		public void ChgUser()
		{
			var dgv = dataGridViewU;
			if (dgv.SelectedCells.Count > 0)
			{
				int RowNr = dgv.SelectedCells[0].RowIndex;
				if (RowNr >= 0)
				{
					int UsrNr = Context.RunContext.String2Int(dgv.Rows[RowNr].Tag.ToString());
					var f = new UserEdit();
					f.UsrNr = UsrNr;
					f.UserID = AppCfg.AppUserList[UsrNr].UserID;
					f.UserDom = AppCfg.AppUserList[UsrNr].UserDomain;
					f.UserDName = AppCfg.AppUserList[UsrNr].Name;
					f.RSync = AppCfg.AppUserList[UsrNr].RSync;
					f.UserActive = AppCfg.AppUserList[UsrNr].Active; // must be before ShowDialog
					f.UserAuditor = AppCfg.AppUserList[UsrNr].Auditor; // must be before ShowDialog
					f.ShowDialog();

					if (f.UserCommit)
					{
						int UsrChk = AppCfg.GetUserByID(f.UserID);
						if (UsrChk == 0 || UsrChk == UsrNr)
						{
							String s = "";
							// The license check runs only when a user becomes both active and
							// auditor. If that is refused, only the two flags revert, and other
							// edits such as name or domain are still applied below.
							if ((!AppCfg.AppUserList[UsrNr].Active || !AppCfg.AppUserList[UsrNr].Auditor) && (f.UserActive && f.UserAuditor)) // change from INACTIVE or NOAUDITOR to ACTIVE and AUDITOR => Check license limit
							{
								Context.RunContext.CheckLizInfo();

								if (Context.RunContext.LizUsersLizLimit != 0 && Context.RunContext.LizActiveUsers >= Context.RunContext.LizUsersTechLimit)
								{
									DialogResult dr = MessageBox.Show("Das Lizenzlimit aktiver Prüfer ist bereits erreicht. Erwerben Sie zusätzliche Lizenzen oder deaktivieren Sie nicht mehr benötigte Prüfer.", "Lizenzlimit erreicht", MessageBoxButtons.OK, MessageBoxIcon.Warning);
									f.UserActive = AppCfg.AppUserList[UsrNr].Active; // restore old flags
									f.UserAuditor = AppCfg.AppUserList[UsrNr].Auditor;
								}
								else
								{
									if (Context.RunContext.LizUsersLizLimit != 0 && Context.RunContext.LizActiveUsers >= Context.RunContext.LizUsersLizLimit)
									{
										DialogResult dr = MessageBox.Show("Das Lizenzlimit aktiver Prüfer ist bereits erreicht. Änderung trotzdem durchführen?", "Lizenzlimit erreicht", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
										if (dr != DialogResult.Yes)
										{
											f.UserActive = AppCfg.AppUserList[UsrNr].Active; // restore old flags
											f.UserAuditor = AppCfg.AppUserList[UsrNr].Auditor;
										}
									}
								}
							}

							// Flushes the grid while Members still use the old ID, then renames
							// the ID in every role. Example: "u1|u2" becomes "|u1|u2|", then
							// "|u1|u9|", then is trimmed to "u1|u9".
							GetAssign();
							if (AppCfg.AppUserList[UsrNr].UserID != f.UserID)
							{
								s = s + "Anmeldename:" + AppCfg.AppUserList[UsrNr].UserID + "->" + f.UserID + ";";
								if (AppCfg.AppUserList[UsrNr].UserID != "")
									for (int j = 1; j <= AppCfg.AppRoleAnz; j++)
										AppCfg.AppRoleList[j].Members = ("|" + AppCfg.AppRoleList[j].Members + "|").Replace("|" + AppCfg.AppUserList[UsrNr].UserID + "|", "|" + f.UserID + "|").Trim('|');
								AppCfg.AppUserList[UsrNr].UserID = f.UserID;
							}
							if (AppCfg.AppUserList[UsrNr].UserDomain != f.UserDom)
							{
								s = s + "Domäne:" + AppCfg.AppUserList[UsrNr].UserDomain + "->" + f.UserDom + ";";
								AppCfg.AppUserList[UsrNr].UserDomain = f.UserDom;
							}
							if (AppCfg.AppUserList[UsrNr].Name != f.UserDName)
							{
								s = s + "Anzeigename:" + AppCfg.AppUserList[UsrNr].Name + "->" + f.UserDName + ";";
								AppCfg.AppUserList[UsrNr].Name = f.UserDName;
							}
							if (AppCfg.AppUserList[UsrNr].Active != f.UserActive)
							{
								AppCfg.AppUserList[UsrNr].Active = f.UserActive;
								s = s + (f.UserActive ? "aktiviert;" : "deaktiviert;");
							}
							if (AppCfg.AppUserList[UsrNr].Auditor != f.UserAuditor)
							{
								AppCfg.AppUserList[UsrNr].Auditor = f.UserAuditor;
								s = s + (f.UserAuditor ? "ist Prüfer;" : "ist kein Prüfer;");
							}

							// Each changed field adds "Feld:alt->neu;" or a status word to s. The
							// grids are rebuilt only when something changed.
							if (s != "")
							{
								PendingLogOp.AppendLine("Benutzer geändert: " + AppCfg.AppUserList[UsrNr].Name + " - " + s);

								DisplayUsers(AppCfg.AppUserAnz);
								DisplayRoles(dataGridViewR.CurrentCell != null ? dataGridViewR.CurrentCell.ColumnIndex : 0);
							}
						}
						else
						{
							MessageBox.Show("Der Benutzer '" + f.UserID + "' existiert bereits.", "Benutzer ändern", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same condition as PEdit, but evaluated again at the time of the click.
		/// </summary>
		private void dataGridViewU_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (AppCfg.CheckPerm("PERMEDIT") || AppCfg.AppUserIplAuth)
				ChgUser();
		}

		/// <summary>
		/// Clicking a role checkbox for a user without a login name shows a message and unchecks
		/// it, so no membership is recorded. Clicking other cell content opens the edit dialog when
		/// editing is allowed.
		/// </summary>
		private void dataGridViewU_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			var dgv = dataGridViewU;
			if (e.RowIndex == -1 || e.ColumnIndex == -1)
				return;

			string s = dgv.Columns[e.ColumnIndex].Name;
			var RoleNr = s.StartsWith("ROLE") ? Context.RunContext.String2Int(s.Substring(4)) : 0;
			var UsrNr = Context.RunContext.String2Int(dgv.Rows[e.RowIndex].Tag.ToString());

			if (dgv.Columns[e.ColumnIndex].Name.StartsWith("ROLE", StringComparison.OrdinalIgnoreCase))
			{
				if (AppCfg.AppUserList[UsrNr].UserID == "") // new user
				{
					MessageBox.Show("Benutzern kann erst eine Rolle zugewiesen werden, wenn ein Anmeldename für sie eingetragen ist.", "Rollenzuweisung", MessageBoxButtons.OK, MessageBoxIcon.Error);
					dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;
				}
			}
			else if (PEdit)
				ChgUser();
		}

		/// <summary>
		/// Opens the first-authentication dialog. Nothing is read back from it here.
		/// </summary>
		private void tsbIPL_Click(object sender, EventArgs e)
		{
			var f = new iplAuth();
			f.ShowDialog();
		}

		/// <summary>
		/// Handling DataError keeps the grid from showing its default data-error dialog.
		/// </summary>
		private void dataGridViewER_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.Cancel = true;
		}

		private void dataGridViewR_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.Cancel = true;
		}

		private void tsbHelp_Click(object sender, EventArgs e)
		{
			AppCfg.ShowTutorial("UPM", "Kompetenzverwaltung", false);
		}

		/// <summary>
		/// KeyPreview is set on the form, so F1 reaches this handler even while a grid has focus.
		/// </summary>
		private void KompetenzVerwaltung_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				AppCfg.ShowTutorial("UPM", "Kompetenzverwaltung", false);
				e.SuppressKeyPress = true; // avoid ding
			}
		}

		private void dataGridViewR_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void dataGridViewR_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Committing at once makes CellValueChanged fire on each checkbox click, which the
			// Ctrl and Ctrl+Shift bulk toggling depends on.
			dataGridViewR.CommitEdit(DataGridViewDataErrorContexts.Commit);  // flip value when user just clicks without entering cell
		}

		/// <summary>
		/// A role checkbox changed with Ctrl copies its new value to every permission of the same
		/// category in that role's column. With Ctrl+Shift it copies the value to every permission
		/// row in the column. Without modifiers it does nothing, and GetPerms later reads the
		/// values.
		/// </summary>
		private void dataGridViewR_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			var dgv = dataGridViewR;

			if (e.ColumnIndex > 0)
			{
				var Tag = dgv.Rows[e.RowIndex].Tag == null ? "" : dgv.Rows[e.RowIndex].Tag.ToString();
				// Header rows carry "R" plus the category index and permission rows carry the
				// permission index. Either way, c is the category that row belongs to.
				var c = Tag.StartsWith("R") ? AppCfg.PermCats[Context.RunContext.String2Int(Tag.Substring(1))] : AppCfg.PermList[Context.RunContext.String2Int(Tag)].Rubrik;

				var cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
				// Header rows hold text cells in role columns, so the cast fails and changes there
				// are ignored.
				if (cell == null)
					return;
				bool v = (bool)cell.Value;

				if (ModifierKeys == Keys.Control)
				{
					for (int i = 0; i < dgv.Rows.Count; i++)
					{
						if (dgv.Rows[i].Tag != null)
						{
							var n = Context.RunContext.String2Int(dgv.Rows[i].Tag.ToString());
							// n is positive only for permission rows, because header tags do not
							// convert.
							if (n > 0 && AppCfg.PermList[n].Rubrik == c)
								dgv.Rows[i].Cells[e.ColumnIndex].Value = v;
						}
					}
				}
				if (ModifierKeys == (Keys.Control | Keys.Shift))
				{
					for (int i = 0; i < dgv.Rows.Count; i++)
					{
						if (dgv.Rows[i].Tag != null)
						{
							var n = Context.RunContext.String2Int(dgv.Rows[i].Tag.ToString());
							if (n > 0)
								dgv.Rows[i].Cells[e.ColumnIndex].Value = v;
						}
					}
				}
			}
		}

		/// <summary>
		/// Releases designer components before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and wires their events. The positions and widths given here for
		/// panelU and panelER are replaced in Load by those of panelR.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(KompetenzVerwaltung));
			buttonAbbruch = new Button();
			buttonOK = new Button();
			labelE = new Label();
			dataGridViewR = new DataGridView();
			panelR = new Panel();
			toolStripR = new ToolStrip();
			tsbADDRole = new ToolStripButton();
			tsbDELRole = new ToolStripButton();
			toolStripSeparator1 = new ToolStripSeparator();
			tslAccess = new ToolStripLabel();
			panelKV = new Panel();
			panelER = new Panel();
			dataGridViewER = new DataGridView();
			panelU = new Panel();
			dataGridViewU = new DataGridView();
			toolStripU = new ToolStrip();
			tsbAddUser = new ToolStripButton();
			tsbChgUser = new ToolStripButton();
			tsbDELUser = new ToolStripButton();
			toolStripSeparator2 = new ToolStripSeparator();
			tslAccessU = new ToolStripLabel();
			toolStripKV = new ToolStrip();
			tsbUSER = new ToolStripButton();
			tsbROLE = new ToolStripButton();
			tsbER = new ToolStripButton();
			tsbHelp = new ToolStripButton();
			tsbIPL = new ToolStripButton();
			labelPermSelect = new Label();
			((ISupportInitialize)dataGridViewR).BeginInit();
			panelR.SuspendLayout();
			toolStripR.SuspendLayout();
			panelKV.SuspendLayout();
			panelER.SuspendLayout();
			((ISupportInitialize)dataGridViewER).BeginInit();
			panelU.SuspendLayout();
			((ISupportInitialize)dataGridViewU).BeginInit();
			toolStripU.SuspendLayout();
			toolStripKV.SuspendLayout();
			SuspendLayout();
			// 
			// buttonAbbruch
			// 
			buttonAbbruch.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonAbbruch.DialogResult = DialogResult.Cancel;
			buttonAbbruch.Image = Properties.Resources.cancel2;
			buttonAbbruch.Location = new Point(405, 286);
			buttonAbbruch.Name = "buttonAbbruch";
			buttonAbbruch.Size = new Size(75, 25);
			buttonAbbruch.TabIndex = 5;
			buttonAbbruch.Text = "Abbru&ch";
			buttonAbbruch.TextAlign = ContentAlignment.MiddleRight;
			buttonAbbruch.TextImageRelation = TextImageRelation.ImageBeforeText;
			buttonAbbruch.UseVisualStyleBackColor = true;
			buttonAbbruch.Click += new EventHandler(buttonAbbruch_Click);
			// 
			// buttonOK
			// 
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Image = Properties.Resources.ok2;
			buttonOK.Location = new Point(302, 286);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(75, 25);
			buttonOK.TabIndex = 4;
			buttonOK.Text = "&OK";
			buttonOK.TextAlign = ContentAlignment.MiddleRight;
			buttonOK.TextImageRelation = TextImageRelation.ImageBeforeText;
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			// 
			// labelE
			// 
			labelE.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			labelE.Location = new Point(0, 0);
			labelE.Name = "labelE";
			labelE.Size = new Size(462, 91);
			labelE.TabIndex = 6;
			labelE.Text = "label1";
			// 
			// dataGridViewR
			// 
			dataGridViewR.AllowUserToAddRows = false;
			dataGridViewR.AllowUserToDeleteRows = false;
			dataGridViewR.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataGridViewR.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewR.Location = new Point(0, 27);
			dataGridViewR.MultiSelect = false;
			dataGridViewR.Name = "dataGridViewR";
			dataGridViewR.RowHeadersVisible = false;
			dataGridViewR.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
			dataGridViewR.Size = new Size(465, 94);
			dataGridViewR.TabIndex = 7;
			dataGridViewR.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewR_CellValueChanged);
			dataGridViewR.CurrentCellDirtyStateChanged += new EventHandler(dataGridViewR_CurrentCellDirtyStateChanged);
			dataGridViewR.DataError += new DataGridViewDataErrorEventHandler(dataGridViewR_DataError);
			dataGridViewR.SelectionChanged += new EventHandler(dataGridViewR_SelectionChanged);
			dataGridViewR.CellContentClick += new DataGridViewCellEventHandler(dataGridViewR_CellContentClick);
			// 
			// panelR
			// 
			panelR.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelR.Controls.Add(dataGridViewR);
			panelR.Controls.Add(toolStripR);
			panelR.Location = new Point(0, 97);
			panelR.Name = "panelR";
			panelR.Size = new Size(465, 125);
			panelR.TabIndex = 8;
			// 
			// toolStripR
			// 
			toolStripR.Items.AddRange(new ToolStripItem[] { tsbADDRole, tsbDELRole, toolStripSeparator1, tslAccess });
			toolStripR.Location = new Point(0, 0);
			toolStripR.Name = "toolStripR";
			toolStripR.Size = new Size(465, 25);
			toolStripR.TabIndex = 8;
			toolStripR.Text = "toolStrip1";
			// 
			// tsbADDRole
			// 
			tsbADDRole.Image = (Image)resources.GetObject("tsbADDRole.Image");
			tsbADDRole.ImageTransparentColor = Color.Magenta;
			tsbADDRole.Name = "tsbADDRole";
			tsbADDRole.Size = new Size(81, 22);
			tsbADDRole.Text = "Hinzufügen";
			tsbADDRole.ToolTipText = "eine neue Rolle Hinzufügen";
			tsbADDRole.Click += new EventHandler(tsbADDRole_Click);
			// 
			// tsbDELRole
			// 
			tsbDELRole.Image = (Image)resources.GetObject("tsbDELRole.Image");
			tsbDELRole.ImageTransparentColor = Color.Magenta;
			tsbDELRole.Name = "tsbDELRole";
			tsbDELRole.Size = new Size(66, 22);
			tsbDELRole.Text = "Löschen";
			tsbDELRole.ToolTipText = "die ausgewählte Rolle Löschen";
			tsbDELRole.Click += new EventHandler(tsbDELRole_Click);
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(6, 25);
			// 
			// tslAccess
			// 
			tslAccess.Name = "tslAccess";
			tslAccess.Size = new Size(51, 22);
			tslAccess.Text = "tslAccess";
			// 
			// panelKV
			// 
			panelKV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelKV.Controls.Add(panelER);
			panelKV.Controls.Add(panelU);
			panelKV.Controls.Add(labelE);
			panelKV.Controls.Add(panelR);
			panelKV.Location = new Point(15, 48);
			panelKV.Name = "panelKV";
			panelKV.Size = new Size(465, 219);
			panelKV.TabIndex = 10;
			// 
			// panelER
			// 
			panelER.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelER.Controls.Add(dataGridViewER);
			panelER.Location = new Point(27, 73);
			panelER.Name = "panelER";
			panelER.Size = new Size(136, 125);
			panelER.TabIndex = 12;
			// 
			// dataGridViewER
			// 
			dataGridViewER.AllowUserToAddRows = false;
			dataGridViewER.AllowUserToDeleteRows = false;
			dataGridViewER.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewER.Dock = DockStyle.Fill;
			dataGridViewER.Location = new Point(0, 0);
			dataGridViewER.MultiSelect = false;
			dataGridViewER.Name = "dataGridViewER";
			dataGridViewER.RowHeadersVisible = false;
			dataGridViewER.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
			dataGridViewER.Size = new Size(136, 125);
			dataGridViewER.TabIndex = 9;
			dataGridViewER.DataError += new DataGridViewDataErrorEventHandler(dataGridViewER_DataError);
			// 
			// panelU
			// 
			panelU.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelU.Controls.Add(dataGridViewU);
			panelU.Controls.Add(toolStripU);
			panelU.Location = new Point(84, 45);
			panelU.Name = "panelU";
			panelU.Size = new Size(342, 125);
			panelU.TabIndex = 9;
			// 
			// dataGridViewU
			// 
			dataGridViewU.AllowUserToAddRows = false;
			dataGridViewU.AllowUserToDeleteRows = false;
			dataGridViewU.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataGridViewU.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewU.Location = new Point(0, 28);
			dataGridViewU.MultiSelect = false;
			dataGridViewU.Name = "dataGridViewU";
			dataGridViewU.RowHeadersVisible = false;
			dataGridViewU.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dataGridViewU.Size = new Size(342, 97);
			dataGridViewU.TabIndex = 8;
			dataGridViewU.CellDoubleClick += new DataGridViewCellEventHandler(dataGridViewU_CellDoubleClick);
			dataGridViewU.SelectionChanged += new EventHandler(dataGridViewU_SelectionChanged);
			dataGridViewU.CellContentClick += new DataGridViewCellEventHandler(dataGridViewU_CellContentClick);
			// 
			// toolStripU
			// 
			toolStripU.Items.AddRange(new ToolStripItem[] { tsbAddUser, tsbChgUser, tsbDELUser, toolStripSeparator2, tslAccessU });
			toolStripU.Location = new Point(0, 0);
			toolStripU.Name = "toolStripU";
			toolStripU.Size = new Size(342, 25);
			toolStripU.TabIndex = 0;
			toolStripU.Text = "toolStrip1";
			// 
			// tsbAddUser
			// 
			tsbAddUser.Image = (Image)resources.GetObject("tsbAddUser.Image");
			tsbAddUser.ImageTransparentColor = Color.Magenta;
			tsbAddUser.Name = "tsbAddUser";
			tsbAddUser.Size = new Size(81, 22);
			tsbAddUser.Text = "Hinzufügen";
			tsbAddUser.ToolTipText = "Benutzer hinzufügen";
			tsbAddUser.Click += new EventHandler(tsbAddUser_Click);
			// 
			// tsbChgUser
			// 
			tsbChgUser.Image = (Image)resources.GetObject("tsbChgUser.Image");
			tsbChgUser.ImageTransparentColor = Color.Magenta;
			tsbChgUser.Name = "tsbChgUser";
			tsbChgUser.Size = new Size(62, 22);
			tsbChgUser.Text = "Ändern";
			tsbChgUser.ToolTipText = "Benutzer ändern";
			tsbChgUser.Click += new EventHandler(tsbChgUser_Click);
			// 
			// tsbDELUser
			// 
			tsbDELUser.Image = (Image)resources.GetObject("tsbDELUser.Image");
			tsbDELUser.ImageTransparentColor = Color.Magenta;
			tsbDELUser.Name = "tsbDELUser";
			tsbDELUser.Size = new Size(66, 22);
			tsbDELUser.Text = "Löschen";
			tsbDELUser.ToolTipText = "Benutzer löschen";
			tsbDELUser.Click += new EventHandler(tsbDELUser_Click);
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(6, 25);
			// 
			// tslAccessU
			// 
			tslAccessU.Name = "tslAccessU";
			tslAccessU.Size = new Size(78, 22);
			tslAccessU.Text = "toolStripLabel1";
			// 
			// toolStripKV
			// 
			toolStripKV.Items.AddRange(new ToolStripItem[] { tsbUSER, tsbROLE, tsbER, tsbHelp, tsbIPL });
			toolStripKV.Location = new Point(0, 0);
			toolStripKV.Name = "toolStripKV";
			toolStripKV.Size = new Size(502, 25);
			toolStripKV.TabIndex = 11;
			toolStripKV.Text = "toolStrip1";
			// 
			// tsbUSER
			// 
			tsbUSER.Image = (Image)resources.GetObject("tsbUSER.Image");
			tsbUSER.ImageTransparentColor = Color.Magenta;
			tsbUSER.Name = "tsbUSER";
			tsbUSER.Size = new Size(124, 22);
			tsbUSER.Text = "Benutzerverwaltung";
			tsbUSER.ToolTipText = "Anlegen und Verwalten von Benutzern dieser Anwendung";
			tsbUSER.Click += new EventHandler(tsbUSER_Click);
			// 
			// tsbROLE
			// 
			tsbROLE.Image = (Image)resources.GetObject("tsbROLE.Image");
			tsbROLE.ImageTransparentColor = Color.Magenta;
			tsbROLE.Name = "tsbROLE";
			tsbROLE.Size = new Size(110, 22);
			tsbROLE.Text = "Rollenverwaltung";
			tsbROLE.ToolTipText = "Anlegen und Verwalten von Rollen und Kompetenzen";
			tsbROLE.Click += new EventHandler(tsbROLE_Click);
			// 
			// tsbER
			// 
			tsbER.Image = (Image)resources.GetObject("tsbER.Image");
			tsbER.ImageTransparentColor = Color.Magenta;
			tsbER.Name = "tsbER";
			tsbER.Size = new Size(107, 22);
			tsbER.Text = "Effektive Rechte";
			tsbER.ToolTipText = "Effektive Rechte der Benutzer anzeigen";
			tsbER.Click += new EventHandler(tsbER_Click);
			// 
			// tsbHelp
			// 
			tsbHelp.Alignment = ToolStripItemAlignment.Right;
			tsbHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tsbHelp.Image = (Image)resources.GetObject("tsbHelp.Image");
			tsbHelp.ImageTransparentColor = Color.Magenta;
			tsbHelp.Name = "tsbHelp";
			tsbHelp.Size = new Size(23, 22);
			tsbHelp.Text = "toolStripButton1";
			tsbHelp.ToolTipText = "Hilfe abrufen";
			tsbHelp.Click += new EventHandler(tsbHelp_Click);
			// 
			// tsbIPL
			// 
			tsbIPL.Alignment = ToolStripItemAlignment.Right;
			tsbIPL.Image = (Image)resources.GetObject("tsbIPL.Image");
			tsbIPL.ImageTransparentColor = Color.Magenta;
			tsbIPL.Name = "tsbIPL";
			tsbIPL.Size = new Size(121, 22);
			tsbIPL.Text = "Erstauthentifikation";
			tsbIPL.Click += new EventHandler(tsbIPL_Click);
			// 
			// labelPermSelect
			// 
			labelPermSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			labelPermSelect.Location = new Point(15, 284);
			labelPermSelect.Name = "labelPermSelect";
			labelPermSelect.Size = new Size(281, 49);
			labelPermSelect.TabIndex = 12;
			labelPermSelect.Text = "labelPermSelect";
			// 
			// KompetenzVerwaltung
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(502, 333);
			Controls.Add(labelPermSelect);
			Controls.Add(toolStripKV);
			Controls.Add(panelKV);
			Controls.Add(buttonAbbruch);
			Controls.Add(buttonOK);
			Icon = (Icon)resources.GetObject("$this.Icon");
			KeyPreview = true;
			Name = "KompetenzVerwaltung";
			Text = "Kompetenzverwaltung";
			Load += new EventHandler(KompetenzVerwaltung_Load);
			Shown += new EventHandler(KompetenzVerwaltung_Shown);
			KeyDown += new KeyEventHandler(KompetenzVerwaltung_KeyDown);
			((ISupportInitialize)dataGridViewR).EndInit();
			panelR.ResumeLayout(false);
			panelR.PerformLayout();
			toolStripR.ResumeLayout(false);
			toolStripR.PerformLayout();
			panelKV.ResumeLayout(false);
			panelER.ResumeLayout(false);
			((ISupportInitialize)dataGridViewER).EndInit();
			panelU.ResumeLayout(false);
			panelU.PerformLayout();
			((ISupportInitialize)dataGridViewU).EndInit();
			toolStripU.ResumeLayout(false);
			toolStripU.PerformLayout();
			toolStripKV.ResumeLayout(false);
			toolStripKV.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
