using System;

namespace PRILARIX.RK.Data {
    // Datencontainer-Klassen für Informationen zur Applikation

    public class ProgSet {
        public enum ProgSetType
        {
            txt,        // Eingabe freier Text
            num,        // Numerisch
            singlesel,  // Einfachauswahl
            multisel,   // Mehrfachauswahl
            dir,        // Verzeichnisauswahl
            file,       // Dateiauswahl
            color       // HTML-Farbe
        }

        public enum ProgSetPerm
        {
            tech,   // Einstellung nur technisch sinnvoll
            orga,   // ebenenweite Organisationseinstellung
            user    // benutzerspezifische Einstellung
        }

        public ProgSet(string aName, string aDispName, string aCat, ProgSetType aType, string aDefault, string aAVal, string aCurrVal, string aDesc, string aEFT, ProgSetPerm aPermType, bool aUserSpecific)
        {
            Name = aName;
            DisplayName = aDispName;
            Category = aCat;
            Type = aType;
            Default = aDefault;
            AllowedValues = aAVal;
            CurrentValue = aCurrVal;
            Description = aDesc;
            EntryFieldText=aEFT;
            PermType = aPermType;
            UserSpecific = aUserSpecific;
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Category { get; set; }
        public ProgSetType Type { get; set; }
        public string Default { get; set; }
        public string AllowedValues { get; set; }
        public string CurrentValue { get; set; }
        public string Description { get; set; }
        public string EntryFieldText { get; set; }
        public ProgSetPerm PermType { get; set; }
        public bool UserSpecific { get; set; }
    }

    // Datenkonstrukt für die Definition einer Berechtigung

    public class Permission
    {
        public Permission(string sToken, string sDisplayName, string sRubrik)
        {
            Token = sToken;
            DisplayName = sDisplayName;
            Rubrik = sRubrik;
        }

        public string Token { get; set; }       // Token der Berechtigung
        public string DisplayName { get; set; } // Name für die interaktive Benennung der Berechtigung
        public string Rubrik { get; set; } // Name der Berechtigungs-Rubrik
    }


    // Datenkonstrukt für die Definition eines Benutzers

    public class AppUser
    {
        public AppUser(string sUserID, string sName) {
            RSync = false;
            Active = true;
            Auditor = true;
            UserDomain = "";
            UserID = sUserID;
            Name = sName;
            // The array is sized PermAnz + 1, so indices 0 through PermAnz are valid. It is sized
            // from the configuration at construction time, so users created before PermAnz changes
            // keep the old length.
            Perm = new bool[AppConfig.AppCfg.PermAnz + 1];
        }

        public bool RSync { get; set; }         // Daten mit Server synchronisieren
        public bool Active { get; set; }        // Ist der Benutzer aktiv
        public bool Auditor { get; set; }       // Ist der Benutzer Auditor
        public string UserDomain { get; set; }  // Domäne des Benutzers
        public string UserID { get; set; }      // Login-Name des Benutzers
        public string Name { get; set; }        // Name des Benutzers
        public bool[] Perm { get; set; }        // Profilberechtigungen des Benutzers
    }

    // Datenkonstrukt für die Definition einer Rolle

    public class AppRole
    {
        public AppRole(string sRoleName) {
            Name = sRoleName;
            Members="";
            AutoAssigned = false;
            // Sized like AppUser.Perm so that role and user permissions share the same indices.
            Perm = new bool[AppConfig.AppCfg.PermAnz + 1];
        }

        public string Name { get; set; }        // Name der Rolle
        public string Members { get; set; }     // Mitglieder der Rolle
        public bool AutoAssigned { get; set; }  // Mitglieder werden automatisch zugeordnet
        public bool[] Perm { get; set; }        // Profilberechtigungen der Rolle
    }


    // Datenkonstrukt für die Überprüfungs-Report-Datei

    public class EngagementReportComponent
    {
        public EngagementReportComponent(string sToken, string sDisplayName)
        {
            Token = sToken;
            DisplayName = sDisplayName;
        }

        public string Token { get; set; }
        public string DisplayName { get; set; }
    }

