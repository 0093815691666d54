/*
 * Covers several jobs for the rkData partial class and two small data types. It maps the SIZUORD
 * panel settings to column numbers, switches the PP log between plain and encrypted form, and
 * reads data files that may carry an encrypted body. It also keeps a short undo history of texts,
 * and saves and loads the Vormerkung list and the per-user data filters as line-based text files
 * under Benutzerdaten. rkField holds one field description, and rkObj holds one object's column
 * values and link lists, with deep copying and a two-line cache text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static PRILARIX.RK.Data.AppConfig;
using PRILARIX.RK.Context;
using PRILARIX.RK;

namespace PRILARIX.RK.Data {
  internal partial class rkData {
    /// <summary>
    /// Single static instance, created when the rkData type is first used.
    /// </summary>
    private static rkData _rkdata = new rkData();

    /// <summary>
    /// DateTime maps to D, decimal to F and int to N; every other type, for example double, string
    /// or a nullable int, falls back to T.
    /// </summary>
    public ColDType ColType2DType(Type t) {
      if (t == typeof(DateTime)) return ColDType.D;
      else if (t == typeof(decimal)) return ColDType.F;
      else if (t == typeof(int)) return ColDType.N;
      else return ColDType.T;
    }

    /// <summary>
    /// Fills the Kto and Si column maps from the SIZUORD audit panel. Tags are compared
    /// upper-cased, so their spelling case in the settings does not matter.
    /// </summary>
    public void Init_SiZuord() {
      #region // Feldzuordnungen bestimmen:
      // [SIZUORD]
      // SiCols=LLNr|LLBruttoIA|LLBewert|Verwertungsabschlag|Bewertungspreis|LLVL|LLBLW
      // KtoCols=LLDebNr|LLRef|LLKto
      // SiTypeCalc=0.9|0.5|1|0.9
      // SiTypeCols=Verwertungsabschlag|Bewertungspreis|LLVL|LLBLW

      KtoCfgColNr = new int[] { };
      // These three arrays are reset before the panel search, so they are empty if no SIZUORD
      // panel exists. The other maps keep their earlier values in that case.
      SiCfgColNr = new int[] { };
      stList = new string[] { };
      int SiZuordNr = 0;
      string[] KtoZuordList, SiZuordList;

      // Panels are numbered from 1; if several carry the SIZUORD token, the last one wins. Zero
      // means none was found.
      for(int x = 1; x <= AppCfg.AuditPanelAnz; x++)
        if(AppCfg.AuditPanelList[x].Token == "SIZUORD") SiZuordNr = x;

      if(SiZuordNr == 0)
        return;

      KtoZuordList = null;
      SiZuordList = null;

      for(int i = 0; i < AppCfg.AuditPanelList[SiZuordNr].EntryAnz; i++) {
        Debug.Print(AppCfg.AuditPanelList[SiZuordNr].EntryTag[i] + " -> " + AppCfg.AuditPanelList[SiZuordNr].EntryVal[i]);
        switch(AppCfg.AuditPanelList[SiZuordNr].EntryTag[i].ToUpper()) {
          case "KTOCOLS":
            KtoZuordList = AppCfg.AuditPanelList[SiZuordNr].EntryVal[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            break;
          case "SITYPES":
            stList = AppCfg.AuditPanelList[SiZuordNr].EntryVal[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            break;
          case "SIZCOLDTYPE":
            // Any value other than N, F or W, including an empty one, sets N.
            switch(AppCfg.AuditPanelList[SiZuordNr].EntryVal[i].ToUpper()) {
              case "N": SiZ_ColDType = ColDType.N; break;
              case "F": SiZ_ColDType = ColDType.F; break;
              case "W": SiZ_ColDType = ColDType.W; break;
              default: SiZ_ColDType = ColDType.N; break;
            }
            break;
          case "SITYPECALC":
            // RemoveEmptyEntries drops empty parts, so "0.9||1" yields two formulas, not three,
            // and stDefaultList gets length 2.
            string[] stStrList = AppCfg.AuditPanelList[SiZuordNr].EntryVal[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            stDefaultList = new FormelOperand[stStrList.Length];
            for(int j = 0; j < stStrList.Length; j++) {
              stDefaultList[j] = rkDaten.ParseRawFormula(stStrList[j], 5);
            }
            break;
          case "SITYPECOLS":
            string[] stColList = AppCfg.AuditPanelList[SiZuordNr].EntryVal[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            // stCfgColNr and stObjColNr are parallel arrays: entry j holds the config column for
            // the j-th token and that column's position among the type-5 object columns.
            stCfgColNr = new int[stColList.Length];
            stObjColNr = new int[stColList.Length];
            for(int j = 0; j < stColList.Length; j++) {
              stCfgColNr[j] = rkDaten.GetCfgColByToken(stColList[j], 5);
              stObjColNr[j] = rkDaten.GetObjColByCfgCol(stCfgColNr[j]);
            }
            break;
          case "SICOLS":
            SiZuordList = AppCfg.AuditPanelList[SiZuordNr].EntryVal[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            break;
          case "ZUSAGE":
            // ZUSAGE and IA resolve their token with 4, while VL, NOM and BLW below use 5,
            // matching the Konten and Sicherheiten object types used for the column lookups
            // further down.
            KtoBew_ObjColNr = rkDaten.GetObjColByCfgCol(rkDaten.GetCfgColByToken(AppCfg.AuditPanelList[SiZuordNr].EntryVal[i], 4));
            break;
          case "IA":
            KtoIA_ObjColNr = rkDaten.GetObjColByCfgCol(rkDaten.GetCfgColByToken(AppCfg.AuditPanelList[SiZuordNr].EntryVal[i], 4));
            break;
          case "VL":
            SiVL_ObjColNr = rkDaten.GetObjColByCfgCol(rkDaten.GetCfgColByToken(AppCfg.AuditPanelList[SiZuordNr].EntryVal[i], 5));
            break;
          case "NOM":
            SiNom_ObjColNr = rkDaten.GetObjColByCfgCol(rkDaten.GetCfgColByToken(AppCfg.AuditPanelList[SiZuordNr].EntryVal[i], 5));
            break;
          case "BLW":
            SiBLW_ObjColNr = rkDaten.GetObjColByCfgCol(rkDaten.GetCfgColByToken(AppCfg.AuditPanelList[SiZuordNr].EntryVal[i], 5));
            break;
        }
      }

      // Each KtoCols token is looked up by scanning all config columns, numbered from 1. Take
      // LLRef as config column 7, found at position 2 among the type-4 object columns: then
      // KtoCfgColNr[1]=7 and KtoObjColNr[1]=2. An unknown token leaves 0 in both arrays, and if
      // several positions match, the last one wins.
      if(KtoZuordList != null) {
        KtoCfgColNr = new int[KtoZuordList.Length];
        KtoObjColNr = new int[KtoZuordList.Length];

        for(int i = 0; i < KtoZuordList.Length; i++) {
          KtoCfgColNr[i] = 0;
          for(int j = 1; j <= rkDaten.CfgDataColAnz; j++)
            if(rkDaten.CfgDataCols[j].Token == KtoZuordList[i]) {
              KtoCfgColNr[i] = j;
              for(int x = 1; x <= rkDaten.objDataColAnz[4]; x++) // Für Konten
                if(rkDaten.objDataCols[4, x] == j)
                  KtoObjColNr[i] = x;
            }
        }
      }

      // Same lookup as above, but for the SiCols tokens against the type-5 (Sicherheiten) object
      // columns.
      if(SiZuordList != null) {
        SiCfgColNr = new int[SiZuordList.Length];
        SiObjColNr = new int[SiZuordList.Length];

        for(int i = 0; i < SiZuordList.Length; i++) {
          SiCfgColNr[i] = 0;
          for(int j = 1; j <= rkDaten.CfgDataColAnz; j++)
            if(rkDaten.CfgDataCols[j].Token == SiZuordList[i]) {
              SiCfgColNr[i] = j;
              for(int x = 1; x <= rkDaten.objDataColAnz[5]; x++) // Für Sicherheiten
                if(rkDaten.objDataCols[5, x] == j)
                  SiObjColNr[i] = x;
            }
        }
      }
      #endregion

    }

    /// <summary>
    /// Setting "1" turns an encrypted log back into plain text, and "2" turns a plain log into the
    /// encrypted file. Any other value, such as the default "0", changes nothing. If the target
    /// form already exists, the method returns at once, so it never merges two logs.
    /// </summary>
    public void PPLogToggleEncryption() { // Verschlüsselt die Log-Datei bzw. entschlüsselt bei Bedarf

      string[] readFile = null;

      string PPLogSetting = AppCfg.GetSingleEntry("UserSettings", "PPLog", false, false, false, "0"); // 0: Nein, 1: Ja, 2: Ja, verschlüsselt

      if(PPLogSetting.StartsWith("1")) {
        if(File.Exists(RunContext.PPLogFileName)) return;
        if(File.Exists(RunContext.PPLogFileNameCrypted)) {
          StringBuilder sb = new StringBuilder();
          byte[] rawBytes = File.ReadAllBytes(RunContext.PPLogFileNameCrypted);

          int startPos = 0;
          // The encrypted file is a chain of records, each a 16-byte ASCII header ("Crypt:" plus
          // the byte count padded to 10 characters) followed by that many cipher bytes. Reading
          // stops at the first block that lacks the header.
          while((startPos + 16) < rawBytes.Length) {
            string clenString = System.Text.Encoding.ASCII.GetString(rawBytes, startPos, 16);
            if(clenString.StartsWith("Crypt:")) {
              // For a header "Crypt:        32", clen is 32, and the next header is read from
              // startPos + 48.
              int clen = RunContext.String2Int(clenString.Substring(6));
              byte[] b = new byte[clen];
              Buffer.BlockCopy(rawBytes, startPos + 16, b, 0, clen);
              startPos = startPos + 16 + clen;
              sb.AppendLine(RunContext.Decrypt(b));
            } else break;
          }
          readFile = sb.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
          File.WriteAllLines(RunContext.PPLogFileName, readFile, Encoding.Default);
        }
      }

      if(PPLogSetting.StartsWith("2")) {
        if(File.Exists(RunContext.PPLogFileNameCrypted)) return;
        if(File.Exists(RunContext.PPLogFileName)) {
          readFile = File.ReadAllLines(RunContext.PPLogFileName, Encoding.Default);

          byte[] output;
          for(int i = 0; i < readFile.Length; i++) {
            // ReadAllLines strips line endings, so in practice "\r\n" is added to every line
            // before that line is encrypted on its own.
            output = RunContext.Encrypt(readFile[i] + (readFile[i].EndsWith("\r\n") ? "" : "\r\n"));
            // The file is opened in Append mode for each line. This starts from an empty file
            // because the method returned earlier if the encrypted file already existed.
            using(FileStream logOut = new FileStream(RunContext.PPLogFileNameCrypted, FileMode.Append)) {
              byte[] b = Encoding.ASCII.GetBytes("Crypt:" + output.Length.ToString().PadLeft(10));
              logOut.Write(b, 0, b.Length);
              logOut.Write(output, 0, output.Length);
            }
          }
          // Deleting the plain log leaves only the encrypted form, so the next call with setting 2
          // returns early.
          File.Delete(RunContext.PPLogFileName);
        }
      }
    }


    /// <summary>
    /// Returns an empty array for a missing file. A file whose first line is not "[Crypt001]" is
    /// returned as read with Encoding.Default.
    /// </summary>
    public string[] ReadDataFile(string DataFile) { // Prüft, ob Datenfile verschlüsselt wurde
      if(!File.Exists(DataFile)) return new string[] { } ;

      string[] readFile = File.ReadAllLines(DataFile, Encoding.Default);

      if(readFile.Length > 0)
        if(readFile[0] == "[Crypt001]") {
          byte[] rawBytes = File.ReadAllBytes(DataFile);
          // The marker "[Crypt001]" is 10 characters, and with its CR LF it takes the first 12
          // bytes; everything after that is the cipher body.
          byte[] data = new byte[rawBytes.Length-12];
          Buffer.BlockCopy(rawBytes, 12, data, 0, data.Length);
          readFile = RunContext.Decrypt(data).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
          // The decrypted text may end in NUL padding, which is stripped from the last line only.
          readFile[readFile.Length - 1] = readFile[readFile.Length - 1].TrimEnd('\0');
      }
      return readFile;
    }


    /// <summary>
    /// Keeps at most five earlier versions per topic of the current PP, each stored as
    /// "timestamp|text". When a sixth arrives, the oldest is dropped first. Any exception, such as
    /// a topic number out of range, is swallowed and nothing is stored.
    /// </summary>
    public void ATextUndoEntry(int ATextTopicNr, string Text) { // Alte Textfassung sichern
      try {
        if(ppList[CurrentPP].ATextUndo[ATextTopicNr] == null)
          ppList[CurrentPP].ATextUndo[ATextTopicNr] = new List<string>();
        if(ppList[CurrentPP].ATextUndo[ATextTopicNr].Count >= 5)
          ppList[CurrentPP].ATextUndo[ATextTopicNr].RemoveAt(0);
        ppList[CurrentPP].ATextUndo[ATextTopicNr].Add(DateTime.Now.ToString() + "|" + Text);
      } catch { }
    }

    /// <summary>
    /// Same five-entry history as ATextUndoEntry, but kept per topic of the rkWEList entry weNr.
    /// </summary>
    public void BTextUndoEntry(int weNr, int BTextTopicNr, string Text) { // Alte Textfassung sichern
      try {
        if(rkWEList[weNr].BTextUndo[BTextTopicNr] == null)
          rkWEList[weNr].BTextUndo[BTextTopicNr] = new List<string>();
        if(rkWEList[weNr].BTextUndo[BTextTopicNr].Count >= 5)
          rkWEList[weNr].BTextUndo[BTextTopicNr].RemoveAt(0);
        rkWEList[weNr].BTextUndo[BTextTopicNr].Add(DateTime.Now.ToString() + "|" + Text);
      } catch { }

    }

    /// <summary>
    /// vmListDT is set to DateTime.MaxValue when the file is missing, otherwise to its last write
    /// time. The file goes through ReadDataFile, so plain and encrypted versions are both accepted.
    /// </summary>
    public List<Vormerkung> ReadVormerkungen() {
      string Benutzerdaten = Path.Combine(RunContext.WorkVz, "Benutzerdaten");
      string vmFileName = Path.Combine(Benutzerdaten, "Vormerkungsliste.txt");
      List<Vormerkung> vmList = new List<Vormerkung>();
      vmListDT = DateTime.MaxValue;

      if(!File.Exists(vmFileName)) return vmList;
      vmListDT = File.GetLastWriteTime(vmFileName);

      string[] readFile = ReadDataFile(vmFileName);

      int vmVersion = 0;

      // If several Version lines occur, the last one is kept.
      for(int i = 0; i < readFile.Length; i++)
        if(readFile[i].StartsWith("Version=")) vmVersion = RunContext.String2Int(readFile[i].Substring(8));

      for(int i = 0; i < readFile.Length; i++)
        if(readFile[i].StartsWith("VM=")) {
          string toBeParsed = readFile[i].Substring(3);
          // Splitting into at most six parts keeps any "|" inside the final text field. Because of
          // that, line breaks that WriteVormerkungen turned into "|" come back as "|" characters
          // rather than as line breaks.
          string[] datapart = toBeParsed.Split(new string[] { "|" }, 6, StringSplitOptions.None);
          if(datapart.Length == 6) {
            // File order is date|user|nr|name|selection|text, while the constructor takes nr,
            // name, text, selection, date, user. Lines with fewer than six parts are skipped.
            Vormerkung vm = new Vormerkung(datapart[2], datapart[3], datapart[5], datapart[4],
                              RunContext.String2DateTime(datapart[0]), datapart[1]);
            vmList.Add(vm);
          }
        }

      return vmList;
    }

    /// <summary>
    /// Entries marked Del are left out, so saving the list is how deletions become permanent. The
    /// file is written as plain text.
    /// </summary>
    public void WriteVormerkungen(List<Vormerkung> vml) {
      string Benutzerdaten = Path.Combine(RunContext.WorkVz, "Benutzerdaten");
      string vmFileName = Path.Combine(Benutzerdaten, "Vormerkungsliste.txt");
      StringBuilder sb = new StringBuilder();

      sb.AppendLine("# WELRENEX.kredit Vormerkungsliste").AppendLine();
      sb.AppendLine("Version=1").AppendLine();

      for(int i = 0; i < vml.Count; i++) {
        if(vml[i].ChangeType == Vormerkung.VmChangeType.Del) continue;
        // CR characters are dropped and each LF becomes "|", so every entry stays on one line.
        sb.AppendLine("VM=" + vml[i].Date.ToString() + "|" + vml[i].User + "|" + vml[i].Nr + "|" + vml[i].Name + "|" + vml[i].Selection + "|" + vml[i].Text.Replace("\r", "").Replace("\n", "|"));
      }

      try {
        File.WriteAllText(vmFileName, sb.ToString(), Encoding.Default);
      } catch (Exception ex) {
        MessageBox.Show("Fehler beim Schreiben der Vormerkungsliste '" + vmFileName + "':\n" + ex.Message, "Vormerkungsliste schreiben", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

    }

    /// <summary>
    /// Each user has a separate file, named "_" + UserID + ".flt" in Benutzerdaten.
    /// </summary>
    public void WriteDataFilterList() {
      string Benutzerdaten = Path.Combine(RunContext.WorkVz, "Benutzerdaten");
      string DataFilterFileName = Path.Combine(Benutzerdaten, "_" + AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID + ".flt");
      StringBuilder sb = new StringBuilder();

      sb.AppendLine("# " + RunContext.ProgName + " Datenfilter").AppendLine();
      // ReadDataFilterList has no case for Ver, so this line is ignored when the file is read
      // back.
      sb.AppendLine("Ver=1");

      for(int i = 0; i < DataFilterList.Count; i++) {
        sb.AppendLine();
        sb.AppendLine("[DataFilter]");
        sb.AppendLine("Name=" + DataFilterList[i].Name);
        sb.AppendLine("Desc=" + DataFilterList[i].Desc);
        sb.AppendLine("Use=" + (DataFilterList[i].UseFilter ? "1" : "0"));
        sb.AppendLine("Hash=" + DataFilterList[i].Hash.ToString());
        for(int j = 0; j < DataFilterList[i].FilterColList.Count; j++)
          sb.AppendLine("Cond=" + DataFilterList[i].FilterColList[j].Name + "|" + (DataFilterList[i].FilterColList[j].Negated ? "1" : "0") + "|" + DataFilterList[i].FilterColList[j].Operator + "|" + DataFilterList[i].FilterColList[j].Value);
      }

      try {
        File.WriteAllText(DataFilterFileName, sb.ToString(), Encoding.Default);
      } catch(Exception ex) {
        MessageBox.Show("Fehler beim Schreiben der Datenfilter in '" + DataFilterFileName + "':\n" + ex.Message, "Datenfilter speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Always replaces DataFilterList, leaving it empty when the file is missing.
    /// </summary>
    public void ReadDataFilterList() {
      string Benutzerdaten = Path.Combine(RunContext.WorkVz, "Benutzerdaten");
      string DataFilterFileName = Path.Combine(Benutzerdaten, "_" + AppCfg.AppUserList[AppCfg.CurrentUserNr].UserID + ".flt");

      DataFilterList = new List<DataFilter>();
      if(!File.Exists(DataFilterFileName)) return;

      try {
        DataFilter dFilter = null;
        string[] readFile = File.ReadAllLines(DataFilterFileName, Encoding.Default);

        for(int i = 0; i < readFile.Length; i++) {
          // Blank lines and lines starting with "#" are skipped.
          if(string.IsNullOrEmpty(readFile[i].Trim()) || readFile[i].StartsWith("#")) continue;
          // A section header starts a new filter. The key lines that follow apply to the most
          // recent one. A key line that comes before any header meets a null dFilter, and the
          // exception is caught below, so filters read up to that point stay in the list.
          if(readFile[i] == "[DataFilter]") {
            dFilter = new DataFilter();
            DataFilterList.Add(dFilter);
          }

          int equalsPos = readFile[i].IndexOf('=');
          // The header line has no "=", so it stops here. Keys are compared upper-cased.
          if(equalsPos == -1) continue;

          string token = readFile[i].Substring(0, equalsPos);
          string entry = readFile[i].Substring(equalsPos + 1);

          switch(token.ToUpper()) {
            case "NAME":
              dFilter.Name = entry;
              break;
            case "DESC":
              dFilter.Desc = entry;
              break;
            case "USE":
              dFilter.UseFilter = (entry == "1");
              break;
            case "HASH":
              dFilter.Hash = RunContext.String2Int(entry);
              break;
            case "COND":
              // The limit of four parts lets a condition value contain "|".
              string[] datapart = entry.Split(new string[] { "|" }, 4, StringSplitOptions.None);
              if(datapart.Length == 4) {
                DataFilterColumn fCol = new DataFilterColumn();
                fCol.Name = datapart[0];
                fCol.Negated = datapart[1] == "1";
                fCol.Operator = datapart[2];
                fCol.Value = datapart[3];
                dFilter.FilterColList.Add(fCol);
              }
              break;
          }
        }
      } catch (Exception ex) {
        MessageBox.Show("Fehler beim Lesen der Datenfilter aus '" + DataFilterFileName + "':\n" + ex.Message, "Datenfilter laden", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

    }

  }

  /// <summary>
  /// Holds a field's token, name and description. The constructor leaves ColPos at 0.
  /// </summary>
  class rkField {

    public rkField(string sToken, string sName, string sDesc) {
      Token = sToken;
      Name = sName;
      Desc = sDesc;
    }

    public string Token { get; set; }
    public string Name { get; set; }
    public string Desc { get; set; }
    public int ColPos { get; set; }

  }

  /// <summary>
  /// Holds one object's column values and its parent, child and Si link lists.
  /// </summary>
  class rkObj {
    public rkObj(string sName, int sType) {
      Name = sName;
      // Data, iData and hData get one slot more than the column count of type sType. This lets the
      // 1-based object column numbers index them directly.
      Data = new string[rkData.rkDaten.objDataColAnz[sType] + 1];
      iData = new string[rkData.rkDaten.objDataColAnz[sType] + 1];
      hData = new string[rkData.rkDaten.objDataColAnz[sType] + 1];
      zeWeit = true; // Default
      zeNr = 0;
      // Checklist answers are only created in work mode 2. Slot 0 stays null and slots 1 through
      // ChkItemAnz get empty answers.
      if(rkData.rkDaten.CurrentWorkMode == 2) {
        chkListAns = new CheckListAnswer[rkData.rkDaten.ChkItemAnz + 1];
        for(int i = 0; i < rkData.rkDaten.ChkItemAnz; i++)
          chkListAns[i + 1] = new CheckListAnswer();
      }
    }

    public int Type { get; set; }
    public string Name { get; set; }
    public string DisplayName { get; set; }

    public int pAnz { get; set; }
    public int[] pList { get; set; }

    public int cAnz { get; set; }
    public int[] cList { get; set; }

    public int siAnz { get; set; }
    public int[] siList { get; set; }

    public string RawParentList { get; set; }
    public string RawChildList { get; set; }
    public string RawSiList { get; set; }

    public string[] Data { get; set; }
    public string[] iData { get; set; }
    public string[] hData { get; set; }

    public bool zeWeit { get; set; } //Soll der Knoten bis auf das letzte Hirarchielevel aufgeklappt werden?
    public int zeNr { get; set; } // Reihenfolge nach ZE

    public CheckListAnswer[] chkListAns { get; set; }

    /// <summary>
    /// Copies every member except Name and Type. Each array is newly allocated, so changing the
    /// copy's lists or values leaves the source untouched.
    /// </summary>
    public void CopyFrom(rkObj SourceObj) {
      DisplayName = SourceObj.DisplayName;

      pAnz = SourceObj.pAnz;
      // The copy is sized from the count, not from the source array's length.
      pList = new int[pAnz];
      if(SourceObj.pList != null)
        Array.Copy(SourceObj.pList, pList, pAnz);

      cAnz = SourceObj.cAnz;
      cList = new int[cAnz];
      if(SourceObj.cList != null)
        Array.Copy(SourceObj.cList, cList, cAnz);

      siAnz = SourceObj.siAnz;
      siList = new int[siAnz];

      zeWeit = SourceObj.zeWeit;
      zeNr = SourceObj.zeNr;
      if(SourceObj.siList != null)
        Array.Copy(SourceObj.siList, siList, siAnz);

      RawParentList = SourceObj.RawParentList;
      RawChildList = SourceObj.RawChildList;
      RawSiList = SourceObj.RawSiList;

      Data = new string[SourceObj.Data.Length];
      if(SourceObj.Data != null)
        Array.Copy(SourceObj.Data, Data, SourceObj.Data.Length);

      iData = new string[SourceObj.iData.Length];
      if(SourceObj.iData != null)
        Array.Copy(SourceObj.iData, iData, SourceObj.iData.Length);

      hData = new string[SourceObj.hData.Length];
      if(SourceObj.hData != null)
        Array.Copy(SourceObj.hData, hData, SourceObj.hData.Length);

      // If the source has no checklist answers, the target keeps its own. Otherwise each answer
      // from index 1 on is copied into a new object. A failure shows a message and moves on to the
      // next answer.
      if(SourceObj.chkListAns != null) {
        chkListAns = new CheckListAnswer[SourceObj.chkListAns.Length];
        for(int j = 1; j < SourceObj.chkListAns.Length; j++) {
          try {
            chkListAns[j] = new CheckListAnswer();
            chkListAns[j].CopyDataFrom(SourceObj.chkListAns[j]);
          } catch(Exception ex) {
            MessageBox.Show("Fehler bei Übernahme von Checklistenantwort " + j.ToString() + "/" + SourceObj.chkListAns.Length.ToString() + ex.Message, "CopyDataFrom", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
    }

    /// <summary>
    /// Builds two lines. The first is "Obj=Name|DisplayName|parents|children|si|zeWeit|zeNr"; the
    /// second lists the Data values. Example: pList {3,7}, cList {4}, siList null, zeWeit true and
    /// zeNr 2 give "Obj=A|B|3;7|4;||1|2".
    /// </summary>
    public string GetCacheString() {
      StringBuilder sb = new StringBuilder();

      sb.Append("Obj=" + Name + "|" + DisplayName + "|");
      if(pList != null) {
        for(int i = 0; i < pList.Length; i++) {
          if(i > 0) sb.Append(";");
          sb.Append(pList[i]);
        }
      }

      StringBuilder cListFlat = new StringBuilder();
      // Side effects: a null cList becomes an empty array, and RawChildList is overwritten with
      // the rebuilt text.
      if(cList == null) cList = new int[] { };
      for(int i = 0; i < cList.Length; i++)
        cListFlat.Append(cList[i]).Append(";");
      RawChildList = cListFlat.ToString();

      sb.Append("|").Append(RawChildList).Append("|");
      if(siList != null)
        for(int i = 0; i < siList.Length; i++) {
          if(i > 0) sb.Append(";");
          sb.Append(siList[i]);
        }
      sb.Append("|").Append(zeWeit ? "1" : "0").Append("|").AppendLine(zeNr.ToString());

      // The second line starts with the "iData=" label but holds the Data values, from index 0 on,
      // joined by "|". It has no trailing line break.
      sb.Append("iData=").Append(Data[0]);
      for(int i = 1; i < Data.Length; i++)
        sb.Append("|").Append(Data[i]);

      return sb.ToString();
    }

  }

}
