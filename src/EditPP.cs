using System;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    /// <summary>
    /// Properties of the audit ppList[ppNr]. Changes are logged like the edits in the audit list
    /// and saved with WritePrüfInfo; Redis audits keep name and status.
    /// </summary>
    public partial class EditPP : Form
    {
        public int ppNr = 0;

        private bool changed = false;

        // Labels of SettingsList[0..6] (program settings ChkEng, ChkEng2, ChkEng3, ChkLevel,
        // ChkTarget, ChkTxt, AllTxt).
        private static readonly string[] SetName = {
            "Risikoeinstufungen für Engagements", "Risikoeinstufungen für Engagements 2", "Risikoeinstufungen für Engagements 3",
            "Bewertungsstufen für Feststellungen", "Umsetzungsverantwortlich für Feststellungen",
            "Textrubriken für Engagements", "Textrubriken für die Gesamtprüfung" };

        public EditPP()
        {
            InitializeComponent();
        }

        private void EditPP_Load(object sender, EventArgs e)
        {
            PrüfProjekt pp = rkData.rkDaten.ppList[ppNr];
            bool edit = AppConfig.AppCfg.CheckPerm("PPEDIT");

            Text = "Prüfung '" + pp.Nr + "' bearbeiten";
            textBoxNr.Text = pp.Nr;
            textBoxName.Text = pp.Name;
            textBoxStandort.Text = pp.Standort;
            textBoxDesc.Text = pp.Desc;
            // DateTime.MinValue means no date. It lies below the picker's minimum date, so Value
            // is set only for a real date and the checkbox carries the empty case.
            if (pp.DataDate != DateTime.MinValue) dateTimePickerDataDate.Value = pp.DataDate;
            dateTimePickerDataDate.Checked = pp.DataDate != DateTime.MinValue;

            // Status slots 0..99 that have a name become "n - name" items, and buttonOK_Click
            // reads n back from the text before the first space. If pp.Status has no name, nothing
            // is selected and the status stays unchanged on save.
            for (int i = 0; i < 100; i++)
                if (AppConfig.AppCfg.PPStatusName[i] != null)
                {
                    int k = comboBoxStatus.Items.Add(i.ToString() + " - " + AppConfig.AppCfg.PPStatusName[i]);
                    if (i == pp.Status) comboBoxStatus.SelectedIndex = k;
                }

            for (int i = 0; i < SetName.Length; i++)
                dataGridViewSet.Rows.Add(SetName[i], pp.SettingsList[i]);

            // Audits with RSync keep name and status read-only even with edit rights.
            textBoxName.ReadOnly = !edit || pp.RSync;
            textBoxStandort.ReadOnly = textBoxDesc.ReadOnly = !edit;
            dateTimePickerDataDate.Enabled = edit;
            CVALUE.ReadOnly = !edit;
            comboBoxStatus.Enabled = AppConfig.AppCfg.CheckPerm("PPSTATUS") && !pp.RSync;
            buttonOK.Enabled = edit || comboBoxStatus.Enabled;
        }

        /// <summary>
        /// Returns the new value only when it differs, logging the change and marking the audit for
        /// saving; otherwise the old value is kept.
        /// </summary>
        private string Chg(string what, string o, string n)
        {
            if (n == o) return o;
            RunContext.LogOp("Prüfung '" + rkData.rkDaten.ppList[ppNr].Nr + "' - " + what + " geändert in '" + n + "' (zuvor:'" + o + "')");
            changed = true;
            return n;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited so its text is read below.
            dataGridViewSet.EndEdit();
            PrüfProjekt pp = rkData.rkDaten.ppList[ppNr];

            pp.Name = Chg("Prüfungstitel", pp.Name, textBoxName.Text);
            pp.Standort = Chg("Standort", pp.Standort, textBoxStandort.Text);
            pp.Desc = Chg("Beschreibung", pp.Desc, textBoxDesc.Text);

            // Only the date part is kept, so the time of day does not count as a change.
            DateTime dd = dateTimePickerDataDate.Checked ? dateTimePickerDataDate.Value.Date : DateTime.MinValue;
            if (dd != pp.DataDate)
            {
                pp.DataDate = dd;
                RunContext.LogOp("Prüfung '" + pp.Nr + "' - Stichtag auf " + dd.ToString() + " gesetzt");
                changed = true;
            }

            if (comboBoxStatus.SelectedIndex != -1)
            {
                int s = RunContext.String2Int(comboBoxStatus.Text.Split(' ')[0]);
                // Moving into "in Arbeit" or "freigegeben" stamps the start or finish date, as in
                // the audit list.
                if (s >= DEF.PPSTATUSAUD && pp.Status < DEF.PPSTATUSAUD) pp.StartAudit = DateTime.Now;
                // Like the line above, this compares with the old status and fires only on an
                // upward crossing, so pp.Status must be assigned afterwards.
                if (s >= DEF.PPSTATUSEND && pp.Status < DEF.PPSTATUSEND) pp.FinishedDate = DateTime.Now;
                // Only the log entry and the changed flag are used here; the number itself is
                // assigned below.
                Chg("Status", pp.Status.ToString() + " - " + AppConfig.AppCfg.PPStatusName[pp.Status], comboBoxStatus.Text);
                pp.Status = s;
            }

            for (int i = 0; i < SetName.Length; i++)
            {
                // Rows[i] matches SettingsList[i] because the rows were added in that order and
                // users can neither add nor delete rows.
                object v = dataGridViewSet.Rows[i].Cells["CVALUE"].Value;
                // A missing setting counts as empty, so a blank cell is not logged as a change.
                pp.SettingsList[i] = Chg(SetName[i], pp.SettingsList[i] ?? "", (v == null) ? "" : v.ToString());
            }

            if (changed) rkData.rkDaten.WritePrüfInfo(ref rkData.rkDaten.ppList[ppNr]);
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