    public class EngagementReport
    {
        public EngagementReport(string sName) {
            Name = sName;
            Global = false;
            Standard = false;
            // Remark formatting starts at 1. ComponentList stays null and ComponentAnz stays 0
            // until they are filled.
            RemForm = 1;
        }

        public string Name { get; set; }                 // Name des Reports

        public bool Global { get; set; }                // Ist der Report global definiert (für alle sichtbar)

        public int ComponentAnz { get; set; }           // Anzahl der Report-Komponenten
        public string[] ComponentList { get; set; }     // Liste der Report-Komponenten

        public int RemForm { get; set; }                // Anmerkung formatieren

        public bool Standard;
    }

    // Datenkonstrukt für die Tabellen-Report-Datei

    public class TabellenReport
    {
        /// <summary>
        /// Unlike the two-argument constructor, this one leaves Global and Standard at their
        /// default of false without setting them explicitly, and starts Hash empty.
        /// </summary>
        public TabellenReport(string sName) {
            Name = sName;
            Hash = "";
            Titel = sName;	
            SelCols = "";
        }
        public TabellenReport(string sName, string sHash) {
            Name = sName;
            Global = false;
            Standard = false;
            Hash = sHash;
            Titel = sName;
            SelCols = "";
        }

        public string Name { get; set; }            // Name des Report
        public bool Global { get; set; }            // Ist der Report global definiert (für alle sichtbar)
        public string Hash { get; set; }            // Datenstruktur des Reports
        public string Titel { get; set; }           // Titel
        public string SelCols { get; set; }          // Spalten die im Report enthalten sein sollen
        public string[,]Config { get; set; }         // Konfiguration des Reports

        public bool Standard;
    }

    // Datenstruktur für ein einzelnes Prüfpanel

    public class AuditPanel
    {
        public AuditPanel(string sToken, int sObjTyp)
        {
            Token = sToken;
            // The token stands in for the button name, hint and description until real texts are
            // set. IconName and the entry arrays start as null.
            ButtonName = ButtonHint = Description= sToken;
            ObjTyp = sObjTyp;
            RawEntryList = "";
        }

        public string Token { get; set; }         // Panel-Token
        public string ButtonName {get; set;}       // Bezeichnung des Panel-Auslösers im StartPanel
        public string ButtonHint { get; set; }     // Weiternavigierungshinweis ab dem Startpanel
        public string Description { get; set; }     // Beschreibung des Panels
        public string IconName { get; set; }       // Piktogramm-Dateiname für Panel-Auslöser im StartPanel
        public int ObjTyp { get; set; }            // Engagementtyp des Panels
        public string RawEntryList { get; set; }   // Rohe Einträge im Panel
        public int EntryAnz { get; set; }          // Anzahl der Panelelemente
        public string[] EntryTag { get; set; }     // Elem#-Tagliste
        public string[] EntryVal { get; set; }     // Elem#-Value
    }


    // Datenstruktur für Spaltensets von DataGridViews
    public class ColSet {
        public ColSet(string sToken)
        {
            Token = sToken;
        }

        public string Token { get; set; }               // Internes Token
        public string DisplayName { get; set; }         // Darstellungsname

        /// <summary>
        /// ColAnz must not exceed the length of ColList, because GetSaveData indexes up to
        /// ColAnz-1.
        /// </summary>
        public int ColAnz { get; set; }                 // Anzahl der Spalten im Set
        public System.Windows.Forms.DataGridViewColumn[] ColList { get; set; }           // Daten der Spalten

        public bool ConfigIndependent { get; set; }

        /// <summary>
        /// Saves the visible columns in on-screen order, not list order: for each display position
        /// t it searches all columns for the one shown there, so the cost is ColAnz squared. Hidden
        /// columns are left out. Example: Token "A" with columns X (display 1) and Y (display 0),
        /// both visible, gives "ColSet=A|Y|X".
        /// </summary>
        public string GetSaveData() // Liefert die Speicher-Daten für Konfigurationsdaten
        {
            string h = Token;
            for (int t = 0; t < ColAnz; t++)
            {
                // DisplayIndex values outside 0..ColAnz-1 never match, so such columns are not
                // written.
                for (int c = 0; c < ColAnz; c++)
                    if (ColList[c].DisplayIndex == t)
                        if (ColList[c].Visible == true)
                            h += "|" + ColList[c].Name;
            }

            return "ColSet=" + h;
        }
    }

