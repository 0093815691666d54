/*
 * Keeps program-wide static state and helpers: user and machine identity, command-line switches,
 * licence values, data and log folders, and change flags for the loaded audit. ReadRKcfg must run
 * first, because it sets the German culture and ProgVz that LoadLizData and IntegrityCheck build
 * paths from. CheckWorkVz later moves the log folder under the reachable data folder. The AES pair
 * Encrypt/Decrypt serves both the licence file and the encrypted audit log, and one CRC-32 routine
 * backs both IntegrityCheck and GetHashCode32. The remaining helpers parse German-format strings
 * and convert between RTF and plain text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Context
{
    /// <summary>
    /// Program-wide run state: identity, command line, licence, folders, logs, crypto and string
    /// helpers. Usable right after ReadRKcfg, before ApplicationData is first touched.
    /// </summary>
    internal static class RunContext
    {
        public const string CFGFILENAME = "rk.cfg";
        public static readonly string ProgName = "RK";
        public static readonly string ProgNameFS = "RK";
        public static readonly string ProgInitials = "RK";

        /// <summary>
        /// Set to Batch by /b; CheckWorkVz only shows its message box in Gui mode.
        /// </summary>
        public static RunModes RunMode = RunModes.Gui;
        // 0 = ok, 2 = started from a network share, 3 = Windows user not in the user list
        public static int ExitApp = 0;
        /// <summary>
        /// Filled by ParseCommandLine from /p, /n, /c and /u.
        /// </summary>
        public static string OpenPP = "", OpenNode = "", DataConfigFile = "", DefaultUserIni = "";
        public static bool BlockAuthSeq;

        public static string UserName = "", UserDomain = "", ComputerName = "";
        public static string UserListName = DEF.USERFILENAME, RoleListName = DEF.ROLEFILENAME;
        public static bool CryptMode = true;

        public static LizModes LizMode = LizModes.Demo;
        public static DateTime LizDate = DateTime.MinValue; // MinValue = no expiry
        public static int LizUsersLizLimit, LizUsersTechLimit, LizActiveUsers; // LizLimit 0 = no limit
        public static string LizClientText = "";

        public static string ProgVz = "", WorkVz = "", ChkListVz = "", LogVz = "", GlobalCondVz = "", AllUserDataVz = "";
        public static int WorkMode = 2; // 0 online, 1 offline, 2 no data folder
        public static string LogFileName = "", PPLogFileName = "", PPLogFileNameCrypted = "";
        /// <summary>
        /// Volatile because the FileSystemWatcher handler sets these flags on a thread-pool thread,
        /// while other code reads and resets them.
        /// </summary>
        public static volatile bool ppDatenChanged, ppFeststellungenChanged;
        /// <summary>
        /// At most one watcher exists; SetPPWatcher disposes the previous one before creating
        /// another.
        /// </summary>
        private static FileSystemWatcher ppWatcher;

        public static MDIParent MDIMain;
        public static Audit MDIAudit;
        public static DataSelection MDIDataSel;
        public static PStatistics MDIPStat;

        public static bool Display20, Display40, Display60, DisplayA, DisplayR, DisplayN, DisplayA0, DisplayA1;
        public static bool HideKNE, HideSI;
        public static bool LimitActive;
        public static int LimitValue;

        // TInput dialog: in tiTitle, tiLabelTitle, tiMask ("" = none); out tiResult ("" = cancelled)
        public static string tiTitle = "", tiLabelTitle = "", tiMask = "", tiResult = "";

        public static string[] ExpTargetList = { "Zwischenablage", "CSV-Datei", "HTML-Datei", "Excel", "OpenOffice Calc" };

        private static readonly CultureInfo De = new CultureInfo("de-DE");

        public static void ReadRKcfg()
        {
            try
            {
                // Numbers and dates are written with ToString() and read with String2*, both German.
                CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = De;
                ProgVz = Application.StartupPath;
                UserName = Environment.UserName;
                ComputerName = Environment.MachineName;
                UserDomain = Environment.UserDomainName;
                // For a local account the domain equals the machine name (compared ignoring case)
                // and is then cleared.
                if (String.Compare(UserDomain, ComputerName, true) == 0) UserDomain = "";
                // Logs start under the program folder until CheckWorkVz finds a data folder.
                LogVz = Path.Combine(ProgVz, DEF.LOGDIR);
                LogFileName = Path.Combine(LogVz, ProgNameFS + ".log");
            }
            catch (System.Security.SecurityException)
            {
                // ExitApp 2 is the code the field comment assigns to a start from a network share.
                ExitApp = 2;
            }
        }

        /// <summary>
        /// cmdLine = the arguments, each followed by a blank; values may contain blanks, so the line
        /// is split only before " /x:" or " /x". /p:PP-Nr /n:node /b (headless) /c:data cfg /u:user ini.
        /// </summary>
        public static void ParseCommandLine(string cmdLine)
        {
            // A null line is treated as empty and leaves all fields unchanged.
            string s = (cmdLine ?? "").Trim();
            if (s == "") return;
            // Splits only at blanks that precede "/letters" followed by ':', a blank or the end;
            // for example, "/p:12 /n:A B /b" gives "/p:12", "/n:A B" and "/b".
            foreach (string arg in Regex.Split(s, @"\s+(?=/[A-Za-z]+(?::|\s|$))"))
            {
                // Group 2 exists only when a colon follows the switch; Singleline lets a value
                // span line breaks.
                Match m = Regex.Match(arg, @"^/([A-Za-z]+)(?::(.*))?$", RegexOptions.Singleline);
                if (!m.Success) throw new ArgumentException("Unbekannter Parameter '" + arg + "'.");
                string sw = m.Groups[1].Value.ToLower();
                // Outer blanks and quotes are removed; for example, /c:"C:\a b.cfg" gives C:\a
                // b.cfg.
                string val = m.Groups[2].Value.Trim().Trim('"');
                // Distinguishes "/b:" (group matched, empty value) from "/b" (no group), so /b
                // rejects even an empty value.
                bool hasVal = m.Groups[2].Success;
                if (sw == "b")
                {
                    if (hasVal) throw new ArgumentException("Der Schalter /b erwartet keinen Wert.");
                    RunMode = RunModes.Batch;
                    continue;
                }
                // Switch letters are lowercased, so /P equals /p, while multi-letter switches such
                // as /pp are rejected.
                if (sw != "p" && sw != "n" && sw != "c" && sw != "u")
                    throw new ArgumentException("Unbekannter Schalter '/" + m.Groups[1].Value + "'.\n\nZulässig: /p:<Prüfungsnr.> /n:<Knoten> /b /c:<Konfigurationsdatei> /u:<Benutzer-Ini>");
                // Both "/p" and "/p:" end up here with an empty value.
                if (val == "") throw new ArgumentException("Der Schalter /" + sw + ": erwartet einen Wert.");
                switch (sw)
                {
                    // A switch given twice keeps its last value.
                    case "p": OpenPP = val; break;
                    case "n": OpenNode = val; break;
                    case "u": DefaultUserIni = val; break;
                    case "c":
                        // Only /c is checked for existence while parsing.
                        if (!File.Exists(val)) throw new ArgumentException("Die Konfigurationsdatei '" + val + "' (/c:) existiert nicht.");
                        DataConfigFile = val;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the licence file written by AdminConsole.SaveLizData. No file, a wrong header or a
        /// damaged content give the Demo mode.
        /// </summary>
        public static void LoadLizData()
        {
            // The defaults are set first, so any failure below leaves the Demo values.
            LizMode = LizModes.Demo;
            LizDate = DateTime.MinValue;
            LizUsersLizLimit = LizUsersTechLimit = 0;
            LizClientText = "";
            try
            {
                byte[] b = File.ReadAllBytes(Path.Combine(ProgVz, DEF.LIZFILE));
                // The header "[Crypt001]" plus CR LF is 12 characters, and at least one cipher
                // byte must follow it.
                if (b.Length > 12 && Encoding.Default.GetString(b, 0, 12) == "[Crypt001]\r\n")
                {
                    byte[] b2 = new byte[b.Length - 12];
                    Buffer.BlockCopy(b, 12, b2, 0, b2.Length);
                    Dictionary<string, string> v = new Dictionary<string, string>();
                    // Blank lines are dropped; each line splits at its first '=', a line starting
                    // with '=' is ignored, and a repeated key keeps its last value.
                    foreach (string l in Decrypt(b2).Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int i = l.IndexOf('=');
                        if (i > 0) v[l.Substring(0, i)] = l.Substring(i + 1);
                    }
                    int t;
                    // Exactly these five keys and no others; Type must be a defined LizModes
                    // value.
                    if (v.Count == 5 && v.ContainsKey("Type") && v.ContainsKey("Date") && v.ContainsKey("UsersLizLimit")
                        && v.ContainsKey("UsersTechLimit") && v.ContainsKey("ClientText")
                        && int.TryParse(v["Type"], out t) && Enum.IsDefined(typeof(LizModes), t))
                    {
                        LizMode = (LizModes)t;
                        // The String2* helpers give MinValue or 0 for an unreadable value instead
                        // of throwing.
                        LizDate = v["Date"].String2DateTime();
                        LizUsersLizLimit = v["UsersLizLimit"].String2Int();
                        LizUsersTechLimit = v["UsersTechLimit"].String2Int();
                        // The file stores line breaks of the client text as '|'.
                        LizClientText = v["ClientText"].Replace("|", Environment.NewLine);
                    }
                }
            }
            catch (Exception) { }
            // Runs on every path, so LizActiveUsers is current even in Demo mode.
            CheckLizInfo();
        }

        /// <summary>LizActiveUsers = users that are active auditors (they count against the licence).</summary>
        public static void CheckLizInfo()
        {
            AppConfig c = AppConfig.AppCfg;
            LizActiveUsers = 0;
            // The user list is 1-based; empty slots, users without an ID, inactive users and
            // non-auditors are not counted.
            for (int i = 1; i <= c.AppUserAnz; i++)
                if (c.AppUserList[i] != null && c.AppUserList[i].UserID != "" && c.AppUserList[i].Active && c.AppUserList[i].Auditor)
                    LizActiveUsers++;
        }

        /// <summary>Makes the licence values in RunContext effective: user count and main window caption.</summary>
        public static void ActivateLizInfo()
        {
            CheckLizInfo();
            // Before the main window exists, only the user count is updated.
            if (MDIMain == null) return;
            string t = ProgName;
            // DEF.LIZMODES is indexed by the enum value, which is why LizModes must keep the same
            // order.
            if (LizMode != LizModes.Full) t += " - " + DEF.LIZMODES[(int)LizMode];
            if (LizClientText != "") t += " - " + LizClientText.Replace(Environment.NewLine, ", ");
            MDIMain.Text = t;
        }

        /// <summary>
        /// Checks the program files listed in Files.lst ("file|HEX checksum" lines) next to the
        /// program. Returns "" when all match (or there is no list), else one line per fault.
        /// </summary>
        public static string IntegrityCheck()
        {
            string lst = Path.Combine(ProgVz, DEF.ICFILENAME);
            if (!File.Exists(lst)) return "";
            StringBuilder r = new StringBuilder();
            foreach (string l in File.ReadAllLines(lst, Encoding.Default))
            {
                string[] a = l.Split('|');
                // Lines starting with '#' and lines without a '|' are skipped; any fields after
                // the second are ignored.
                if (a.Length < 2 || l.StartsWith("#")) continue;
                string f = Path.Combine(ProgVz, a[0].Trim());
                if (!File.Exists(f)) r.AppendLine(a[0] + ": fehlt");
                else if (Crc32(File.ReadAllBytes(f)).ToString("X") != a[1].Trim().ToUpper()) r.AppendLine(a[0] + ": verändert");
            }
            return r.ToString();
        }

        /// <summary>
        /// WorkVz = MasterDir if reachable (WorkMode 0), else CacheDir (1), else "" (2); then the
        /// folders under it. showMsg: tell the user when no data folder is reachable.
        /// </summary>
        public static void CheckWorkVz(bool showMsg)
        {
            // Environment variables such as %USERPROFILE% are expanded, and a null setting becomes
            // "".
            string master = Environment.ExpandEnvironmentVariables(AppConfig.AppCfg.GetSingleEntry("UserSettings", "MasterDir", false, false, true, "") ?? "");
            string cache = Environment.ExpandEnvironmentVariables(AppConfig.AppCfg.GetSingleEntry("UserSettings", "CacheDir", false, false, true, "") ?? "");
            // The master folder wins whenever it exists, even if the cache exists too.
            if (master != "" && Directory.Exists(master)) { WorkVz = master; WorkMode = 0; }
            else if (cache != "" && Directory.Exists(cache)) { WorkVz = cache; WorkMode = 1; }
            else
            {
                WorkVz = ""; WorkMode = 2;
                if (showMsg && RunMode == RunModes.Gui)
                    MessageBox.Show("Weder das Master-Datenverzeichnis ('" + master + "') noch das lokale Datenverzeichnis ('" + cache + "') ist erreichbar.\n" +
                        "Eine Bearbeitung von Prüfungen ist nicht möglich. Bitte prüfen Sie die Verzeichnisse in den Einstellungen.",
                        "Datenverzeichnis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // With no data folder, the log stays under the program folder set by ReadRKcfg.
            if (WorkVz != "")
            {
                LogVz = Path.Combine(WorkVz, DEF.LOGDIR);
                LogFileName = Path.Combine(LogVz, ProgNameFS + ".log");
            }
            // With WorkVz "", Path.Combine returns the bare folder names, which are then relative
            // to the current directory.
            GlobalCondVz = Path.Combine(WorkVz, DEF.GLOBALCONDDIR);
            AllUserDataVz = Path.Combine(WorkVz, DEF.ALLUSERDATADIR);
            // The ChkDir setting overrides the default checklist folder under WorkVz.
            ChkListVz = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkDir", true, false, true, Path.Combine(WorkVz, DEF.ALLCHKLISTDIR));
        }

        /// <summary>True if dir exists afterwards (created if needed); silent = no message on failure.</summary>
        public static bool EnsureDirExists(string dir, bool silent)
        {
            // A null or empty path fails without a message.
            if (string.IsNullOrEmpty(dir)) return false;
            try
            {
                // Does nothing for a folder that already exists, so true also means "already
                // there".
                Directory.CreateDirectory(dir);
                return true;
            }
            catch (Exception e)
            {
                if (!silent)
                    MessageBox.Show("Das Verzeichnis '" + dir + "' konnte nicht angelegt werden:\n" + e.Message, "Verzeichnis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Watches the loaded audit folder for changes by other users: selection files (.we) set
        /// ppDatenChanged, files under Feststellungen set ppFeststellungenChanged.
        /// </summary>
        public static void SetPPWatcher()
        {
            // Resetting the flags and watcher first means an early return leaves nothing watching
            // and no stale change reported.
            if (ppWatcher != null) ppWatcher.Dispose();
            ppWatcher = null;
            ppDatenChanged = ppFeststellungenChanged = false;
            rkData d = rkData.rkDaten;
            // CurrentPP 0 means no audit is loaded; the SyncMode value "Nicht" turns watching off.
            if (d.CurrentPP == 0 || AppConfig.AppCfg.GetSingleEntry("UserSettings", "SyncMode", false, false, false, "") == "Nicht") return;
            string p = d.ppList[d.CurrentPP].Path;
            if (!Directory.Exists(p)) return;
            FileSystemEventHandler h = (s, e) =>
            {
                // Only the file's immediate parent folder name is compared, ignoring case.
                string dir = Path.GetFileName(Path.GetDirectoryName(e.FullPath));
                if (string.Compare(dir, DEF.SELDATAFILEDIR, true) == 0 && e.FullPath.EndsWith(DEF.SELDATAFILEEXT, StringComparison.OrdinalIgnoreCase))
                    ppDatenChanged = true;
                else if (string.Compare(dir, DEF.CHKDATAFILEDIR, true) == 0)
                    ppFeststellungenChanged = true;
            };
            ppWatcher = new FileSystemWatcher(p);
            ppWatcher.IncludeSubdirectories = true;
            ppWatcher.Changed += h;
            ppWatcher.Created += h;
            ppWatcher.Deleted += h;
            // RenamedEventArgs derives from FileSystemEventArgs, so the lambda lets the shared
            // handler classify the new path.
            ppWatcher.Renamed += (s, e) => h(s, e);
            // Raising starts only after all handlers are attached.
            ppWatcher.EnableRaisingEvents = true;
        }

        private static string LogLine(string text)
        {
            // Fields are separated by '|': time, Windows user name, text, then CR LF.
            return DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + "|" + UserName + "|" + text + "\r\n";
        }

        private static void AppendLog(string fName, string text)
        {
            try
            {
                // Creates the log folder on first write; all errors are swallowed, so logging
                // never interrupts the caller.
                Directory.CreateDirectory(Path.GetDirectoryName(fName));
                File.AppendAllText(fName, text, Encoding.Default);
            }
            catch (Exception) { }
        }

        public static void LogOp(string text)
        {
            // An empty LogFileName, left by a SecurityException in ReadRKcfg, disables this log.
            if (LogFileName != "") AppendLog(LogFileName, LogLine(text));
        }

        /// <summary>header: headline with time stamp; else an indented detail line.</summary>
        public static void LogRedisImportOp(string text, bool header)
        {
            // Header lines start with the current date and time; detail lines start with
            // DEF.INDENT instead.
            if (LogVz != "") AppendLog(Path.Combine(LogVz, DEF.REDIS_IMPORTLOG), (header ? DateTime.Now.ToString() + " " : DEF.INDENT) + text + "\r\n");
        }

        /// <summary>
        /// Audit log of the loaded audit by setting PPLog: "1" plain lines, "2" one encrypted record
        /// per line ("Crypt:" + length in 10 chars, then the cipher bytes of the line without its
        /// line end, which rkData.PPLogToggleEncryption adds back).
        /// </summary>
        public static void LogPPOp(string text)
        {
            // Only the first character selects the mode; the default "0" writes nothing.
            string mode = AppConfig.AppCfg.GetSingleEntry("UserSettings", "PPLog", false, false, false, "0");
            try
            {
                if (mode.StartsWith("1") && PPLogFileName != "")
                    File.AppendAllText(PPLogFileName, LogLine(text), Encoding.Default);
                if (mode.StartsWith("2") && PPLogFileNameCrypted != "")
                    using (FileStream fs = new FileStream(PPLogFileNameCrypted, FileMode.Append))
                    {
                        // For example, 32 cipher bytes give the header "Crypt:" followed by eight
                        // blanks and "32", with no separator before the next record; the reader
                        // relies on that length.
                        byte[] c = Encrypt(LogLine(text).TrimEnd('\r', '\n'));
                        byte[] h = Encoding.ASCII.GetBytes("Crypt:" + c.Length.ToString().PadLeft(10));
                        fs.Write(h, 0, h.Length);
                        fs.Write(c, 0, c.Length);
                    }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Key and IV are derived from fixed strings on each call, so data written on one machine
        /// decrypts on any other; SHA-256 gives a 32-byte key, and MD5 gives the 16-byte IV that
        /// AES needs.
        /// </summary>
        private static SymmetricAlgorithm Cipher()
        {
            Aes a = Aes.Create();
            a.Key = SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes("PRILARIX.RK.Crypt001"));
            a.IV = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes("PRILARIX.RK"));
            // Zero padding rounds the output up to whole 16-byte blocks; for example, 20 bytes
            // become 32, and Decrypt strips the trailing zeros.
            a.Padding = PaddingMode.Zeros;
            return a;
        }

        public static byte[] Encrypt(string text)
        {
            // Uses the same Encoding.Default as Decrypt, so the text round-trips through the same
            // code page.
            byte[] b = Encoding.Default.GetBytes(text ?? "");
            using (SymmetricAlgorithm a = Cipher())
            using (ICryptoTransform t = a.CreateEncryptor())
                return t.TransformFinalBlock(b, 0, b.Length);
        }

        /// <summary>Reverse of Encrypt; the zero padding is removed. Never throws on damaged data.</summary>
        public static string Decrypt(byte[] data)
        {
            // A null input gives "" rather than an error.
            if (data == null) return "";
            using (SymmetricAlgorithm a = Cipher())
            using (ICryptoTransform t = a.CreateDecryptor())
                return Encoding.Default.GetString(t.TransformFinalBlock(data, 0, data.Length - data.Length % 16)).TrimEnd('\0');
        }

        /// <summary>
        /// Built lazily on the first Crc32 call and reused afterwards.
        /// </summary>
        private static uint[] crcTable;

        private static int Crc32(byte[] b)
        {
            if (crcTable == null)
            {
                uint[] tb = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    // Table for the reflected CRC-32 polynomial 0xEDB88320, the common CRC-32
                    // variant.
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    tb[n] = c;
                }
                crcTable = tb;
            }
            uint crc = 0xFFFFFFFF;
            foreach (byte x in b) crc = crcTable[(crc ^ x) & 0xFF] ^ (crc >> 8);
            // The final XOR completes the standard CRC; the unchecked cast makes values above
            // int.MaxValue negative.
            return unchecked((int)(crc ^ 0xFFFFFFFF));
        }

        /// <summary>CRC-32 of the UTF-8 text: the same value on every run and machine.</summary>
        public static int GetHashCode32(string s)
        {
            // A null string hashes like "", giving 0.
            return Crc32(Encoding.UTF8.GetBytes(s ?? ""));
        }

        public static int String2Int(this string s)
        {
            int r;
            // Integer style allows no thousands separator, so "1.234" fails and gives 0.
            return int.TryParse(s, NumberStyles.Integer, De, out r) ? r : 0;
        }

        public static decimal String2Decimal(this string s)
        {
            decimal r;
            // Number style accepts German separators; for example, "1.234,5" gives 1234.5, while
            // anything unparseable gives 0.
            return decimal.TryParse(s, NumberStyles.Number, De, out r) ? r : 0;
        }

        public static DateTime String2DateTime(this string s)
        {
            DateTime r;
            // MinValue signals an unreadable date to callers.
            return DateTime.TryParse(s, De, DateTimeStyles.None, out r) ? r : DateTime.MinValue;
        }

        public static bool IsRTF(string s)
        {
            // Leading whitespace is allowed, and the marker is matched ignoring case.
            return s != null && s.TrimStart().StartsWith(@"{\rtf", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Destinations whose content is formatting or data rather than visible text.
        /// </summary>
        private static readonly string[] rtfSkipGroups = { "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "header", "footer",
            "headerl", "headerr", "footerl", "footerr", "listtable", "listoverridetable", "rsidtbl", "generator", "xmlnstbl", "latentstyles", "themedata", "datastore" };
        /// <summary>
        /// \G anchors the match at the index passed to Match; it takes the word, an optional signed
        /// number and one optional delimiting blank.
        /// </summary>
        private static readonly Regex rtfWord = new Regex(@"\G([a-zA-Z]+)(-?\d+)? ?");

        /// <summary>Plain text of an RTF document (paragraphs as CR LF, trailing line ends trimmed).</summary>
        public static string rtf2text(string rtf)
        {
            // Non-RTF input is returned unchanged, and null becomes "".
            if (!IsRTF(rtf)) return rtf ?? "";
            StringBuilder sb = new StringBuilder();
            // Each '{' saves the current skip state and each '}' restores it, so skipping ends
            // with the group that started it.
            Stack<bool> st = new Stack<bool>();
            bool skip = false;
            int uskip = 0;
            Encoding ansi = Encoding.GetEncoding(1252);
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { st.Push(skip); continue; }
                // A '}' with nothing to pop keeps the current skip state.
                if (c == '}') { skip = st.Count > 0 ? st.Pop() : skip; continue; }
                // Raw line breaks in RTF source are formatting only; paragraph breaks come from
                // \par or an escaped line break.
                if (c == '\r' || c == '\n') continue;
                string o = null;
                if (c != '\\') o = c.ToString();
                else if (i + 1 < rtf.Length)
                {
                    char n = rtf[++i];
                    if (n == '\\' || n == '{' || n == '}') o = n.ToString();
                    else if (n == '~') o = " ";
                    else if (n == '_' || n == '-') o = n == '_' ? "-" : "";
                    else if (n == '*') { skip = true; continue; }
                    else if (n == '\r' || n == '\n') o = "\r\n";
                    else if (n == '\'' && i + 2 < rtf.Length)
                    {
                        // \'hh is one byte in code page 1252; the two hex digits are consumed.
                        o = ansi.GetString(new byte[] { Convert.ToByte(rtf.Substring(i + 1, 2), 16) });
                        i += 2;
                    }
                    else if (char.IsLetter(n))
                    {
                        // i points at the word's first letter, so rtf[i-2] is '{' exactly when the
                        // word opens a group, as in "{\fonttbl".
                        bool grpStart = i > 1 && rtf[i - 2] == '{';
                        Match m = rtfWord.Match(rtf, i);
                        // Moves i to the match's last character; the loop's i++ then steps past
                        // it.
                        i += m.Length - 1;
                        string w = m.Groups[1].Value;
                        if (grpStart && Array.IndexOf(rtfSkipGroups, w) >= 0) skip = true;
                        else if (w == "par" || w == "line") o = "\r\n";
                        else if (w == "tab") o = "\t";
                        else if (w == "u" && m.Groups[2].Success) { o = ((char)short.Parse(m.Groups[2].Value)).ToString(); uskip = 2; }
                    }
                }
                if (o == null || skip) continue;
                if (uskip == 1) { uskip = 0; continue; }
                if (uskip == 2) uskip = 1;
                sb.Append(o);
            }
            // Trailing line ends and blanks are trimmed.
            return sb.ToString().TrimEnd('\r', '\n', ' ');
        }

        /// <summary>RTF document holding text (line breaks as \par); text2rtf("") = empty document.</summary>
        public static string text2rtf(string text)
        {
            // The header declares code page 1252 and Arial at \fs20, that is 20 half-points or 10
            // pt.
            StringBuilder sb = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 ");
            // CR LF and lone CR are first turned into LF, so each line break becomes exactly one
            // \par.
            foreach (char c in (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n'))
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append(@"\par ");
                else if (c == '\t') sb.Append(@"\tab ");
                else if (c > 255) sb.Append(@"\u").Append((short)c).Append('?');
                else if (c > 127) sb.Append(@"\'").Append(((int)c).ToString("x2"));
                else sb.Append(c);
            }
            return sb.Append('}').ToString();
        }

        /// <summary>Removes the ignorable destinations "{\* ...}" that List &amp; Label cannot render.</summary>
        public static string EliminateUnsupportedTagsFromRTF(string rtf)
        {
            if (rtf == null) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < rtf.Length; i++)
            {
                // Escaped pairs are copied whole, so "\{" is never taken for the start of a group.
                if (rtf[i] == '\\' && i + 1 < rtf.Length) { sb.Append(rtf, i, 2); i++; continue; }
                if (rtf[i] == '{' && string.CompareOrdinal(rtf, i, @"{\*", 0, 3) == 0)
                {
                    // Depth counts from the opening '{' itself, and escaped characters inside are
                    // skipped; the loop stops on the matching '}', which the outer i++ then
                    // passes, so an unclosed group is removed to the end.
                    int depth = 0;
                    for (; i < rtf.Length; i++)
                    {
                        if (rtf[i] == '\\') { i++; continue; }
                        if (rtf[i] == '{') depth++;
                        else if (rtf[i] == '}' && --depth == 0) break;
                    }
                    continue;
                }
                sb.Append(rtf[i]);
            }
            return sb.ToString();
        }
    }
}
