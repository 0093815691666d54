using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using PRILARIX.RK.Context;

namespace PRILARIX.RK.Data
{
  // Neue Struktur - (fast) alle nummerierten Objekte (Teilprüfungsobjekte bis auf Checklistenfrage) werden als ein Typ von rkBaseList geführt

  //***************************************************
  // Weitere Elemente der Engagement-Daten ab Rev. 15
  //***************************************************
  internal class rkWE
  {
    // Nichtklassifizierungs-Metafelder als benannte Variablen (MetaAnz / Meta[] aus rkBase entfällt dadurch)
    public String Zuordnung { get; set; }
    public String ZAuditor { get; set; }
    public String ClosedBy { get; set; }
    public String QS { get; set; }
    public Int32 RisikoKlasse { get; set; }
    public Int32 RisikoKlasse2 { get; set; }
    public Int32 RisikoKlasse3 { get; set; }
    public String DatumEP { get; set; }
    public int[][] ChkUsedAttribValuesAnz;  //[ColNr][ValNr]= Anzahl // Verwendung von Attributwerten

    // Neue Objektdaten für nicht nummerierte Teilprüfungsobjekte

    // Sicherungsobjekte (einem WE können mehrere SI zugeordnet sein)
    public List<SicherungsObjekt> soList;

    public String lfdNr { get; set; }
    public String ZustSachB { get; set; }
    public String WVL { get; set; }

    // Zeiger auf Antworten einer Checkliste (je CheckListElement jeweils jni, OK, Fazit, User Flag und Klassifizierungstext)
    public CheckListAnswer[] chkListAns { get; set; } // MAXQUEST

    public bool Deleted { get; set; }
    public bool Closed { get; set; }

    public decimal[,] SiZ_SiDefault;  //[ObjNrKonto,SiTypeNr]	
    public decimal[,] SiZ_SiWert;     //[ObjNrKonto,SiTypeNr]	
    public decimal[,] SiZ_SiFreiBew;  //[ObjNrKonto,SiTypeNr]	
    public decimal[,] SiZ_SiFreiIA;   //[ObjNrKonto,SiTypeNr]	
    public decimal[,] SiZ_KtoBew;     //[ObjNrKonto,SiTypeNr]
    public decimal[,] SiZ_KtoIA;      //[ObjNrKonto,SiTypeNr]
    public const int MAXSIZUORD = 1000;
    public int SiZuordAnz;
    public Sicherheitenzuordnung[] SiZuordList;  // Array der Größe MAXSIZUORD

    // Dateianhänge des Engagements
    public List<Attachment> AttachmentList;

    // neues Feld für Anzahl Memory-Marker bei Checklisten-Abschnitt
    public int CLMemoryMarkerAnz { get; set; } // Anzahl der gesetzten Memory-Marker für diesen pp (nur aktuell angezeigte Checklistenfragen)

    // Neue Array-Felder für HTML-Ausgabe 
    public int[] CLbeantwortetAnz { get; set; } // CL{C}
    public int[,] CLfestLvlAnz { get; set; }    // CL[S]{C}[ZeTy]{hjni}

    // Zeiger auf Textrubriken für Berichte
    public String[] BText { get; set; }

    public List<String>[] BTextUndo { get; set; }

    public int ppNrLastAudit { get; set; } // Merken (bei mehreren Prüfungsprojekten) in welchem die Prüfung stattgefunden hat

    /// <summary>
    /// Text fields start as empty strings, not null, so callers can compare or concatenate them
    /// without null checks.
    /// </summary>
    public rkWE()
    {
      // Konstruktor einer Engagementinstanz
      lfdNr = "";
      ZustSachB = "";
      ZAuditor = "";
      QS = "";
      DatumEP = "";
      WVL = "";
      Zuordnung = "";
      Deleted = false;
      Closed = false;
      ClosedBy = "";

      soList = new List<SicherungsObjekt>();
      SiZuordAnz = 0;
      // The assignment array is allocated once at full capacity; SiZuordAnz counts the entries in
      // use starting at index 1.
      SiZuordList = new Sicherheitenzuordnung[MAXSIZUORD];
    }