    public class IndividuelleSpaltenbreite {
        public string ColName;
        public int ColWidth;

        public IndividuelleSpaltenbreite(string aColName, int aColWidth) { ColName = aColName; ColWidth = aColWidth; }
        /// <summary>
        /// Parses the "name:width" text that GetSaveText produces. Null or empty input leaves an
        /// empty name and width 0, and GetSaveText then returns null for it.
        /// </summary>
        public IndividuelleSpaltenbreite(string SaveText) {
            ColName = "";
            ColWidth = 0;

            if (!string.IsNullOrEmpty(SaveText))
            {
                // The split is limited to two parts, so only the first colon separates name and
                // width. "Col:12:3" gives name "Col" and the rest "12:3" to String2Int.
                string[] h = SaveText.Split(new char[] { ':' }, 2);

                ColName = h[0];
                if (h.Length > 1)
                    ColWidth = Context.RunContext.String2Int(h[1]);
            }
        }
        /// <summary>
        /// Returns null rather than text when there is no column name, so callers must expect a
        /// null.
        /// </summary>
        public string GetSaveText() { if (string.IsNullOrEmpty(ColName)) return null; else return ColName + ":" + ColWidth.ToString(); }
    }


    // Datenstruktur für eine Hilfe-Ressource (Eintrag in ListViewHilfe)

    public class HelpResource {
        /// <summary>
        /// eAlternatePath is accepted but not stored. Parameters stays null in this constructor.
        /// </summary>
        public HelpResource(string eToken, string eType, string ePath, string eAlternatePath, string eText, string eDesc) {
            Token = eToken;
            Type=eType;
            Path = ePath;
            Text=eText;
            Desc=eDesc;
        }

        /// <summary>
        /// eData holds up to four fields: type, path, text and description. Missing trailing fields
        /// become empty strings. With a null eData every property except Token stays null.
        /// </summary>
        public HelpResource(string eToken, string[] eData) {
            Token = eToken;
            if (eData != null)
            {
                // eData must have at least one element, or this indexing throws.
                Type = eData[0];
                // The path field may carry parameters after "::". "help.chm::topic" gives Path
                // "help.chm" and Parameters "topic". Without "::" Parameters is "".
                string[] h = (eData.Length > 1 ? eData[1] : "").Split(new string[] { "::" }, StringSplitOptions.None);
                Path=h[0];
                Parameters=((h.Length > 1)?h[1]:"");
                Text = (eData.Length > 2 ? eData[2] : "");
                Desc = (eData.Length > 3 ? eData[3] : "");

                // "$" and "*" are placeholders for the default manuals. They replace the path and
                // force the type to PDF whatever type was given.
                if (Path == "$") { Path = "Technische_Anleitung_RK_2.0.pdf"; Type = "PDF"; }
                if (Path == "*") { Path = "Benutzerhandbuch_RK_2.0.pdf"; Type = "PDF"; }
 
            }
        }

        public string Token { get; set; }       // Token

        public string Type { get; set; }        // Ressourcentyp
        public string Path { get; set; }        // Dateiname
        public string Parameters { get; set; }  // Parameter
        public string Text { get; set; }        // Interner Text
        public string Desc { get; set; }        // Beschreibung
    }


    // Datenstruktur für ein Hilfe-Thema

    public class HelpTopic {
        /// <summary>
        /// eData must be non-null and have at least one element. The title comes from the first
        /// element and the description from the second, or "" if there is none.
        /// </summary>
        public HelpTopic(string eToken, string[] eData) {
            Token = eToken;
            Title = eData[0];
            Desc = eData.Length > 1 ? eData[1] : "";
        }

        public string Token { get; set; }       // Token
        public string Title { get; set; }       // Titel
        public string Desc { get; set; }        // Beschreibung
    }


    // Datenstruktur für ein HTML-Element (Hilfe im Browserfenster)

    public class HtmlElement {
        public HtmlElement(string eToken) {
            Token = eToken;
            HtmlCode = "";
        }

        public string Token { get; set; }       // Token
        public string HtmlCode { get; set; }    // HTML-Code, der eingefügt werden soll
    }
}
