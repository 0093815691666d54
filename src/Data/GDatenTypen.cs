/*
 * Plain data types used around the checklist, reminder, attachment, filter and column logic.
 * Several constructors read the global rkData.rkDaten, AppConfig.AppCfg or Context.RunContext
 * state at construction time, so that state must be loaded first. CheckListAttribute,
 * CheckSumColumn and GDataCol turn a pipe-separated text line into fields, and the first two also
 * write one back. Attachment reads an optional ".ref" side file and the file system, and shows
 * error message boxes instead of throwing. WinData holds shared MDI bookkeeping and fits forms to
 * the primary screen.
 */
using System;
using System.Collections.Generic;

namespace PRILARIX.RK.Data
{

    /// <summary>
    /// A named selection of check items, with a flag for each item saying whether it is shown.
    /// </summary>
    public class CheckListFilter
    {
        public CheckListFilter(string aName)
        {
            Name = aName;
            AllowEdit = true;
            // The array has ChkItemAnz + 1 entries, so item numbers 1..ChkItemAnz index it
            // directly. With ChkItemAnz = 5 there are six entries, 0..5, all true. The length is
            // fixed here and does not follow later changes to ChkItemAnz.
            ItemIncluded = new bool[rkData.rkDaten.ChkItemAnz + 1];
            for (int i = 0; i <= rkData.rkDaten.ChkItemAnz; i++)
                ItemIncluded[i] = true;
            Author = "";
            // DateTime.MinValue stands for never changed, and HasChanged starts false.
            LastChanged = DateTime.MinValue;
        }
        public string Name;           /// Query-/Sicht-Name
        public bool AllowEdit;        /// true: Auswahl kann in der GUI geändert werden;  nur false, wenn die Daten korrupt sind
        public bool[] ItemIncluded;   /// Array mit Angabe, ob ChkItem in Anzeige enthalten ist
        public bool HasChanged;       /// für GUI
        public DateTime LastChanged;
        public string Author;
    }

    public class CheckListAttribute
    {
        public CheckListAttribute(string aToken, string aName, string aDesc, string aValues)
        {
            Token = aToken;
            Name = aName;
            Desc = aDesc;
            Values = aValues;
        }

        /// <summary>
        /// Konstruktor Zeile der Datendatei
        /// </summary>
        /// <param name="SaveText"></param>
        public CheckListAttribute(string SaveText)
        {
            // The split is capped at four parts, so Values keeps any further pipes: "A|B|C|x|y"
            // gives Values "x|y". Fields missing from a short line become "". A null SaveText
            // throws.
            string[] sl = SaveText.Split(new string[] { "|" }, 4, StringSplitOptions.None);
            Token = sl[0];
            Name = sl.Length > 1 ? sl[1] : "";
            Desc = sl.Length > 2 ? sl[2] : "";
            Values = sl.Length > 3 ? sl[3] : "";
        }

        /// <summary>
        /// Daten für Speichern als Datentext
        /// </summary>
        /// <returns></returns>
        public string GetSaveText()
        {
            // This is the inverse of the text constructor. It only round-trips if Token, Name and
            // Desc contain no '|', because a pipe in them shifts the later fields on reload.
            string st = Token + "|" + Name + "|" + Desc + "|" + Values;
            return st;
        }

        public string Token;         /// Eindeutiger Token
        public string Name;          /// Name
        public string Desc;          /// Beschreibung
        public string Values;        /// Werteliste (abe)
    }

    /// <summary>
    /// Each jagged array gets six outer slots, but the inner arrays stay null until a caller
    /// assigns them. ErrText is left null.
    /// </summary>
    public class SuchInformationen
    {
        /// <summary>
        /// Klasse für Projektübergreifende Referenzsuche
        /// </summary>
        public SuchInformationen(int Nr)
        {
            pNr = Nr;
            ObjID = new string[6][];
            ObjName = new string[6][];
            ObjENr = new int[6][];
            AttributAnz = new int[6];
            AttributName = new string[6][];
            AttributDType = new ColDType[6][];
            WerteListe = new string[6][];
        }
        public int pNr { get; set; }
        public string[][] ObjID { get; set; }
        public string[][] ObjName { get; set; }
        public int[][] ObjENr { get; set; }
        public int[] AttributAnz { get; set; }
        public string[][] AttributName { get; set; }
        public ColDType[][] AttributDType { get; set; }
        public string[][] WerteListe { get; set; }
        public string ErrText { get; set; }
    }

