/*
 * Shows the configured users as ID and name rows in a grid, lets the user edit them, and stores
 * the result in AppConfig.AppCfg. The constructor fills the grid from the 1-based AppUserList.
 * Load centres the form over MDIMain and shows the instructions. OK checks that every row is
 * complete and unique, rebuilds the list, saves it and closes the form. It then sets the current
 * user number and refreshes the main menus.
 */
using System;
using System.Windows.Forms;
using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class UserAdmin : Form
    {
        public UserAdmin()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the grid and its CID and CNAME columns
            // exist only after it.
            Init();
        }

        private void UserAdmin_Load(object sender, EventArgs e)
        {
            // Centres the form on MDIMain with integer division: with MDIMain Top 100 and Height
            // 800 and a form height of 400, Top becomes 100 + 400/2 = 300.
            this.Top = Context.RunContext.MDIMain.Top + (Context.RunContext.MDIMain.Height - this.Height) / 2;
            this.Left = Context.RunContext.MDIMain.Left + (Context.RunContext.MDIMain.Width - this.Width) / 2;
            string uLink = "Prüferliste - für jeden Prüfer muß eine eindeutige ID und ein eindeutiger Name angegeben werden.\n";
            uLink += " - in der untersten Zeile (mit * gekennzeichnet) können Sie neue Einträge vornehmen\n";
            uLink += " - zum Löschen von Einträgen komplette Zeile markieren und 'Entf' drücken";
            labelTop.Text = uLink;
        }


        private void linkLabelRedis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Übernahme der Prüferliste aus Redis - diese Funktion ist noch nicht implementiert, sorry.",
                            "Noch nicht implementiert");
        }

        
        private void Init()
        {
            DataGridView gridview = this.dataGridView1;
            gridview.Rows.Clear();
            // Rows.Add(int) throws for a count below 1, so an empty list leaves the grid with only
            // its new-entry row.
            if (AppConfig.AppCfg.AppUserAnz > 0)
                gridview.Rows.Add(AppConfig.AppCfg.AppUserAnz);
            for (int n = 0; n < AppConfig.AppCfg.AppUserAnz; n++)
                {
                // AppUserList is indexed from 1, so grid row n shows list entry n + 1.
                gridview.Rows[n].Cells["CID"].Value = AppConfig.AppCfg.AppUserList[n + 1].UserID;
                gridview.Rows[n].Cells["CNAME"].Value = AppConfig.AppCfg.AppUserList[n + 1].Name;
                }
        }


        /// <summary>
        /// Every loop here stops at Rows.Count - 1 to skip the trailing row marked with *.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            DataGridView gridview = this.dataGridView1;
            string errtext = "";
            // Prueferdaten in grid auf Vollstaendigkeit und Eindeutigkeit pruefen
            for (int n = 0; n < gridview.Rows.Count - 1; n++)
            {
                string tID = gridview.Rows[n].Cells["CID"].Value == null ? "" : gridview.Rows[n].Cells["CID"].Value.ToString();
                string tName = gridview.Rows[n].Cells["CNAME"].Value == null ? "" : gridview.Rows[n].Cells["CNAME"].Value.ToString();
                if (tID == "") errtext = errtext + "Benutzer-ID fehlt in Zeile " + (n + 1).ToString() + "\n";
                if (tName == "") errtext = errtext + "Name fehlt in Zeile " + (n + 1).ToString() + "\n";

                bool IDok = true;
                bool nameok = true;
                // Each row is compared only with later rows and without regard to case. Three rows
                // with ID "a" therefore give two messages, and two empty values never count as
                // duplicates.
                for (int m = n + 1; m < gridview.Rows.Count - 1; m++)
                {
                    string pID = gridview.Rows[m].Cells["CID"].Value == null ? "" : gridview.Rows[m].Cells["CID"].Value.ToString();
                    string pName = gridview.Rows[m].Cells["CNAME"].Value == null ? "" : gridview.Rows[m].Cells["CNAME"].Value.ToString();
                    if (tID != "" && String.Compare(tID, pID, true) == 0) IDok = false;
                    if (tName != "" && String.Compare(tName, pName, true) == 0) nameok = false;
                }
                if (!IDok) errtext = errtext + "Benutzer-ID '" + tID + "' ist nicht eindeutig\n";
                if (!nameok) errtext = errtext + "Name '" + tName + "' ist nicht eindeutig\n";
            }
            // ggf. Fehlsanzeige 
            if (errtext != "")
                MessageBox.Show(errtext, "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // sonst. Werte uebernehmen und speichern
            else
            {
                // Rebuilds the list from index 1 with a pre-increment, so three rows fill slots 1
                // to 3 and the count ends at 3.
                AppConfig.AppCfg.AppUserAnz = 0;
                for (int n = 0; n < gridview.Rows.Count - 1; n++)
                    {
                    string tID = gridview.Rows[n].Cells["CID"].Value == null ? "" : gridview.Rows[n].Cells["CID"].Value.ToString();
                    string tName = gridview.Rows[n].Cells["CNAME"].Value == null ? "" : gridview.Rows[n].Cells["CNAME"].Value.ToString();
                    AppConfig.AppCfg.AppUserList[++AppConfig.AppCfg.AppUserAnz] = new AppUser(tID, tName);
                    }
                AppConfig.AppCfg.WriteUserList();
                Close();
            }
            // aktuellen Pruefer feststellen und Menuanzeige
            // wird im UserAdmin aufgerufen, insbesondere wg. Pruefernamenaenderung
            AppConfig.AppCfg.CurrentUserNr = 0;
            // Also runs when validation failed, using the unchanged list. CurrentUserNr stays 0 if
            // no UserID matches RunContext.UserName.
            for (int n = 1; n <= AppConfig.AppCfg.AppUserAnz; n++)
                if (String.Compare(AppConfig.AppCfg.AppUserList[n].UserID, Context.RunContext.UserName, true) == 0) 
                    AppConfig.AppCfg.CurrentUserNr = n;
            Context.RunContext.MDIMain.UpdateMenus();
        }

        
        /// <summary>
        /// Closes without writing anything, so all edits made in the grid are discarded.
        /// </summary>
        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
