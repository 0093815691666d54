/*
 * Holds the program-wide configuration in one shared AppConfig instance reached through AppCfg. It
 * covers a key/value entry table loaded from a user settings file and overlaid by a master file,
 * the user and role lists with each user's derived permission flags, the grid column sets, and the
 * table and engagement report definitions. Most collections are fixed-size arrays paired with a
 * count and filled from index 1, with slot 0 left empty, so loops run from 1 to the count. Startup
 * order matters: InitSecurity registers permissions before reading roles, because role files name
 * permissions by token, and CalcER then turns role membership into the Perm flags that CheckPerm
 * reads. Runtime fields are copied out of entries by ExtractInternalSettings and back in by
 * InjectInternalSettings before a write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PRILARIX.RK.Data
{
    /// <summary>
    /// Only one instance exists. It is created by the static field _appconfig and reached through
    /// AppCfg, and the private constructor keeps other code from making more, so every caller
    /// shares the same arrays and counts. Many methods use AppCfg and the bare members
    /// interchangeably; both refer to that instance.
    /// </summary>
    internal class AppConfig
    {
        /// <summary>
        /// Index in AppRoleList of the automatic role named 'Alle'. CalcER counts every user as a
        /// member of this role. Role loading assigns it only for an automatic role with exactly
        /// that name and otherwise leaves it unchanged. It starts at 0, which matches no role
        /// because the role loops begin at 1.
        /// </summary>
        public int APP_ROLE_ALL;
        /// <summary>
        /// Index of the automatic role named 'Prüfer'. CalcER ignores this role's stored Members
        /// and instead treats a user as a member only if the user is listed on the current PP, so
        /// the role's rights follow the open PP.
        /// </summary>
        public int APP_ROLE_PRÜFER;
        /// <summary>
        /// Count of used entries in BTextPreset. GetBTextPreset searches only the first
        /// BTextPresetAnz strings, each stored as "name|text".
        /// </summary>
        public int BTextPresetAnz;
        /// <summary>
        /// Count of used entries in BTextStdTxt. ReadBTextStdTxtFiles sets it to the number of
        /// Std_*.txt files found, and GetBTextStdTxt searches that many entries.
        /// </summary>
        public int BTextStdTxtAnz;
        public string[] BTextPreset;
        public string[] BTextStdTxt;
        /// <summary>
        /// Number of [section] headers found by ReadHtmlElements. htmlElementList has this many
        /// elements plus one, because it is used from index 1.
        /// </summary>
        public int htmlElementAnz;
        public HtmlElement[] htmlElementList;

        /// <summary>
        /// Static accessor for the single instance. Code in this class also uses it internally, so
        /// AppCfg.X and X name the same member.
        /// </summary>
        public static AppConfig AppCfg
        {
            get { return _appconfig; }
        }

        /// <summary>
        /// Starts out true and is persisted per user as AutoSizeRuler=1 or =0 by
        /// WriteDisplaySettings. ReadDisplaySettingsApplySetting restores it, treating any value
        /// other than "1" as false.
        /// </summary>
        public bool AutoSizeRuler = true;

        /// <summary>
        /// Allocates every fixed-size array up front. Nothing in the class enlarges them, so each
        /// count (EntryCount, AppUserAnz, AppRoleAnz, PermAnz, TRepAnz, ERepAnz) must stay below
        /// the length allocated here. Index 0 of the 1-based arrays stays unused.
        /// </summary>
        private AppConfig()
            {
            EntryCount = 0;
            // 500 slots for settings entries. AddEntry, SetEntry and ReadUsrIni fill from index 1
            // upward.
            EntryList = new AppEntry[500];
            AppUserIplAuth = false;
            // 500 user slots and 100 role slots, both filled from index 1 by the loaders below.
            AppUserList = new AppUser[500];
            AppRoleList = new AppRole[100];
            // 100 permission slots. InitSecurity uses indexes 1 to 30.
            PermList = new Permission[100];
            // One row per object type, indexes 0 to 5. Each row array is created later, when panel
            // settings are applied, and holds indexes into AuditPanelList from position 1.
            AuditDisplayPanel = new int[6][];
            // For each object type row, the number of filled panel slots counted from index 1.
            // WriteDisplaySettings writes a SelPanel line only for rows where this is above 0.
            AuditDisplayPanelAnz = new int[6];
            // Sized so a status code up to 99 can index it directly. InitGeneralAppValues fills
            // codes 20, 40 and 60.
            PPStatusName = new string[100];
            TRepAnz = 0;
            // Up to 199 table reports and 99 engagement reports, 1-based. User and global reports
            // share these arrays.
            TRepList = new TabellenReport[200];
            ERepAnz = 0;
            ERepList = new EngagementReport[100];
            // Starts empty. CHKIS settings lines append to it, and ReadDisplaySettings clears it
            // first.
            ChkIS = new List<IndividuelleSpaltenbreite>();
            }

        /// <summary>
        /// Number of live entries in EntryList, from 1 to EntryCount. Slots past the count can
        /// still hold objects from earlier use; AddEntry and SetEntry overwrite those in place.
        /// </summary>
        public int EntryCount { get; set; }
        public AppEntry[] EntryList { get; set; }
        /// <summary>
        /// When true, InitSecurity does not close the application for a login that is missing from
        /// the user list.
        /// </summary>
        public bool AppUserIplAuth { get; set; }
        public int AppUserAnz { get; set; }
        /// <summary>
        /// User table from index 1. Each user's Perm array is indexed by permission number and
        /// filled by CalcER.
        /// </summary>
        public AppUser[] AppUserList { get; set; }
        public int AppRoleAnz { get; set; }
        public AppRole[] AppRoleList { get; set; }
        /// <summary>
        /// Category names in the order of the InitSecurity blocks, with an empty string at index 0
        /// so category numbers start at 1.
        /// </summary>
        public string[] PermCats { get; set; }
        public int PermAnz { get; set; }
        public Permission[] PermList { get; set; }
        /// <summary>
        /// Index of the logged-in user in AppUserList, 0 meaning none. Several methods index
        /// AppUserList with it directly, so they expect a non-zero value.
        /// </summary>
        public int CurrentUserNr { get; set; }

        public int AuditPanelAnz { get; set; }
        /// <summary>
        /// Panel definitions, 1-based. The rows of AuditDisplayPanel store indexes into this list,
        /// and the settings files refer to panels by their Token.
        /// </summary>
        public AuditPanel[] AuditPanelList { get; set; }
        public int[][] AuditDisplayPanel { get; set; }
        public int[] AuditDisplayPanelAnz { get; set; }
        /// <summary>
        /// Persisted as History/LastPP. LastPPNr is not read or written in this class.
        /// </summary>
        public string LastPPName { get; set; }
        public int LastPPNr { get; set; }
        public string[] PPStatusName { get; set; }

        /// <summary>
        /// Created by AddColSet on first use and filled from index 1. The Init methods build the
        /// columns, and the display settings methods change their visibility and order.
        /// </summary>
        public ColSet[] ColSetList { get; set; }
        public int ColSetAnz { get; set; }
        public List<IndividuelleSpaltenbreite> ChkIS { get; set; }

        public int LastGRepTool { get; set; }
        /// <summary>
        /// Table report definitions. Global reports, loaded from gtr_*.rep files, carry
        /// Global=true, and WriteREP leaves them out of the per-user file.
        /// </summary>
        public int TRepAnz { get; set; }
        public TabellenReport[] TRepList { get; set; }
        public bool GRepAutoOpen { get; set; }
        public bool GRepShowPrintDialog { get; set; }

        public int LastERepTool { get; set; }
        public int ERepComponentAnz { get; set; }
        /// <summary>
        /// Not read or written by the methods in this class.
        /// </summary>
        public EngagementReportComponent[] ERepComponentList { get; set; }
        public int ERepAnz { get; set; }
        /// <summary>
        /// Engagement report definitions. Global ones come from ger_*.rep files and are flagged
        /// Global.
        /// </summary>
        public EngagementReport[] ERepList { get; set; }
        public string LastERepName { get; set; }
        /// <summary>
        /// Saved as History/LastExportTarget through String2Int and ToString.
        /// </summary>
        public int LastExportTarget { get; set; }
        public bool ERepAutoOpen { get; set; }
        public bool ERepShowPrintDialog { get; set; }
        public bool SRepAutoOpen { get; set; }
        public bool SRepShowPrintDialog { get; set; }
        /// <summary>
        /// Saved as History/SuchFelder and reset to "" by InitGeneralAppValues.
        /// </summary>
        public string LastSuchFelder { get; set; }

        /// <summary>
        /// Tokens separated by '|', stored per user in a .tut file. ShowTutorial suppresses
        /// automatic opening when the string contains "NoAutoShow" or the window's token.
        /// </summary>
        public string TutorialStatus { get; set; }
        /// <summary>
        /// Built by ReadHelpResources. ShowTutorial counts resources whose Token equals the
        /// requested one before it opens a window.
        /// </summary>
        public List<HelpResource> HelpResourceList { get; set; }
        public List<HelpTopic> HelpTopicList { get; set; }

        /// <summary>
        /// Export texts whose numbering matches DEF.STDEXPTEXT. They are persisted as repeated
        /// ExpText entries of the form "n|text", with n counted from 1.
        /// </summary>
        public string[] ExpText { get; set; }

        /// <summary>
        /// Must run before ExtractInternalSettings, which writes into ExpText and would fail on a
        /// null array.
        /// </summary>
        public void InitGeneralAppValues()
            {
            // Names for the three status bands that GetMainStatus returns, so
            // PPStatusName[GetMainStatus(s)] gives a name for any status from 20 upward. Band 0
            // stays null.
            PPStatusName[20] = "angelegt";
            PPStatusName[40] = "in Arbeit";
            PPStatusName[60] = "freigegeben";
            AppCfg.LastSuchFelder = "";

            // Copies the default texts into a separate array, so settings loaded later replace
            // entries here without changing DEF.STDEXPTEXT. The length also sets the upper bound
            // that ExtractInternalSettings accepts.
            ExpText = new string[DEF.STDEXPTEXT.Length];
            Array.Copy(DEF.STDEXPTEXT, ExpText, DEF.STDEXPTEXT.Length);
            }

        /// <summary>
        /// Reduces a detailed status code to the lower bound of its band: 20 to 39 gives 20, 40 to
        /// 59 gives 40, and 60 or more gives 60. Anything below 20 gives 0. For example, 45 becomes
        /// 40 and 75 becomes 60.
        /// </summary>
        public int GetMainStatus(int ppStatus)
            { if (ppStatus >= 20 && ppStatus < 40) return 20; else if (ppStatus >= 40 && ppStatus < 60) return 40; else if (ppStatus >= 60) return 60; else return 0; }

        /// <summary>
        /// Builds the permission catalogue, loads or fakes the users and roles, computes each
        /// user's rights and identifies the logged-in user. PermAnz is not reset here, so a second
        /// call would append the catalogue again after the first 30 entries.
        /// </summary>
        public void InitSecurity()
            {
            string PermCat = "Verwaltung";
            // Pre-increment fills PermList from index 1, and PermAnz ends at 30 (6 + 10 + 9 + 5).
            // A permission's index is its position in every Perm array. Role files store tokens,
            // so inserting an entry here keeps them valid, but ReadUserList_old maps permission
            // bits by position.
            PermList[++PermAnz] = new Permission("PERMEDIT", "Kompetenzverwaltung", PermCat);
            PermList[++PermAnz] = new Permission("PERMREAD", "Benutzer und Berechtigungen sehen", PermCat);
            PermList[++PermAnz] = new Permission("SETMASTER", "Gemeinsame Einstellungen ändern", PermCat);
            PermList[++PermAnz] = new Permission("SETTECH", "Technische Einstellungen ändern", PermCat);
            PermList[++PermAnz] = new Permission("SETORGA", "Organisatorische Einstellungen ändern", PermCat);
            PermList[++PermAnz] = new Permission("SETUSER", "Einstellungen zu Darstellung/Handhabung ändern", PermCat);

            PermCat = "Prüfungsverwaltung";
            PermList[++PermAnz] = new Permission("PPADD", "Neue Prüfung anlegen", PermCat);
            PermList[++PermAnz] = new Permission("PPEDIT", "Bestehende Prüfung ändern (Eigenschaften)", PermCat);
            PermList[++PermAnz] = new Permission("PPSTATUS", "Bestehende Prüfung ändern (Status)", PermCat);
            PermList[++PermAnz] = new Permission("PPARCHIV", "Prüfung archivieren/aus dem Archiv holen", PermCat);
            PermList[++PermAnz] = new Permission("PPDEL", "Bestehende Prüfung löschen", PermCat);
            PermList[++PermAnz] = new Permission("PPSEL", "Datenauswahl vornehmen", PermCat);
            PermList[++PermAnz] = new Permission("PPCHK", "Checklisten bearbeiten", PermCat);
            PermList[++PermAnz] = new Permission("PPVMADD", "Vormerkungen eintragen", PermCat);
            PermList[++PermAnz] = new Permission("PPVMCHG", "Vormerkungen ändern", PermCat);
            PermList[++PermAnz] = new Permission("PPSEARCH", "Alle Prüfungen durchsuchen", PermCat);

            PermCat = "Engagementprüfung";
            PermList[++PermAnz] = new Permission("WEGRAB", "Sich selbst ein freies Engagement zuordnen", PermCat);
            PermList[++PermAnz] = new Permission("WERELEASE", "Ein zugeordnetes Engagement wieder abgeben", PermCat);
            PermList[++PermAnz] = new Permission("WEADMIN", "Beliebige Engagement-Zuordnungen für sich und andere vornehmen", PermCat);
            PermList[++PermAnz] = new Permission("WEREOPEN", "Bearbeitung abgeschlossener Engagements wieder aufnehmen", PermCat);
            PermList[++PermAnz] = new Permission("WECLEANUP", "Prüfungsabschluß: alle noch nicht abgeschlossenen Engagements löschen", PermCat);
            PermList[++PermAnz] = new Permission("CHKCHG", "Checklistenfragen einer laufenden Prüfung ändern", PermCat);
            PermList[++PermAnz] = new Permission("EDITQS", "Feld 'Qualitätssicherung' editieren", PermCat);
            PermList[++PermAnz] = new Permission("SETSTDTXT", "Standardtexte für Freitextrubriken setzen/ändern", PermCat);
            PermList[++PermAnz] = new Permission("SETSTDCOL", "Standardauswahl für Spalten und Rubriken setzen/ändern", PermCat);

            PermCat = "Reporting";
            PermList[++PermAnz] = new Permission("PSTAT", "Lesezugriff auf alle Prüfungsstatistiken (für prüfungsübergreifende Reports)", PermCat);
            PermList[++PermAnz] = new Permission("REPDESIGNEDIT", "Editor für Reportdesigns öffnen", PermCat);
            PermList[++PermAnz] = new Permission("EDITLOCK", "Die Editiersperre in der Reportvorschau aufheben", PermCat);
            PermList[++PermAnz] = new Permission("STDEREP", "Standard-Engagementreports ändern", PermCat);
            PermList[++PermAnz] = new Permission("STDGREP", "Standard-Gesamtreports ändern", PermCat);
            // Category list matching the four blocks above, with an empty entry at index 0.
            PermCats = new string[] { "", "Verwaltung", "Prüfungsverwaltung", "Engagementprüfung", "Reporting" };

            // Only the Beta and Full licence modes read user and role files. Every other mode gets
            // a fixed demo user list and role list without touching disk.
            if (Context.RunContext.LizMode == Context.LizModes.Beta || Context.RunContext.LizMode == Context.LizModes.Full)
                {
                // Users are read before roles, and both come after PermList is complete, because
                // ReadRoleList resolves each Perms= token against PermList.
                ReadUserList();
                ReadRoleList();
                }
            else
                {
                // Demo users and roles replace whatever the arrays held, since both setters start
                // their counts afresh.
                SetDemoUser();
                SetDemoRoleList();
                }

            // Must run after both lists are loaded. It also reads the current PP, so a user who is
            // not on that PP gets no rights from the 'Prüfer' role at this point.
            CalcER();

            // With an empty user list, the iplAuth dialog runs unless BlockAuthSeq is set, in
            // which case only a message appears. The user lookup below runs in both cases.
            if (AppUserAnz == 0)
                {
                if (!Context.RunContext.BlockAuthSeq)
                    {
                    // ShowDialog is modal, so the lookup below waits until the dialog has closed.
                    iplAuth ia = new iplAuth();
                    ia.ShowDialog();
                    }
                else
                    MessageBox.Show("Es sind noch keine Benutzer angelegt");
                }

            // Matches the Windows login name and domain. The result is 0 when no user fits.
            CurrentUserNr = GetCurrentUser(Context.RunContext.UserName, Context.RunContext.UserDomain);

            // An unknown user closes the application unless AppUserIplAuth is set. This method
            // only sets ExitApp and returns normally; the actual shutdown is left to code that
            // reads ExitApp.
            if (CurrentUserNr == 0 && !AppUserIplAuth)
                {
                string ErrText = "Ihre Anmeldeangaben sind in der " + Context.RunContext.ProgName + " Benutzerverwaltung nicht angelegt\n";
                ErrText += "  Benutzer-ID='" + Context.RunContext.UserName + "'\n";
                // An empty domain is shown as "lokal" so the message always names a domain.
                ErrText += "  Domäne='" + (Context.RunContext.UserDomain == "" ? "lokal" : Context.RunContext.UserDomain) + "'\n";
                ErrText += "Die Anwendung wird daher geschlossen.";
                MessageBox.Show(ErrText, "Benutzer nicht erkannt", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                Context.RunContext.ExitApp = 3;
                }
            }

        /// <summary>
        /// Creates three demo users: the current login as active user 1 and two inactive sample
        /// users. Trace: AppUserAnz is set to 1, raised to 2 before the second user and to 3 before
        /// the third, so it ends at 3.
        /// </summary>
        public void SetDemoUser()
            {
            AppUserAnz = 1;
            // User 1 takes the login name as both ID and display name, so GetCurrentUser finds the
            // login at index 1.
            AppUserList[AppUserAnz] = new AppUser(Context.RunContext.UserName, Context.RunContext.UserName);
            // Gives each demo user the login's domain, so the domain check in GetCurrentUser also
            // passes.
            AppUserList[AppUserAnz].UserDomain = Context.RunContext.UserDomain;
            AppUserList[AppUserAnz].Active = true;
            AppUserAnz++;
            AppUserList[AppUserAnz] = new AppUser("amustermann", "Anna Mustermann");
            AppUserList[AppUserAnz].UserDomain = Context.RunContext.UserDomain;
            AppUserList[AppUserAnz].Active = false;
            AppUserAnz++;
            AppUserList[AppUserAnz] = new AppUser("bbeispiel", "Bernd Beispiel");
            AppUserList[AppUserAnz].UserDomain = Context.RunContext.UserDomain;
            AppUserList[AppUserAnz].Active = false;
            }

        /// <summary>
        /// Creates the two automatic roles at fixed indexes 1 and 2 and grants each a set of
        /// permissions by token. No members are stored, because CalcER decides membership of these
        /// two roles itself.
        /// </summary>
        public void SetDemoRoleList()
            {
            // Resetting the count places 'Alle' at index 1 and 'Prüfer' at index 2, which the loop
            // below addresses as a + 1.
            AppRoleAnz = 0;
            AppRoleList[++AppRoleAnz] = new AppRole("Alle");
            AppRoleList[AppRoleAnz].AutoAssigned = true;
            APP_ROLE_ALL = AppRoleAnz;
            AppRoleList[++AppRoleAnz] = new AppRole("Prüfer");
            AppRoleList[AppRoleAnz].AutoAssigned = true;
            APP_ROLE_PRÜFER = AppRoleAnz;
            // The first string goes to role 1 ('Alle', every user) and the second to role 2
            // ('Prüfer', users on the current PP). A user on the PP therefore ends up with the
            // union of both sets.
            string[] PermArray = {
                      "PERMREAD|SETUSER|PPSTATUS|PPSEL|PPCHK|PPVMADD|PPVMCHG|PPSEARCH|PSTAT|REPDESIGNEDIT|EDITLOCK|STDEREP|STDGREP"
                    , "WEGRAB|WERELEASE|WEADMIN|WEREOPEN|EDITQS|SETSTDTXT"};
            for (int a = 0; a < 2; a++)
                {
                // Tokens are split on '|' and matched case-insensitively against PermList. A token
                // that is not registered is skipped without notice.
                string[] Perms = PermArray[a].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Perms.Length; i++)
                    {
                    // Scans every registered permission for each token, so PermList must already
                    // be filled by InitSecurity.
                    for (int j = 1; j <= PermAnz; j++)
                        {
                        if (String.Compare(PermList[j].Token, Perms[i], true) == 0) AppRoleList[a + 1].Perm[j] = true;
                        }
                    }
                }
            }

        /// <summary>
        /// Returns the 1-based index of the first user whose UserID equals usrID ignoring case and
        /// whose stored domain is empty or equals usrDom ignoring case. An empty stored domain acts
        /// as a wildcard: ("abc", "") matches abc on any domain, while ("abc", "D1") matches only
        /// domain D1 or d1. Returns 0 when no user fits.
        /// </summary>
        public int GetCurrentUser(string usrID, string usrDom)
            {
            for (int i = 1; i <= AppUserAnz; i++)
                {
                if (String.Compare(AppUserList[i].UserID, usrID, true) == 0)
                    if (AppUserList[i].UserDomain == "" || String.Compare(AppUserList[i].UserDomain, usrDom, true) == 0) return i;
                }
            return 0;
            }

        /// <summary>
        /// Finds the first user whose display name equals s ignoring case. Returns the 1-based
        /// index, or 0 for null, empty or unknown input.
        /// </summary>
        public int GetUserByName(string s)
            {
            if (string.IsNullOrEmpty(s)) return 0;
            for (int i = 1; i <= AppUserAnz; i++)
                {
                if (String.Compare(AppUserList[i].Name, s, true) == 0) return i;
                }
            return 0;
            }

        /// <summary>
        /// Same lookup as GetUserByName, but compares UserID.
        /// </summary>
        public int GetUserByID(string s)
            {
            if (string.IsNullOrEmpty(s)) return 0;
            for (int i = 1; i <= AppUserAnz; i++)
                {
                if (String.Compare(AppUserList[i].UserID, s, true) == 0) return i;
                }
            return 0;
            }

        /// <summary>
        /// Turns the UserSettings/StdReaders setting into a ';'-separated list of user IDs. The
        /// setting may separate items with ',' or ';' and may name users by ID or by display name;
        /// unknown items are dropped. Example: "abc;Some Name;zzz", where "Some Name" is user "sn"
        /// and zzz does not exist, gives "abc;sn". Returns "" when the setting is absent.
        /// </summary>
        public string GetStdReaders()
            {
            string r = "";
            // Only the first matching entry is used if the key appears more than once.
            AppEntry[] ae = AppCfg.GetEntry("UserSettings", "StdReaders");
            if (ae.Length == 0) return r;
            string[] s1 = ae[0].Value.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i1 = 0; i1 < s1.Length; i1++)
                {
                int i2 = GetUserByID(s1[i1]);
                // Falls back to the display name, so the setting may mix IDs and names.
                if (i2 == 0) i2 = GetUserByName(s1[i1]);
                if (i2 != 0)
                    {
                    // Always writes the stored UserID, whatever form the item had, and puts ';'
                    // only between items.
                    r = r == "" ? AppUserList[i2].UserID : r + ";" + AppUserList[i2].UserID;
                    }
                }
            return r;
            }

        /// <summary>
        /// Writes the older user list format to the same file that WriteUserList uses: a '#'
        /// header, one line per user of the form ID|Name|permission bits, and an end marker holding
        /// the XOR of each line's hash in hex. ReadUserList_old reads this format.
        /// </summary>
        public void WriteUserList_old()
            {
            string sName = Path.Combine(Context.RunContext.ProgVz, Context.RunContext.UserListName);
            try
                {
                using (StreamWriter sw = new StreamWriter(sName, false, System.Text.Encoding.Default))
                    {
                    int Crc32 = 0;
                    sw.WriteLine("# " + Context.RunContext.ProgName + " Prüferliste");
                    for (int i = 1; i <= AppUserAnz; i++)
                        {
                        string s = AppUserList[i].UserID + "|" + AppUserList[i].Name;
                        // One '1' or '0' per registered permission in PermList order, so the j-th
                        // bit after the name belongs to permission j.
                        for (int j = 1; j <= PermAnz; j++) s += "|" + (AppUserList[i].Perm[j] ? "1" : "0");
                        sw.WriteLine(s);
                        // Each user line's hash is folded into the running value. ReadUserList_old
                        // repeats this over the same lines in the same order.
                        Crc32 = (Crc32 ^ Context.RunContext.GetHashCode32(s));
                        }

                    // The end marker has the form <END::HEX>. The reader compares it as a whole
                    // string against a freshly built one.
                    sw.WriteLine("<END::" + Crc32.ToString("X") + ">");
                    }
                }
            catch
                {
                MessageBox.Show("Fehler beim Schreiben der Prüferliste (" + sName + ")", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Reads the older format written by WriteUserList_old into AppUserList, including each
        /// user's Perm bits.
        /// </summary>
        public void ReadUserList_old()
            {
            string sName = Path.Combine(Context.RunContext.ProgVz, Context.RunContext.UserListName);
            // The count is reset before the existence check, so a missing file leaves an empty
            // user list.
            AppUserAnz = 0;
            if (!File.Exists(sName)) return;
            int Crc32 = 0;
            string sCrc32 = "";
            using (StreamReader sr = new StreamReader(sName, Encoding.Default))
                {
                while (!sr.EndOfStream)
                    {
                    string s = sr.ReadLine();
                    // Comment lines and the end marker are kept out of the checksum, as in the
                    // writer, which hashed only user lines.
                    if (!s.StartsWith("#") && !s.StartsWith("<END::"))
                        {
                        Crc32 = (Crc32 ^ Context.RunContext.GetHashCode32(s));
                        // RemoveEmptyEntries drops empty fields, so a line needs at least an ID
                        // and a name to count.
                        string[] Data = s.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        if (Data.Length >= 2)
                            {
                            AppUserList[++AppUserAnz] = new AppUser(Data[0], Data[1]);
                            // Field j, from 2 on, becomes Perm[j - 1]. For example
                            // "abc|Name|1|0|1" sets Perm[1]=true, Perm[2]=false and Perm[3]=true.
                            // Bits beyond PermAnz are ignored.
                            for (int j = 2; j < Data.Length; j++)
                                if ((j - 2) < PermAnz) AppUserList[AppUserAnz].Perm[j - 1] = (Data[j] == "1");
                            }
                        }

                    // Keeps the last end-marker line for the comparison below.
                    if (s.StartsWith("<END::")) sCrc32 = s;
                    }
                }

            // A file without an end marker also fails, because sCrc32 is still "" at this point.
            if (sCrc32 != ("<END::" + Crc32.ToString("X") + ">"))
                {
                DialogResult dr = MessageBox.Show("Prüferliste (" + sName + ") defekt oder manipuliert - trotzdem verwenden?", "Fehler", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Error);
                // Only Yes keeps the loaded users; No or Cancel empties the list.
                if (dr != DialogResult.Yes) AppUserAnz = 0;
                }
            }

        /// <summary>
        /// Writes one line per user in the form RSync|Active|Auditor|Domain|UserID|Name. The Perm
        /// flags are not stored, because CalcER derives them from the roles. The file may be
        /// encrypted, and it ends with a checksum line.
        /// </summary>
        public void WriteUserList()
            {
            string sName = Path.Combine(Context.RunContext.ProgVz, Context.RunContext.UserListName);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 1; i <= AppUserAnz; i++)
                {
                string s = (AppUserList[i].RSync ? "1" : "0") + "|";
                s += (AppUserList[i].Active ? "1" : "0") + "|";
                s += (AppUserList[i].Auditor ? "1" : "0") + "|";
                s += AppUserList[i].UserDomain + "|" + AppUserList[i].UserID + "|" + AppUserList[i].Name;
                sb.AppendLine(s);
                }
            // The checksum covers exactly this text, in which every user line ends with NewLine.
            string t = sb.ToString();
            int Crc32 = Context.RunContext.GetHashCode32(t);

            string sCrcTxt = Crc32.ToString("X");
            // Appends a line break and the hex checksum in angle brackets, so the text ends with a
            // blank line followed by "<HEX>". ReadUserList drops blank lines and adds NewLine back
            // to each remaining line, which rebuilds exactly the text hashed here.
            t += Environment.NewLine + "<" + sCrcTxt + ">";
            try
                {
                // The encrypted form is a plain marker line followed by the bytes from Encrypt.
                // Readers recognise it by comparing the first text line with the marker.
                if (Context.RunContext.CryptMode)
                    {
                    // The marker is 12 bytes, 10 characters plus CR and LF, and both readers skip
                    // exactly 12 bytes before decrypting.
                    byte[] b1 = System.Text.Encoding.Default.GetBytes("[Crypt001]\r\n");
                    byte[] b2 = Context.RunContext.Encrypt(t);
                    byte[] b3 = new byte[b1.Length + b2.Length];
                    Buffer.BlockCopy(b1, 0, b3, 0, b1.Length);
                    Buffer.BlockCopy(b2, 0, b3, b1.Length, b2.Length);
                    File.WriteAllBytes(sName, b3);
                    }
                else
                    File.WriteAllText(sName, t, System.Text.Encoding.Default);
                }
            catch
                {
                MessageBox.Show("Fehler beim Schreiben der Prüferliste (" + sName + ")", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Loads users from the current format and its two older layouts. The checksum must match
        /// before any user is added. On a mismatch the list stays empty.
        /// </summary>
        public void ReadUserList()
            {
            string sName = Path.Combine(Context.RunContext.ProgVz, Context.RunContext.UserListName);
            // Reset before the existence check, so a missing file means no users. InitSecurity
            // then shows the iplAuth dialog or the "no users" message.
            AppUserAnz = 0;
            if (!File.Exists(sName)) return;
            try
                {
                // The file is first read as text only so its first line can be checked. For an
                // encrypted file the remaining lines are not meaningful text and are replaced
                // below.
                string[] sal = File.ReadAllLines(sName, System.Text.Encoding.Default);
                if (sal.Length > 0)
                    if (sal[0] == "[Crypt001]")
                        {
                        byte[] ba = File.ReadAllBytes(sName);
                        // Drops the 12-byte marker and passes the remaining bytes to Decrypt.
                        byte[] ba2 = new byte[ba.Length - 12];
                        Buffer.BlockCopy(ba, 12, ba2, 0, ba2.Length);
                        // Splits on NewLine, the separator WriteUserList used between lines.
                        sal = Context.RunContext.Decrypt(ba2).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        // Trailing NUL characters are removed from the last line so the "<HEX>"
                        // test and the checksum comparison see only the text.
                        sal[sal.Length - 1] = sal[sal.Length - 1].TrimEnd(new char[] { '\0' });
                        }
                string psCrcTxt = "";
                // The last line counts as the checksum only when it starts with '<' and ends with
                // '>'. Otherwise psCrcTxt stays "" and the check below fails. An empty file has no
                // last line, so this indexing throws and ends in the catch.
                if ((sal[sal.Length - 1].StartsWith("<")) && (sal[sal.Length - 1].EndsWith(">"))) psCrcTxt = sal[sal.Length - 1].Trim(new char[] { '<', '>' });
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Rebuilds the text the writer hashed: every line except the last, blank ones
                // skipped, each followed by NewLine. The blank line the writer put before the
                // checksum disappears here.
                for (int i = 0; i < sal.Length - 1; i++)
                    {
                    if (sal[i] != "")
                        sb.AppendLine(sal[i]);
                    }

                string t = sb.ToString();
                int Crc32 = Context.RunContext.GetHashCode32(t);
                string pCrc = Crc32.ToString("X");
                // A missing or different checksum stops the load with an empty list, so no partly
                // verified users are used.
                if (psCrcTxt == "" || psCrcTxt != pCrc)
                    {
                    MessageBox.Show("Die Integritätsprüfung weist auf Fehler/Manipulationen in der Datei '" + sName + "' hin.", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    AppUserAnz = 0;
                    return;
                    }

                // Runs over every line, including the checksum line. Only lines with 4, 5 or 6
                // fields become users, so the one-field checksum line and any other line shape are
                // skipped.
                for (int i1 = 0; i1 < sal.Length; i1++)
                    {
                    // StringSplitOptions.None keeps empty fields, so an empty domain still takes
                    // its position. Example: "0|1|0||abc|Name" has 6 fields with domain "".
                    string[] sa = sal[i1].Split(new string[] { "|" }, StringSplitOptions.None);
                    // Oldest layout, RSync|Domain|ID|Name. Active and Auditor keep the defaults
                    // set by the AppUser constructor.
                    if (sa.Length == 4)
                        {
                        AppUserList[++AppUserAnz] = new AppUser(sa[2], sa[3]);
                        AppUserList[AppUserAnz].RSync = (sa[0] == "1");
                        AppUserList[AppUserAnz].UserDomain = sa[1];
                        }
                    // Middle layout, RSync|Active|Domain|ID|Name, without the Auditor field.
                    if (sa.Length == 5)
                        {
                        AppUserList[++AppUserAnz] = new AppUser(sa[3], sa[4]);
                        AppUserList[AppUserAnz].RSync = (sa[0] == "1");
                        AppUserList[AppUserAnz].Active = (sa[1] == "1");
                        AppUserList[AppUserAnz].UserDomain = sa[2];
                        }
                    // Current layout, the one WriteUserList produces.
                    if (sa.Length == 6)
                        {
                        AppUserList[++AppUserAnz] = new AppUser(sa[4], sa[5]);
                        AppUserList[AppUserAnz].RSync = (sa[0] == "1");
                        AppUserList[AppUserAnz].Active = (sa[1] == "1");
                        AppUserList[AppUserAnz].Auditor = (sa[2] == "1");
                        AppUserList[AppUserAnz].UserDomain = sa[3];
                        }
                    }
                }
            catch
                {
                // Catches any read, decrypt or parse error. AppUserAnz may already count users
                // parsed before the failure.
                MessageBox.Show("Fehler beim Einlesen der Benutzerliste (" + sName + ")", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Writes one block per role: a [AUTOROLE] or [USERROLE] header, then Name=, Members= and
        /// Perms= lines. It adds the same checksum line and optional encryption as WriteUserList.
        /// </summary>
        public void WriteRoleList()
            {
            string sName = Path.Combine(Context.RunContext.ProgVz, Context.RunContext.RoleListName);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i1 = 1; i1 <= AppRoleAnz; i1++)
                {
                // The header tells ReadRoleList which roles are automatic. Only automatic roles
                // named 'Alle' or 'Prüfer' are mapped back to APP_ROLE_ALL and APP_ROLE_PRÜFER.
                sb.AppendLine(AppRoleList[i1].AutoAssigned ? "[AUTOROLE]" : "[USERROLE]");
                sb.AppendLine("Name=" + AppRoleList[i1].Name);
                // Members holds user IDs separated by '|', the form CalcER searches.
                sb.AppendLine("Members=" + AppRoleList[i1].Members);
                string s3 = "";
                // Stores permission tokens rather than positions, so the file stays valid if
                // PermList order changes. Example: a role with Perm[2] and Perm[7] set writes
                // "Perms=PERMREAD|PPADD".
                for (int i = 1; i <= PermAnz; i++) if (AppRoleList[i1].Perm[i]) s3 += ("|" + PermList[i].Token);
                // Removes the leading '|' added before the first token.
                if (s3.Length > 0) s3 = s3.Substring(1);
                sb.AppendLine("Perms=" + s3);
                }

            // Checksum over the block text, followed by a blank line and "<HEX>", the same scheme
            // ReadRoleList rebuilds.
            string t = sb.ToString();
            int Crc32 = Context.RunContext.GetHashCode32(t);

            string sCrcTxt = Crc32.ToString("X");
            t += Environment.NewLine + "<" + sCrcTxt + ">";
            try
                {
                if (Context.RunContext.CryptMode)
                    {
                    // 12-byte marker, as in WriteUserList.
                    byte[] b1 = System.Text.Encoding.Default.GetBytes("[Crypt001]\r\n");
                    byte[] b2 = Context.RunContext.Encrypt(t);
                    byte[] b3 = new byte[b1.Length + b2.Length];
                    Buffer.BlockCopy(b1, 0, b3, 0, b1.Length);
                    Buffer.BlockCopy(b2, 0, b3, b1.Length, b2.Length);
                    File.WriteAllBytes(sName, b3);
                    }
                else
                    File.WriteAllText(sName, t, System.Text.Encoding.Default);
                }
            catch
                {
                MessageBox.Show("Fehler beim Schreiben der Rollenliste (" + sName + ")", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Loads roles, maps the two automatic roles to APP_ROLE_ALL and APP_ROLE_PRÜFER, and
        /// resolves each role's permission tokens. If the file is missing or fails its check, the
        /// two default automatic roles are used instead.
        /// </summary>
        public void ReadRoleList()
            {
            // Only the role count is reset. APP_ROLE_ALL and APP_ROLE_PRÜFER keep their old values
            // unless a suitable role is read below.
            AppRoleAnz = 0;
            string sName = Path.Combine(Context.RunContext.ProgVz, Context.RunContext.RoleListName);
            // Without a file, the two automatic roles are created with no permissions, so CalcER
            // grants nobody any right.
            if (!File.Exists(sName))
                {
                AppRoleList[++AppRoleAnz] = new AppRole("Alle");
                AppRoleList[AppRoleAnz].AutoAssigned = true;
                APP_ROLE_ALL = AppRoleAnz;
                AppRoleList[++AppRoleAnz] = new AppRole("Prüfer");
                AppRoleList[AppRoleAnz].AutoAssigned = true;
                APP_ROLE_PRÜFER = AppRoleAnz;
                return;
                }
            try
                {
                string[] sal = File.ReadAllLines(sName, System.Text.Encoding.Default);
                if (sal.Length > 0)
                    if (sal[0] == "[Crypt001]")
                        {
                        byte[] ba = File.ReadAllBytes(sName);
                        byte[] ba2 = new byte[ba.Length - 12];
                        Buffer.BlockCopy(ba, 12, ba2, 0, ba2.Length);
                        sal = Context.RunContext.Decrypt(ba2).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        sal[sal.Length - 1] = sal[sal.Length - 1].TrimEnd(new char[] { '\0' });
                        }

                string sCrc = "";
                // Takes the checksum from the last line if it is wrapped in angle brackets,
                // otherwise leaves sCrc empty.
                if ((sal[sal.Length - 1].StartsWith("<")) && (sal[sal.Length - 1].EndsWith(">"))) sCrc = sal[sal.Length - 1].Trim(new char[] { '<', '>' });
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Rebuilds the hashed text the same way as ReadUserList: non-blank lines before
                // the last one, each followed by NewLine.
                for (int i = 0; i < sal.Length - 1; i++)
                    {
                    if (sal[i] != "")
                        sb.AppendLine(sal[i]);
                    }

                string t = sb.ToString();
                int Crc32 = Context.RunContext.GetHashCode32(t);
                string pCrc = Crc32.ToString("X");
                // A checksum mismatch falls back to the two default automatic roles rather than to
                // an empty list, so the two role indexes still point at valid roles.
                if (sCrc == "" || sCrc != pCrc)
                    {
                    MessageBox.Show("Die Integritätsprüfung weist auf Fehler/Manipulationen in der Datei '" + sName + "' hin.", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    AppRoleAnz = 0;
                    AppRoleList[++AppRoleAnz] = new AppRole("Alle");
                    AppRoleList[AppRoleAnz].AutoAssigned = true;
                    APP_ROLE_ALL = AppRoleAnz;
                    AppRoleList[++AppRoleAnz] = new AppRole("Prüfer");
                    AppRoleList[AppRoleAnz].AutoAssigned = true;
                    APP_ROLE_PRÜFER = AppRoleAnz;
                    return;
                    }

                string[] Perms;
                string rName = null, rMembers = null, rPerms = null;
                bool AutoRole = false;
                for (int i = 0; i < sal.Length; i++)
                    {
                    // Any [..] header discards values collected for an unfinished block.
                    if (sal[i].StartsWith("[") && sal[i].EndsWith("]"))
                        {
                        rPerms = null;
                        rMembers = null;
                        rName = null;
                        }

                    // [AUTOROLE], in any case, marks the next completed role as automatic. The
                    // flag is cleared after each role is created.
                    if (string.Compare(sal[i], "[AUTOROLE]", true) == 0) AutoRole = true;
                    // The key is the text before the first '=' and the value is the rest, so a
                    // value may itself contain '='. Keys are compared in upper case.
                    int j = sal[i].IndexOf('=');
                    if (j >= 0)
                        {
                        string s = sal[i].Substring(0, j).ToUpper();
                        string s2 = sal[i].Substring(j + 1);
                        switch (s)
                            {
                            case "NAME":
                                rName = s2;
                                break;
                            case "MEMBERS":
                                rMembers = s2;
                                break;
                            case "PERMS":
                                rPerms = s2;
                                break;
                            }
                        }

                    // A role is created as soon as Name, Members and Perms have all been seen, in
                    // any order within the block. A block missing one of the keys creates nothing.
                    if (rName != null && rMembers != null && rPerms != null)
                        {
                        AppRoleList[++AppRoleAnz] = new AppRole(rName);
                        // The automatic role names are compared exactly, including case.
                        if (AutoRole && rName == "Alle") APP_ROLE_ALL = AppRoleAnz;
                        if (AutoRole && rName == "Prüfer") APP_ROLE_PRÜFER = AppRoleAnz;
                        AppRoleList[AppRoleAnz].Members = rMembers;
                        // Tokens are matched case-insensitively against PermList. Unknown tokens
                        // are ignored, so a role file can name permissions that this build does
                        // not register.
                        Perms = rPerms.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int ii = 0; ii < Perms.Length; ii++)
                            {
                            for (int j1 = 1; j1 <= PermAnz; j1++)
                                {
                                if (String.Compare(PermList[j1].Token, Perms[ii], true) == 0) AppRoleList[AppRoleAnz].Perm[j1] = true;
                                }
                            }
                        // Records the automatic flag so WriteRoleList writes the same header back.
                        AppRoleList[AppRoleAnz].AutoAssigned = (AutoRole ? true : false);
                        AutoRole = false;
                        rPerms = null;
                        rMembers = null;
                        rName = null;
                        }
                    }
                }
            catch
                {
                MessageBox.Show("Fehler beim Einlesen der Rollenliste (" + sName + ")", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Looks up the permission by token and returns the current user's flag at that index.
        /// Example: CheckPerm("ppadd") is upper-cased to "PPADD", found at index 7, and returns
        /// Perm[7]. With no current user, or a token that is not registered, the result is false.
        /// The answer reflects the last CalcER run.
        /// </summary>
        public bool CheckPerm(string CheckToken)
            {
            if (CurrentUserNr == 0) return false;
            for (int i = 1; i <= PermAnz; i++)
                if (PermList[i].Token == CheckToken.ToUpper()) return AppUserList[CurrentUserNr].Perm[i];
            return false;
            }

        /// <summary>
        /// Computes each user's Perm flags from the roles. A permission is true when at least one
        /// role that the user belongs to grants it. Membership is read from a role's Members,
        /// except that 'Alle' includes everyone and 'Prüfer' includes exactly the users listed on
        /// the current PP. The flags go stale when the current PP, memberships or role permissions
        /// change, until this runs again.
        /// </summary>
        public void CalcER()
            {
            for (int i1 = 1; i1 <= AppCfg.AppUserAnz; i1++)
                {
                // The PP's Users field is a ';'-separated list of IDs. Wrapping it in ';' lets the
                // first and last IDs match as whole words. Example: "abc;def" becomes ";abc;def;",
                // which contains ";def;" but not ";de;". Without a current PP, IsInPP is false.
                bool IsInPP = (rkData.rkDaten.CurrentPP == 0 ? false : ((";" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Users + ";").IndexOf(";" + AppCfg.AppUserList[i1].UserID + ";", StringComparison.OrdinalIgnoreCase) == -1 ? false : true));
                // Users with an empty ID are skipped and keep their previous flags.
                if (AppCfg.AppUserList[i1].UserID != "")
                    {
                    // The ID is wrapped in '|' so that only a whole ID matches inside the wrapped
                    // Members string.
                    string s1 = ("|" + AppCfg.AppUserList[i1].UserID + "|");
                    for (int p = 1; p <= AppCfg.PermAnz; p++)
                        {
                        string Roles = "";
                        for (int r = 1; r <= AppCfg.AppRoleAnz; r++)
                            {
                            // Example: Members "abc|def" becomes "|abc|def|", which contains
                            // "|def|", so user def is a member. The comparison ignores case.
                            bool IsInRole = (("|" + AppCfg.AppRoleList[r].Members + "|").IndexOf(s1, StringComparison.OrdinalIgnoreCase) == -1 ? false : true);
                            // The 'Alle' role applies to every user, whatever its Members says.
                            if (r == AppCfg.APP_ROLE_ALL) IsInRole = true;
                            // For the 'Prüfer' role, PP membership replaces the stored Members
                            // entirely.
                            if (r == AppCfg.APP_ROLE_PRÜFER) IsInRole = IsInPP;
                            // Role names are collected only so the emptiness test below can tell
                            // whether any role granted the permission.
                            if (IsInRole) if (AppCfg.AppRoleList[r].Perm[p]) Roles += AppCfg.AppRoleList[r].Name + ";";
                            }

                        AppUserList[i1].Perm[p] = (Roles == "" ? false : true);
                        }
                    }
                }
            }

        /// <summary>
        /// Rebuilds both help lists from Help.cfg in the program folder. Section names select the
        /// target list: THEMEN or TOPICS for topics, RESSOURCEN or RESSOURCES for resources,
        /// compared case-insensitively. Lines before any section or in other sections are ignored.
        /// The "ALL" topic is always first, even when the file is missing.
        /// </summary>
        public void ReadHelpResources()
            {
            HelpResourceList = new List<HelpResource>();
            HelpTopicList = new List<HelpTopic>();
            HelpTopicList.Add(new HelpTopic("ALL", new string[] { "Alle Themen" }));
            string sFilename = Path.Combine(Application.StartupPath, "Help.cfg");
            if (File.Exists(sFilename))
                {
                string[] sa = File.ReadAllLines(sFilename, System.Text.Encoding.Default);
                string sMode = "";
                for (int i = 0; i < sa.Length; i++)
                    {
                    // The trimmed line is used only for the blank, comment and header tests. Key
                    // and value below are cut from the untrimmed line, so indentation stays part
                    // of the key.
                    string sLine = sa[i].Trim();
                    if (!String.IsNullOrEmpty(sLine) && !sLine.StartsWith("#"))
                        {
                        if (sLine.StartsWith("[") && sLine.EndsWith("]"))
                            sMode = sLine.Substring(1, sLine.Length - 2);
                        else
                            {
                            int j = sa[i].IndexOf("=");
                            if (j != -1)
                                {
                                string sSetting = sa[i].Substring(0, j);
                                // A '|' is appended before splitting, so the last element is
                                // always empty. Example: "a|b" gives ["a", "b", ""]. HelpTopic and
                                // HelpResource receive that whole array.
                                string[] sTokens = (sa[i].Substring(j + 1) + "|").Split(new string[] { "|" }, StringSplitOptions.None);
                                switch (sMode.ToUpper())
                                    {
                                    case "THEMEN":
                                    case "TOPICS":
                                        HelpTopicList.Add(new HelpTopic(sSetting, sTokens));
                                        break;
                                    case "RESSOURCEN":
                                    case "RESSOURCES":
                                        HelpResourceList.Add(new HelpResource(sSetting, sTokens));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Opens the tutorial window for a help token. When AutoOpen is true it does nothing if the
        /// user has turned off automatic showing or has already dismissed this token, and it shows
        /// no message when no resource exists. HelpResourceList must already be built by
        /// ReadHelpResources.
        /// </summary>
        public void ShowTutorial(string Token, string WinTitle, bool AutoOpen)
            {
            // Wrapped in '|' so only whole tokens match. Example: status "X|NoAutoShow" becomes
            // "|X|NoAutoShow|". The two tests below ignore case.
            string sTutorialStatus = "|" + AppCfg.TutorialStatus + "|";
            if (AutoOpen)
                {
                if (sTutorialStatus.IndexOf("|NoAutoShow|", StringComparison.OrdinalIgnoreCase) >= 0) return;
                if (sTutorialStatus.IndexOf("|" + Token + "|", StringComparison.OrdinalIgnoreCase) >= 0) return;
                }

            int Cnt = 0;
            // Resource tokens are compared ordinally and case-sensitively, unlike the status
            // tokens above.
            for (int i = 0; i < AppCfg.HelpResourceList.Count; i++)
                if (string.CompareOrdinal(AppCfg.HelpResourceList[i].Token, Token) == 0) Cnt++;
            if (Cnt == 0)
                {
                // Only a manual request reports that no help exists; an automatic open fails
                // silently.
                if (!AutoOpen) MessageBox.Show("Für dieses Thema sind keine Hilfeobjekte verfügbar.", "Hilfe/Tutorial", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            else
                {
                // Shown without a modal loop, so this method returns while the window stays open.
                Tutorial t = new Tutorial();
                t.WinToken = Token;
                t.WinTitle = WinTitle;
                t.Show();
                }
            }

        /// <summary>
        /// Saves TutorialStatus to &lt;UserID&gt;.tut in the Benutzerdaten folder under WorkVz,
        /// replacing the file. Without a current user nothing is written. A write failure only
        /// shows a warning.
        /// </summary>
        public void WriteTutorialStatus()
            {
            if (AppCfg.CurrentUserNr == 0) return;
            string sConfigVz = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            if (AppCfg.CurrentUserNr == 0) return;
            string sFilename = Path.Combine(sConfigVz, AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID + ".tut");
            try
                {
                File.WriteAllText(sFilename, TutorialStatus, System.Text.Encoding.Default);
                }
            catch
                {
                MessageBox.Show("Tutorial-Statusinformationen ('" + sFilename + "') konnten nicht geschrieben werden", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }

        /// <summary>
        /// Loads TutorialStatus from the current user's .tut file. The status is cleared first, so
        /// a missing user, a missing file or a read error, which is ignored, all leave it as "".
        /// </summary>
        public void ReadTutorialStatus()
            {
            TutorialStatus = "";
            if (AppCfg.CurrentUserNr == 0) return;
            string sConfigVz = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            if (AppCfg.CurrentUserNr == 0) return;
            string sFilename = Path.Combine(sConfigVz, AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID + ".tut");
            if (File.Exists(sFilename))
                {
                try
                    {
                    TutorialStatus = File.ReadAllText(sFilename, System.Text.Encoding.Default);
                    }
                catch
                    {
                    }
                }
            }

        /// <summary>
        /// Returns the 0-based position of aVal in the ';'-separated AllowedValues of the
        /// single-select program setting with category aCat and name aKey. Example: AllowedValues
        /// "Nie;Täglich;Wöchentlich" and aVal "täglich" give 1. Category and name must match
        /// exactly; the value comparison ignores case. Returns -1 when nothing matches. If several
        /// settings share the name, the first one listing the value wins.
        /// </summary>
        public int GetValIndex(string aCat, string aKey, string aVal)
            {
            for (int i1 = 1; i1 <= ProgSetList.ProgSets.EntryCount; i1++)
                {
                if (ProgSetList.ProgSets.EntryList[i1].Type == ProgSet.ProgSetType.singlesel)
                    if (ProgSetList.ProgSets.EntryList[i1].Category == aCat)
                        if (ProgSetList.ProgSets.EntryList[i1].Name == aKey)
                            {
                            string[] sa1 = ProgSetList.ProgSets.EntryList[i1].AllowedValues.Split(new char[] { ';' }, StringSplitOptions.None);
                            for (int i2 = 0; i2 < sa1.Length; i2++)
                                if (String.Compare(aVal, sa1[i2], true) == 0) return i2;
                            }
                }
            return -1;
            }

        /// <summary>
        /// Returns a setting value with optional expansion. mtVal is returned when nothing matches,
        /// and it is expanded the same way. An empty aCat matches every category. When several
        /// entries match, the last one in table order wins, unlike the two-argument overload, which
        /// takes the first.
        /// </summary>
        public string GetSingleEntry(string aCat, string aKey, bool ExpandEnvironmentVars, bool ExpandPPVars, bool IsPath, string mtVal = "")
            {
            string r = mtVal;
            // Scans the whole table without stopping, which is why a later duplicate overrides an
            // earlier one.
            for (int i1 = 1; i1 <= AppCfg.EntryCount; i1++)
                if (AppCfg.EntryList[i1].Category == aCat || string.IsNullOrEmpty(aCat))
                    if (AppCfg.EntryList[i1].Key == aKey) r = EntryList[i1].Value;
            // Environment variables in %NAME% form are expanded before the placeholders below, so
            // a variable's value can itself contain placeholders.
            if (ExpandEnvironmentVars) r = Environment.ExpandEnvironmentVariables(r);
            if (ExpandPPVars)
                {
                // For paths, each inserted value is passed through PurgePath before substitution.
                // The surrounding template text is not changed.
                if (IsPath)
                    {
                    // Slot 0 of AppUserList is never filled by the loaders, so with no current
                    // user this test skips the user placeholders and they stay in the text.
                    if (AppCfg.AppUserList[AppCfg.CurrentUserNr] != null)
                        {
                        r = r.Replace("{ErstellerID}", rkData.rkDaten.PurgePath(AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID));
                        r = r.Replace("{ErstellerName}", rkData.rkDaten.PurgePath(AppCfg.AppUserList[AppCfg.CurrentUserNr].Name));
                        r = r.Replace("{UserID}", rkData.rkDaten.PurgePath(AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID));
                        r = r.Replace("{UserName}", rkData.rkDaten.PurgePath(AppCfg.AppUserList[AppCfg.CurrentUserNr].Name));
                        }

                    // PP placeholders are replaced only when a PP is current; otherwise they stay
                    // in the text.
                    if (rkData.rkDaten.CurrentPP != 0)
                        {
                        r = r.Replace("{PrüfungsNr}", rkData.rkDaten.PurgePath(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr));
                        r = r.Replace("{PrüfungsTitel}", rkData.rkDaten.PurgePath(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name));
                        }
                    }
                else
                    {
                    if (AppCfg.AppUserList[AppCfg.CurrentUserNr] != null)
                        {
                        r = r.Replace("{ErstellerID}", AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID);
                        r = r.Replace("{ErstellerName}", AppCfg.AppUserList[AppCfg.CurrentUserNr].Name);
                        r = r.Replace("{UserID}", AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID);
                        r = r.Replace("{UserName}", AppCfg.AppUserList[AppCfg.CurrentUserNr].Name);
                        }

                    if (rkData.rkDaten.CurrentPP != 0)
                        {
                        r = r.Replace("{PrüfungsNr}", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr);
                        r = r.Replace("{PrüfungsTitel}", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Name);
                        }
                    }
                // Date placeholders use the current local time. Example: on day 5 of month 3, {tt}
                // gives "05" and {mm} gives "03". These values are inserted without PurgePath even
                // for paths.
                r = r.Replace("{tt}", DateTime.Now.Day.ToString().PadLeft(2, '0'));
                r = r.Replace("{mm}", DateTime.Now.Month.ToString().PadLeft(2, '0'));
                // Replacing {jj} first cannot damage {jjjj}, because {jj} needs a closing brace
                // right after the second j. {jj} gives the last two digits of the year.
                r = r.Replace("{jj}", DateTime.Now.Year.ToString().Substring(2));
                r = r.Replace("{jjjj}", DateTime.Now.Year.ToString());
                // The short date and time follow the current culture.
                r = r.Replace("{Datum}", DateTime.Now.ToShortDateString());
                // Colons in the time become '-', so "14:30" is inserted as "14-30".
                r = r.Replace("{Zeit}", DateTime.Now.ToShortTimeString().Replace(':', '-'));
                }
            return r;
            }

        /// <summary>
        /// Returns every entry whose category equals aCat and whose key equals aKey, where an empty
        /// string for either matches anything. A counting pass sizes the result exactly, then a
        /// second pass fills it in table order. Example: GetEntry("History", "") returns all
        /// History entries. The result is an empty array when nothing matches.
        /// </summary>
        public AppEntry[] GetEntry(string aCat, string aKey)
            {
            int Cnt = 0;

            for (int i1 = 1; i1 <= AppCfg.EntryCount; i1++)
                if (AppCfg.EntryList[i1].Category == aCat || aCat == "")
                    if (AppCfg.EntryList[i1].Key == aKey || aKey == "") Cnt++;

            AppEntry[] r = new AppEntry[Cnt];
            int i2 = 0;

            for (int i1 = 1; i1 <= AppCfg.EntryCount; i1++)
                if (AppCfg.EntryList[i1].Category == aCat || aCat == "")
                    if (AppCfg.EntryList[i1].Key == aKey || aKey == "")
                        r[i2++] = EntryList[i1];

            return r;
            }

        /// <summary>
        /// Returns the first matching value, or "" when none exists. Empty aCat or aKey act as
        /// wildcards through GetEntry.
        /// </summary>
        public string GetSingleEntry(string aCat, string aKey)
            {
            AppEntry[] ean = GetEntry(aCat, aKey);
            return ean.Length == 0 ? "" : ean[0].Value;
            }

        /// <summary>
        /// Appends a new entry even when the same category and key already exist. This lets ExpText
        /// hold one entry per text number, unlike SetEntry, which replaces.
        /// </summary>
        public void AddEntry(string aCat, string aKey, string aVal)
            {
            int EntryPos = ++AppCfg.EntryCount;
            // The slot may still hold an object from earlier use, either the blank RemEntry leaves
            // or an entry from before ReadUsrIni reset the count. It is overwritten in place
            // instead of being replaced.
            if (AppCfg.EntryList[EntryPos] == null)
                {
                AppCfg.EntryList[EntryPos] = new AppEntry(aCat, aKey, aVal);
                }
            else
                {
                AppCfg.EntryList[EntryPos].Category = aCat;
                AppCfg.EntryList[EntryPos].Key = aKey;
                AppCfg.EntryList[EntryPos].Value = aVal;
                }
            }

        /// <summary>
        /// Updates the first entry with exactly this category and key, or appends one if there is
        /// none. There is no wildcard here: an empty aCat matches only entries whose category is
        /// empty.
        /// </summary>
        public void SetEntry(string aCat, string aKey, string aVal)
            {
            int EntryPos = 0;
            for (int i1 = 1; i1 <= AppCfg.EntryCount; i1++)
                {
                if (AppCfg.EntryList[i1].Category == aCat)
                    if (AppCfg.EntryList[i1].Key == aKey)
                        {
                        EntryPos = i1;
                        break;
                        }
                }

            // No match, so a new slot is taken at the end of the table.
            if (EntryPos == 0)
                EntryPos = ++AppCfg.EntryCount;

            if (AppCfg.EntryList[EntryPos] == null)
                {
                AppCfg.EntryList[EntryPos] = new AppEntry(aCat, aKey, aVal);
                }
            else
                {
                AppCfg.EntryList[EntryPos].Category = aCat;
                AppCfg.EntryList[EntryPos].Key = aKey;
                AppCfg.EntryList[EntryPos].Value = aVal;
                }
            }

        /// <summary>
        /// Removes every entry matching aCat and aKey, where "" matches anything, and closes the
        /// gaps. Trace for [A, B, A] removing A: the match at 1 shifts B and A down and the count
        /// becomes 2; index 1 is checked again and holds B; index 2 holds A and is removed, leaving
        /// the count at 1.
        /// </summary>
        public void RemEntry(string aCat, string aKey)
            {
            int i1 = 0;
            while (i1 < AppCfg.EntryCount)
                {
                i1++;
                if (AppCfg.EntryList[i1].Category == aCat || aCat == "")
                    {
                    if (AppCfg.EntryList[i1].Key == aKey || aKey == "")
                        {
                        for (int i2 = i1; i2 < AppCfg.EntryCount; i2++)
                            {
                            // Shifts references down by one, so the last live slot and the one
                            // after it briefly point at the same object.
                            AppCfg.EntryList[i2] = AppCfg.EntryList[i2 + 1];
                            }

                        // A fresh blank object replaces the duplicated reference in the vacated
                        // slot. AddEntry and SetEntry write into an existing object in place, so
                        // without this a later append would overwrite the entry that now sits one
                        // slot lower.
                        AppCfg.EntryList[AppCfg.EntryCount] = new AppEntry("", "", "");
                        AppCfg.EntryCount--;
                        // Steps back so the entry that just moved into this index is checked too.
                        i1--;
                        }
                    }
                }
            }

        /// <summary>
        /// Saves the entry table as an INI-style file, with each category as a [section] in order
        /// of first appearance. Runtime fields are copied into entries first. fName defaults to
        /// ApplicationData.AppData.IniFileName. Any failure, including one inside
        /// InjectInternalSettings, ends in a single error message.
        /// </summary>
        public void WriteUsrIni(string fName)
            {
            try
                {
                InjectInternalSettings();
                if (fName == null || fName == "") fName = ApplicationData.AppData.IniFileName;
                using (StreamWriter sw = new StreamWriter(fName, false, System.Text.Encoding.Default))
                    {
                    // The embedded "\n" plus WriteLine leaves a blank line after the comment
                    // header.
                    sw.WriteLine("# " + Context.RunContext.ProgName + " Einstellungsdatei\n");
                    // Distinct categories are collected in a "|A|B|" string. Searching for "|cat|"
                    // prevents a category such as "Opt" from matching inside "Options".
                    string Cats = "|";
                    for (int i1 = 1; i1 <= AppCfg.EntryCount; i1++)
                        {
                        string Cat = "|" + AppCfg.EntryList[i1].Category + "|";
                        if (Cats.IndexOf(Cat) == -1) Cats += AppCfg.EntryList[i1].Category + "|";
                        }

                    // Outer bars are trimmed before splitting. Example: "|History|Options|" gives
                    // ["History", "Options"].
                    Cats = Cats.Trim(new char[] { '|' });
                    string[] Cat1 = Cats.Split(new char[] { '|' });
                    for (int i1 = 0; i1 < Cat1.Length; i1++)
                        {
                        sw.WriteLine("[" + Cat1[i1] + "]");
                        // Each category scans the whole table, so each section lists its entries
                        // in table order.
                        for (int i2 = 1; i2 <= AppCfg.EntryCount; i2++)
                            {
                            if (AppCfg.EntryList[i2].Category == Cat1[i1])
                                {
                                // The indentation is only cosmetic; ReadUsrIni trims every line.
                                sw.WriteLine("    " + AppCfg.EntryList[i2].Key + "=" + AppCfg.EntryList[i2].Value);
                                }
                            }

                        sw.WriteLine();
                        }
                    }
                }
            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Schreiben von '" + fName + "':\n" + e.Message, "Benutzereinstellungen speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Replaces the entry table with the user settings file, then overlays the master file's
        /// UserSettings and copies the result into runtime fields. If the user file is missing, the
        /// table stays empty and neither the master overlay nor ExtractInternalSettings runs.
        /// </summary>
        public void ReadUsrIni(string fName)
            {
            // Resetting only the count leaves old objects in the slots. New entries below replace
            // them with fresh objects.
            AppCfg.EntryCount = 0;
            if (fName == null || fName == "") fName = ApplicationData.AppData.IniFileName;
            if (!File.Exists(fName)) return;
            using (StreamReader sr = new StreamReader(fName, System.Text.Encoding.Default))
                {
                string Cat = "";
                while (!sr.EndOfStream)
                    {
                    // Every line is trimmed and %RKAPPDIR% is replaced before parsing, including
                    // section headers.
                    string s = ReplaceProgPath(sr.ReadLine().Trim());
                    if (s != "" && !s.StartsWith("#"))
                        {
                        if (s.StartsWith("[") && s.EndsWith("]"))
                            {
                            // Trim removes all leading and trailing brackets, so "[[X]]" is read
                            // as category X.
                            Cat = s.Trim(new char[] { '[', ']' });
                            }
                        else
                            {
                            int j1 = s.IndexOf('=');
                            // The key must not be empty, so a line starting with '=' is ignored.
                            // The value keeps everything after the first '=', including further
                            // '=' signs.
                            if (j1 > 0)
                                {
                                AppCfg.EntryCount++;
                                AppCfg.EntryList[AppCfg.EntryCount] = new AppEntry(Cat, s.Substring(0, j1), s.Substring(j1 + 1));
                                }
                            }
                        }
                    }
                }
            // The master file is read after the user values, so for the keys it contains the
            // master value wins, through SetEntry.
            ReadMasterIni(null);
            // Runs last so the runtime fields see the merged user and master values.
            ExtractInternalSettings();
            }

        /// <summary>
        /// Writes the shared part of the UserSettings section to the master file. Only keys that
        /// name a program setting which is not user-specific are written. A caller without the
        /// SETMASTER permission gets a silent no-op. fName defaults to MasterIniFileName.
        /// </summary>
        public void WriteMasterIni(string fName)
            {
            if (!AppCfg.CheckPerm("SETMASTER")) return;
            if (fName == null || fName == "") fName = ApplicationData.AppData.MasterIniFileName;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Header line followed by an empty line, then the single section.
            sb.AppendLine("# " + Context.RunContext.ProgName + " Master-Einstellungsdatei").AppendLine();
            sb.AppendLine("[UserSettings]");
            for (int i1 = 1; i1 <= AppCfg.EntryCount; i1++)
                if (AppCfg.EntryList[i1].Category == "UserSettings")
                    {
                    // Each entry is checked against every program setting with the same name; a
                    // key with no program setting is not written.
                    for (int i2 = 1; i2 <= ProgSetList.ProgSets.EntryCount; i2++)
                        if (ProgSetList.ProgSets.EntryList[i2].Name == AppCfg.EntryList[i1].Key)
                            if (!ProgSetList.ProgSets.EntryList[i2].UserSpecific)
                                sb.AppendLine("    " + AppCfg.EntryList[i1].Key + "=" + AppCfg.EntryList[i1].Value);
                    }

            try
                {
                File.WriteAllText(fName, sb.ToString(), System.Text.Encoding.Default);
                }
            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Schreiben der Master-Einstellungsdatei '" + fName + "':\n" + e.Message, "Einstellungen speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Applies only the [UserSettings] section of the master file, through SetEntry, so each
        /// value replaces a user value with the same key or is added. Other sections are ignored. A
        /// missing file changes nothing. File errors are not caught here.
        /// </summary>
        public void ReadMasterIni(string fName)
            {
            if (fName == null || fName == "") fName = ApplicationData.AppData.MasterIniFileName;
            if (!File.Exists(fName)) return;
            using (StreamReader sr = new StreamReader(fName, System.Text.Encoding.Default))
                {
                string Cat = "";
                while (!sr.EndOfStream)
                    {
                    string s = ReplaceProgPath(sr.ReadLine().Trim());
                    if (s != "" && !s.StartsWith("#"))
                        {
                        if (s.StartsWith("[") && s.EndsWith("]"))
                            {
                            Cat = s.Trim(new char[] { '[', ']' });
                            }
                        else
                            {

                            // Same key rule as ReadUsrIni: the key must not be empty and the value
                            // is everything after the first '='.
                            int j1 = s.IndexOf('=');
                            if (j1 > 0)
                                if (Cat == "UserSettings")
                                    SetEntry(Cat, s.Substring(0, j1), s.Substring(j1 + 1));
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Replaces the %RKAPPDIR% token, case-sensitively, with the folder the program was started
        /// from, so settings can point to paths relative to the installation.
        /// </summary>
        public string ReplaceProgPath(string s)
            {
            return s.Replace("%RKAPPDIR%", Application.StartupPath);
            }

        /// <summary>
        /// Copies selected History, DataSelection, Options, ExpText and UserSettings entries into
        /// fields of this instance and of Context.RunContext. Keys that are absent leave their
        /// field unchanged. Flags become true only for exactly "1".
        /// </summary>
        public void ExtractInternalSettings()
            {
            AppEntry[] en = GetEntry("History", "");
            for (int i = 0; i < en.Length; i++)
                {
                if (en[i].Key == "LastPP") LastPPName = en[i].Value;
                if (en[i].Key == "LastERepName") LastERepName = en[i].Value;
                // Numeric fields go through String2Int.
                if (en[i].Key == "LastExportTarget") LastExportTarget = Context.RunContext.String2Int(en[i].Value);
                if (en[i].Key == "SuchFelder") LastSuchFelder = en[i].Value;
                if (en[i].Key == "SRepAutoOpen") SRepAutoOpen = (en[i].Value == "1");
                if (en[i].Key == "SRepShowPrintDialog") SRepShowPrintDialog = (en[i].Value == "1");
                if (en[i].Key == "ERepAutoOpen") ERepAutoOpen = (en[i].Value == "1");
                if (en[i].Key == "ERepShowPrintDialog") ERepShowPrintDialog = (en[i].Value == "1");
                if (en[i].Key == "GRepAutoOpen") GRepAutoOpen = (en[i].Value == "1");
                if (en[i].Key == "GRepShowPrintDialog") GRepShowPrintDialog = (en[i].Value == "1");
                if (en[i].Key == "LastGRepTool") LastGRepTool = Context.RunContext.String2Int(en[i].Value);
                if (en[i].Key == "LastERepTool") LastERepTool = Context.RunContext.String2Int(en[i].Value);
                }

            // DataSelection and Options values go to Context.RunContext rather than to this class.
            en = GetEntry("DataSelection", "");
            for (int i = 0; i < en.Length; i++)
                {
                if (en[i].Key == "LimitActive") Context.RunContext.LimitActive = (en[i].Value == "1");
                if (en[i].Key == "LimitValue") Context.RunContext.LimitValue = Context.RunContext.String2Int(en[i].Value);
                }

            en = GetEntry("Options", "");
            for (int i = 0; i < en.Length; i++)
                {
                if (en[i].Key == "DisplayStatus20") Context.RunContext.Display20 = (en[i].Value == "1");
                if (en[i].Key == "DisplayStatus40") Context.RunContext.Display40 = (en[i].Value == "1");
                if (en[i].Key == "DisplayStatus60") Context.RunContext.Display60 = (en[i].Value == "1");
                if (en[i].Key == "DisplayStatusA") Context.RunContext.DisplayA = (en[i].Value == "1");
                if (en[i].Key == "DisplayStatusR") Context.RunContext.DisplayR = (en[i].Value == "1");
                if (en[i].Key == "DisplayStatusN") Context.RunContext.DisplayN = (en[i].Value == "1");
                if (en[i].Key == "DisplayStatusA0") Context.RunContext.DisplayA0 = (en[i].Value == "1");
                if (en[i].Key == "DisplayStatusA1") Context.RunContext.DisplayA1 = (en[i].Value == "1");
                if (en[i].Key == "HideKNE") Context.RunContext.HideKNE = (en[i].Value == "1");
                if (en[i].Key == "HideSI") Context.RunContext.HideSI = (en[i].Value == "1");
                }

            en = GetEntry("RedisExport", "");
            for (int i = 0; i < en.Length; i++)
                {
                // Each ExpText value has the form "n|text" with n counted from 1. Splitting into
                // at most two parts keeps any '|' inside the text: "3|a|b" sets ExpText[2] to
                // "a|b". Numbers outside 1 to STDEXPTEXT.Length are ignored.
                if (en[i].Key == "ExpText")
                    {
                    string[] es2 = en[i].Value.Split(new string[] { "|" }, 2, StringSplitOptions.None);
                    if (es2.Length == 2)
                        {
                        int nr = Context.RunContext.String2Int(es2[0]);
                        if (nr > 0 && nr <= DEF.STDEXPTEXT.Length)
                            ExpText[nr - 1] = es2[1];
                        }
                    }
                }

            // Encryption is on only when CryptMode is exactly "Ja"; any other value turns it off,
            // and a missing key leaves it as it was.
            en = AppCfg.GetEntry("UserSettings", "CryptMode");
            if (en.Length != 0) Context.RunContext.CryptMode = (en[0].Value == "Ja");
            }

        /// <summary>
        /// The reverse of ExtractInternalSettings: writes the runtime fields into History,
        /// DataSelection and Options entries through SetEntry, which replaces or appends each one.
        /// WriteUsrIni calls it before saving.
        /// </summary>
        public void InjectInternalSettings()
            {
            SetEntry("History", "LastPP", LastPPName);
            SetEntry("History", "LastERepName", LastERepName);
            SetEntry("History", "LastExportTarget", LastExportTarget.ToString());
            SetEntry("History", "SuchFelder", LastSuchFelder);
            SetEntry("History", "SRepAutoOpen", (SRepAutoOpen ? "1" : "0"));
            SetEntry("History", "SRepShowPrintDialog", (SRepShowPrintDialog ? "1" : "0"));
            SetEntry("History", "ERepAutoOpen", (ERepAutoOpen ? "1" : "0"));
            SetEntry("History", "ERepShowPrintDialog", (ERepShowPrintDialog ? "1" : "0"));
            SetEntry("History", "GRepAutoOpen", (GRepAutoOpen ? "1" : "0"));
            SetEntry("History", "GRepShowPrintDialog", (GRepShowPrintDialog ? "1" : "0"));
            SetEntry("History", "LastGRepTool", LastGRepTool.ToString());
            SetEntry("History", "LastERepTool", LastERepTool.ToString());
            SetEntry("DataSelection", "LimitActive", (Context.RunContext.LimitActive ? "1" : "0"));
            SetEntry("DataSelection", "LimitValue", Context.RunContext.LimitValue.ToString());
            SetEntry("Options", "DisplayStatus20", (Context.RunContext.Display20 ? "1" : "0"));
            SetEntry("Options", "DisplayStatus40", (Context.RunContext.Display40 ? "1" : "0"));
            SetEntry("Options", "DisplayStatus60", (Context.RunContext.Display60 ? "1" : "0"));
            SetEntry("Options", "DisplayStatusA", (Context.RunContext.DisplayA ? "1" : "0"));
            SetEntry("Options", "DisplayStatusR", (Context.RunContext.DisplayR ? "1" : "0"));
            SetEntry("Options", "DisplayStatusN", (Context.RunContext.DisplayN ? "1" : "0"));
            SetEntry("Options", "DisplayStatusA0", (Context.RunContext.DisplayA0 ? "1" : "0"));
            SetEntry("Options", "DisplayStatusA1", (Context.RunContext.DisplayA1 ? "1" : "0"));
            SetEntry("Options", "HideKNE", (Context.RunContext.HideKNE ? "1" : "0"));
            SetEntry("Options", "HideSI", (Context.RunContext.HideSI ? "1" : "0"));

            // All export texts share one key, and SetEntry would collapse them into a single
            // entry. They are therefore removed and added again one per text with AddEntry,
            // numbered from 1 as ExtractInternalSettings expects.
            RemEntry("RedisExport", "ExpText");
            for (int i = 0; i < ExpText.Length; i++) AddEntry("RedisExport", "ExpText", (i + 1).ToString() + "|" + ExpText[i]);
            }

        /// <summary>
        /// Applies every line of the shared _StdCols.ini that starts with Token, ignoring case, in
        /// file order, so a later line overrides an earlier one for the same setting. A missing
        /// file changes nothing. A read error shows a message.
        /// </summary>
        public void ReadDisplaySettingsStandard(string Token)
            {
            string sConfigVz = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            string sFilename = Path.Combine(sConfigVz, "_StdCols.ini");
            if (File.Exists(sFilename))
                {
                try
                    {
                    string[] sa1 = File.ReadAllLines(sFilename, System.Text.Encoding.Default);
                    for (int i = 0; i < sa1.Length; i++)
                        if (sa1[i].StartsWith(Token, StringComparison.OrdinalIgnoreCase)) ReadDisplaySettingsApplySetting(sa1[i]);
                    }
                catch (Exception e)
                    {
                    MessageBox.Show("Fehler beim Lesen der Standard-Konfigurationsdaten aus '" + sFilename + "':\n" + e.Message, "auf Standard zurücksetzen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

        /// <summary>
        /// Stores one standard display entry in _StdCols.ini. The search key is the entry up to and
        /// including its first '|', or the whole entry if it has no '|'. Example: for
        /// "ColSet=OBJK|C1|C3" the key is "ColSet=OBJK|". Every line starting with that key,
        /// ignoring case, is replaced by the new entry; if none is found the entry is appended.
        /// </summary>
        public void WriteDisplaySettingsStandard(string StdColEntry)
            {
            string sConfigVz = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            string sFilename = Path.Combine(sConfigVz, "_StdCols.ini");
            string sSearch = StdColEntry;
            int j = sSearch.IndexOf("|");
            if (j != -1)
                sSearch = sSearch.Substring(0, j + 1);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (File.Exists(sFilename))
                {
                try
                    {
                    bool DataWritten = false;
                    string[] sa1 = File.ReadAllLines(sFilename, System.Text.Encoding.Default);
                    for (int i = 0; i < sa1.Length; i++)
                        {
                        // Each matching line is replaced, so duplicates all become copies of the
                        // new entry.
                        if (sa1[i].StartsWith(sSearch, StringComparison.OrdinalIgnoreCase))
                            {
                            sb.AppendLine(StdColEntry);
                            DataWritten = true;
                            }
                        else
                            {
                            sb.AppendLine(sa1[i]);
                            }
                        }

                    if (!DataWritten)
                        {
                        sb.AppendLine(StdColEntry);
                        }
                    }
                catch (Exception e)
                    {
                    MessageBox.Show("Fehler beim Lesen der Standard-Konfigurationsdaten aus '" + sFilename + "':\n" + e.Message, "als Standard übernehmen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returns without writing, so an unreadable file is not overwritten with a
                    // partial rebuild.
                    return;
                    }
                }
            else
                {
                // A new file starts with a comment header that the readers skip.
                sb.AppendLine("# " + Context.RunContext.ProgName + " Anzeigeeinstellungen (Standardvorgaben)");
                sb.AppendLine(StdColEntry);
                }

            try
                {
                File.WriteAllText(sFilename, sb.ToString(), System.Text.Encoding.Default);
                }
            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Schreiben der Standard-Konfigurationsdaten in '" + sFilename + "':\n" + e.Message, "als Standard übernehmen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Saves display settings to two files named _&lt;UserID&gt;.ini. The copy in Benutzerdaten
        /// holds column positions, config-independent column sets, the ChkIS widths and
        /// AutoSizeRuler. When a PP is open, a copy in the PP's folder holds column positions, the
        /// panel choice per object type and the config-dependent column sets. CurrentUserNr must
        /// not be 0, because the user's ID is read directly.
        /// </summary>
        public void WriteDisplaySettings()
            {
            string sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            string sConfFilename = "_" + AppUserList[CurrentUserNr].UserID + ".ini";
            string sConfFilepath = Path.Combine(sConfDir, sConfFilename);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("# " + Context.RunContext.ProgName + " Anzeigeeinstellungen (Prüferbezogen)");
            sb.Append("SelCol=");
            // Writes each configured column's ColPos followed by '|'. Example: three columns at
            // positions 2, 0 and 1 give "SelCol=2|0|1|". The trailing empty field is ignored on
            // reading.
            for (int i = 1; i <= rkData.rkDaten.CfgDataColAnz; i++) sb.Append(rkData.rkDaten.CfgDataCols[i].ColPos).Append("|");

            sb.AppendLine();
            // Column sets marked ConfigIndependent go to this user-level file; the others go to
            // the PP file below.
            for (int i1 = 1; i1 <= ColSetAnz; i1++)
                if (ColSetList[i1].ConfigIndependent)
                    sb.AppendLine(ColSetList[i1].GetSaveData());
            // ChkIS entries with a non-empty save text are joined with '|'.
            sb.Append("ChkIS=");
            bool IsAngehaengt = false;
            for (int i1 = 0; i1 < ChkIS.Count; i1++)
                {
                string s = ChkIS[i1].GetSaveText();
                if (!string.IsNullOrEmpty(s))
                    {
                    // The flag puts a separator only between entries, never before the first.
                    if (IsAngehaengt) sb.Append("|");
                    sb.Append(ChkIS[i1].GetSaveText());
                    IsAngehaengt = true;
                    }
                }

            sb.AppendLine();
            sb.AppendLine("AutoSizeRuler=" + (AutoSizeRuler ? "1" : "0"));
            try
                {
                File.WriteAllText(sConfFilepath, sb.ToString(), System.Text.Encoding.Default);
                }
            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Schreiben in '" + sConfFilepath + "'\n:" + e.Message, "Anzeigeeinstellungen (Prüferbezogen)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            // Without a current PP, only the user-level file is written.
            if (rkData.rkDaten.CurrentPP == 0) return;
            sConfDir = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path;
            sConfFilename = "_" + AppUserList[CurrentUserNr].UserID + ".ini";
            sConfFilepath = Path.Combine(sConfDir, sConfFilename);
            sb = new System.Text.StringBuilder();
            sb.AppendLine("# " + Context.RunContext.ProgName + " Anzeigeeinstellungen (Prüfungs- und Prüferbezogen)");
            sb.Append("SelCol=");
            for (int i = 1; i <= rkData.rkDaten.CfgDataColAnz; i++) sb.Append(rkData.rkDaten.CfgDataCols[i].ColPos).Append("|");

            sb.AppendLine();
            // One line per object type that has panels, of the form "SelPanel=<type token>|<panel
            // token>|..." with panels in slot order from index 1.
            for (int i1 = 0; i1 < 6; i1++)
                if (AuditDisplayPanelAnz[i1] > 0)
                    {
                    sb.Append("SelPanel=" + OBJ.Token[i1]);
                    for (int i2 = 1; i2 <= AuditDisplayPanelAnz[i1]; i2++)
                        sb.Append("|").Append(AuditPanelList[AuditDisplayPanel[i1][i2]].Token);
                    sb.AppendLine();
                    }

            for (int i1 = 1; i1 <= ColSetAnz; i1++)
                if (!ColSetList[i1].ConfigIndependent)
                    sb.AppendLine(ColSetList[i1].GetSaveData());

            try
                {
                File.WriteAllText(sConfFilepath, sb.ToString(), System.Text.Encoding.Default);
                }
            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Schreiben in '" + sConfFilepath + "'\n:" + e.Message, "Anzeigeeinstellungen (Prüfungs- und Prüferbezogen)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Rebuilds display settings in order of precedence. The user-level file is read first.
        /// When a PP is open and it has its own file, _StdCols.ini is applied next and the PP file
        /// last, so the PP file wins. Without a PP file, positions, column sets and panels are
        /// reset to the configured standards and then overlaid with _StdCols.ini. All errors are
        /// swallowed.
        /// </summary>
        public void ReadDisplaySettings()
            {
            try
                {
                // Cleared because CHKIS lines append and would otherwise duplicate entries on
                // every reload.
                ChkIS.Clear();
                string sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
                string sConfFilename = "_" + AppUserList[CurrentUserNr].UserID + ".ini";
                string sConfFilepath = Path.Combine(sConfDir, sConfFilename);
                // Per-user settings that do not depend on the PP are read even when no PP is open.
                if (File.Exists(sConfFilepath)) ReadDisplaySettings(sConfFilepath);
                if (rkData.rkDaten.CurrentPP == 0) return;
                string sPPDir = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path;
                string sPPFilepath = Path.Combine(sPPDir, sConfFilename);
                string sStdColConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
                string sStdColFilepath = Path.Combine(sStdColConfDir, "_StdCols.ini");
                // No PP-specific file yet, so the defaults are built before _StdCols.ini is
                // applied.
                if (!File.Exists(sPPFilepath))
                    {
                    // Numbers each type's columns from 1 in objDataCols order. A failure on one
                    // column is swallowed so the others still get positions.
                    for (int i1 = 0; i1 < 6; i1++)
                        {
                        for (int i2 = 0; i2 < rkData.rkDaten.objDataColAnz[i1]; i2++)
                            {
                            try
                                {
                                rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[i1, i2]].ColPos = i2 + 1;
                                }
                            catch
                                { }
                            }
                        }

                    // Passing 0 applies the standard columns to all object types.
                    DisplaySettingsApplyStandard(0);
                    for (int i1 = 0; i1 < 6; i1++)
                        {
                        // StandardDisplay[i] lists panel tokens separated by '|'. Tokens that
                        // match no panel are skipped, so Cnt can end below the number of tokens.
                        string[] sPanel = rkData.rkDaten.StandardDisplay[i1].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        if (sPanel.Length > 0)
                            {
                            // One slot more than tokens, because panel slots are used from index
                            // 1.
                            AuditDisplayPanel[i1] = new int[sPanel.Length + 1];
                            int Cnt = 0;
                            for (int i2 = 0; i2 < sPanel.Length; i2++)
                                for (int i3 = 1; i3 <= AuditPanelAnz; i3++)
                                    if (AuditPanelList[i3].Token == sPanel[i2]) AuditDisplayPanel[i1][++Cnt] = i3;
                            AuditDisplayPanelAnz[i1] = Cnt;
                            }
                        }

                    // Overlays the shared standard file on the defaults just built.
                    if (File.Exists(sStdColFilepath)) ReadDisplaySettings(sStdColFilepath);
                    }
                else
                    {
                    // The standard file is applied first and the PP file last, so the PP's own
                    // values take precedence.
                    if (File.Exists(sStdColFilepath)) ReadDisplaySettings(sStdColFilepath);
                    ReadDisplaySettings(sPPFilepath);
                    }
                }

            catch
                {
                }
            }

        /// <summary>
        /// Applies every non-'#' line of one settings file. A failure shows a message only in Gui
        /// run mode and is silent otherwise. Lines applied before the failure stay applied.
        /// </summary>
        public void ReadDisplaySettings(string fName)
            {
            try
                {
                string[] sl = File.ReadAllLines(fName, System.Text.Encoding.Default);
                for (int i1 = 0; i1 < sl.Length; i1++) if (!sl[i1].StartsWith("#")) ReadDisplaySettingsApplySetting(sl[i1]);
                }
            catch (Exception e)
                {
                if (Context.RunContext.RunMode == Context.RunModes.Gui)
                    MessageBox.Show("Fehler bei Verarbeitung der Anzeigeeinstellungen aus '" + fName + "':\n" + e.Message, "Anzeigeeinstellungen lesen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Applies one "Name=Value" settings line. The name is compared in upper case and the value
        /// starts after the first '='. Unknown names are ignored.
        /// </summary>
        public void ReadDisplaySettingsApplySetting(string SettingsEntry)
            {
            int j1 = SettingsEntry.IndexOf('=');
            // Lines without '=' are skipped.
            if (j1 == -1) return;
            string sSetting = SettingsEntry.Substring(0, j1);
            string sValue = SettingsEntry.Substring(j1 + 1);
            string[] sa = { };
            switch (sSetting.ToUpper())
                {
                // The i-th value becomes the position of configured column i + 1. Columns without
                // a value get 0, and extra values, such as the writer's trailing empty one, are
                // ignored. Example: "2|0|1|" with three columns sets positions 2, 0 and 1.
                case "SELCOL":
                    sa = sValue.Split(new string[] { "|" }, StringSplitOptions.None);
                    for (int i = 0; i < rkData.rkDaten.CfgDataColAnz; i++)
                        if (i < sa.Length) rkData.rkDaten.CfgDataCols[i + 1].ColPos = Context.RunContext.String2Int(sa[i]);
                        else rkData.rkDaten.CfgDataCols[i + 1].ColPos = 0;
                    break;
                case "SELPANEL":
                    sa = sValue.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    // An empty value leaves the panel setup unchanged.
                    if (sa.Length == 0) break;
                    int ObjNr = 0;
                    // The first token selects the object type row. If no type token matches, ObjNr
                    // stays 0.
                    for (int i = 0; i < 6; i++)
                        if (sa[0] == OBJ.Token[i]) ObjNr = i;
                    // Length sa.Length leaves slot 0 unused and one slot for each of the tokens
                    // after the type.
                    AuditDisplayPanel[ObjNr] = new int[sa.Length];
                    int j2 = 0;
                    for (int i = 1; i < sa.Length; i++)
                        {
                        for (int p = 1; p <= AuditPanelAnz; p++)
                            if (AuditPanelList[p].Token == sa[i])
                                {
                                try
                                    {
                                    // A token that matched more than one panel would write past
                                    // the end. The catch reports the line and the remaining tokens
                                    // are still processed.
                                    AuditDisplayPanel[ObjNr][++j2] = p;
                                    }
                                catch (Exception e)
                                    {
                                    MessageBox.Show("Fehler bei der Panelzuordnung:" + Environment.NewLine + e.Message + Environment.NewLine + "Zeile: " + SettingsEntry, "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    }
                                }
                        }

                    // Counts only the panels that were found, so unknown tokens shorten the row.
                    AuditDisplayPanelAnz[ObjNr] = j2;
                    break;
                case "COLSET":
                    sa = sValue.Split(new string[] { "|" }, StringSplitOptions.None);
                    // The first field is either a column set number or, when String2Int gives 0, a
                    // column set token looked up in ColSetList.
                    int csNr = Context.RunContext.String2Int(sa[0]);
                    if (csNr == 0)
                        for (int i = 1; i <= AppCfg.ColSetAnz; i++)
                            if (AppCfg.ColSetList[i].Token == sa[0]) csNr = i;
                    // A number outside the registered range makes the line a silent no-op.
                    if (csNr > 0 && csNr <= AppCfg.ColSetAnz)
                        {
                        // Hides every column and pushes it to the last display position before the
                        // listed ones are placed.
                        for (int i = 0; i < AppCfg.ColSetList[csNr].ColAnz; i++)
                            {
                            AppCfg.ColSetList[csNr].ColList[i].Visible = false;
                            AppCfg.ColSetList[csNr].ColList[i].DisplayIndex = AppCfg.ColSetList[csNr].ColAnz - 1;
                            }

                        // Listed names, compared ignoring case, become visible in the order given.
                        // Example: "ColSet=ELIST|CNAME|CSTATUS" shows CNAME at position 0 and
                        // CSTATUS at 1 and hides the rest.
                        for (int i = 1; i < sa.Length; i++)
                            {
                            for (int j = 0; j < AppCfg.ColSetList[csNr].ColAnz; j++)
                                if (String.Compare(AppCfg.ColSetList[csNr].ColList[j].Name, sa[i], true) == 0)
                                    {
                                    AppCfg.ColSetList[csNr].ColList[j].Visible = true;
                                    AppCfg.ColSetList[csNr].ColList[j].DisplayIndex = i - 1;
                                    }
                            }
                        }

                    break;
                // Each '|'-separated piece is parsed into an IndividuelleSpaltenbreite. Pieces
                // that yield no column name, such as the single empty piece of "ChkIS=", are
                // dropped.
                case "CHKIS":
                    sa = sValue.Split(new string[] { "|" }, StringSplitOptions.None);
                    for (int i = 0; i < sa.Length; i++)
                        {
                        IndividuelleSpaltenbreite isb = new IndividuelleSpaltenbreite(sa[i]);
                        if (!string.IsNullOrEmpty(isb.ColName)) AppCfg.ChkIS.Add(isb);
                        }

                    break;
                case "AUTOSIZERULER":
                    // Only "1" turns the ruler auto-size on.
                    AutoSizeRuler = (sValue == "1");
                    break;
                }
            }

        /// <summary>
        /// Applies the configured standard columns for object type ObjType, or for types 1 to 5
        /// when ObjType is 0. In work mode 2 it sets visibility and order in the OBJ&lt;type&gt;
        /// grid column sets; in any other mode it sets ColPos on the configured data columns.
        /// </summary>
        public void DisplaySettingsApplyStandard(int ObjType)
            {
            // Work mode 2 uses the audit standards and every other mode uses the data selection
            // standards. Each array is indexed by object type.
            string[] StdCols = (rkData.rkDaten.CurrentWorkMode == 2 ? rkData.rkDaten.StandardDisplayColsAudit : rkData.rkDaten.StandardDisplayColsDataSelection);
            if (rkData.rkDaten.CurrentWorkMode == 2)
                {
                for (int i = 1; i < 6; i++)
                    if (i == ObjType || ObjType == 0)
                        if (!string.IsNullOrEmpty(StdCols[i]))
                            {
                            // finde zu StdColSet gehörige GridColSet
                            int GridColSetNr = 0;
                            // Finds the grid column set named "OBJ" plus the type token, ignoring
                            // case.
                            for (int p = 1; p <= AppCfg.ColSetAnz; p++)
                                {
                                if (String.Compare(AppCfg.ColSetList[p].Token, "OBJ" + OBJ.Token[i], true) == 0)
                                    {
                                    GridColSetNr = p;
                                    break;
                                    }
                                }

                            // an "|" zerlegen
                            string[] StdColConf2 = StdCols[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            // zunächst alles zurücksetzen
                            for (int p = 0; p < AppCfg.ColSetList[GridColSetNr].ColAnz; p++)
                                {
                                // Every column is hidden at position 0 before the standard ones
                                // are placed.
                                AppCfg.ColSetList[GridColSetNr].ColList[p].Visible = false;
                                AppCfg.ColSetList[GridColSetNr].ColList[p].DisplayIndex = 0;
                                }

                            // Each standard token in list order looks for a matching column and
                            // gives it that list position.
                            for (int p = 0; p < StdColConf2.Length; p++)
                                {
                                for (int k = 0; k < AppCfg.ColSetList[GridColSetNr].ColAnz; k++)
                                    {
                                    // Column names have the form "C<n>", so dropping the first
                                    // character gives the column number. Example: "C12" gives 12,
                                    // which objDataCols maps to the configured column whose token
                                    // is compared.
                                    int j1 = Context.RunContext.String2Int(AppCfg.ColSetList[GridColSetNr].ColList[k].Name.Substring(1));
                                    int j2 = rkData.rkDaten.objDataCols[i, j1];
                                    if (string.Compare(rkData.rkDaten.CfgDataCols[j2].Token, StdColConf2[p], true) == 0)
                                        {
                                        // Debug.Print runs only in debug builds.
                                        System.Diagnostics.Debug.Print(p + " - " + StdColConf2[p] + " - " + k + " - " + rkData.rkDaten.CfgDataCols[j2].DisplayName);
                                        AppCfg.ColSetList[GridColSetNr].ColList[k].Visible = true;
                                        AppCfg.ColSetList[GridColSetNr].ColList[k].DisplayIndex = p;
                                        // The first matching column takes the position and the
                                        // search stops.
                                        break;
                                        }
                                    }
                                }
                            }
                }
            else
                {
                for (int i = 1; i < 6; i++)
                    if (i == ObjType || ObjType == 0)
                        if (!string.IsNullOrEmpty(StdCols[i]))
                            {
                            // an "|" zerlegen
                            string[] StdColConf2 = StdCols[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            // Every configured column of this type gets its 1-based position in
                            // the standard list, or 0 if it is not listed. Example: list "A|B" and
                            // a column with token "b" give ColPos 2.
                            for (int j = 1; j <= rkData.rkDaten.CfgDataColAnz; j++)
                                if (rkData.rkDaten.CfgDataCols[j].ObjType == i)
                                    {
                                    int ColPos = 0;
                                    for (int k = 0; k < StdColConf2.Length; k++)
                                        if (String.Compare(rkData.rkDaten.CfgDataCols[j].Token, StdColConf2[k], true) == 0) ColPos = k + 1;
                                    rkData.rkDaten.CfgDataCols[j].ColPos = ColPos;
                                    }
                            }
                }
            }

        /// <summary>
        /// Returns the index of the column set with this token, comparing exactly, and creates it
        /// at the next index if it does not exist. The list gets 100 slots on first use. Because an
        /// existing index is returned, running the Init methods again reuses each set's slot and
        /// replaces its columns.
        /// </summary>
        public int AddColSet(string csToken)
            {
            if (ColSetList == null)
                {
                ColSetList = new ColSet[100];
                ColSetAnz = 0;
                }
            for (int i = 1; i <= ColSetAnz; i++)
                if (ColSetList[i].Token == csToken) return i;
            ColSetAnz++;
            ColSetList[ColSetAnz] = new ColSet(csToken);
            return ColSetAnz;
            }

        /// <summary>
        /// Builds the PSTAT_PSEL column set for the cross-PP statistics list from three parallel
        /// '|' lists, then normalises every column set registered so far.
        /// </summary>
        public void InitColSetsBase()
            {
            const int ColWidthStand = 80;

            // StatStandard
            const string baseColumns =
                        //  0   1       2            3                 4           5         6            7                8              9               10               11             12          13        14              15
                        "P|R|STATUS|NR|NAME|STANDORT|STARTDATE|STARTAUDIT|FINISHEDDATE|SELDATA|DATADATE|CHKLIST|USERS|READ|DESC";
            const string baseColHeadings =
                        //  0   1       2                    3                    4               5             6                   7                      8                       9                       10                  11                 12               13                  14                 15
                        "P|R|Status|Prüfungsnummer|Prüfungstitel|Standort|Angelegt|Beginn|Freigegeben|Prüfungsauswahl|Stichtag|Checklisten|Prüfer|Lesen|Beschreibung";
            const string baseColTypes =
                        // eigene Vereinbarung:  X = img, T = txt, D= date, N = int, W = cur, F = deci
                        "X|T|T|T|T|T|D|D|D|N|D|T|T|T|T";
            int j = _appconfig.AddColSet("PSTAT_PSEL");
            // ConfigIndependent places this set in the user-level display file rather than in a
            // PP's file.
            _appconfig.ColSetList[j].ConfigIndependent = true;
            DataGridViewTextBoxColumn dgvtextcol;
            string[] ColList = baseColumns.Split(new char[] { '|' });
            string[] ColLabels = baseColHeadings.Split(new char[] { '|' });
            string[] ColTypes = baseColTypes.Split(new char[] { '|' });
            _appconfig.ColSetList[j].ColAnz = ColList.Length;
            _appconfig.ColSetList[j].DisplayName = "Prüfungsauswahl (Prüfungsübergreifende Statistiken)";
            _appconfig.ColSetList[j].ColList = new DataGridViewColumn[_appconfig.ColSetList[j].ColAnz];
            int k = 0;
            for (int i = 0; i < ColList.Length; i++)
                {
                // Type "X" becomes a read-only image column; every other type becomes a text
                // column 80 pixels wide.
                if (ColTypes[i] == "X")
                    {
                    DataGridViewImageColumn img = new DataGridViewImageColumn();
                    img.Name = ColList[i];
                    img.HeaderText = ColLabels[i];
                    img.ReadOnly = true;
                    img.ToolTipText = "Datei mit Statistikdaten für diese Prüfung vorhanden?";
                    _appconfig.ColSetList[j].ColList[k++] = img;
                    }
                else
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = ColList[i];
                    dgvtextcol.HeaderText = ColLabels[i];
                    dgvtextcol.ReadOnly = true;
                    dgvtextcol.Width = ColWidthStand;
                    switch (ColTypes[i])
                        {
                        case "D:":
                            dgvtextcol.ValueType = typeof(DateTime);
                            break;
                        case "N":
                            dgvtextcol.ValueType = typeof(int);
                            break;
                        }

                    // Only the "R" column gets an explanatory tooltip.
                    if (ColList[i] == "R") dgvtextcol.ToolTipText = "*=Prüfung übernommen aus Redis (Daten werden synchronisiert)";
                    _appconfig.ColSetList[j].ColList[k++] = dgvtextcol;
                    }
                }

            // Covers every column set registered so far, not only PSTAT_PSEL. Each column becomes
            // visible at its list position, gets that position counted from 1 as Tag, and gets
            // top-left alignment when none was set.
            for (int i = 1; i <= ColSetAnz; i++)
                {
                for (int octr = 1; octr <= ColSetList[i].ColAnz; octr++)
                    {
                    ColSetList[i].ColList[octr - 1].Visible = true;
                    ColSetList[i].ColList[octr - 1].DisplayIndex = octr - 1;
                    ColSetList[i].ColList[octr - 1].Tag = octr;
                    if (ColSetList[i].ColList[octr - 1].DefaultCellStyle.Alignment == DataGridViewContentAlignment.NotSet)
                        ColSetList[i].ColList[octr - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                    }
                }
            }

        /// <summary>
        /// Builds the column sets that depend on the open PP's configuration: object lists,
        /// extended object lists, checklist questions, master objects, the engagement list, the
        /// statistics tables, the finding list, value changes and the two collateral assignment
        /// grids. A PP must be current, because the factor labels are read from it. For every set,
        /// the ColAnz assigned must equal the number of columns added, since ColList is sized from
        /// it and the final loop walks all ColAnz slots.
        /// </summary>
        public void InitColSetsCfg()
            {
            const int ColWidthStand = 80;
            const int ColWidthWide = 250;
            int ColSetNr = 0;
            int j1 = 0;
            DataGridViewTextBoxColumn dgvtextcol;

            string[] baseFaktorLabels = { };
            int baseFaktorCnt = 0;

            // The PP's fourth setting holds factor labels separated by ';'. Example: "A;B;C" gives
            // three factor columns in several sets below. Empty parts are dropped.
            if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3] != "")
                {
                string s1 = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3];
                baseFaktorLabels = s1.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                baseFaktorCnt = baseFaktorLabels.Length;
                }

            // Objektlisten/Checkliste
            for (int k = 1; k <= 5; k++)
                {
                // One grid column set per object type 1 to 5, named "OBJ" plus the type token and
                // holding one column per configured data column of that type.
                ColSetNr = AddColSet("OBJ" + OBJ.Token[k]);
                ColSetList[ColSetNr].DisplayName = OBJ.NamePL[k] + " (Liste)";
                ColSetList[ColSetNr].ColAnz = rkData.rkDaten.objDataColAnz[k];
                ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
                j1 = 0;
                for (int l = 1; l <= ColSetList[ColSetNr].ColAnz; l++)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    // Columns are named "C<n>" after their data column number, which
                    // DisplaySettingsApplyStandard parses back.
                    dgvtextcol.Name = "C" + l.ToString();
                    int cn = rkData.rkDaten.objDataCols[k, l];
                    dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[cn].DisplayName;
                    dgvtextcol.ReadOnly = true;
                    // The same type-to-format mapping as SetTypedColAttributes: integers and
                    // decimals right-aligned, with "N0" for integers, "C" for currency and "d" for
                    // dates.
                    switch (rkData.rkDaten.CfgDataCols[cn].DataType)
                        {
                        case ColDType.N:
                            dgvtextcol.ValueType = typeof(int);
                            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                            dgvtextcol.DefaultCellStyle.Format = "N0";
                            break;

                        case ColDType.W:
                            dgvtextcol.ValueType = typeof(decimal);
                            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                            dgvtextcol.DefaultCellStyle.Format = "C";
                            break;

                        case ColDType.F:
                            dgvtextcol.ValueType = typeof(decimal);
                            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                            break;

                        case ColDType.D:
                            dgvtextcol.ValueType = typeof(DateTime);
                            dgvtextcol.DefaultCellStyle.Format = "d";
                            break;
                        }

                    // The data type name goes into both DataPropertyName and Tag.
                    dgvtextcol.DataPropertyName = rkData.rkDaten.CfgDataCols[cn].DataType.ToString();
                    dgvtextcol.Tag = rkData.rkDaten.CfgDataCols[cn].DataType.ToString();
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                }

            // Objektlisten/Checkliste erweitert: W/E/K/P/SO
            for (int k = 1; k <= 5; k++)
                {
                // Extended object lists put name columns for the parent types in front of the data
                // columns. Example: type 3 gets two columns each for types 1 and 2, so ColAnz is
                // its data column count plus 4; types 4 and 5 get plus 6.
                ColSetNr = AddColSet("OBJEXT" + OBJ.Token[k]);
                ColSetList[ColSetNr].DisplayName = OBJ.NamePL[k] + " (Liste)";
                ColSetList[ColSetNr].ColAnz = rkData.rkDaten.objDataColAnz[k];
                if (k >= 2) ColSetList[ColSetNr].ColAnz += 2;
                if (k >= 3) ColSetList[ColSetNr].ColAnz += 2;
                if (k >= 4) ColSetList[ColSetNr].ColAnz += 2;
                ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
                j1 = 0;
                // From type 2 up, a key name and a display name column for type 1.
                if (k >= 2)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CWENAME";
                    dgvtextcol.HeaderText = OBJ.Name[1];
                    dgvtextcol.ReadOnly = true;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CWEDNAME";
                    dgvtextcol.HeaderText = OBJ.Name[1] + " (Anzeigename)";
                    dgvtextcol.ReadOnly = true;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                // From type 3 up, the same pair for type 2.
                if (k >= 3)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CKNENAME";
                    dgvtextcol.HeaderText = OBJ.Name[2];
                    dgvtextcol.ReadOnly = true;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CKNEDNAME";
                    dgvtextcol.HeaderText = OBJ.Name[2] + " (Anzeigename)";
                    dgvtextcol.ReadOnly = true;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                // From type 4 up, the same pair for type 3.
                if (k >= 4)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CPENAME";
                    dgvtextcol.HeaderText = OBJ.Name[3];
                    dgvtextcol.ReadOnly = true;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CPEDNAME";
                    dgvtextcol.HeaderText = OBJ.Name[3] + " (Anzeigename)";
                    dgvtextcol.ReadOnly = true;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }

                // The data columns follow with the same names and formats as in the plain OBJ
                // sets.
                for (int l = 1; l <= rkData.rkDaten.objDataColAnz[k]; l++)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "C" + l.ToString();
                    int cn = rkData.rkDaten.objDataCols[k, l];
                    dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[cn].DisplayName;
                    dgvtextcol.ReadOnly = true;
                    switch (rkData.rkDaten.CfgDataCols[cn].DataType)
                        {
                        case ColDType.N:
                            dgvtextcol.ValueType = typeof(int);
                            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                            dgvtextcol.DefaultCellStyle.Format = "N0";
                            break;

                        case ColDType.W:
                            dgvtextcol.ValueType = typeof(decimal);
                            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                            dgvtextcol.DefaultCellStyle.Format = "C";
                            break;

                        case ColDType.F:
                            dgvtextcol.ValueType = typeof(decimal);
                            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                            break;

                        case ColDType.D:
                            dgvtextcol.ValueType = typeof(DateTime);
                            dgvtextcol.DefaultCellStyle.Format = "d";
                            break;
                        }

                    dgvtextcol.DataPropertyName = rkData.rkDaten.CfgDataCols[cn].DataType.ToString();
                    dgvtextcol.Tag = rkData.rkDaten.CfgDataCols[cn].DataType.ToString();
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                }

            // Checklistenfragenliste erweitert
            ColSetNr = AddColSet("CHKEXT");
            ColSetList[ColSetNr].DisplayName = "Checklistenfragen (erweitert)";
            // Fixed at 15, one for each column added below.
            ColSetList[ColSetNr].ColAnz = 15;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CTOPIC";
            dgvtextcol.HeaderText = "Rubrik";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CSUBTOPIC";
            dgvtextcol.HeaderText = "Rubrik";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CFRAGE";
            dgvtextcol.HeaderText = "Frage";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "COBJTYPE";
            dgvtextcol.HeaderText = "Bezug (Objekttyp)";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "COBJNAME";
            dgvtextcol.HeaderText = "Bezug (Objektname)";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "COBJDNAME";
            dgvtextcol.HeaderText = "Bezug (Objektanzeigename)";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CANS";
            dgvtextcol.HeaderText = "Antwort";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CFEST";
            dgvtextcol.HeaderText = "Feststellung";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CFAZIT";
            dgvtextcol.HeaderText = "Fazit";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CUSERFLAG";
            // The header of the extra checkbox column comes from the ChkUserCol user setting; if
            // that setting is empty or absent, a fixed label is used.
            dgvtextcol.HeaderText = AppCfg.GetSingleEntry("UserSettings", "ChkUserCol");
            if (String.IsNullOrEmpty(dgvtextcol.HeaderText)) dgvtextcol.HeaderText = "Zusatz-Checkboxspalte";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CMM";
            dgvtextcol.HeaderText = "MemoryMarker";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CLEVEL";
            dgvtextcol.HeaderText = "Klassifizierung";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CUMS";
            dgvtextcol.HeaderText = "Umsetzung";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CTEXT1";
            dgvtextcol.HeaderText = "Erläuterungen";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CTEXT2";
            dgvtextcol.HeaderText = "Erläuterungen Kurzform";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            // StammO
            if (rkData.rkDaten.soCols_CfgColNr == null || rkData.rkDaten.soCols.Length != rkData.rkDaten.soCols_CfgColNr.Length)
                {
                // The mapping from master object field names to configured column numbers is
                // rebuilt only when it is missing or its length no longer matches soCols, and
                // otherwise reused.
                rkData.rkDaten.soCols_CfgColNr = new int[rkData.rkDaten.soCols.Length];
                for (int i1 = 0; i1 < rkData.rkDaten.soCols.Length; i1++) rkData.rkDaten.soCols_CfgColNr[i1] = rkData.rkDaten.GetCfgColByName(rkData.rkDaten.soCols[i1], 5);
                rkData.rkDaten.soColNr = rkData.rkDaten.GetCfgColByName(rkData.rkDaten.soColName, 5);
                rkData.rkDaten.soNameColNr = rkData.rkDaten.GetCfgColByName(rkData.rkDaten.soNameColName, 5);
                }

            // Column set for the master object list: name and display name first, then one column
            // per soCols field.
            ColSetNr = AddColSet("OBJ" + OBJ.TokenSO);
            ColSetList[ColSetNr].DisplayName = rkData.rkDaten.soNamePL + " (Liste)";
            // Two more than soCols, for CNAME and CDNAME.
            ColSetList[ColSetNr].ColAnz = rkData.rkDaten.soCols.Length + 2;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CNAME";
            // When the name column is unknown (0), a fixed "Name" header is used.
            dgvtextcol.HeaderText = rkData.rkDaten.soColNr == 0 ? "Name" : rkData.rkDaten.CfgDataCols[rkData.rkDaten.soColNr].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDNAME";
            dgvtextcol.HeaderText = rkData.rkDaten.soNameColNr == 0 ? "Anzeigename" : rkData.rkDaten.CfgDataCols[rkData.rkDaten.soNameColNr].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            for (int i1 = 0; i1 < rkData.rkDaten.soCols.Length; i1++)
                {
                dgvtextcol = new DataGridViewTextBoxColumn();
                dgvtextcol.Name = "CDATA" + i1.ToString();
                int cn = rkData.rkDaten.soCols_CfgColNr[i1];
                dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[cn].DisplayName;
                dgvtextcol.ReadOnly = true;
                dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                switch (rkData.rkDaten.CfgDataCols[cn].DataType)
                    {
                    case ColDType.N:
                        dgvtextcol.ValueType = typeof(int);
                        dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                        dgvtextcol.DefaultCellStyle.Format = "N0";
                        break;

                    case ColDType.W:
                        dgvtextcol.ValueType = typeof(decimal);
                        dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                        dgvtextcol.DefaultCellStyle.Format = "C";
                        break;

                    case ColDType.F:
                        dgvtextcol.ValueType = typeof(decimal);
                        dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                        break;

                    case ColDType.D:
                        dgvtextcol.ValueType = typeof(DateTime);
                        dgvtextcol.DefaultCellStyle.Format = "d";
                        break;
                    }

                dgvtextcol.DataPropertyName = rkData.rkDaten.CfgDataCols[cn].DataType.ToString();
                dgvtextcol.Tag = rkData.rkDaten.CfgDataCols[cn].DataType.ToString();
                ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                j1++;
                }

            // Engagementliste
            ColSetNr = AddColSet("ELIST");
            // k1 collects the variable part of the engagement list's width. The 16 in ColAnz below
            // plus the 6 here cover the 22 fixed columns: 18 from CNAME through CF0 and the four
            // text columns CFAZIT to CFEST2. The rest of k1 counts the data columns after the
            // first EXTRACOLANZ.
            int k1 = rkData.rkDaten.objDataColAnz[1] - DEF.EXTRACOLANZ + 6;
            // Adds one column per used value of each checklist attribute.
            for (int i1 = 0; i1 < rkData.rkDaten.ChkAttribList.Length; i1++) k1 += rkData.rkDaten.ChkUsedAttribValuesList[i1].Count;
            // The key column is already shown as CNAME, so it is left out of the CWE data columns.
            if (rkData.rkDaten.objKeyColNr[1] != 0) k1--;
            // The quality assurance column exists only when it has a label.
            if (!string.IsNullOrEmpty(DEF.LabelQS)) k1++;
            // The display name column is already CDNAME, so it is left out too, unless it is the
            // same column as the key and was already subtracted.
            if (rkData.rkDaten.objNameColNr[1] != 0 && rkData.rkDaten.objNameColNr[1] != rkData.rkDaten.objKeyColNr[1]) k1--;
            ColSetList[ColSetNr].DisplayName = "Engagementliste";
            // Total width: fixed columns, factor columns, topic columns and the variable part.
            ColSetList[ColSetNr].ColAnz = 16 + baseFaktorCnt + k1 + rkData.rkDaten.ChkTopicAnz;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CNAME";
            // The key column's display name is used as the header without a 0 check, unlike CDNAME
            // below.
            dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objKeyColNr[1]].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDNAME";
            dgvtextcol.HeaderText = rkData.rkDaten.objNameColNr[1] == 0 ? "Anzeigename" : rkData.rkDaten.CfgDataCols[rkData.rkDaten.objNameColNr[1]].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CWVL";
            dgvtextcol.HeaderText = "WVL";
            dgvtextcol.ValueType = typeof(DateTime);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Datum Wiedervorlage für " + Application.ProductName;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CM";
            dgvtextcol.HeaderText = "MM";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Memory Marker";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CEKNANZ";
            dgvtextcol.HeaderText = OBJ.ShortName[3];
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl " + OBJ.NamePL[3];
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CATTACHMENTSANZ";
            dgvtextcol.HeaderText = "Anhänge";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl Dateianhänge";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CLINKSANZ";
            dgvtextcol.HeaderText = "Links";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl Links";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CAUDITOR";
            dgvtextcol.HeaderText = "Prüfer";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "zuständiger Prüfer";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CLASTEDIT";
            dgvtextcol.HeaderText = "letzter Bearbeiter";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Prüfer, dem das Engagement zuletzt zugeordnet war";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CSTATUS";
            dgvtextcol.HeaderText = "Status";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CLFDNR";
            dgvtextcol.HeaderText = "lfd.Nr";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "laufende Nummer";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDAT";
            dgvtextcol.HeaderText = "Datum EFP";
            dgvtextcol.ValueType = typeof(DateTime);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Datum der Einzelfallprüfung";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CZUSTSACHB";
            dgvtextcol.HeaderText = "Zuständigkeit";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Zuständiger Sachbearbeiter";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            if (!string.IsNullOrEmpty(DEF.LabelQS))
                {
                dgvtextcol = new DataGridViewTextBoxColumn();
                dgvtextcol.Name = "CQS";
                dgvtextcol.HeaderText = DEF.LabelQS;
                dgvtextcol.ReadOnly = true;
                dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                j1++;
                }

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CRISKLEVEL";
            dgvtextcol.HeaderText = DEF.LabelRisikoeinstufung;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CRISKLEVEL2";
            dgvtextcol.HeaderText = DEF.LabelRisikoeinstufung2;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CRISKLEVEL3";
            dgvtextcol.HeaderText = DEF.LabelRisikoeinstufung3;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDONE";
            dgvtextcol.HeaderText = "Antworten";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "beantwortete Checklistenfragen (von " + rkData.rkDaten.ChkItemAnz.ToString() + ")";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CF0";
            dgvtextcol.HeaderText = "Feststellungen (insgesamt)";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Feststellungen (insgesamt)";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = ColWidthStand;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            // Factor columns are added last label first. Example: "A;B;C" gives CF3 "C", then CF2
            // "B", then CF1 "A".
            if (baseFaktorCnt > 0)
                {
                for (int i1 = baseFaktorCnt - 1; i1 >= 0; i1--)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CF" + (i1 + 1).ToString();
                    dgvtextcol.HeaderText = baseFaktorLabels[i1];
                    dgvtextcol.ValueType = typeof(int);
                    dgvtextcol.ReadOnly = true;
                    dgvtextcol.ToolTipText = "Feststellungen (" + baseFaktorLabels[i1] + ")";
                    dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvtextcol.Width = ColWidthStand;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                }

            // One finding count column per checklist topic, named CR1 to CRn.
            for (int i1 = 1; i1 <= rkData.rkDaten.ChkTopicAnz; i1++)
                {
                dgvtextcol = new DataGridViewTextBoxColumn();
                dgvtextcol.Name = "CR" + i1.ToString();
                dgvtextcol.HeaderText = rkData.rkDaten.ChkTopicList[i1];
                dgvtextcol.ValueType = typeof(int);
                dgvtextcol.ReadOnly = true;
                dgvtextcol.ToolTipText = "Feststellungen (" + rkData.rkDaten.ChkTopicList[i1] + ")";
                dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dgvtextcol.Width = ColWidthStand;
                ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                j1++;
                }

            // Data columns after the first EXTRACOLANZ, excluding the key and name columns, named
            // "CWE<n>" after their column number.
            for (int i1 = DEF.EXTRACOLANZ + 1; i1 <= rkData.rkDaten.objDataColAnz[1]; i1++)
                if (i1 != rkData.rkDaten.objKeyColNr[1])
                    if (i1 != rkData.rkDaten.objNameColNr[1])
                        {
                        int cn = rkData.rkDaten.objDataCols[1, i1];
                        dgvtextcol = new DataGridViewTextBoxColumn();
                        dgvtextcol.Name = "CWE" + i1.ToString();
                        dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[cn].DisplayName;
                        dgvtextcol.ReadOnly = true;
                        switch (rkData.rkDaten.CfgDataCols[cn].DataType)
                            {
                            case ColDType.N:
                                dgvtextcol.ValueType = typeof(int);
                                dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                                dgvtextcol.DefaultCellStyle.Format = "N0";
                                break;

                            case ColDType.W:
                                dgvtextcol.ValueType = typeof(decimal);
                                dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                                dgvtextcol.DefaultCellStyle.Format = "C";
                                break;

                            case ColDType.F:
                                dgvtextcol.ValueType = typeof(decimal);
                                dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                                break;

                            case ColDType.D:
                                dgvtextcol.ValueType = typeof(DateTime);
                                dgvtextcol.DefaultCellStyle.Format = "d";
                                break;
                            }

                        ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                        j1++;
                        }

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CFAZIT";
            dgvtextcol.HeaderText = DEF.ColNameFazitLang;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CFAZIT2";
            dgvtextcol.HeaderText = DEF.ColNameFazitKurz;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CFEST";
            dgvtextcol.HeaderText = DEF.ColNameFestLang;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CFEST2";
            dgvtextcol.HeaderText = DEF.ColNameFestKurz;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            // One column per attribute and used value. The header has two lines: the attribute,
            // then the value.
            for (int i1 = 0; i1 < rkData.rkDaten.ChkAttribList.Length; i1++)
                {
                for (int i2 = 0; i2 < rkData.rkDaten.ChkUsedAttribValuesList[i1].Count; i2++)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CCHKATTRIB_" + i1.ToString() + "-" + i2.ToString();
                    dgvtextcol.HeaderText = rkData.rkDaten.ChkAttribList[i1] + "\n" + rkData.rkDaten.ChkUsedAttribValuesList[i1][i2];
                    dgvtextcol.ReadOnly = true;
                    dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgvtextcol.Width = ColWidthStand;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                }

            // FindingStatKR
            ColSetNr = AddColSet("ESTATKR");
            ColSetList[ColSetNr].DisplayName = "Engagementstatistik K/R";
            // Four fixed columns, CNAME, CDNAME, CRUBRIK and CF0, plus the factor columns.
            ColSetList[ColSetNr].ColAnz = 4 + baseFaktorCnt;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CNAME";
            dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objKeyColNr[1]].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDNAME";
            dgvtextcol.HeaderText = rkData.rkDaten.objNameColNr[1] == 0 ? "Anzeigename" : rkData.rkDaten.CfgDataCols[rkData.rkDaten.objNameColNr[1]].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CRUBRIK";
            dgvtextcol.HeaderText = "Rubrik";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Checklistenrubrik";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CF0";
            dgvtextcol.HeaderText = "Gesamt";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Feststellungen (insgesamt)";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = 80;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            if (baseFaktorCnt > 0)
                {
                for (int i1 = baseFaktorCnt - 1; i1 >= 0; i1--)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CF" + (i1 + 1).ToString();
                    dgvtextcol.HeaderText = baseFaktorLabels[i1];
                    dgvtextcol.ValueType = typeof(int);
                    dgvtextcol.ReadOnly = true;
                    dgvtextcol.ToolTipText = "Feststellungen (" + baseFaktorLabels[i1] + ")";
                    dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvtextcol.Width = 80;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                }

            // FindingStatKRR
            ColSetNr = AddColSet("FSTATKR");
            ColSetList[ColSetNr].DisplayName = "Feststellungsstatistik K/R";
            // Two columns before the factors (CRUBRIK and CF0) and ten after: seven question
            // counts, the two engagement lists and CUR.
            ColSetList[ColSetNr].ColAnz = 2 + baseFaktorCnt + 10;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CRUBRIK";
            dgvtextcol.HeaderText = "Rubrik";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Checklistenrubrik";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CF0";
            dgvtextcol.HeaderText = "Gesamt";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Feststellungen (insgesamt)";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = 80;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            if (baseFaktorCnt > 0)
                {
                for (int i1 = baseFaktorCnt - 1; i1 >= 0; i1--)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CF" + (i1 + 1).ToString();
                    dgvtextcol.HeaderText = baseFaktorLabels[i1];
                    dgvtextcol.ValueType = typeof(int);
                    dgvtextcol.ReadOnly = true;
                    dgvtextcol.ToolTipText = "Feststellungen (" + baseFaktorLabels[i1] + ")";
                    dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvtextcol.Width = 80;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                }

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CQANZ";
            dgvtextcol.HeaderText = "Fragen";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl unterschiedlicher Checklistenfragen";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = 80;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CQANZOBJ";
            dgvtextcol.HeaderText = "gestellte Fragen";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl gestellter Checklistenfragen (ggf. mehrfach, z.B. pro Konto)";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = 80;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CQANZBEANTW";
            dgvtextcol.HeaderText = "Fragen (beantwortet)";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl der beantworteten Checklistenfragen";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = 80;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CQANZUNBEANTW";
            dgvtextcol.HeaderText = "Fragen (unbeantwortet)";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl der unbeantworteten Checklistenfragen";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = 80;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CQANZJA";
            dgvtextcol.HeaderText = "Fragen (ja)";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl der mit 'ja' beantworteten Checklistenfragen";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = 80;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CQANZNEIN";
            dgvtextcol.HeaderText = "Fragen (nein)";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl der mit 'nein' beantworteten Checklistenfragen";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = 80;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CQANZNA";
            dgvtextcol.HeaderText = "Fragen (irrelevant)";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Anzahl der mit 'irrelevant' beantworteten Checklistenfragen";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = 80;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CENGGRAV";
            dgvtextcol.HeaderText = "betroffene Engagements (gravierende Feststellungen)";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CENGALL";
            dgvtextcol.HeaderText = "betroffene Engagements (alle)";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CUR";
            dgvtextcol.HeaderText = "Unterrubriken";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "enthaltene Unterrubriken";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            // FindingStatRE
            ColSetNr = AddColSet("FSTATRE");
            ColSetList[ColSetNr].DisplayName = "Feststellungsstatistik R/E";
            // Nine fixed columns plus one per checklist topic.
            ColSetList[ColSetNr].ColAnz = 9 + rkData.rkDaten.ChkTopicAnz;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CNAME";
            dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objKeyColNr[1]].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDNAME";
            dgvtextcol.HeaderText = rkData.rkDaten.objNameColNr[1] == 0 ? "Anzeigename" : rkData.rkDaten.CfgDataCols[rkData.rkDaten.objNameColNr[1]].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CAUDITOR";
            dgvtextcol.HeaderText = "Prüfer";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "zuständiger Prüfer";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CLASTEDIT";
            dgvtextcol.HeaderText = "letzter Bearbeiter";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Prüfer, dem das Engagement zuletzt zugeordnet war";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CSTATUS";
            dgvtextcol.HeaderText = "Status";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDAT";
            dgvtextcol.HeaderText = "Datum EFP";
            dgvtextcol.ValueType = typeof(DateTime);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Datum der Einzelfallprüfung";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CRISKLEVEL";
            dgvtextcol.HeaderText = "Risikoeinstufung";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDONE";
            dgvtextcol.HeaderText = "Antworten";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "beantwortete Checklistenfragen (von " + rkData.rkDaten.ChkItemAnz.ToString() + ")";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = ColWidthStand;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CF0";
            dgvtextcol.HeaderText = "Feststellungen (insgesamt)";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "gravierende Feststellungen (insgesamt)";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = ColWidthStand;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            for (int i1 = 1; i1 <= rkData.rkDaten.ChkTopicAnz; i1++)
                {
                dgvtextcol = new DataGridViewTextBoxColumn();
                // In this set the topic columns are named CF1 to CFn. The engagement list uses CF
                // for factors and CR for topics.
                dgvtextcol.Name = "CF" + i1.ToString();
                dgvtextcol.HeaderText = rkData.rkDaten.ChkTopicList[i1];
                dgvtextcol.ReadOnly = true;
                dgvtextcol.ToolTipText = "gravierende Feststellungen in Rubrik '" + rkData.rkDaten.ChkTopicList[i1] + "'";
                dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dgvtextcol.Width = ColWidthStand;
                ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                j1++;
                }

            // Statistik - Feststellungen nach Ebenen/Topics
            ColSetNr = AddColSet("FSTATKF");
            ColSetList[ColSetNr].DisplayName = "Feststellungsstatistik K/F";
            // Six columns before the factors (CNR to CF0) and three after (CENGGRAV, CENGALL and
            // CRUBRIK).
            ColSetList[ColSetNr].ColAnz = 8 + baseFaktorCnt + 1;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CNR";
            dgvtextcol.HeaderText = "Nr";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = 60;
            dgvtextcol.Tag = "ShowTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CTEXT";
            dgvtextcol.HeaderText = "Frage";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "COBJTYPE";
            dgvtextcol.HeaderText = "Ebene";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand / 2;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "COBJANZ";
            dgvtextcol.HeaderText = "Anzahl Fragen/Objekte";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand / 2;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDONE";
            dgvtextcol.HeaderText = "Antworten";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Engagements (bzw. EKN, Konten...) für welche die Frage beantwortet wurde";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CF0";
            dgvtextcol.HeaderText = "Feststellungen (insgesamt)";
            dgvtextcol.ValueType = typeof(int);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Gesamtzahl Feststellungen zu dieser Frage";
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.Width = ColWidthStand;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            if (baseFaktorCnt > 0)
                {
                for (int i1 = baseFaktorCnt - 1; i1 >= 0; i1--)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CF" + (i1 + 1).ToString();
                    dgvtextcol.HeaderText = baseFaktorLabels[i1];
                    dgvtextcol.ValueType = typeof(int);
                    dgvtextcol.ReadOnly = true;
                    dgvtextcol.ToolTipText = "Feststellungen (" + baseFaktorLabels[i1] + ")";
                    dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvtextcol.Width = ColWidthStand;
                    dgvtextcol.Tag = "HideTopics";
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                }

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CENGGRAV";
            dgvtextcol.HeaderText = "betroffene Engagements (gravierende Feststellungen)";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CENGALL";
            dgvtextcol.HeaderText = "betroffene Engagements (alle)";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CRUBRIK";
            dgvtextcol.HeaderText = "Rubrik";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            // Feststellungsliste
            ColSetNr = AddColSet("FLIST");
            ColSetList[ColSetNr].DisplayName = "Feststellungsliste";
            // Ten columns before the attribute columns (CNR to CTARGET) and three after (CFEST,
            // CFEST2 and CRUBRIK).
            ColSetList[ColSetNr].ColAnz = 13 + rkData.rkDaten.ChkAttribAnz;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CNR";
            dgvtextcol.HeaderText = "Nr";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = 60;
            dgvtextcol.Tag = "ShowTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CAUDITOR";
            dgvtextcol.HeaderText = "Prüfer";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "zuständiger Prüfer";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CLASTEDIT";
            dgvtextcol.HeaderText = "letzter Bearbeiter";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Prüfer, dem das Engagement zuletzt zugeordnet war";
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CNAME";
            dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objKeyColNr[1]].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDNAME";
            dgvtextcol.HeaderText = rkData.rkDaten.objNameColNr[1] == 0 ? "Anzeigename" : rkData.rkDaten.CfgDataCols[rkData.rkDaten.objNameColNr[1]].DisplayName;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "COBJ";
            dgvtextcol.HeaderText = "Bezug";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CTEXT";
            dgvtextcol.HeaderText = "Frage";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CJNI";
            dgvtextcol.HeaderText = "A";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Antwort: Ja, Nein oder Irrelevant (leer falls nicht beantwortet)";
            dgvtextcol.Width = 20;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CK";
            dgvtextcol.HeaderText = DEF.ColNameKlassifizierung;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.ToolTipText = "Einstufung der Feststellung";
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CTARGET";
            dgvtextcol.HeaderText = DEF.ColNameUmsetzung;
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            for (int i2 = 0; i2 < rkData.rkDaten.ChkAttribAnz; i2++)
                {
                dgvtextcol = new DataGridViewTextBoxColumn();
                dgvtextcol.Name = "CCHKATTRIB_" + i2.ToString();
                dgvtextcol.HeaderText = rkData.rkDaten.ChkAttribList[i2];
                dgvtextcol.ReadOnly = true;
                dgvtextcol.Tag = "HideTopics";
                ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                j1++;
                }

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CFEST";
            dgvtextcol.HeaderText = "Feststellung";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CFEST2";
            dgvtextcol.HeaderText = "zusammenfassende Feststellungen";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CRUBRIK";
            dgvtextcol.HeaderText = "Rubrik";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthWide;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvtextcol.Tag = "HideTopics";
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            // Werteänderungsstatistik
            ColSetNr = AddColSet("CHGVALSTAT");
            ColSetList[ColSetNr].DisplayName = "Werteänderungen (Statistik)";
            // Eight fixed columns: three text and three count columns first, then two engagement
            // name lists.
            ColSetList[ColSetNr].ColAnz = 8;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "COBJTYPE";
            dgvtextcol.HeaderText = "Objekttyp";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CCOL";
            dgvtextcol.HeaderText = "Feldname";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CCHG";
            dgvtextcol.HeaderText = "geändert";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.ValueType = typeof(int);
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CINC";
            dgvtextcol.HeaderText = "vergrößert";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.ValueType = typeof(int);
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CDEC";
            dgvtextcol.HeaderText = "verkleinert";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand;
            dgvtextcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgvtextcol.ValueType = typeof(int);
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CNR";
            dgvtextcol.HeaderText = "Engagements";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand * 2;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvtextcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CNAME";
            dgvtextcol.HeaderText = "Engagements (Namen)";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvtextcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "COBJ";
            dgvtextcol.HeaderText = "Engagements (geänderte Objekte)";
            dgvtextcol.ReadOnly = true;
            dgvtextcol.Width = ColWidthStand * 3;
            dgvtextcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvtextcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            // Sicherheitenzuordnung
            rkData.rkDaten.Init_SiZuord();

            // Sicherheitenzuordung-Konten
            ColSetNr = AddColSet("SIZUORDKTO");
            ColSetList[ColSetNr].DisplayName = "Sicherheitenzuordnung (Konten)";
            // One running number column, one per account field, a Bew and an IA column for each
            // collateral type, and the two blank columns.
            ColSetList[ColSetNr].ColAnz = 1 + rkData.rkDaten.KtoCfgColNr.Length + (rkData.rkDaten.stList.Length * 2) + 2;
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CKTOLFDNR";
            dgvtextcol.HeaderText = "lfd.Nr";
            SetTypedColAttributes(dgvtextcol, ColDType.N);
            dgvtextcol.ReadOnly = true;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            for (int i1 = 0; i1 < rkData.rkDaten.KtoCfgColNr.Length; i1++)
                {
                dgvtextcol = new DataGridViewTextBoxColumn();
                dgvtextcol.Name = "CKTO" + i1.ToString();
                dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.KtoCfgColNr[i1]].DisplayName;
                SetTypedColAttributes(dgvtextcol, rkData.rkDaten.CfgDataCols[rkData.rkDaten.KtoCfgColNr[i1]].DataType);
                dgvtextcol.ReadOnly = true;
                ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                j1++;
                }

            // Each collateral type gets a Bew column and an IA column, shown in blue.
            if (rkData.rkDaten.stList != null)
                {
                for (int i1 = 0; i1 < rkData.rkDaten.stList.Length; i1++)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CSITBEW" + i1.ToString();
                    dgvtextcol.HeaderText = rkData.rkDaten.stList[i1] + " (Bew)";
                    SetTypedColAttributes(dgvtextcol, rkData.rkDaten.SiZ_ColDType);
                    dgvtextcol.ReadOnly = true;
                    dgvtextcol.DefaultCellStyle.ForeColor = Color.Blue;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;

                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CSITIA" + i1.ToString();
                    dgvtextcol.HeaderText = rkData.rkDaten.stList[i1] + " (IA)";
                    SetTypedColAttributes(dgvtextcol, rkData.rkDaten.SiZ_ColDType);
                    dgvtextcol.ReadOnly = true;
                    dgvtextcol.DefaultCellStyle.ForeColor = Color.Blue;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                }

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CSITBEWBLANKO";
            dgvtextcol.HeaderText = "Blanko (Bew)";
            SetTypedColAttributes(dgvtextcol, rkData.rkDaten.SiZ_ColDType);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.DefaultCellStyle.ForeColor = Color.Blue;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CSITIABLANKO";
            dgvtextcol.HeaderText = "Blanko (IA)";
            SetTypedColAttributes(dgvtextcol, rkData.rkDaten.SiZ_ColDType);
            dgvtextcol.ReadOnly = true;
            dgvtextcol.DefaultCellStyle.ForeColor = Color.Blue;
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            // Sicherheitenzuordung-Sicherheiten
            ColSetNr = AddColSet("SIZUORDSI");
            ColSetList[ColSetNr].DisplayName = "Sicherheitenzuordnung (Sicherheiten)";
            // One column per collateral field, three value columns (CSIVL, CSINOM and CSIBLW),
            // then two per collateral type: its amount and the part still to be assigned.
            ColSetList[ColSetNr].ColAnz = rkData.rkDaten.SiCfgColNr.Length + 3 + (rkData.rkDaten.stList.Length * 2);
            ColSetList[ColSetNr].ColList = new DataGridViewColumn[ColSetList[ColSetNr].ColAnz];
            j1 = 0;
            for (int i1 = 0; i1 < rkData.rkDaten.SiCfgColNr.Length; i1++)
                {
                dgvtextcol = new DataGridViewTextBoxColumn();
                dgvtextcol.Name = "CSI" + i1.ToString();
                dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.SiCfgColNr[i1]].DisplayName;
                SetTypedColAttributes(dgvtextcol, rkData.rkDaten.CfgDataCols[rkData.rkDaten.SiCfgColNr[i1]].DataType);
                ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                j1++;
                }

            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CSIVL";
            // The three value headers come from master object data columns, whose numbers are
            // stored on rkDaten.
            dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[5, rkData.rkDaten.SiVL_ObjColNr]].DisplayName;
            SetTypedColAttributes(dgvtextcol, rkData.rkDaten.SiZ_ColDType);
            dgvtextcol.Visible = (rkData.rkDaten.SiVL_ObjColNr != 0);
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CSINOM";
            dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[5, rkData.rkDaten.SiNom_ObjColNr]].DisplayName;
            SetTypedColAttributes(dgvtextcol, rkData.rkDaten.SiZ_ColDType);
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;
            dgvtextcol = new DataGridViewTextBoxColumn();
            dgvtextcol.Name = "CSIBLW";
            dgvtextcol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[5, rkData.rkDaten.SiBLW_ObjColNr]].DisplayName;
            SetTypedColAttributes(dgvtextcol, rkData.rkDaten.SiZ_ColDType);
            ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
            j1++;

            if (rkData.rkDaten.stList != null)
                {
                for (int i1 = 0; i1 < rkData.rkDaten.stList.Length; i1++)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CSIT" + i1.ToString();
                    dgvtextcol.HeaderText = rkData.rkDaten.stList[i1];
                    SetTypedColAttributes(dgvtextcol, rkData.rkDaten.SiZ_ColDType);
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }

                for (int i1 = 0; i1 < rkData.rkDaten.stList.Length; i1++)
                    {
                    dgvtextcol = new DataGridViewTextBoxColumn();
                    dgvtextcol.Name = "CSITFREI" + i1.ToString();
                    dgvtextcol.HeaderText = rkData.rkDaten.stList[i1] + " (Bew/IA noch zu vergeben)";
                    SetTypedColAttributes(dgvtextcol, rkData.rkDaten.SiZ_ColDType);
                    dgvtextcol.ReadOnly = true;
                    ColSetList[ColSetNr].ColList[j1] = dgvtextcol;
                    j1++;
                    }
                }

            // Same normalisation as at the end of InitColSetsBase, over every registered set:
            // visible at list position, Tag set to the position counted from 1, and top-left
            // alignment where none was set. The Tag values assigned earlier in this method are
            // replaced here.
            for (int i1 = 1; i1 <= ColSetAnz; i1++)
                {
                for (int j2 = 1; j2 <= ColSetList[i1].ColAnz; j2++)
                    {
                    ColSetList[i1].ColList[j2 - 1].Visible = true;
                    ColSetList[i1].ColList[j2 - 1].DisplayIndex = j2 - 1;
                    ColSetList[i1].ColList[j2 - 1].Tag = j2;
                    if (ColSetList[i1].ColList[j2 - 1].DefaultCellStyle.Alignment == DataGridViewContentAlignment.NotSet)
                        ColSetList[i1].ColList[j2 - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                    }
                }
            }

        /// <summary>
        /// Sets value type, alignment and format for a column from its configured data type:
        /// integers right-aligned with "N0", currency as decimal with "C", other decimals
        /// right-aligned without a format, and dates with the short date format "d". Other types
        /// leave the column unchanged.
        /// </summary>
        public void SetTypedColAttributes(DataGridViewColumn dgvCol, ColDType ColDataType)
            {
            switch (ColDataType)
                {
                case ColDType.N:
                    dgvCol.ValueType = typeof(int);
                    dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvCol.DefaultCellStyle.Format = "N0";
                    break;

                case ColDType.W:
                    dgvCol.ValueType = typeof(decimal);
                    dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvCol.DefaultCellStyle.Format = "C";
                    break;

                case ColDType.F:
                    dgvCol.ValueType = typeof(decimal);
                    dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    break;

                case ColDType.D:
                    dgvCol.ValueType = typeof(DateTime);
                    dgvCol.DefaultCellStyle.Format = "d";
                    break;
                }
            }

        /// <summary>
        /// Loads the user's table and engagement report definitions from &lt;UserID&gt;.rep, or
        /// from default.rep when the user has none. Both counts are reset first, so global reports
        /// must be loaded afterwards to survive. A line that fails to parse is dropped and its slot
        /// is reused.
        /// </summary>
        public void ReadREP()
            {
            TRepAnz = 0;
            ERepAnz = 0;
            string sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            // Without a current user, the lists stay empty.
            if (AppCfg.CurrentUserNr == 0) return;
            string sFilepath = Path.Combine(sConfDir, AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID + ".rep");
            if (!File.Exists(sFilepath)) sFilepath = Path.Combine(sConfDir, "default.rep");
            if (!File.Exists(sFilepath)) return;
            // Version 0 : Struktur der Reportzeilen:
            //             Rep=<TabellenReportName>|<MD5>
            //             Rep=<TabellenReport>|<MD5>|<Titel>|<Spaltenauswahl#|+-~#\Zeile,...
            // Version 1 : Struktur der Reportzeilen:
            //             Rep=<TabellenReportName>|<Standard/Optional:n/a>|<MD5>
            //             Rep=<TabellenReport>|<Standard/Optional:s/n>|<MD5>|<Titel>|<Spaltenauswahl#|+-~#\Zeile,...
            int ReportVersion = 0;
            // aRepInterpreter is 1 from version 1 on and means engagement report lines carry a
            // RemForm field. aRepInterpreterOffset is 1 from version 2 on and means a Standard
            // flag follows the name.
            int aRepInterpreter = 0;
            int aRepInterpreterOffset = 0;
            string[] ss = null;
            string[] sa2 = null;
            try
                {
                ss = File.ReadAllLines(sFilepath, System.Text.Encoding.Default);
                }

            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Einlesen der Reportdefinitionsdatei '" + sFilepath + "':\r\n" + e.Message, "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

            try
                {
                for (int i = 0; i < ss.Length; i++)
                    {
                    string sLineParam = "";
                    string sLineValue = "";
                    int j = ss[i].IndexOf('=');
                    if (j != -1)
                        {
                        sLineParam = ss[i].Substring(0, j);
                        sLineValue = ss[i].Substring(j + 1);
                        }

                    // Lines without '=' get an empty name and match no case, so comments and
                    // [section] headers are skipped.
                    switch (sLineParam.ToUpper())
                        {
                        case "VERSION":
                            ReportVersion = Context.RunContext.String2Int(sLineValue);
                            if (ReportVersion > 0)
                                aRepInterpreter = 1;
                            else
                                aRepInterpreter = 0;
                            aRepInterpreterOffset = (ReportVersion > 1 ? 1 : 0);
                            break;
                        // Legacy TREP line of the form name|hash|config. The split is limited to
                        // three parts so the config keeps its own '|' separators.
                        case "TREP":
                            TRepAnz++;
                            try
                                {
                                sa2 = sLineValue.Split(new string[] { "|" }, 3, StringSplitOptions.None);
                                TRepList[TRepAnz] = new TabellenReport(sa2[0]);
                                TRepList[TRepAnz].Hash = sa2[1];
                                if (sa2.Length == 3)
                                    {
                                    // The config is a table: rows end with "|#|", cells are
                                    // separated by '|', and '~' inside a cell stands for '|'.
                                    // Example: "a|b|#|c|d|#|" gives rows "a|b" and "c|d"; the
                                    // trailing empty piece is dropped.
                                    string[] za = sa2[2].Split(new string[] { "|#|" }, StringSplitOptions.RemoveEmptyEntries);
                                    int nRow = za.Length;
                                    // The column count is taken from the first row, and every row
                                    // is read with that many cells.
                                    int nCol = za[0].Split(new string[] { "|" }, StringSplitOptions.None).Length;
                                    TRepList[TRepAnz].Config = new string[nRow, nCol];
                                    for (int r = 0; r < nRow; r++)
                                        {
                                        for (int c = 0; c < nCol; c++)
                                            {
                                            string[] zb = za[r].Split(new string[] { "|" }, StringSplitOptions.None);
                                            TRepList[TRepAnz].Config[r, c] = zb[c].Replace("~", "|");
                                            }
                                        }
                                    }
                                else
                                    TRepList[TRepAnz].Config = null;
                                }
                            catch
                                {
                                // Undoes the increment so the failed slot is overwritten by the
                                // next report.
                                TRepAnz--;
                                }
                            break;
                        case "REP":
                            TRepAnz++;
                            try
                                {
                                // Fields are name, the Standard flag from version 2, hash, title,
                                // selected columns and config. The split limit keeps the config in
                                // one piece.
                                sa2 = sLineValue.Split(new string[] { "|" }, 5 + aRepInterpreterOffset, StringSplitOptions.None);
                                TRepList[TRepAnz] = new TabellenReport(sa2[0]);
                                // Files before version 2 have no Standard flag, so such reports
                                // are not standard.
                                TRepList[TRepAnz].Standard = (aRepInterpreterOffset == 1 ? sa2[1] == "1" : false);
                                TRepList[TRepAnz].Hash = sa2[1 + aRepInterpreterOffset];
                                TRepList[TRepAnz].Titel = sa2[2 + aRepInterpreterOffset];
                                // Selected columns are separated by ';' in the file and by '|' in
                                // memory.
                                TRepList[TRepAnz].SelCols = sa2[3 + aRepInterpreterOffset].Replace(";", "|");
                                // A config is decoded only when the field exists and is not empty;
                                // otherwise Config is null.
                                if (sa2.Length == 5 + aRepInterpreterOffset && sa2[4 + aRepInterpreterOffset] != "")
                                    {
                                    string[] za = sa2[4 + aRepInterpreterOffset].Split(new string[] { "|#|" }, StringSplitOptions.RemoveEmptyEntries);
                                    int nRow = za.Length;
                                    int nCol = za[0].Split(new string[] { "|" }, StringSplitOptions.None).Length;
                                    TRepList[TRepAnz].Config = new string[nRow, nCol];
                                    for (int r = 0; r < nRow; r++)
                                        {
                                        for (int c = 0; c < nCol; c++)
                                            {
                                            string[] zb = za[r].Split(new string[] { "|" }, StringSplitOptions.None);
                                            TRepList[TRepAnz].Config[r, c] = zb[c].Replace("~", "|");
                                            }
                                        }
                                    }
                                else
                                    TRepList[TRepAnz].Config = null;
                                }
                            catch
                                {
                                TRepAnz--;
                                }
                            break;
                        case "EREP":
                            ERepAnz++;
                            try
                                {
                                // Empty fields are dropped. Fields are name, then the Standard
                                // flag from version 2, RemForm from version 1, and the component
                                // tokens.
                                sa2 = sLineValue.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                ERepList[ERepAnz] = new EngagementReport(sa2[0]);
                                // Components are the fields left after the name and header fields.
                                // Example for version 2: "E|1|2|X|Y" has 5 fields, so 5 - 1 - 1 -
                                // 1 = 2 components, X and Y, with Standard true and RemForm 2.
                                ERepList[ERepAnz].ComponentAnz = sa2.Length - 1 - aRepInterpreter - aRepInterpreterOffset;
                                ERepList[ERepAnz].Standard = (aRepInterpreterOffset == 1 ? sa2[1] == "1" : false);
                                // Version 0 files have no RemForm field, so 1 is used.
                                ERepList[ERepAnz].RemForm = (ReportVersion > 0 ? Context.RunContext.String2Int(sa2[1 + aRepInterpreterOffset]) : 1);
                                ERepList[ERepAnz].ComponentList = new string[sa2.Length - 1 - aRepInterpreter - aRepInterpreterOffset];
                                Array.Copy(sa2, 1 + aRepInterpreter + aRepInterpreterOffset, ERepList[ERepAnz].ComponentList, 0, sa2.Length - 1 - aRepInterpreter - aRepInterpreterOffset);
                                }

                            catch
                                {
                                ERepAnz--;
                                }
                            break;
                        }
                    }
                }

            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Einlesen der Reportdefinitionen aus '" + sFilepath + "':\r\n" + e.Message, "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Writes the user's non-global reports to &lt;UserID&gt;.rep in the version 2 layout. The
        /// section headers are for readers of the file only; ReadREP skips them because they
        /// contain no '='. CurrentUserNr must not be 0.
        /// </summary>
        public void WriteREP()
            {
            string sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            string sFilename = Path.Combine(sConfDir, AppUserList[CurrentUserNr].UserID + ".rep");
            try
                {
                using (StreamWriter sw = new StreamWriter(sFilename, false, System.Text.Encoding.Default))
                    {
                    sw.WriteLine("# " + Context.RunContext.ProgName + " Reportdefinitionen");
                    sw.WriteLine();
                    sw.WriteLine("Version=2");
                    sw.WriteLine();
                    sw.WriteLine("[Gesamtreports]");
                    // Global reports are skipped because they are stored in their own gtr_ and
                    // ger_ files.
                    for (int i5 = 1; i5 <= TRepAnz; i5++)
                        if (!TRepList[i5].Global)
                            {
                            string SelColData = "";
                            if (TRepList[i5].Config != null)
                                {
                                for (int r = 0; r <= TRepList[i5].Config.GetUpperBound(0); r++)
                                    {
                                    // Encodes the config the way ReadREP decodes it: '|' inside a
                                    // cell becomes '~', each cell ends with '|', and each row ends
                                    // with "#|". Example: rows [a, b] and [c, d] give
                                    // "a|b|#|c|d|#|".
                                    for (int c = 0; c <= TRepList[i5].Config.GetUpperBound(1); c++) SelColData += TRepList[i5].Config[r, c].Replace("|", "~") + "|";
                                    SelColData += "#|";
                                    }
                                }

                            // Field order: name, Standard, hash, title, selected columns with ';'
                            // and config, matching ReadREP with an offset of 1.
                            SelColData = "Rep=" + TRepList[i5].Name + "|" + (TRepList[i5].Standard ? "1" : "0") + "|" + TRepList[i5].Hash + "|" + TRepList[i5].Titel + "|" + TRepList[i5].SelCols.Replace("|", ";") + "|" + SelColData;
                            sw.WriteLine(SelColData);
                            }

                    sw.WriteLine();
                    sw.WriteLine("[Engagementreports]");
                    for (int i5 = 1; i5 <= ERepAnz; i5++)
                        if (!ERepList[i5].Global)
                            {
                            // Name, Standard and RemForm, followed by the component tokens.
                            string st2 = "ERep=" + ERepList[i5].Name + "|" + (ERepList[i5].Standard ? "1" : "0") + "|" + ERepList[i5].RemForm.ToString();
                            for (int j = 0; j < ERepList[i5].ComponentAnz; j++) st2 += "|" + ERepList[i5].ComponentList[j];
                            sw.WriteLine(st2);
                            }
                    }
                }

            catch
                {
                MessageBox.Show("Fehler beim Schreiben der Reportkonfiguration nach '" + sFilename + "'", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Merges every gtr_*.rep file in the Benutzerdaten folder into TRepList as global reports.
        /// Any error, including one raised while parsing a single file, stops the loop with one
        /// message.
        /// </summary>
        public void ReadGlobalREPList()
            {
            string sConfDir = "";
            try
                {
                sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
                string[] sa1 = Directory.GetFiles(sConfDir, "gtr_*.rep");
                for (int i5 = 0; i5 < sa1.Length; i5++) ReadGlobalREP(sa1[i5]);
                }
            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Lesen der globalen Reportlisten aus '" + sConfDir + "':\r\n" + e.Message, "Reportdefinitionen laden", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Rereads the global file for one table report. The file name is built from its name and
        /// hash exactly as WriteGlobalREP builds it.
        /// </summary>
        public void ReadGlobalREP(int trNr)
            {
            string sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            string sfname = rkData.rkDaten.PurgeFileName(TRepList[trNr].Name + "_" + TRepList[trNr].Hash);
            sfname = Path.Combine(sConfDir, "gtr_" + sfname + ".rep");
            ReadGlobalREP(sfname);
            }

        /// <summary>
        /// Reads Rep lines from one global report file. A report with the same name and hash that
        /// is already global is updated in place; otherwise a new one is appended. Errors are not
        /// caught here, so they reach the caller.
        /// </summary>
        public void ReadGlobalREP(string fName)
            {
            if (!File.Exists(fName)) return;
            int ReportVersion = 0;
            int aRepInterpreterOffset = 0;
            string[] ss = File.ReadAllLines(fName, System.Text.Encoding.Default);
            for (int i5 = 0; i5 < ss.Length; i5++)
                {
                string sLineParam = "";
                string sLineValue = "";
                int j = ss[i5].IndexOf('=');
                if (j != -1)
                    {
                    sLineParam = ss[i5].Substring(0, j);
                    sLineValue = ss[i5].Substring(j + 1);
                    }

                // The version only decides whether a Standard flag follows the name.
                if (sLineParam.ToUpper() == "VERSION")
                    {
                    ReportVersion = Context.RunContext.String2Int(sLineValue);
                    aRepInterpreterOffset = (ReportVersion > 1 ? 1 : 0);
                    }

                if (sLineParam.ToUpper() == "REP")
                    {
                    int TNr = 0;
                    string[] sa2 = sLineValue.Split(new string[] { "|" }, 5 + aRepInterpreterOffset, StringSplitOptions.None);
                    // Compares name and hash with the hash read from its version-dependent
                    // position. If several reports match, the last one wins.
                    for (int i6 = 1; i6 <= TRepAnz; i6++)
                        if ((TRepList[i6].Global) && (TRepList[i6].Name == sa2[0]) && (TRepList[i6].Hash == sa2[1 + aRepInterpreterOffset])) TNr = i6;
                    if (TNr == 0)
                        {
                        TRepList[++TRepAnz] = new TabellenReport(sa2[0]);
                        TNr = TRepAnz;
                        }
                    // Marking the report Global keeps WriteREP from copying it into the per-user
                    // file.
                    TRepList[TNr].Global = true;
                    TRepList[TNr].Standard = (aRepInterpreterOffset == 1 ? sa2[1] == "1" : false);
                    TRepList[TNr].Hash = sa2[1 + aRepInterpreterOffset];
                    TRepList[TNr].Titel = sa2[2 + aRepInterpreterOffset];
                    TRepList[TNr].SelCols = sa2[3 + aRepInterpreterOffset].Replace(";", "|");
                    if (sa2.Length == 5 + aRepInterpreterOffset && sa2[4 + aRepInterpreterOffset] != "")
                        {
                        string[] za = sa2[4 + aRepInterpreterOffset].Split(new string[] { "|#|" }, StringSplitOptions.RemoveEmptyEntries);
                        int nRow = za.Length;
                        int nCol = za[0].Split(new string[] { "|" }, StringSplitOptions.None).Length;
                        TRepList[TNr].Config = new string[nRow, nCol];
                        for (int r = 0; r < nRow; r++)
                            {
                            for (int c = 0; c < nCol; c++)
                                {
                                string[] zb = za[r].Split(new string[] { "|" }, StringSplitOptions.None);
                                TRepList[TNr].Config[r, c] = zb[c].Replace("~", "|");
                                }
                            }
                        }
                    else
                        TRepList[TNr].Config = null;
                    }
                }
            }

        /// <summary>
        /// Writes one table report to its own gtr_&lt;name&gt;_&lt;hash&gt;.rep file in the version
        /// 2 layout, using the same encoding as WriteREP.
        /// </summary>
        public void WriteGlobalREP(int trNr)
            {
            string sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            string sfname = rkData.rkDaten.PurgeFileName(TRepList[trNr].Name + "_" + TRepList[trNr].Hash);
            sfname = Path.Combine(sConfDir, "gtr_" + sfname + ".rep");
            try
                {
                using (StreamWriter sw = new StreamWriter(sfname, false, System.Text.Encoding.Default))
                    {
                    sw.WriteLine("# " + Context.RunContext.ProgName + " Reportdefinition für alle Benutzer");
                    sw.WriteLine("Version=2");
                    string SelColData = "";
                    if (TRepList[trNr].Config != null)
                        {
                        for (int r = 0; r <= TRepList[trNr].Config.GetUpperBound(0); r++)
                            {
                            for (int c = 0; c <= TRepList[trNr].Config.GetUpperBound(1); c++) SelColData += TRepList[trNr].Config[r, c].Replace("|", "~") + "|";
                            SelColData += "#|";
                            }
                        }

                    SelColData = "Rep=" + TRepList[trNr].Name + "|" + (TRepList[trNr].Standard ? "1" : "0") + "|" + TRepList[trNr].Hash + "|" + TRepList[trNr].Titel + "|" + TRepList[trNr].SelCols.Replace("|", ";") + "|" + SelColData;
                    sw.WriteLine(SelColData);
                    }
                }

            catch
                {
                MessageBox.Show("Fehler beim Schreiben der globalen Reportkonfiguration nach '" + sfname + "'", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Merges every ger_*.rep file into ERepList as global engagement reports, with one message
        /// for any failure.
        /// </summary>
        public void ReadGlobalEREPList()
            {
            string sConfDir = "";
            try
                {
                sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
                string[] sa1 = Directory.GetFiles(sConfDir, "ger_*.rep");
                for (int i5 = 0; i5 < sa1.Length; i5++) ReadGlobalEREP(sa1[i5]);
                }
            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Lesen der globalen Engagementreportlisten aus '" + sConfDir + "':\r\n" + e.Message, "Engagementreportdefinitionen laden", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Rereads the global file for one engagement report; the file name depends only on the
        /// report name.
        /// </summary>
        public void ReadGlobalEREP(int erNr)
            {
            string sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            string sfname = rkData.rkDaten.PurgeFileName(ERepList[erNr].Name);
            sfname = Path.Combine(sConfDir, "ger_" + sfname + ".rep");
            ReadGlobalEREP(sfname);
            }

        /// <summary>
        /// Reads ERep lines from one global file. A global report with the same name is updated in
        /// place; otherwise a new one is appended. Errors propagate to the caller.
        /// </summary>
        public void ReadGlobalEREP(string fName)
            {
            if (!File.Exists(fName)) return;
            int ReportVersion = 0;
            string[] ss = File.ReadAllLines(fName, System.Text.Encoding.Default);
            for (int i5 = 0; i5 < ss.Length; i5++)
                {
                string sLineParam = "";
                string sLineValue = "";
                int j = ss[i5].IndexOf('=');
                if (j != -1)
                    {
                    sLineParam = ss[i5].Substring(0, j);
                    sLineValue = ss[i5].Substring(j + 1);
                    }

                switch (sLineParam.ToUpper())
                    {
                    case "VERSION":
                        ReportVersion = Context.RunContext.String2Int(sLineValue);
                        break;
                    case "EREP":
                        int ERepFoundNr = 0;
                        string[] sa2 = sLineValue.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i6 = 1; i6 <= ERepAnz; i6++)
                            if (ERepList[i6].Global)
                                if (ERepList[i6].Name == sa2[0]) ERepFoundNr = i6;
                        if (ERepFoundNr == 0)
                            {
                            ERepList[++ERepAnz] = new EngagementReport(sa2[0]);
                            ERepFoundNr = ERepAnz;
                            }
                        // Same version rules as ReadREP: RemForm from version 1 on and a Standard
                        // flag from version 2 on. Components are the fields that remain after
                        // these.
                        int aRepInterpreter = (ReportVersion > 0 ? 1 : 0);
                        int aRepInterpreter2 = (ReportVersion > 1 ? 1 : 0);
                        ERepList[ERepFoundNr].Global = true;
                        ERepList[ERepFoundNr].Standard = (aRepInterpreter2 == 1 ? sa2[1] == "1" : false);
                        ERepList[ERepFoundNr].RemForm = (ReportVersion > 0 ? Context.RunContext.String2Int(sa2[1 + aRepInterpreter2]) : 1);
                        ERepList[ERepFoundNr].ComponentAnz = sa2.Length - 1 - aRepInterpreter - aRepInterpreter2;
                        ERepList[ERepFoundNr].ComponentList = new string[sa2.Length - 1 - aRepInterpreter - aRepInterpreter2];
                        Array.Copy(sa2, 1 + aRepInterpreter + aRepInterpreter2, ERepList[ERepFoundNr].ComponentList, 0, sa2.Length - 1 - aRepInterpreter - aRepInterpreter2);
                        break;
                    }
                }
            }

        /// <summary>
        /// Writes one engagement report to ger_&lt;name&gt;.rep in the version 2 layout, one line
        /// for the report.
        /// </summary>
        public void WriteGlobalEREP(int erNr)
            {
            string sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            string sfname = rkData.rkDaten.PurgeFileName(ERepList[erNr].Name);
            sfname = Path.Combine(sConfDir, "ger_" + sfname + ".rep");
            try
                {
                using (StreamWriter sw = new StreamWriter(sfname, false, System.Text.Encoding.Default))
                    {
                    sw.WriteLine("# " + Context.RunContext.ProgName + " Engagementreportdefinition für alle Benutzer");
                    sw.WriteLine("Version=2");
                    string sLineValue = "ERep=" + ERepList[erNr].Name + "|" + (ERepList[erNr].Standard ? "1" : "0") + "|" + ERepList[erNr].RemForm.ToString();
                    for (int i = 0; i < ERepList[erNr].ComponentAnz; i++) sLineValue += "|" + ERepList[erNr].ComponentList[i];
                    sw.WriteLine(sLineValue);
                    }
                }

            catch
                {
                MessageBox.Show("Fehler beim Schreiben der globalen Engagementreportkonfiguration nach '" + sfname + "'", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

        // ########################################################
        // bzgl. HTML-Elemente

        public void ReadHtmlElements()
            {
            // Loads HTML fragments from Html-Elements.ini in the program folder. Each [Token]
            // header starts a fragment, and the following lines, each ending with NewLine, form
            // its HTML. A missing file leaves zero elements.
            AppCfg.htmlElementAnz = 0;
            string sFilename = Path.Combine(Application.StartupPath, "Html-Elements.ini");
            if (!File.Exists(sFilename)) return;
            string[] sa1;
            try
                {
                sa1 = File.ReadAllLines(sFilename, System.Text.Encoding.Default);
                }
            catch (Exception e)
                {
                MessageBox.Show("Fehler beim Lesen der Datei '" + sFilename + "':" + Environment.NewLine + e.Message, "HTML-Elemente einlesen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                }

            // Headers are counted in a first pass so the array can be sized. This count uses the
            // same header test as the fill loop, so the fill index never exceeds it.
            for (int i = 0; i < sa1.Length; i++) if (sa1[i].StartsWith("[") && sa1[i].EndsWith("]")) AppCfg.htmlElementAnz++;
            // One more slot than headers because elements are used from index 1.
            AppCfg.htmlElementList = new HtmlElement[AppCfg.htmlElementAnz + 1];
            int j = 0;
            for (int i = 0; i < sa1.Length; i++)
                if (sa1[i].Trim() != "" && !sa1[i].StartsWith("#"))
                    {
                    if (sa1[i].StartsWith("[") && sa1[i].EndsWith("]"))
                        {
                        j++;
                        AppCfg.htmlElementList[j] = new HtmlElement(sa1[i].Substring(1, sa1[i].Length - 2));
                        }
                    else
                        {
                        // Lines before the first header belong to no element and are ignored.
                        if (j > 0) AppCfg.htmlElementList[j].HtmlCode += sa1[i] + Environment.NewLine;
                        }
                    }
            }

        /// <summary>
        /// Shortcut without an alternative token.
        /// </summary>
        public string GetHtmlElement(string Token, int weNr)
            {
            return GetHtmlElement(Token, null, weNr);
            }

        /// <summary>
        /// Returns the HTML of the element named iToken if it exists, otherwise the one named
        /// Token, comparing ignoring case. The chosen HTML goes through ResolveRBVars with weNr.
        /// Returns "" when neither exists.
        /// </summary>
        public string GetHtmlElement(string Token, string iToken, int weNr)
            {
            if (!string.IsNullOrEmpty(iToken))
                {
                for (int i = 1; i <= AppCfg.htmlElementAnz; i++)
                    if (string.Compare(AppCfg.htmlElementList[i].Token, iToken, true) == 0)
                        return rkData.rkDaten.ResolveRBVars(AppCfg.htmlElementList[i].HtmlCode, weNr);
                }
            for (int i = 1; i <= AppCfg.htmlElementAnz; i++)
                if (string.Compare(AppCfg.htmlElementList[i].Token, Token, true) == 0)
                    return rkData.rkDaten.ResolveRBVars(AppCfg.htmlElementList[i].HtmlCode, weNr);
            return "";
            }

        /// <summary>
        /// Returns the text after "name|" of the first preset whose entry starts with BTextName
        /// followed by '|', ignoring case. Example: entry "Intro|Hello" and name "intro" give
        /// "Hello". Returns "" when none matches.
        /// </summary>
        public string GetBTextPreset(string BTextName)
            {
            for (int i = 0; i < BTextPresetAnz; i++)
                if (BTextPreset[i].StartsWith(BTextName + "|", StringComparison.OrdinalIgnoreCase))
                    return BTextPreset[i].Substring(BTextName.Length + 1);
            return "";
            }

        /// <summary>
        /// Looks up a standard text by name. The name is cut at its first '|', passed through
        /// PurgeFileName and then matched the same way as in GetBTextPreset. Returns "" when no
        /// standard text exists.
        /// </summary>
        public string GetBTextStdTxt(string BTextName)
            {
            int j = BTextName.IndexOf("|");
            if (j != -1) BTextName = BTextName.Substring(0, j);
            BTextName = rkData.rkDaten.PurgeFileName(BTextName);
            for (int i = 0; i < BTextStdTxtAnz; i++)
                if (BTextStdTxt[i].StartsWith(BTextName + "|", StringComparison.OrdinalIgnoreCase))
                    return BTextStdTxt[i].Substring(BTextName.Length + 1);
            return "";
            }

        /// <summary>
        /// Loads every Std_*.txt file from the Benutzerdaten folder as a "name|content" entry. The
        /// list is cleared first, so a missing folder leaves it empty. Read errors are not caught.
        /// </summary>
        public void ReadBTextStdTxtFiles()
            {
            string sConfDir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
            BTextStdTxtAnz = 0;
            BTextStdTxt = new string[0];
            if (!Directory.Exists(sConfDir)) return;
            string[] sfnames = Directory.GetFiles(sConfDir, "Std_*.txt", SearchOption.TopDirectoryOnly);
            BTextStdTxt = new string[sfnames.Length];
            BTextStdTxtAnz = BTextStdTxt.Length;
            for (int i = 0; i < sfnames.Length; i++)
                {
                string t = File.ReadAllText(sfnames[i], System.Text.Encoding.Default);
                // Removing the first four characters drops the "Std_" prefix from the file name.
                // Example: "Std_Fazit.txt" becomes "Fazit|" followed by the file's content.
                BTextStdTxt[i] = Path.GetFileNameWithoutExtension(sfnames[i]).Substring(4) + "|" + t;
                }
            }

        /// <summary>
        /// Created when the class is first used. All access goes through AppCfg, so the whole
        /// program shares this one instance.
        /// </summary>
        private static AppConfig _appconfig = new AppConfig();
    }
}