    public class StatInfo
    {
        public bool Valid;
        public string ErrText;
        public StatInfoTable[] Tables;
    }

    public class StatInfoTable
    {
        public string Token;
        public string[] CName;
        public string[] CDName;
        public string[] CDType;
        public string[][] Data;
    }

    /// <summary>
    /// The default constructor sets both strings to "" so callers never see null.
    /// </summary>
    public class TBS
    {
        public TBS()
        {
            Phrase = "";
            Text = "";
        }

        public TBS(string aPhrase, string aText)
        {
            Phrase = aPhrase;
            Text = aText;
        }
        public string Phrase { get; set; }   /// Auslöser für Ersetzung
        public string Text { get; set; }     /// Gegebenenfalls ersetzender Text
    }


    /// <summary>
    /// The defaults are empty strings, Type None and Bind 0, which per the Bind field comment means
    /// not coupled.
    /// </summary>
    public class IRB
    {
        public IRB()
        {
            Phrase = "";
            Desc = "";
            Text = "";
            Title = "";
            Type = IRBType.None;
            Bind = 0;
        }
        public string Phrase { get; set; }   /// Auslöser für Erkennung
        public IRBType Type { get; set; }     /// Art des Bausteins (Text, Grafik, Tabelle)
        public string Desc { get; set; }     /// Inhalt für [Name\Desc] - Nur die Art wird gesucht, die Details sind variabel.
        public string Title { get; set; }     /// Für Grafik: GrafikName
        public string Text { get; set; }     /// Gegebenenfalls ersetzender Text  bzw für Sonderzeichen nur den Code 
        public int Bind { get; set; }        /// Art der Verbindung       0: nicht gekoppelt,  1: Tabelle mit Spalten, 2: Tabelle mit Zeilen bzw Sonderzeichen, 3: Sonderzeichen (Stufe 2, aber mit weconds)

        public enum IRBType
        {
            None,
            Text,
            Grafik,
            Html,
            Tabelle
        }
    }

    public class IRBVar
    {
        public IRBVar(string aToken, string aText)
        {
            Token = aToken;
            Text = aText;
        }

        public string Token;
        public string Text;
    }



    public class Sicherheitenzuordnung
    {
        public int ObjNrKto;
        public int ObjNrSi;
        public int SiTypeNr;
        public decimal ValueBew;
        public decimal ValueIA;
        public Sicherheitenzuordnung(int aObjNrKto, int aObjNrSi, int aSiTypeNr, decimal aValueBew, decimal aValueIA)
        {
            ObjNrKto = aObjNrKto;
            ObjNrSi = aObjNrSi;
            SiTypeNr = aSiTypeNr;
            ValueBew = aValueBew;
            ValueIA = aValueIA;
        }
    }



    /// <summary>
    /// There are two constructors. The short one creates a new reminder stamped with the current
    /// time and user and marked Add. The long one restores a stored reminder with its saved date
    /// and user and ChangeType none. Both call FindWE last, after Nr is set.
    /// </summary>
    public class Vormerkung
    {
        public Vormerkung(string aNr, string aName, string aText, string aSelection)
        {
            Date = DateTime.Now;
            // The user name comes from AppUserList indexed by CurrentUserNr, so the user list must
            // be loaded and the index valid, or this line throws.
            User = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name;
            Nr = aNr;
            Name = aName;
            Text = aText;
            Selection = aSelection;
            ChangeType = VmChangeType.Add;
            FindWE();
        }

        public Vormerkung(string aNr, string aName, string aText, string aSelection, DateTime aDate, string aUser)
        {
            Date = aDate;
            User = aUser;
            Nr = aNr;
            Name = aName;
            Text = aText;
            Selection = aSelection;
            ChangeType = VmChangeType.none;
            FindWE();
        }

        public enum VmChangeType
        {
            none,
            Add,
            Del,
            Mod
        }

        public DateTime Date;
        public string User;
        public string Nr;
        public string Name;
        public string Text;
        public string Selection;
        public Vormerkung.VmChangeType ChangeType;
        public int wePtr;

