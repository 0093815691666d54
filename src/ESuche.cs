/*
 * Searches every audit the user may open for one term and lists each hit as a grid row, with a hit
 * count in the status label. The search click stores either a case-insensitive regex or the plain
 * term in two fields that Match reads. It then loads each audit's search information and checks
 * object IDs and names, the configured search fields and, if chosen, findings texts. AddHit maps
 * every hit to its engagement. The field list is kept in AppConfig.AppCfg.LastSuchFelder as a
 * '|'-separated string and edited through a separate dialog.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    /// <summary>
    /// Engagement search across the audits the user may see (audit rights, or PPSEARCH for all).
    /// Each audit is searched through its Suchinformationen.dat: object IDs and names of all
    /// object types and the values of the search fields (AppCfg.LastSuchFelder); optionally the
    /// findings files through SearchChkData. A hit is shown with the engagement it belongs to.
    /// </summary>
    public partial class ESuche : Form
    {
        /// <summary>
        /// Set by buttonSuchen_Click before any Match call; null selects plain substring matching
        /// on SuchBegriff.
        /// </summary>
        private Regex SuchRegEx;
        private string SuchBegriff;

        public ESuche()
        {
            InitializeComponent();
        }

        private void ESuche_Load(object sender, EventArgs e)
        {
            ShowSuchFelder();
            labelStatus.Text = "";
        }

        private void ShowSuchFelder()
        {
            // An empty setting shows "(keine)"; otherwise "A|B" is shown as "A, B".
            labelFelder.Text = "Suchfelder: " + ((AppConfig.AppCfg.LastSuchFelder == "") ? "(keine)" : AppConfig.AppCfg.LastSuchFelder.Replace("|", ", "));
        }

        private void buttonFelder_Click(object sender, EventArgs e)
        {
            ESucheFeldListe fl = new ESucheFeldListe();
            fl.SuchFelder = AppConfig.AppCfg.LastSuchFelder;
            fl.ShowDialog(this);
            // The dialog's value is written back whatever way the dialog was closed.
            AppConfig.AppCfg.LastSuchFelder = fl.SuchFelder;
            ShowSuchFelder();
        }

        private bool Match(string s)
        {
            // Both branches ignore case: the plain term "bau" matches "Neubau".
            return (SuchRegEx != null) ? SuchRegEx.IsMatch(s) : s.IndexOf(SuchBegriff, StringComparison.OrdinalIgnoreCase) != -1;
        }

        private void AddHit(PrüfProjekt pp, SuchInformationen si, int t, int o, string fund, string text)
        {
            // The engagement of an object comes from the ENr list; type 1 objects are engagements.
            int w = (t == OBJ.WE) ? o : ((si.ObjENr[t] != null && o < si.ObjENr[t].Length) ? si.ObjENr[t][o] : 0);
            // w is 0 or out of range when no engagement is known; the ID and name columns then
            // stay empty.
            bool we = w > 0 && si.ObjID[OBJ.WE] != null && w < si.ObjID[OBJ.WE].Length;
            dataGridViewErg.Rows.Add(pp.Nr + " - " + pp.Name, we ? si.ObjID[OBJ.WE][w] : "", (we && si.ObjName[OBJ.WE] != null && w < si.ObjName[OBJ.WE].Length) ? si.ObjName[OBJ.WE][w] : "", fund, text);
        }

        private void buttonSuchen_Click(object sender, EventArgs e)
        {
            SuchBegriff = textBoxSuch.Text;
            if (SuchBegriff == "") return;
            try
            {
                // An invalid pattern throws ArgumentException, which is reported in the status
                // label, and no search runs.
                SuchRegEx = checkBoxRegEx.Checked ? new Regex(SuchBegriff, RegexOptions.IgnoreCase) : null;
            }
            catch (ArgumentException ex)
            {
                labelStatus.Text = "Ungültiger regulärer Ausdruck: " + ex.Message;
                return;
            }

            Cursor = Cursors.WaitCursor;
            dataGridViewErg.Rows.Clear();
            // RemoveEmptyEntries drops empty segments, so an empty setting searches no fields.
            string[] felder = AppConfig.AppCfg.LastSuchFelder.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            bool alle = AppConfig.AppCfg.CheckPerm("PPSEARCH");
            int ppAnz = 0;
            string hinweis = "";

            // Audit and object arrays are 1-based; slot 0 is never read.
            for (int p = 1; p <= rkData.rkDaten.ppCount; p++)
            {
                PrüfProjekt pp = rkData.rkDaten.ppList[p];
                // Audits with AccessMode 0 are searched only with the PPSEARCH permission.
                if (pp.AccessMode == 0 && !alle) continue;
                pp.SuchInfo = rkData.rkDaten.ReadSuchInfo(p);
                SuchInformationen si = pp.SuchInfo;
                if (si == null) continue;
                ppAnz++;
                // A read error is collected for the status text, but the audit is still searched.
                if (!String.IsNullOrEmpty(si.ErrText)) hinweis += "\r\n" + pp.Nr + ": " + si.ErrText;

                for (int t = 1; t < OBJ.OBJTYPEANZ; t++)
                    for (int o = 1; si.ObjID[t] != null && o < si.ObjID[t].Length; o++)
                    {
                        // The else-if gives an object whose ID matches one row, with no second row
                        // for its name.
                        if (Match(si.ObjID[t][o])) AddHit(pp, si, t, o, OBJ.ShortName[t] + " (ID)", si.ObjID[t][o]);
                        else if (si.ObjName[t] != null && o < si.ObjName[t].Length && Match(si.ObjName[t][o])) AddHit(pp, si, t, o, OBJ.ShortName[t] + " (Name)", si.ObjName[t][o]);
                    }

                // Search fields are "OBJTOKEN.Spalte"; WerteListe holds the values of objects 1..n.
                foreach (string f in felder)
                {
                    int d = f.IndexOf('.');
                    int t = (d == -1) ? -1 : Array.IndexOf(OBJ.Token, f.Substring(0, d));
                    if (t < 1 || si.AttributName[t] == null || si.ObjID[t] == null) continue;
                    // The search starts at index 1 because attribute slot 0 is unused.
                    int a = Array.IndexOf(si.AttributName[t], f.Substring(d + 1), 1);
                    if (a < 1 || si.WerteListe[t] == null || si.WerteListe[t][a] == null) continue;
                    string[] werte = si.WerteListe[t][a].Split('|');
                    // werte[o - 1] belongs to object o. With 3 objects (Length 4) and the values
                    // "a|b", only objects 1 and 2 are checked.
                    for (int o = 1; o < si.ObjID[t].Length && o <= werte.Length; o++)
                        if (Match(werte[o - 1])) AddHit(pp, si, t, o, OBJ.ShortName[t] + "." + f.Substring(d + 1), werte[o - 1]);
                }

                // Findings and report texts: one hit list ("Titel|Ausschnitt" lines) per engagement.
                if (checkBoxFest.Checked && si.ObjID[OBJ.WE] != null)
                {
                    // The raw term and the regex flag are passed on, because SearchChkData does
                    // its own matching. Entry w of the result belongs to engagement w.
                    string[] fest = rkData.rkDaten.SearchChkData(p, SuchBegriff, checkBoxRegEx.Checked);
                    for (int w = 1; fest != null && w < fest.Length; w++)
                        foreach (string l in fest[w].Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // The text before the first '|' is the title and goes to the
                            // Fundstelle column. The rest is the excerpt.
                            int q = l.IndexOf('|');
                            AddHit(pp, si, OBJ.WE, w, l.Substring(0, q), l.Substring(q + 1));
                        }
                }
            }

            Cursor = Cursors.Default;
            // Rows.Count equals the number of hits because AllowUserToAddRows is off, so there is
            // no placeholder row.
            labelStatus.Text = dataGridViewErg.Rows.Count.ToString() + " Treffer in " + ppAnz.ToString() + " durchsuchten Prüfungen" + hinweis;
        }

        private void buttonSchließen_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