    /// <summary>
    /// Copies the engagement data from Source. RisikoKlasse2/3, QS, the collateral assignments,
    /// soList and attachments are not taken over here and keep their current values.
    /// </summary>
    public void CopyDataFrom(rkWE Source)
    {
      // Direkte Felder
      try
      {
        // Direkte Felder
        Zuordnung = Source.Zuordnung;
        ZAuditor = Source.ZAuditor;
        ClosedBy = Source.ClosedBy;
        RisikoKlasse = Source.RisikoKlasse;
        DatumEP = Source.DatumEP;
        lfdNr = Source.lfdNr;
        ZustSachB = Source.ZustSachB;
        WVL = Source.WVL;
        ppNrLastAudit = Source.ppNrLastAudit;
      }
      catch (Exception Exc)
      {
        MessageBox.Show("Fehler bei Übernahme der einfachen Datentypen\n" + Exc.Message, "CopyDataFrom", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      // Array-Felder
      if (Source.chkListAns != null)
      {
        // The copy gets its own array of the source length; answers are new instances and are not
        // shared with the source.
        chkListAns = new CheckListAnswer[Source.chkListAns.Length]; // MAXQUEST
        // Index 0 is skipped, so question answers start at 1; slot 0 of the copy stays null, the
        // same as in the source.
        for (int r = 1; r < Source.chkListAns.Length; r++) // MAXQUEST
        {
          try
          {
            chkListAns[r] = new CheckListAnswer();
            // A failure on one answer shows a message and moves on, so the copy can be partial but
            // the remaining answers are still taken over.
            chkListAns[r].CopyDataFrom(Source.chkListAns[r]);
          }
          catch (Exception Exc)
          {
            MessageBox.Show("Fehler bei Übernahme von Checklistenantwort " + r.ToString() + "/" + Source.chkListAns.Length.ToString() + Exc.Message, "CopyDataFrom", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        } // next
      }

      Deleted = Source.Deleted;
      Closed = Source.Closed;

      // Textrubriken kopieren
      if (Source.BText != null)
      {
        try
        {
          this.BText = new string[Source.BText.Length]; // MAXBT
          // Strings are immutable, so copying the references gives an independent text array.
          for (int i = 0; i < Source.BText.Length; i++) this.BText[i] = Source.BText[i];
        }
        catch (Exception Exc)
        {
          MessageBox.Show("Fehler bei Übernahme BText\n" + Exc.Message, "CopyDataFrom", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

      if (Source.BTextUndo != null)
      {
        try
        {
          this.BTextUndo = new List<string>[Source.BTextUndo.Length];
          for (int i = 0; i < Source.BTextUndo.Length; i++)
          {
            this.BTextUndo[i] = new List<string>();
            // Each undo list is rebuilt entry by entry so later edits to one engagement do not
            // change the other; a null inner list in the source throws and is reported by the
            // catch below.
            for (int j = 0; j < Source.BTextUndo[i].Count; j++)
              this.BTextUndo[i].Add(Source.BTextUndo[i][j]);
          }
        }
        catch (Exception Exc)
        {
          MessageBox.Show("Fehler bei Übernahme BTextHistory\n" + Exc.Message, "CopyDataFrom", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

    }

    // ''//////////////////////////////////////////
    // '' neue Methoden für Engagement
    // ''//////////////////////////////////////////

    public bool AddZuordEntry(int aObjNrKto, int aObjNrSi, int aSiTypeNr, decimal aValueBew, decimal aValueIA)
    {
      int ptr = GetZuordEntry(aObjNrKto, aObjNrSi, aSiTypeNr);
      // GetZuordEntry never returns MAXSIZUORD or more, so this branch always holds; capacity is
      // checked only when a new slot is added below.
      if (ptr < MAXSIZUORD)
      {
        if (ptr == 0)        // neues Objekt
        {
          // Slot 0 is never used because 0 means "not found", so at most MAXSIZUORD - 1 entries
          // fit; with MAXSIZUORD = 1000 the last usable index is 999.
          if (SiZuordAnz + 1 >= MAXSIZUORD) return false;
          SiZuordAnz++;
          ptr = SiZuordAnz;
        }
        // An existing key (account, collateral object, collateral type) is overwritten in place
        // rather than added twice, so the list keeps one entry per key.
        SiZuordList[ptr] = new Sicherheitenzuordnung(aObjNrKto, aObjNrSi, aSiTypeNr, aValueBew, aValueIA);
        return true;
      }
      else return false;
    }

    /// <summary>
    /// Linear search over indices 1..SiZuordAnz; returns 0 when no entry matches, which callers
    /// treat as "new entry".
    /// </summary>
    public int GetZuordEntry(int aObjNrKto, int aObjNrSi, int SiTypeNr)
    {
      //'' Rückgabe ist der Arrayindex - 0 wenn nicht existent
      for (int i = 1; i <= SiZuordAnz; i++)
      {
        if ((SiZuordList[i].ObjNrKto == aObjNrKto) && (SiZuordList[i].ObjNrSi == aObjNrSi) && (SiZuordList[i].SiTypeNr == SiTypeNr))
          return i;
      } // next i
      return 0;
    }

    /// <summary>
    /// Rebuilds soList from scratch on every call, so collateral objects are always derived from
    /// the current object list of type 5 and never persist between calls.
    /// </summary>
    public void BuildSiObjList()
    {
      // Neuaufbau der Liste der Sicherungsobjekte
      soList = new List<SicherungsObjekt>();

      // A collateral column number of 0 means no collateral column is configured; soList then
      // stays empty.
      if (rkData.rkDaten.soColNr == 0)
        return;

      // Standardbehandlung: gleichnamige Sicherungsobjekte aggregieren.
      int objSiNamePtr = rkData.rkDaten.GetObjColByCfgCol(rkData.rkDaten.soColNr);
      // A result of 0 means no separate display name column, and every DisplayName is then left
      // empty.
      int objAnzeigeSiNamePtr = rkData.rkDaten.GetObjColByCfgCol(rkData.rkDaten.soNameColNr); // 0 -> Keine gesonderte anzuzeigende Spalten für Namen definiert

      for (int objNr = 1; objNr <= rkData.rkDaten.rkObjAnz[5]; objNr++)
      {
        // Suche nach gleichnamigem Sicherungsobjekt
        int soNr = -1; // Nicht gefunden
        string objName = rkData.rkDaten.rkObjList[5][objNr].Data[objSiNamePtr];  // Sicherungsobjektspalte
        string objDisplayName = (objAnzeigeSiNamePtr == 0) ? "" : rkData.rkDaten.rkObjList[5][objNr].Data[objAnzeigeSiNamePtr];
        // The name comparison ignores case, so "Haus A" and "haus a" are merged into one
        // collateral object; the scan does not stop early, so with duplicates the last match wins.
        for (int i = 0; i < soList.Count; i++)
        {
          if (String.Compare(soList[i].Name, objName, true) == 0) soNr = i; // gefunden
        }
        if (soNr == -1)
        {
          // kein gleichnamiges Sicherungsobjekt gefunden -> neuanlegen
          SicherungsObjekt TempSo = new SicherungsObjekt();
          TempSo.Name = objName;
          TempSo.DisplayName = objDisplayName;
          // Data gets one slot per configured collateral column; the slots stay null until the
          // aggregation pass below fills them.
          TempSo.Data = new string[rkData.rkDaten.soCols.Length];
          TempSo.siList = new List<int>();
          // The first object carrying this name is referenced here; later objects with the same
          // name are appended in the else branch.
          TempSo.siList.Add(objNr); // ref auf Anlage
          soList.Add(TempSo);
        }
        else
        {
          // Sicherungsobjekt existiert bereits -> Objektnr abspeichern und ggf. Aggregation erneut notwendig
          soList[soNr].siList.Add(objNr);  // Referenz auf Objekt in Anlagenliste
        }
      } // next objNr

      // Aggregation immer nachrechnen
      for (int i = 0; i < soList.Count; i++)
      {
        // Aggregation runs after all objects are grouped, so every summed value covers all members
        // of the group and not only those seen so far.
        for (int sPos = 0; sPos < rkData.rkDaten.soCols.Length; sPos++) // Inhalt Sicherungsobjektsspalte
        {
          int sPtr = rkData.rkDaten.GetObjColByCfgCol(rkData.rkDaten.soCols_CfgColNr[sPos]);
          // Sum type 0 keeps the first non-empty value in member order; a later member only fills
          // the slot while it is still null or empty.
          if (rkData.rkDaten.soCols_SumType[sPos] == 0)  // Kein Aggregationstyp spezifiziert -> 1. vorhandener Inhalt
          {
            // Suche nach erstem möglichen Eintrag
            for (int FilePtr = 0; FilePtr < soList[i].siList.Count; FilePtr++)
            {
              int objNr = soList[i].siList[FilePtr];
              if (String.IsNullOrEmpty(soList[i].Data[sPos])) soList[i].Data[sPos] = rkData.rkDaten.rkObjList[5][objNr].Data[sPtr] ?? ""; // erster nicht-leerer Datenstring  wird übernommen
            }
          }
          // Sum type 1: numeric values are added and text values are joined with commas; for
          // example, members "100" and "250,5" give 350.5 for a numeric column.
          if (rkData.rkDaten.soCols_SumType[sPos] == 1)  // Summe aller vorhandenen Werte
          {
            string s1 = "";
            decimal SumWert = new decimal(0);
            // sPtr 0 means the configured column does not exist in the object data; the sum then
            // stays 0 and the joined text stays empty.
            if (sPtr > 0)
            {
              for (int FilePtr = 0; FilePtr < soList[i].siList.Count; FilePtr++)
              {
                int objNr = soList[i].siList[FilePtr];
                string s = rkData.rkDaten.rkObjList[5][objNr].Data[sPtr] ?? "";
                decimal d = RunContext.String2Decimal(s);
                // The numeric total is built from whatever String2Decimal returns for each text,
                // so non-numeric contents add nothing when that conversion yields 0.
                SumWert += d; // nicht numerische Inhalte = 0
                s1 = (s1 == "") ? s : s1 + "," + s;
              }
            }

            // Sicherungsobjektspalte
            switch (rkData.rkDaten.CfgDataCols[rkData.rkDaten.soCols_CfgColNr[sPos]].DataType)
            {
              case ColDType.D:
                // Date columns get no aggregate and are left empty, because adding dates has no
                // meaning.
                soList[i].Data[sPos] = ""; // Summenbildung undefiniert bei Datum
                break;
              case ColDType.N:
              case ColDType.W:
              case ColDType.F:
                soList[i].Data[sPos] = SumWert.ToString();
                break;
              default:
                soList[i].Data[sPos] = s1;
                break;
            }
          }
        } // next sPos
      } // next i

    }

    public void ReadAttachmentList(int weNr)
    {
      // Bestimme die Liste der Dateien, die zum WE gehören und lese den Stand ein.
      // WE-Pfad in dieses Engagement zurückübersetzen

      AttachmentList = new List<Attachment>();

      // Attachments live in a folder "Dateianhänge" below the current audit project path, with one
      // subfolder per engagement file name.
      String Pfad = Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "Dateianhänge");
      Pfad = Path.Combine(Pfad, rkData.rkDaten.GetFileNameWE(weNr, 0));

      // Lese alle Dateien die dem Engagement zugeordnet sind.
      if (Directory.Exists(Pfad))
      {
        String[] Filelist = Directory.GetFiles(Pfad, "*", SearchOption.TopDirectoryOnly);
        for (int i = 0; i < Filelist.Length; i++)
        {
          // Filtern auf alle Dateitypen außer .REF
          if (String.Compare(Path.GetExtension(Filelist[i]), ".ref", true) != 0)
            AttachmentList.Add(new Attachment(Filelist[i]));
        }
      }


    }
  }


  /**
   * Aggregiertes Sicherheitenobjekt mit Referenz auf individuelle Daten der zugeordneten Sicherheitenarten
   */
  public class SicherungsObjekt
  {
    public String Name;  // eigentliches Sicherungsobjekt
    public String DisplayName; // Gesonderter anzuzeigender Name
    public String[] Data; //! allgemeine Felder - ggf. Aggregationen
    public List<int> siList; // Referenzierte Sicherheitenarteninstanzen (ObjNr)
  }

  //******************** Programm-Datenstrukturen ********************

  // Möglicher neuer Wrapper für den Prüfungsordner
  public class PrüfProjekt
  {

    public List<GDataCol> GDataList;  // Sammlung gesamtprojektbezogener Analysen

    public PrüfProjekt(String pNr, String pName)
    {
      ReadOK = true;
      ReadErrorText = "";
      RSync = false;
      RedisID = "";
      // Status 20 is the value that the comment on Status treats as the normal state; any other
      // value counts as marked.
      Status = 20;
      StatusTextRedis = "";

      // Konstruktor für einen Laufzeitkontext
      Nr = ((pNr != null) && (pNr != "")) ? pNr : RunContext.GetHashCode32(pName).ToString("X");
      Name = pName;
      Standort = "";
      Users = "";
      Readers = "";
      SettingsList = new String[] { "", "", "", "", "", "", "" };
      DataFiles = "";
      ChkListFiles = "";
      CfgFileInfo = "";
      SuchInfo = null;
      AccessMode = 0;
      Statistics = new StatInfo();
      ATextTopicList = new String[0];
      AText = new String[0];
      ATextLockUserID = "";
      ATextLockUserName = "";
      ATextLockDate = "";
      ATextLockState = 0;


      GDataList = new List<GDataCol>();
    }

    public bool ReadOK { get; set; } // Alle Daten konnten eingelesen werden (ohne Fehler gelesen)
    public String ReadErrorText { get; set; } // String with error messages

    public bool RSync { get; set; }           // Redis synchronisierung aktiv ?
    public String RedisID { get; set; }       // Redis ID der Prüfung
    public int Status { get; set; }           // Aktueller Prüfungsstatus (Redis-Master) Farbe Grün / Rot wenn Feld != 20
    public String StatusTextRedis { get; set; }   // Text der für diesen Prüfungstext  im Redis-Master gesetzt ist

    public String Nr { get; set; }
    public String Name { get; set; }
    public String Standort { get; set; }
    public String Path { get; set; } // Pfad zu Daten und Checklisten
    public String Users { get; set; }  // Editier-Berechtigte Benutzer dieser Prüfung - semikolon-getrennte Liste mit UserID
    public String Readers { get; set; } // Liste aller Benutzer die einen Lesezugriff haben
    public DateTime StartDate { get; set; }
    public DateTime StartAudit { get; set; }
    public DateTime ModifiedDate { get; set; }
    public DateTime FinishedDate { get; set; }
    public DateTime DataDate { get; set; }
    public String DataFiles { get; set; }
    public String ChkListFiles { get; set; }
    public String CfgFileInfo { get; set; }
    // Aktuell selektierter Datensatz (letzter im Filterkontext)
    public String SelData { get; set; } // interne Id
    public String Desc { get; set; }
    public int IsModified { get; set; } // Zählt wie viele änderungen gemacht wurden da letztem speichern (wird beim Speichern zurückgesetzt)

    public String[] SettingsList { get; set; }  // bisher fix auf {"Konzernprüfung", "Kunde 1", "Kunde 2", "Kunde 3", "Kunde 4", "Kunde 5", "Kunde 6"}
    public SuchInformationen SuchInfo { get; set; } // Suchergebnisse im aktuellen Prüfprojekt/Engagement
    public int AccessMode { get; set; }  // 0 Nur Leserecht 1 nur Aggregierte Daten / WorkingPaper  2 Kompletter Bearbeitungszugriff

    public StatInfo Statistics { get; set; } // Statistikaggregation der bisherigen Prüfung

    public List<String> ListeGeprüfterEngagements { get; set; } // Merken der Engagementnummern im Zuge des Crossaudits (Wird beim Importieren anderer Prüfergebnisse aktualisiert)

    public bool Archiviert { get; set; }   // An einen geeigneten Ort archivierte Prüfung ?
    public bool ArchivOrdner { get; set; } // Die Archivierung erfolgte in einem eigenen Ordner oder im PPOrdner ?

    public String[] ATextTopicList { get; set; }         // Themenbereiche für Gesamtprüfung
    public String[] AText { get; set; }                  // Textinhalt der Themenbereiche
    public List<String>[] ATextUndo { get; set; } // Undo-History des Textes

    public String ATextLockUserID { get; set; }    // Gültige Lock-UserID für Gesamtprüfungstexte
    public String ATextLockUserName { get; set; }  // Usernane zugehörig zu ID
    public String ATextLockDate { get; set; }      // Gültige Lock-Zeit
    public int ATextLockState { get; set; }  // 0 = Lock nicht initialisiert 1 = Falls Sperre existiert, vom akt. Benutzer gesperrt -1 Falls Sperre existiert von anderem Benutzer gesperrt

    // '' //// Methode: AccessMode setzen
    public void CalcAccessMode()
    {
      // Access always starts as read-only and is only raised; editor rights (2) override reader
      // rights (1) because they are checked last.
      AccessMode = 0; // Grundmodus nur Leserechte innerhalb der Prüfung

      // Wenn ein Default User vorhanden ist
      if (AppConfig.AppCfg.CurrentUserNr != 0)
      {
        // Wrapping every list and the ID in semicolons makes the lookup match whole IDs only; for
        // example ";ab;" is not found in ";abc;xy;".
        String CurUserID = ";" + AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID + ";";
        String LocUsers = ";" + Users + ";";   // Prüfungsbezogene Berechtigungen
        String LocReaders = ";" + Readers + ";";

        if (LocReaders.IndexOf(CurUserID, StringComparison.OrdinalIgnoreCase) != -1)
          AccessMode = 1;

        // Wenn ein Name in der userliste ist erhält er einen return von indexof ungleich -1
        if (LocUsers.IndexOf(CurUserID, StringComparison.OrdinalIgnoreCase) != -1)
          AccessMode = 2;

      }
    }    //end function CalcAccessMode


    // '' //// Methode: Lesen der Sperrinformation zu gesamtprüfungstexten
    public void GetATextLock()
    {
      string sFileName = System.IO.Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, @"Prüfung.lock");
      try
      {
        // The lock state is reset first, so a missing or malformed lock file counts as "not
        // locked" (state 0).
        ATextLockUserName = ATextLockDate = ATextLockUserID = "";
        ATextLockState = 0; // Nicht initilisiert
        if (File.Exists(sFileName))
        {
          String[] Lock = File.ReadAllLines(sFileName, System.Text.Encoding.Default);
          // Only a file of exactly three lines (user ID, name, time) is treated as a lock; any
          // other line count is ignored as if unlocked.
          if (Lock.Length == 3)
          {
            ATextLockUserID = Lock[0]; ATextLockUserName = Lock[1]; ATextLockDate = Lock[2];
            // 1 means the current user holds the lock and -1 means another user holds it; the ID
            // comparison is case-sensitive.
            ATextLockState = (ATextLockUserID == AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID) ? 1 : -1;
          }
        }
      }
      catch (Exception Exc)
      {
        MessageBox.Show("Fehler beim Lesen der Sperrdatei '" + sFileName + "':\n" + Exc.Message,
          "Zugriffsfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    public void SetATextLock()
    {
      // Beim Lesen den Lokalen Status anpassen

      GetATextLock();
      // Re-entering as the lock owner changes nothing, and the lock time is not refreshed.
      if (ATextLockState == 1) return; // Es besteht bereits ein Lock für den aktuellen User

      // A lock held by another user is only overwritten after an explicit Yes; No, Cancel and
      // closing the dialog all leave it in place. A state of 0 goes straight on to writing.
      if (ATextLockState == -1)
        if (MessageBox.Show("Die Textrubriken für die Gesamtprüfung sind von Benutzer '" + ATextLockUserName +
            " gesperrt (seit " + ATextLockDate + "). Wollen Sie diese Sperre aufheben?\n\n" +
            "Hinweis:\nWenn die Texte von mehreren Benutzern zugleich bearbeitet werden überschreiben sich die Eingaben.",
            "Bearbeitung gesperrt", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation,
            MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
          return;

      // Erzeuge eine Sperrinformation
      string sFileName = System.IO.Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, @"Prüfung.lock");
      try
      {
        string[] s = new string[3];
        s[0] = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID;
        s[1] = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name;
        s[2] = System.DateTime.Now.ToString();
        // Reading and writing both use Encoding.Default, so the lock file must be read with the
        // same encoding it was written with for user IDs to match.
        File.WriteAllLines(sFileName, s, System.Text.Encoding.Default);
      }
      catch (Exception Exc)
      {
        MessageBox.Show("Fehler beim Schreiben der Sperrdatei '" + sFileName + "':\n" + Exc.Message,
          "Zugriffsfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      // Reads the file back so the in-memory state reflects what actually landed on disk,
      // including a failed write.
      GetATextLock();
    }

    public void ReleaseATextLock()
    {
      GetATextLock();
      string sFileName = System.IO.Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, @"Prüfung.lock");
      // Only the lock owner deletes the file; another user's lock is left alone.
      if (ATextLockState == 1)
      {
        // Als aktueller User die Sperrdatei löschen
        try
        {
          File.Delete(sFileName);
        }
        catch (Exception Exc)
        {
          MessageBox.Show("Fehler beim Löschen der Sperrdatei '" + sFileName + "':\n" + Exc.Message,
            "Zugriffsfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      GetATextLock();
    }


    public GDataCol GetGDataColByToken(String Token)
    {
      for (int j = 0; j < GDataList.Count; j++)
      {
        // Tokens are matched ignoring case; returns null when no column carries the token.
        if (String.Compare(GDataList[j].Token, Token, true) == 0)
          return GDataList[j];
      }
      return null;
    }
  }

  //**** Data Read Configuration ****
  // CfgDataCol configures raw data columns and calc columns per object class during data import
  public class CfgDataCol
  {
    public CfgDataCol()
    {
      valid = false;
      // A factor of 1 leaves imported numbers unchanged unless the configuration sets another
      // factor.
      ImportFaktor = new decimal(1.0);
      KeyVals = null;
      SaldoParameters = new List<string>();
    }

    public String Token { get; set; }   // What's in the UI (abstract configurable name for the data components)
    public String DataColName { get; set; }   // Rohdaten- oder Berechnungsspaltenname
    public String DisplayName { get; set; }   // Anzeigename in der Datenansicht
    public int ObjType { get; set; } // Welcher Objektklasse zugehörig
    public ColDType DataType { get; set; }    // Roh- oder Berechnungsspalte
    public ColCType CalcType { get; set; }   // Wenn Berechnungsspalte, welche Berechnungsart
    public String SaldoSource { get; set; }     // Baseobj, Kontoobjekt (Sicherheit) oder akt. Objekt
    public SaldoCalcType SaldoType { get; set; }   // Saldotyp - Summe, Netting, kum. Netting
    public List<String> SaldoParameters { get; set; } // String array of parameters
    public String CalcFormula { get; set; }   // Formel
    public FormelOperand CalcFormelOperand { get; set; }   // Die berechneten Formelterms (Operanden und Operatoren)
    public int ObjDataColNr { get; set; }   // Index in Objektdarstellung 
    public int RawDataColNr { get; set; }   // Index in Importdatendarstellung - Vorgabe abhängig vom Importtyp
    public int ColPos { get; set; }
    public bool valid { get; set; }           // Valid

    // Für Import interpretierter Daten in intern vereinheitlichte Daten (Kommaersetzungen, Prefix:Suffix-Ersetzungen, Zahlenroundungen)
    public decimal ImportFaktor { get; set; } // Multiplikator bei Zahlenersetzungen
    public String[] KeyVals { get; set; }   // Optionale Ersetzung von Datenwerten durch Nutzerwerte (per SaltValues-Datei)  daher auch kein substStr vorhanden

    public String FoundInImportFile { get; set; } // Interne funktionale Info in welcher Datei - bzw falls gleich in Import + Analyse die Spalte gefunden wurde  
  }

  // Dateiinhalte (_PP3*.* bzw *.ppd)
  public class PreprocessorCol
  {
    public String DataColName;
    public ColDType DataType;
    public String CalcFormula;
    public FormelOperand CalcFormelOperand;
    public String RequiredCols;
    public PreprocessorCol()
    {
    }
    // ''//////////////////////////////
    // '' Core-Methoden zu den PreprocessorCols
    public String CalcRequiredCols()
    {

      RequiredCols = "";
      // Raw data columns have no formula and so no required columns; the result is then an empty
      // string.
      if (String.IsNullOrEmpty(CalcFormula)) return RequiredCols;   // bei Rohdatenspalte

      // Parse String und suche nach Spaltennamen in { := open und } := close
      int open = CalcFormula.IndexOf('{');
      int close = (open == -1) ? -1 : CalcFormula.IndexOf('}', open);
      while (open != -1 && close > open)
      {
        try
        {
          // Each name between braces is added followed by "|"; for example "{A}+{B}*2" gives
          // "A|B|". An opening brace with no closing brace ends the scan.
          RequiredCols = RequiredCols + CalcFormula.Substring(open + 1, close - open - 1) + "|";
          // The search goes on after the last closing brace, so nested braces are not treated as a
          // unit.
          open = CalcFormula.IndexOf('{', close);
          close = (open == -1) ? -1 : CalcFormula.IndexOf('}', open);
        }
        catch { }
      }

      return RequiredCols;
    }
  }

  public class SubstituteValueTable
  {
    public String ColName;
    public String FileName;
    public int ValAnz;
    public String[] KeyVal;
    public String[] SubstVal;
    public String DefaultVal;
    public String ErrMsg;

    public SubstituteValueTable(String sColName, String sFileName)
    {
      ColName = sColName;
      FileName = sFileName;
      ValAnz = 0;
      DefaultVal = null;
    }

    public void LoadTable(String vz) // Load Substitute Table File, param Verzeichniss (~/Zusatztabellen/)
    {
      String tabFileName = "";
      ErrMsg = "";
      try
      {
        tabFileName = Path.Combine(vz, FileName);
        // Falls Datei in der es erwaret wird nicht gefunden wird ->
        // Datei im SubstDir wird gesucht und kopiert
        if (!File.Exists(tabFileName))
        {
          // When the table is missing from the target folder, it is copied once from the
          // configured substitute folder; an existing file is never overwritten.
          String s = AppConfig.AppCfg.GetSingleEntry("UserSettings", "SubstDir", true, false, true, "");
          if (Directory.Exists(s))
          {
            String p = Path.Combine(s, FileName);
            if (File.Exists(p))
              File.Copy(p, tabFileName, false);
          }
        }
      }
      catch (Exception Exc)
      {
        ErrMsg = Exc.Message;
      }
      try
      {
        if (File.Exists(tabFileName))
        {
          string delimiter = "\t"; // Setting Tabulator as delimiter by default

          string[] sa = File.ReadAllLines(tabFileName, System.Text.Encoding.Default);
          if (sa.Length > 0)
          {
            // Determine delimiter which could also me ";"
            if (sa[0].Length == 1) delimiter = sa[0]; // Could it be the delimiter
            else if (sa[0].IndexOf(delimiter) == -1 && sa[0].IndexOf(";") != -1)
              delimiter = ";";

            ValAnz = 0;
            for (int i = 0; i < sa.Length; i++)
            {
              // Only lines whose delimiter is after position 0 count as entries, so a line with an
              // empty key is skipped; the delimiter line itself has its delimiter at position 0
              // and is skipped too.
              if (sa[i].IndexOf(delimiter) > 0)
                ValAnz++;
            }
            KeyVal = new string[ValAnz];
            SubstVal = new string[ValAnz];
            int j = 0;
            for (int i = 0; i < sa.Length; i++)
            {
              int tPos = sa[i].IndexOf(delimiter);
              if (tPos > 0)
              {
                string k = sa[i].Substring(0, tPos);
                // Everything after the first delimiter is the value, so any further delimiters
                // stay part of it.
                string s = sa[i].Substring(tPos + 1);
                // A key "Default" (in any case) sets the fallback value and is also kept as a
                // normal entry.
                if (String.Compare(k, "Default", true) == 0) DefaultVal = s;
                // Semicolons become commas and double quotes become single quotes, because those
                // characters cause problems in Excel and HTML output.
                KeyVal[j] = k; SubstVal[j] = s.Replace(";", ",").Replace("\"", "'"); // Semicolon in eine Anzeige? = Bad in Excel - quotes replace deshalb gemacht weil html "-Zeichen empfindlich wirken
                j++;
              }
            }
          }
        }
        else
          ErrMsg = "Datei nicht gefunden";
      }
      catch (Exception Exc)
      {
        ErrMsg = Exc.Message;
      }
    }

    public String GetSubstVal(String kVal, bool MatchPrefix)
    {
      // Wenn der exakte kVal gefunden wird, wird der Ersetzungswert an der Position i zurückgegeben
      for (int i = 0; i < ValAnz; i++)
      {
        // An exact match, ignoring case, takes priority over any prefix match.
        if (String.Compare(kVal, KeyVal[i], true) == 0) return SubstVal[i];
      }

      // Wenn man einen exakten Wert nicht gefunden hat kann es sein dass man einen Prefix - Wert gefunden hat
      // nur längste Prefixlösung akzeptieren
      if (MatchPrefix)
      {
        int j = -1;
        // Among keys that kVal starts with, the longest wins; for example, for "12345" with keys
        // "12" and "123", the value of "123" is used. Empty keys never match.
        for (int i = 0; i < ValAnz; i++)
          if ((!String.IsNullOrEmpty(KeyVal[i] ?? "") && kVal.StartsWith(KeyVal[i], StringComparison.OrdinalIgnoreCase))
            && ((j == -1) || (KeyVal[j].Length < KeyVal[i].Length)))
            j = i;

        if (j != -1) return SubstVal[j];
      }

      // When nothing matches, the Default entry is returned if there is one, and otherwise the
      // input value comes back unchanged.
      return (DefaultVal == null) ? kVal : DefaultVal;
    }
  }

  //** Selection Conditions **
  // Subklassen und Logiken bei der Selektion
  public class SelCondition
  {
    //' Benutzer und systemdefinierte Selektionsregeln werden in dieser Struktur vorgehalten
    public SelCondition(int NewID)
    {
      // Konstruktor
      ID = NewID;
      Not = false;
      Active = true;
      // Six counters are allocated, one slot per level that the condition is counted on.
      CondMetCount = new int[6]; // Für Alle Sicherheitenarten + WE/Konto-Sicherheitenart + WE-Ebene 
      valid = false;

      Parent = null;
      SubCondList = new List<SelCondition>();
    }

    public int ID { get; set; }         // Intern eindeutige Knotennummer
    public String Name { get; set; }      // Optional: Anzeigename der Regel
    public int Type { get; set; }   // Operation oder Literal
    public int CRefObjType { get; set; } // Hinweis für die Spaltenregel, in welcher Art von Daten nachgeschaut werden soll (für Report on Working Paper)

    // Änderung an der Struktur
    public SelCondition Parent { get; set; }
    /// <summary>
    /// Parent ID 0 marks a root condition, which relies on real node IDs never being 0.
    /// </summary>
    public int ParentID
    {
      get
      {
        return (Parent == null) ? 0 : Parent.ID;
      }
    }
    public List<SelCondition> SubCondList { get; set; }


    // Spaltenregel
    public int CObjType { get; set; } // ObjType = WE, SICHERHEITEN (0, ab CFGMAXOBJTYPES zusammengebaute Objekte), SI-Objekte, SI-Typen ...
    public String CColName { get; set; } // f. Berichtslogik per direkten Spaltennamen-Zugriff
    public int CColNr { get; set; }  // Gewählte Spalte
    public int COp { get; set; } // Int - Index auf die Liste der Möglichen Operatoren (Definiert nach Spaltendatentyp + Mustertyp)
    public String CVal { get; set; }  // Vergleichswert literal

    public bool Not { get; set; }        // Regel/Gruppe wird negiert (Not z.B.)
    public bool Active { get; set; }     // Eine Regel kann ausgeschaltet resultieren (false)
    public int[] CondMetCount { get; set; } // Anzahl der je Sicherheitenart zutreffenden Objekte

    public int[][] Match { get; set; }      // Deklarieren für Berichtslogik

    public bool valid { get; set; }      // Valid-Status

    public bool ScoreCond { get; set; }       // Ist der Score-Regeltyp aktiv
    public bool ScoreMulti { get; set; }      // mehrfache Anwendung
    public int ScoreVal { get; set; }      // Punkteanzahl bei treffer
    public int[] weScore { get; set; } // Bonität je WE [WeNr]

    public bool IsFormula { get; set; }       // Ist die Bedingung eine Formel
    public FormelOperand Formula { get; set; }            // Wenn der Bedingungstyp Formel ist, dann werden die Ergebnisse der Formel in der WE-SICHERUNGSOBJEKT-ART-VALUE-Ergebnistabelle hinterlegt


    /// <summary>
    /// Keeps both directions of the tree consistent by taking the node out of the old parent's list
    /// before linking it to the new one; a null NewParent detaches it.
    /// </summary>
    public void MoveToParent(SelCondition NewParent)
    {
      if (Parent != null)
        Parent.SubCondList.Remove(this);
      Parent = NewParent;
      if (Parent != null)
        Parent.SubCondList.Add(this);
    }

    /// <summary>
    /// Writes the condition as an INI-like section; sc holds the serialized sub-conditions and PID
    /// the parent ID, both supplied by the caller.
    /// </summary>
    public String GetSaveText(String sc, int PID)
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendLine("[SelCond]");
      sb.AppendLine("Name=" + Name);
      sb.AppendLine("Type=" + Type.ToString());
      sb.AppendLine("Negated=" + (Not == true ? "1" : "0"));
      sb.AppendLine("RefObjType=" + CRefObjType.ToString());
      sb.AppendLine("ObjType=" + CObjType.ToString());
      sb.AppendLine("Column=" + CColName);
      sb.AppendLine("Operator=" + COp.ToString());
      sb.AppendLine("Value=" + CVal);
      sb.AppendLine("IsFormula=" + (IsFormula == true ? "1" : "0"));
      sb.AppendLine("Active=" + (Active == true ? "1" : "0")); // New Feature: Enable/Disable Condition (-, +)
      sb.AppendLine("Parent=" + PID.ToString());
      sb.AppendLine("ScoreCond=" + (ScoreCond == true ? "1" : "0"));
      sb.AppendLine("ScoreVal=" + ScoreVal.ToString());
      sb.AppendLine("ScoreMulti=" + (ScoreMulti == true ? "1" : "0"));

      sb.AppendLine("SubConds=" + sc);
      return sb.ToString();
    }


  }

  public class FormelOperand
  {
    public FormelOperand()
    {
      Type = FormelOperandType.None;
      DType = ColDType.S;
    }

    public FormelOperand(String aLiteral, ColDType aDType)
    {
      Type = FormelOperandType.Literal;
      Literal = aLiteral;
      DType = aDType;
    }

    public FormelOperand(int aObjColNr, int aObjType, ColDType aDType)
    {
      Type = FormelOperandType.Column;
      ObjColNr = aObjColNr;
      ObjType = aObjType;
      DType = aDType;
    }

    public FormelOperand(Term aTerm, ColDType aDType)
    {
      Type = FormelOperandType.Term;
      TermPtr = aTerm;
      DType = aDType;
    }

    public FormelOperand(String aVarName)
    {
      Type = FormelOperandType.Variable;
      VarName = aVarName;
    }

    public FormelOperandType Type { get; set; }
    public String Literal { get; set; }   // Interne Nummer der Konstanten, wenn 1.Operand literal
    public int ObjColNr { get; set; } // Index in ObjektRohDaten (Engagement!ObjGData)
    public int ObjType { get; set; } // Index der Spaltendefinitionen (CfgDataCol)
    public Term TermPtr { get; set; } // Rekursive Baumabarbeitung - Anker für die Abarbeitung von TermOperatoren

    public ColDType DType { get; set; }
    public String VarName { get; set; }
    public String ErrText { get; set; }

    /// <summary>
    /// Collects error texts from this operand and, recursively, from all three operands of its
    /// term; blank results are dropped and trailing line breaks trimmed.
    /// </summary>
    public String GetParseErrors()
    {
      StringBuilder sb = new StringBuilder();
      if (!String.IsNullOrEmpty(ErrText)) sb.AppendLine(ErrText);
      if (TermPtr != null)
      {
        if (TermPtr.LVal != null)
        {
          String s = TermPtr.LVal.GetParseErrors();
          if (!String.IsNullOrEmpty(s)) sb.AppendLine(s);
        }
        if (TermPtr.RVal != null)
        {
          String s = TermPtr.RVal.GetParseErrors();
          if (!String.IsNullOrEmpty(s)) sb.AppendLine(s);
        }
        if (TermPtr.RVal2 != null)
        {
          String s = TermPtr.RVal2.GetParseErrors();
          if (!String.IsNullOrEmpty(s)) sb.AppendLine(s);
        }
      }
      return sb.ToString().Trim(new char[] { '\r', '\n' });
    }

  }

  // Definition eines Terms mit linksseitigem Operanden + Operator + rechtsseitigem Operanden, bspw. "(#(1+3)#+#2#) + 3" bestehend aus Term 1 + Operator + Term 2, Term 1 = Term x + Operator + Term y, Term x = #1# und Term y = #(1+2)#
  public class Term
  {
    public Term(FormelOperand aLVal, TermOperator aOp, FormelOperand aRVal)
    {
      LVal = aLVal;
      Operator = aOp;
      RVal = aRVal;
      RVal2 = null;
    }

    public Term(FormelOperand aLVal, TermOperator aOp, FormelOperand aRVal, FormelOperand aRVal2)
    {
      LVal = aLVal;
      Operator = aOp;
      RVal = aRVal;
      RVal2 = aRVal2;
    }

    public FormelOperand LVal { get; set; }
    public TermOperator Operator { get; set; }  // Wenn leer, dann ist der Term ein einzelner Koeffizient (Konstante, Doppelt codierte Numerische Zahl, Objektspaltenwert, rekursiver Term)
    public FormelOperand RVal { get; set; }
    public FormelOperand RVal2 { get; set; } // 2. Right Side Perand, e.g. right sitde condition
  }

  // Info über gefundene globale Bedingungen - d.h. für Abgleich RMS-Master / Client Up-/Download + LocalCopy
  public class GlobalCondition
  {
    public string FileName;
    public string Name;
    public string Category;
    public string Comment;
    public string Author;
    public string DateSaved;

    public GlobalCondition(string sFileName)
    {
      FileName = sFileName; Name = ""; Category = ""; Comment = ""; Author = ""; DateSaved = "";
    }
  }

  // CheckList Element (persistent).
  public class CheckListItem
  {

    public CheckListItem()
    {
      Text = "";
      Important = false;
      NotBoolean = false;
      FazitPreset = false;
      TopicNr = 0;
      SubTopicNr = 0;
      ObjType = 1;
      FileNr = 0;
      Name = "";
      Ref = "";
      RefNr = 0;
      RefCond = "";
      Help = "";
    }

    // Liste abgearbeiteter Checklistenfragen eines Prüfungsprojektes - im Engagement werden anschließend nur die Antworten (CheckListAnswer) zugeordnet.
    // Struktur ist weitgehend durch eine Checkliste gefüllt und unveränderlich während der Prüfung.
    public String Text { get; set; }
    public bool Important { get; set; }
    public bool NotBoolean { get; set; }
    public bool FazitPreset { get; set; }
    public int TopicNr { get; set; }
    public int SubTopicNr { get; set; }
    public int ObjType { get; set; }
    public int FileNr { get; set; }
    public String Name { get; set; }
    public String Ref { get; set; }
    public int RefNr { get; set; }
    public String RefCond { get; set; }
    public String Help { get; set; } // optionale Online-Hilfe zur CheckListItem-Frage/Feststellung
    public String[] AttribList { get; set; } // Liste mit Attributen (z.B. um Fragen bestimmten "Prüfungshandlungen" auf Checklistenebene zuzuordnen)
  }

  public class CheckListAnswer
  {
    public String DataHistory;
    public String Data2History; // History daten um Änderungen im Memo nachvollziehen zu können
    public bool RefHide;

    public CheckListAnswer()
    {
      jni = 0;
      Feststellung = false;
      Fazit = false;
      UserFlag = false;
      Klassifizierung = "";
      Umsetzung = "";
      this.Data = ""; // this, weil semantische eindeutiger
      Data2 = "";
      DataHistory = "";
      Data2History = "";
      RefHide = false;
    }

    // Antwort auf CheckListeneintrag, Auslagerung aus rkWE ! 
    // Jede Checklistenantwort hat eine feste Struktur, damit die Ergebnisse automatisch verarbeitet werden können.
    public bool MemoryMarker { get; set; }  // falls true: Frage/Feststellung für MM-Report vorgesehen (Prüfungsleitersitzung, Abgleich mit MGMT)
    public int jni { get; set; }
    public bool Feststellung { get; set; }
    public bool Fazit { get; set; }
    public bool UserFlag { get; set; }  // Userdefinierte Markierung
    public String Klassifizierung { get; set; }
    public String Umsetzung { get; set; }
    public String Data { get; set; } // Memodaten 
    public String Data2 { get; set; } // zweiter Datenpool int/string/memo für spezielle Analysen

    public void CopyDataFrom(CheckListAnswer Source)
    {
      // RefHide is not taken over by this copy.
      MemoryMarker = Source.MemoryMarker;
      jni = Source.jni;
      Feststellung = Source.Feststellung;
      Fazit = Source.Fazit;
      UserFlag = Source.UserFlag;
      Klassifizierung = Source.Klassifizierung;
      Umsetzung = Source.Umsetzung;
      Data = Source.Data;
      Data2 = Source.Data2;
      DataHistory = Source.DataHistory;
      Data2History = Source.Data2History;
    }
  }

  // Die komplette gelesene Information zu einer Checkliste
  public class CheckListInfo
  {
    public CheckListInfo(String fName)
    {
      FileName = fName;
      QAnz = 0;
      RawQAnz = 0;
      // The question list always has 1000 slots; QAnz counts the entries used starting at index 1.
      QList = new String[1000]; // MAXQUEST
    }

    public String FileName { get; set; }
    public String Comment { get; set; }
    public String DateCreated { get; set; }
    public String Creator { get; set; }
    public String DateModified { get; set; }
    public String Editor { get; set; }
    public int QAnz { get; set; }    // vorberechnete Anzahl Frageneinträge = Anzahl relevante Einträge in QList beginnend ab 1
    public int RawQAnz { get; set; }    // Anzahl Checklistenzeilen insgesamt
    public String[] QList { get; set; } // MAXQUEST as String, codierte Verwaltungsfelder und Fragetext

    public CheckListInfo Copy(CheckListInfo cp)
    {
      // Copies into cp when one is given, otherwise into a new instance; QList gets its own array
      // so the copy can be edited separately, while the strings in it are shared references.
      if (cp == null) cp = new CheckListInfo(FileName);
      cp.Comment = Comment;
      cp.Creator = Creator;
      cp.DateCreated = DateCreated;
      cp.DateModified = DateModified;
      cp.Editor = Editor;
      cp.FileName = FileName;
      cp.QAnz = QAnz;
      cp.QList = new String[QList.Length];
      Array.Copy(QList, cp.QList, QList.Length);
      cp.RawQAnz = RawQAnz;
      return cp;
    }
  }
}