        /// <summary>
        /// Findet Pointer auf WE
        /// </summary>
        public void FindWE()
        {
            // wePtr is 0 when nothing is found. The search starts at 1, so index 0 of rkObjList[1]
            // is never a match. Names are compared to Nr case-insensitively, and the first match
            // wins. If rkObjList is null, wePtr stays 0.
            wePtr = 0;
            if (rkData.rkDaten.rkObjList != null)
            {
                for (int teil = 1; teil <= rkData.rkDaten.rkObjAnz[1]; teil++)
                {
                    if (String.Compare(rkData.rkDaten.rkObjList[1][teil].Name, this.Nr, true) == 0)
                    {
                        wePtr = teil;
                        return;
                    }
                }
            }
        }
    }

    public class Attachment
    {
        public string FileName;
        public string weName;
        public int weNr;
        public int ObjType;
        public int ObjNr;
        public int TopicNr;
        public int SubTopicNr;
        public int ChkItemNr;
        public string ChkItemText;
        public int BTextTopicNr;
        public string BTextTopic;
        public DateTime Created;
        public DateTime Modified;
        public string Owner;
        public long Size;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="aFileName">Dateiname</param>
        public Attachment(string aFileName)
        {
            this.FileName = aFileName;
            // All file-system reads, and any error message boxes, happen during construction.
            GetAttachmentInfo();
        }

