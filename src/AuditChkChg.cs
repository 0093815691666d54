/*
 * Lets the user reword one checklist question, chosen by FrageNr, and spreads the change to the
 * files on disk. On Shown the form fills the old and new text boxes and lists every object whose
 * stored answer to the question has any content. On OK the matching line in a .chk file under the
 * project's ImportDaten folder is rewritten first. Only if that succeeds are the in-memory text,
 * the filters and each object's data file updated, and a change record appended to a log and to
 * each project user's .msg file. Every step adds a line to ChgLog, which is shown before the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class AuditChkChg : Form
    {
        /// <summary>
        /// The caller must set this before showing the form. Shown fills the form only when the
        /// value lies in 1..ChkItemAnz.
        /// </summary>
        public int FrageNr;
        /// <summary>
        /// Collects one result line per step. It is reset at the start of each OK click and shown
        /// in the final message box.
        /// </summary>
        public string ChgLog;
        public AuditChkChg ()
        {
            InitializeComponent ();
        }

        private void AuditChkChg_Load ( object sender, EventArgs e )
        {
            // Column headers take the configured display names for object type 1. CNAME falls back
            // to "Anzeigename" when objNameColNr[1] is 0.
            dataGridView1.Columns [ "CID" ].HeaderText = rkData.rkDaten.CfgDataCols [ rkData.rkDaten.objKeyColNr [ 1 ] ].DisplayName;
            dataGridView1.Columns [ "CNAME" ].HeaderText = ( rkData.rkDaten.objNameColNr [ 1 ] == 0 ) ? "Anzeigename" : rkData.rkDaten.CfgDataCols [ rkData.rkDaten.objNameColNr [ 1 ] ].DisplayName;
        }

        private void buttonOK_Click ( object sender, EventArgs e )
        {
            ChgLog = "";
            // vor Wortlaut ändern, Daten einlesen
            string Flags = ( rkData.rkDaten.ChkItemList [ FrageNr ].FazitPreset ? "+" : "" )
                         + ( rkData.rkDaten.ChkItemList [ FrageNr ].Important ? "!" : "" )
                         + ( rkData.rkDaten.ChkItemList [ FrageNr ].NotBoolean ? "*" : "");
            // ObjType 0 gives no token; any other type gives its token in braces.
            string ObjTypeToken = ( rkData.rkDaten.ChkItemList [ FrageNr ].ObjType == 0 ) ? "" : "{" + OBJ.Token [ rkData.rkDaten.ChkItemList [ FrageNr ].ObjType ] + "}";


            // The old wording comes from ChkItemList rather than from richTextBoxOld. Everything
            // after this depends on the .chk file being rewritten successfully.
            bool bChg = ChkListChange ( rkData.rkDaten.ChkItemList [ FrageNr ].Text, richTextBoxNew.Text, Flags, ObjTypeToken );
            if ( bChg )
            {
                // Filters are read before the question text is replaced and written back
                // afterwards, for indices 1..ChkFilterAnz.
                rkData.rkDaten.ReadCheckListFilters ();           // Filter, die evtl verwendet werden, aktualisieren
                rkData.rkDaten.ChkItemList [ FrageNr ].Text = richTextBoxNew.Text;
                for ( int i = 1; i <= rkData.rkDaten.ChkFilterAnz; i++ ) rkData.rkDaten.WriteCLF ( i );
                ChkDataChange ();
                GenChkMsg ();
            }
            // The message and the close happen whether or not anything changed. A failed change
            // can only be retried by reopening the form.
            MessageBox.Show ( ChgLog, "Fragetext ändern", MessageBoxButtons.OK, MessageBoxIcon.Information );
            Close ();
        }

        private void buttonAbbruch_Click ( object sender, EventArgs e )
        {
            Close ();
        }

        private void AuditChkChg_Shown ( object sender, EventArgs e )
        {
            WinData.MDIData.SetWinSize ( this, 930, 650 );

            {   // Liste der abgeschlossenen bzw. vorbelegten Fragen laden
                DataGridView dgDatei = dataGridView1;
                int dgZeile = -1;
                if ( ( FrageNr > 0 ) && ( FrageNr <= rkData.rkDaten.ChkItemAnz ) )
                {
                    richTextBoxOld.Text = richTextBoxNew.Text = rkData.rkDaten.ChkItemList [ FrageNr ].Text;
                    // For each type-1 object, GetSiblingList yields the indices of related objects
                    // of the question's type. Their answers to FrageNr are then inspected.
                    for ( int i = 1; i <= rkData.rkDaten.rkObjAnz [ 1 ]; i++ )
                    {
                        int [ ] sibs = rkData.rkDaten.GetSiblingList ( 1, i, rkData.rkDaten.ChkItemList [ FrageNr ].ObjType );
                        for ( int j = 0; j < sibs.Length; j++ )
                        {
                            CheckListAnswer chla = rkData.rkDaten.rkObjList [ rkData.rkDaten.ChkItemList [ FrageNr ].ObjType ] [ sibs [ j ] ].chkListAns [ FrageNr ];
                            // An answer counts as given when jni is nonzero or either data string
                            // is non-empty.
                            if ( chla.jni != 0 || chla.Data != "" || chla.Data2 != "" )
                            {
                                // dgZeile tracks the index of the row that Rows.Add(1) is about to
                                // append, starting from -1.
                                dgZeile++;
                                dgDatei.Rows.Add ( 1 );
                                dgDatei.Rows [ dgZeile ].Cells [ "CID" ].Value = rkData.rkDaten.rkObjList [ 1 ] [ i ].Name;
                                dgDatei.Rows [ dgZeile ].Cells [ "CNAME" ].Value = rkData.rkDaten.rkObjList [ 1 ] [ i ].DisplayName;
                                dgDatei.Rows [ dgZeile ].Cells [ "COBJ" ].Value = OBJ.ShortName [ rkData.rkDaten.ChkItemList [ FrageNr ].ObjType ] + " " + rkData.rkDaten.rkObjList [ rkData.rkDaten.ChkItemList [ FrageNr ].ObjType ] [ sibs [ j ] ].DisplayName;

                                // A closed entry shows who closed it, an open one its assignee. An
                                // ID that GetUserByID maps to 0 leaves the cell blank.
                                string zo = rkData.rkDaten.rkWEList [ i ].Closed ? rkData.rkDaten.rkWEList [ i ].ClosedBy : rkData.rkDaten.rkWEList [ i ].Zuordnung;
                                int pid = AppConfig.AppCfg.GetUserByID ( zo );
                                dgDatei.Rows [ dgZeile ].Cells [ "CAUDITOR" ].Value = ( pid == 0 ) ? "" : AppConfig.AppCfg.AppUserList [ pid ].Name;

                                dgDatei.Rows [ dgZeile ].Cells [ "CZAUDITOR" ].Value = rkData.rkDaten.rkWEList [ i ].ZAuditor;
                                dgDatei.Rows [ dgZeile ].Cells [ "CSTATUS" ].Value = rkData.rkDaten.rkWEList [ i ].Closed ? "abgeschlossen" : "offen";
                            }
                        }
                    }
                }
            }

            // Both boxes start with the same text, so OK starts disabled until the new text
            // differs.
            buttonOK.Enabled = richTextBoxNew.Text != richTextBoxOld.Text;
        }

        private void richTextBoxNew_TextChanged ( object sender, EventArgs e )
        {
            buttonOK.Enabled = richTextBoxNew.Text != richTextBoxOld.Text;
        }

        /// <summary>
        /// Searches every *.chk file below ImportDaten for the first line whose text, after the
        /// prefix, equals OldQ exactly. Only that one line in that one file is replaced. A missing
        /// directory returns false without adding to ChgLog.
        /// </summary>
        public bool ChkListChange ( string OldQ, string NewQ, string Flags, string ObjTypeToken )
        {
            string dir = Path.Combine ( rkData.rkDaten.ppList [ rkData.rkDaten.CurrentPP ].Path, @"ImportDaten" );
            if ( !Directory.Exists ( dir ) ) return false;

            string [ ] allfiles = Directory.GetFiles ( dir, "*.chk", SearchOption.AllDirectories );
            for ( int i = 0; i < allfiles.Length; i++ )
            {
                string path = allfiles [ i ];
                // Dateidaten einlesen
                string [ ] fil = File.ReadAllLines ( path, Encoding.Default );
                for ( int j = 0; j < fil.Length; j++ )
                {
                    // Skips Flags.Length characters without comparing them to Flags, then trims.
                    // For example, with Flags "!" and token "{X}", the line "! {X}Frage?" becomes
                    // "{X}Frage?" and then "Frage?".
                    if ( fil [ j ].Length < Flags.Length ) continue;
                    string li = fil [ j ].Substring ( Flags.Length ).Trim ();
                    // The token is removed only when it is present, so lines without it are still
                    // compared.
                    if ( li.StartsWith ( ObjTypeToken ) ) li = li.Substring ( ObjTypeToken.Length );

                    if ( li == OldQ )
                    {
                        // Datei anpassen
                        string npath = path + ".tmp";
                        // The rewritten line has no space between prefix and text, e.g. "!{X}Neu".
                        fil [ j ] = Flags + ObjTypeToken + NewQ;
                        try
                        {
                            // Writing to a .tmp file first means the original is overwritten only
                            // once the full content has been written.
                            File.WriteAllLines ( npath, fil, Encoding.Default );
                            File.Copy ( npath, path, true );
                            File.Delete ( npath );
                            ChgLog += "Checklistendatei '" + Path.GetFileName ( path ) + "' erfolgreich angepaßt.\n";
                            return true;
                        }
                        catch ( Exception ex )
                        {
                            ChgLog += "Fehler beim Ändern der Checklistendatei '" + Path.GetFileName ( path ) + "': " + ex.Message + "\n";
                            return false;
                        }
                    }
                }
            }
            ChgLog += "Keine zugehörige Checklistendatei gefunden.\n";
            return false;
        }

        /// <summary>
        /// Calls SaveChkData for each type-1 object whose .dat file exists in Feststellungen.
        /// Missing files are only reported to debug output, and cnt counts the saved ones.
        /// </summary>
        public void ChkDataChange ()
        {
            string fpath = Path.Combine ( rkData.rkDaten.ppList [ rkData.rkDaten.CurrentPP ].Path, @"Feststellungen" );
            if ( !Directory.Exists ( fpath ) ) return;

            int cnt = 0;
            for ( int i = 1; i <= rkData.rkDaten.rkObjAnz [ 1 ]; i++ )
            {
                string shname = rkData.rkDaten.GetFileNameWE ( i, 0 );
                string fname = shname + @".dat";
                string fpfname = Path.Combine ( fpath, fname );
                if ( File.Exists ( fpfname ) )
                {
                    System.Diagnostics.Debug.Print ( @"Update: " + fpfname );
                    cnt++;
                    rkData.rkDaten.SaveChkData ( i );
                }
                else System.Diagnostics.Debug.Print ( @"Missing: " + fpfname );
            }
            ChgLog += "Dateien für " + cnt + " " + OBJ.NamePL [ 1 ] + " angepaßt.\n";
        }

        /// <summary>
        /// Builds a plain-text change record and appends it to CheckListChange.log and to each
        /// project user's message file. Failures in either place are reported in ChgLog, not
        /// thrown.
        /// </summary>
        public void GenChkMsg ()
        {
            StringBuilder sb = new StringBuilder ();
            // 47 dashes match the heading length: "Änderung"(8) + "des"(3) + "Fragetextes"(11) +
            // "einer"(5) + "Checklistenfrage"(16) + 4 spaces = 47.
            sb.AppendLine ( new string ( '-', 47 ) );
            sb.AppendLine ( "Änderung des Fragetextes einer Checklistenfrage" );
            sb.AppendLine ( new string ( '-', 47 ) );
            sb.AppendLine ();
            sb.AppendLine ( "Rubrik:         " + rkData.rkDaten.ChkTopicList [ rkData.rkDaten.ChkItemList [ FrageNr ].TopicNr ] );
            sb.AppendLine ( "Änderungsdatum: " + DateTime.Now.ToString () );
            sb.AppendLine ( "geändert durch: " + AppConfig.AppCfg.AppUserList [ AppConfig.AppCfg.CurrentUserNr ].Name );
            sb.AppendLine ();
            sb.AppendLine ( "Alter Wortlaut der Frage:" );
            sb.AppendLine ( richTextBoxOld.Text );
            sb.AppendLine ();
            sb.AppendLine ( "Neuer Wortlaut der Frage:" );
            sb.AppendLine ( richTextBoxNew.Text );
            sb.AppendLine ();
            sb.AppendLine ( "Kommentar zur Änderung:" );
            sb.AppendLine ( richTextBoxRem.Text );
            sb.AppendLine ();
            sb.AppendLine ( "Für folgende Engagements war die Frage zum Änderungszeitpunkt bereits beantwortet:" );
            sb.AppendLine ();

            {
                DataGridView dgDatei = dataGridView1;
                // Header cells are spaced to the padding widths below: 20, 20, 15, 15 and 25
                // characters. PadRight never truncates, so longer values shift the later columns.
                sb.AppendLine ( "letzter Bearbeiter  |Prüfer              |Status         |Nummer         |Name                     |Bezug" );
                sb.AppendLine ( new string ( '-', 120 ) );
                for ( int j = 0; j < dgDatei.Rows.Count; j++ )
                {
                    sb.Append ( dgDatei.Rows [ j ].Cells [ "CAUDITOR" ].Value.ToString ().PadRight ( 20, ' ' ) + "|" );
                    sb.Append ( dgDatei.Rows [ j ].Cells [ "CZAUDITOR" ].Value.ToString ().PadRight ( 20, ' ' ) + "|" );
                    sb.Append ( dgDatei.Rows [ j ].Cells [ "CSTATUS" ].Value.ToString ().PadRight ( 15, ' ' ) + "|" );
                    sb.Append ( dgDatei.Rows [ j ].Cells [ "CID" ].Value.ToString ().PadRight ( 15, ' ' ) + "|" );
                    sb.Append ( dgDatei.Rows [ j ].Cells [ "CNAME" ].Value.ToString ().PadRight ( 25, ' ' ) + "|" );
                    sb.AppendLine ( dgDatei.Rows [ j ].Cells [ "COBJ" ].Value.ToString () );
                }
                sb.AppendLine ( new string ( '-', 120 ) );
            }

            sb.AppendLine ().AppendLine ().AppendLine ();
            string rec = sb.ToString ();
            string dir = Path.Combine ( rkData.rkDaten.ppList [ rkData.rkDaten.CurrentPP ].Path, @"ImportDaten" );

            string fname = Path.Combine ( dir, "CheckListChange.log" );
            // A failure here is caught and logged, so the user notifications below still run.
            try
            {
                File.AppendAllText ( fname, rec, Encoding.Default );
                ChgLog += "Checklisten-Änderungslog aktualisiert\n";
            }
            catch ( Exception e )
            {
                ChgLog += "Das Checklisten-Änderungslog konnte nicht aktualisiert werden: " + e.Message + "\n";
            }

            // pp counts project users tried, pf successful writes and pe failures.
            int pp = 0, pf = 0, pe = 0;
            string fail = "";
            for ( int i = 1; i <= AppConfig.AppCfg.AppUserAnz; i++ )
            {
                // Wrapping both sides in semicolons matches whole IDs only. For example, Users
                // "AB;CD" becomes ";AB;CD;", which contains ";CD;" but not ";C;".
                if ( ( ";" + rkData.rkDaten.ppList [ rkData.rkDaten.CurrentPP ].Users + ";" ).IndexOf ( ";" + AppConfig.AppCfg.AppUserList [ i ].UserID + ";" ) != -1 )
                {
                    try
                    {
                        pp++;
                        // Each user's message file sits in the project folder, named by UserID
                        // with a .msg extension.
                        string user = Path.Combine ( rkData.rkDaten.ppList [ rkData.rkDaten.CurrentPP ].Path, AppConfig.AppCfg.AppUserList [ i ].UserID + ".msg" );
                        File.AppendAllText ( user, rec, Encoding.Default );
                        pf++;
                    }
                    catch
                    {
                        pe++;
                        // Names collect with a trailing comma, e.g. "Meier,Huber,".
                        fail += AppConfig.AppCfg.AppUserList [ i ].Name + ",";
                    }
                }
            }
            // Reads like "3/4 Prüfern …" when one of four project users could not be written to.
            ChgLog += pf + "/" + pp + " Prüfern wurde eine Nachricht über die Änderung hinterlegt\n";
            if ( !string.IsNullOrEmpty ( fail ) ) ChgLog += pe + " Prüfer konnten nicht benachrichtigt werden: " + fail + "\n";
        }
    }
}