        public void GetAttachmentInfo()
        {
            // Only ChkItemText is reset here. If this method is called again, TopicNr, SubTopicNr,
            // ChkItemNr, weNr and the other fields keep their earlier values unless the new data
            // overwrites them.
            ChkItemText = "";
            // Ref-Datei
            string refFileName = this.FileName + ".ref";
            try
            {
                if (System.IO.File.Exists(refFileName))
                {
                    // The side file is read with the system default encoding. Lines starting with
                    // '!' are skipped, as are lines without '='.
                    string[] lines = System.IO.File.ReadAllLines(refFileName, System.Text.Encoding.Default);
                    foreach (var line in lines)
                    {
                        if (line.StartsWith("!")) continue;
                        if (line.IndexOf("=") == -1) continue;
                        // The line is split on every '=', and only zl[1] is used, so "OBJNAME=a=b"
                        // yields "a".
                        string[] zl = line.Split(new char[] { '=' });
                        // Keys are matched case-insensitively through ToUpper. Unknown keys are
                        // ignored.
                        switch (zl[0].ToUpper())
                        {
                            case "OBJTYPE":
                                ObjType = Context.RunContext.String2Int(zl[1]);
                                continue;
                            case "OBJNAME":
                                // The object is looked up with the ObjType read so far. OBJTYPE
                                // must come before OBJNAME in the file, or type 0 is used.
                                ObjNr = rkData.rkDaten.GetObjByName(ObjType, zl[1]);
                                continue;
                            case "TOPIC":
                                // The loop has no break, so if several topics match, the last
                                // matching index wins.
                                for (int t = 1; t <= rkData.rkDaten.ChkTopicAnz; t++)
                                    if (String.Compare(rkData.rkDaten.ChkTopicList[t], zl[1], true) == 0) TopicNr = t;
                                continue;
                            case "SUBTOPIC":
                                // A subtopic entry matches if it contains the value followed by
                                // '|' anywhere, ignoring case. The value "Ab" matches "Ab|..." and
                                // also "XAb|...". The last match wins.
                                for (int st = 1; st < rkData.rkDaten.ChkSubTopicList.Length; st++)
                                    if (rkData.rkDaten.ChkSubTopicList[st].IndexOf(zl[1] + "|", StringComparison.OrdinalIgnoreCase) != -1) SubTopicNr = st;
                                continue;
                            case "CHKITEM":
                                for (int ci = 1; ci <= rkData.rkDaten.ChkItemAnz; ci++)
                                    if (String.Compare(rkData.rkDaten.ChkItemList[ci].Text, zl[1], true) == 0) ChkItemNr = ci;
                                continue;
                            case "BTEXTTOPIC":
                                BTextTopic = zl[1];
                                // BTextTopicList is zero-based, but BTextTopicNr stores index + 1,
                                // so 0 still means not found. A match at index 2 gives 3.
                                for (int Topic = 0; Topic < Context.RunContext.MDIAudit.BTextTopicList.Length; Topic++)
                                {
                                    if (String.Compare(Context.RunContext.MDIAudit.BTextTopicList[Topic], zl[1], true) == 0) BTextTopicNr = Topic + 1;
                                }
                                continue;
                        }
                    }
                    // If the file named only a check item, its topic and subtopic are taken from
                    // that item.
                    if (TopicNr == 0 && ChkItemNr != 0) TopicNr = rkData.rkDaten.ChkItemList[ChkItemNr].TopicNr;
                    if (SubTopicNr == 0 && ChkItemNr != 0) SubTopicNr = rkData.rkDaten.ChkItemList[ChkItemNr].SubTopicNr;

                    // For topic "A" and item "B" the result is "|A: B". With no topic it is "|:
                    // B", and with neither it stays "".
                    if (TopicNr != 0) ChkItemText = rkData.rkDaten.ChkTopicList[TopicNr];
                    if (ChkItemNr != 0) ChkItemText = ChkItemText + ": " + rkData.rkDaten.ChkItemList[ChkItemNr].Text;
                    if (!string.IsNullOrEmpty(ChkItemText)) ChkItemText = "|" + ChkItemText;
                }
            }
            catch (Exception e)
            {
                // A failure while parsing the side file is reported, and the file-information
                // block below still runs.
                System.Windows.Forms.MessageBox.Show("Fehler bei Verarbeitung der Datei '" + refFileName + "':\n" + e.Message, "GetAttachmentInfo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            try
            {
                // The attachment root is the current project path plus "Dateianhänge". The object
                // name is only searched when the file's folder path is longer than that root. This
                // is a length test, not a prefix test.
                string AttachmentDir = System.IO.Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "Dateianhänge");
                weName = "";
                string DateiName = System.IO.Path.GetDirectoryName(this.FileName);
                if (DateiName.Length > AttachmentDir.Length)
                {
                    for (int teil = 1; teil <= rkData.rkDaten.rkObjAnz[1]; teil++)  // Objekte suchen
                    {
                        string obj = rkData.rkDaten.GetFileNameWE(teil, 0);  // Teil-Name
                        // A folder matches if it ends with the object's file name, either as is or
                        // with both sides trimmed, ignoring case. There is no break, so the last
                        // matching object sets weName and weNr.
                        if (DateiName.EndsWith(obj, StringComparison.OrdinalIgnoreCase) || DateiName.Trim().EndsWith(obj.Trim(), StringComparison.OrdinalIgnoreCase))  // Teiltext gefunden
                        {
                            weName = rkData.rkDaten.rkObjList[1][teil].DisplayName;
                            weNr = teil;
                        }
                    }
                }

                this.Created = System.IO.File.GetCreationTime(this.FileName);
                this.Modified = System.IO.File.GetLastWriteTime(this.FileName);
                try
                {
                    // The owner is read from the file's access control as an NT account name. Any
                    // failure here only leaves Owner empty, with no message.
                    this.Owner = System.IO.File.GetAccessControl(this.FileName).GetOwner(typeof(System.Security.Principal.NTAccount)).ToString();
                }
                catch
                {
                    Owner = "";
                }

                System.IO.FileInfo FI = new System.IO.FileInfo(this.FileName);
                // The size is stored in whole kilobytes using integer division, so 1500 bytes
                // gives 1.
                this.Size = FI.Length / 1024;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Fehler bei Ermittlung der Dateiinformationen für '" + refFileName + "':\n" + e.Message, "GetAttachmentInfo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }

    public class DataFilter
    {
        public bool UseFilter;        /// Filter wird angewandt
        public string Name;
        public string Desc;
        public int Hash;              /// berchnete Prüfsumme
        public List<DataFilterColumn> FilterColList;    /// Bedingungen

        public DataFilter()
        {
            UseFilter = true;
            Name = "";
            Desc = "";
            FilterColList = new List<DataFilterColumn>();
        }

        /// <summary>
        /// The clone is deep: each condition is cloned, so editing the copy's list or its columns
        /// leaves the original unchanged. Hash is copied as is, not recalculated.
        /// </summary>
        public DataFilter Clone()
        {
            DataFilter df = new DataFilter();
            df.UseFilter = this.UseFilter;
            df.Name = this.Name;
            df.Desc = this.Desc;
            df.Hash = this.Hash;
            for (int i = 0; i < this.FilterColList.Count; i++) df.FilterColList.Add(this.FilterColList[i].Clone());
            return df;
        }
    }
    public class DataFilterColumn
    {
        public string Name;
        public bool Negated;  /// = not
        public string Operator;
        public string Value;
        public DataFilterColumn Clone()
        {
            DataFilterColumn df = new DataFilterColumn();
            df.Name = this.Name;
            df.Negated = this.Negated;
            df.Operator = this.Operator;
            df.Value = this.Value;
            return df;
        }
    }
    public class CheckSumColumn
    {
        public string Name;
        public int CfgColNr;
        public decimal CheckSum;
        public decimal ObjectCount;
        public int Hash;
        public string ErrMsg;

        public CheckSumColumn() { }

        /// <summary>
        /// Konstruktor Zeile der Datendatei
        /// </summary>
        /// <param name="SaveText"></param>
        public CheckSumColumn(string SaveText)
        {
            // The split has no cap, so an ErrMsg containing '|' comes back as only its first
            // segment. Missing trailing fields default to 0 or "".
            string[] sl = SaveText.Split(new string[] { "|" }, StringSplitOptions.None);
            Name = sl[0];
            CfgColNr = sl.Length > 1 ? Context.RunContext.String2Int(sl[1]) : 0;
            CheckSum = sl.Length > 2 ? Context.RunContext.String2Decimal(sl[2]) : 0;
            ObjectCount = sl.Length > 3 ? Context.RunContext.String2Decimal(sl[3]) : 0;
            Hash = sl.Length > 4 ? Context.RunContext.String2Int(sl[4]) : 0;
            ErrMsg = sl.Length > 5 ? sl[5] : "";
        }

        /// <summary>
        /// Daten für Speichern als Datentext
        /// </summary>
        /// <returns></returns>
        public string GetSaveText()
        {
            // This is the same field order the text constructor reads. Numbers are written with
            // ToString and parsed back through the String2Int and String2Decimal helpers.
            string st = Name + "|" + CfgColNr.ToString() + "|" + CheckSum.ToString() + "|" + ObjectCount.ToString() + "|" + Hash.ToString() + "|" + ErrMsg;
            return st;
        }

    }
    public class GDataCol
    {
        public GDataCol(string aDisplayName, string aDataType, string aToken)
        {
            DisplayName = aDisplayName;
            DataType = rkData.GetColDType(aDataType);
            Token = aToken;
            Value = "";
        }

        public GDataCol(string GColText)
        {
            // With only a display name given, DataType defaults to T and Token to "". This
            // constructor does not set Value, so it stays null, unlike the other constructor,
            // which sets "".
            string[] sl = GColText.Split(new string[] { "|" }, StringSplitOptions.None);
            DisplayName = sl[0];
            DataType = ColDType.T;
            if (sl.Length > 1) DataType = rkData.GetColDType(sl[1]);
            Token = sl.Length > 2 ? sl[2] : "";
        }

        public string DisplayName;       /// Default: ColName, muss aber nicht eindeutig sein
        public ColDType DataType;        /// N: numerisch, W: Währung, S: symbolisch, T: Text, D: Datum, F: Formel
        public string Token;             /// wird Basis der Infodatei
        public string Value;             /// Konvertierter Wert
    }

    internal class WinData
    {
        /// <summary>
        /// This fixes the length of both ActiveTV arrays, so window slots beyond index 19 cannot be
        /// stored.
        /// </summary>
        public const int MDIMAX = 20;

        /// <summary>
        /// Shared instance created by the static field initializer. The public constructor still
        /// allows separate instances.
        /// </summary>
        public static WinData MDIData
        {
            get
            {
                return _windata;
            }
        }

        public WinData()
        {
            MDIAnz = 0;
            ActiveTVToken = new string[MDIMAX];
            ActiveTVText = new string[MDIMAX];
        }
        public int MDIAnz { get; set; }
        public string[] ActiveTVToken { get; set; }
        public string[] ActiveTVText { get; set; }

        public void SetWinSize(System.Windows.Forms.Form frm, int w, int h)
        {
            // A requested size smaller than the primary screen's working area is used as given.
            // Otherwise the form gets 90% of that dimension: a 1920-wide working area and w = 2000
            // give 1728.
            if (w < System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width) frm.Width = w; else frm.Width = (int)(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width * 0.90);
            if (h < System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height) frm.Height = h; else frm.Height = (int)(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height * 0.90);
            frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            // The form is centred by computing Top and Left from the working area's size, not its
            // origin. Auto scaling is applied last, after size and position are set.
            frm.Top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - frm.Height) / 2;
            frm.Left = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - frm.Width) / 2;
            frm.PerformAutoScale();
        }

        private static WinData _windata = new WinData();
    }
}
