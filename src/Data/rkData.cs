namespace PRILARIX.RK.Data
{
    using Context;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    internal partial class rkData
    {
        /// <summary>
        /// Private constructor, so instances can only be created inside this class; other code
        /// reaches the shared instance through rkDaten.
        /// </summary>
        private rkData()
        {
            this.ppCount = 0;
            this.SelCondAnz = 0;
            // Fixed room for 1000 selection conditions (0x3e8). Only slot 0 is filled here, and
            // SelCondAnz starts at 0, so the count does not include this preset entry.
            this.SelCond = new SelCondition[0x3e8];
            this.SelCond[0] = new SelCondition(0);
            this.AttachmentsDisplayMode = true;
            // Null IDs are allowed by default, while empty IDs stay false until the configuration
            // sets them.
            this.AllowNullID = true;
            this.vmList = new List<Vormerkung>();
            this.ChkDefaultAttribList = new List<CheckListAttribute>();
        }

        public void ReadProjectData()
        {
            // The project name is recorded before any project file is read, so it is stored even
            // if one of the reads below throws.
            AppConfig.AppCfg.LastPPName = this.ppList[this.CurrentPP].Name;

            // Checklists, text files, data configuration, display settings and selection
            // conditions are read in this order for both work modes. Later steps such as CalcER
            // and the audit view run only after all of them are loaded.
            this.ReadCheckListFiles();

            AppConfig.AppCfg.ReadBTextStdTxtFiles();

            this.ReadDataConfig();
            AppConfig.AppCfg.ReadDisplaySettings();
            this.ReadSelConds();

            //Neue CurrentWorkMode Logik
            if (this.CurrentWorkMode == 0)
                this.CurrentWorkMode = this.ppList[this.CurrentPP].Status == 20 ? 1 : 2;    //neuer PP -> Import; sonst Bewertung


            if (this.CurrentWorkMode == 1) //Import aktuell gewünscht?
            {
                this.ReadDataFiles();
                // The cache is saved right after the import, so the imported data is stored before
                // the data selection opens.
                Data.rkData.rkDaten.SaveCacheData();

                // Project index 0 opens no data selection; WriteParseLog also ignores index 0.
                if (this.CurrentPP != 0) RunContext.MDIMain.opDatenauswahl();
            }
            else //Import ist nicht gewünscht
            {
                // Both log paths are built from the project number after PurgeFileName, so a
                // number with characters not allowed in file names still gives a valid path. The
                // encrypted variant differs only by a leading underscore in the same folder.
                RunContext.PPLogFileName = Path.Combine(this.ppList[this.CurrentPP].Path, this.PurgeFileName(this.ppList[this.CurrentPP].Nr) + ".log");
                RunContext.PPLogFileNameCrypted = Path.Combine(this.ppList[this.CurrentPP].Path, "_" + this.PurgeFileName(this.ppList[this.CurrentPP].Nr) + ".log");
                // Runs after both log paths are set, since it works on the paths in RunContext.
                this.PPLogToggleEncryption();

                // Selections are restored first, then checklist results, then texts, before CalcER
                // and the audit view use them.
                this.LoadSelData();
                this.LoadChkData();
                this.LoadAllTxtData();

                AppConfig.AppCfg.CalcER();

                RunContext.MDIMain.opAudit();
            }
            // Runs in both modes, once the chosen view is open.
            RunContext.SetPPWatcher();
            RunContext.MDIMain.UpdateMenus();
        }

        public string[] StandardDisplay { get; set; }
        public string[] StandardDisplayColsDataSelection { get; set; }
        public string[] StandardDisplayColsAudit { get; set; }
        public int AliasAnz { get; set; }
        public string[][] AliasList { get; set; }

        public string[] soCols = new string[0];
        public int[] soCols_SumType = new int[0];
        public int[] soCols_CfgColNr = new int[0];

        public string soColName;
        public string soNameColName;
        public int soColNr;
        public int soNameColNr;
        public string soName;
        public string soNamePL;

        public ColDType SiZ_ColDType = ColDType.N;

        public string[] stList = null;
        public int[] stCfgColNr = null;
        public int[] stObjColNr = null;
        public FormelOperand[] stDefaultList = null;

        public int[] KtoCfgColNr = null;
        public int[] KtoObjColNr = null;

        public int[] SiCfgColNr = null;
        public int[] SiObjColNr = null;
        public bool ShowSiObj;

        public int KtoBew_ObjColNr = 0;
        public int KtoIA_ObjColNr = 0;

        public int SiVL_ObjColNr = 0;
        public int SiNom_ObjColNr = 0;
        public int SiBLW_ObjColNr = 0;

        public string siTypColName { get; set; }
        public int siTypColNr { get; set; }
        public string siTypColNameWeit { get; set; }
        public string siTypColNameEng { get; set; }
        public int siTypDefault { get; set; }
        public int siTypColNrWeit { get; set; }
        public int siTypColNrEng { get; set; }
        public string siTypKeyWeit { get; set; }
        public string siTypKeyEng { get; set; }

        public string[] objKeyColName { get; set; }
        public string[] objNameColName { get; set; }
        public int[] objKeyColNr { get; set; }
        public int[] objNameColNr { get; set; }
        public int[] objDataColAnz { get; set; }
        public int[,] objDataCols { get; set; }

        public string ParseLogName { get; set; }
        public int[] peDataCols { get; set; }
        public int[] weDataCols { get; set; }
        public string[] weDataColNames { get; set; }
        public int[] kneDataCols { get; set; }
        public string[] kneDataColNames { get; set; }
        public string[] peDataColNames { get; set; }

        public int[] ktoDataCols { get; set; }
        public string[] ktoDataColNames { get; set; }

        public string InlineComment = "";

        public int[] weColPos { get; set; }
        public int[] kneColPos { get; set; }
        public int[] peColPos { get; set; }
        public int[] ktoColPos { get; set; }
        public int[] rawColPos { get; set; }
        public string[] rawDataColNames { get; set; }

        public int[] rkObjAnz { get; set; }
        public rkObj[][] rkObjList { get; set; }

        public int SelMarkAnz { get; set; }             //Anzahl gesetzter Auswahl-Kriterien in IKS
        public int PreDataColAnz { get; set; }          //Anzahl Felder für Rohdaten (Import-File) 
        public PreprocessorCol[] PreDataCols { get; set; }
        public string[] PreHeaderVals;
        public string[] PreDataVals;
        public int CfgDataColAnz { get; set; }          //Anzahl Felder in config.txt
        public CfgDataCol[] CfgDataCols { get; set; }
        public bool DataHeaderLine { get; set; }  //Hat der importierte Datenfile eine Header-Line?
        public bool DataCheckColAnz { get; set; } //Prüfung auf korrekte Anzahl Felder ?
        public char[] RemoveChars { get; set; }
        public string[] ManualCols { get; set; }  //Cols die (später, vom Benutzer) manuell gesetzt werden sollen:
        public bool AutoResolve { get; set; }  //automatische Verlinkung: Einkaufskennzahlen --> Wareneinheit
        public string ImportDezimalTrenner { get; set; }         //Dezimal-Trenner für Import-Files
        public bool AllowEmptyID { get; set; }    //Allow EmptyID
        public bool AllowNullID { get; set; }    //Allow NullID
        public string IgnoreCols { get; set; }    //Cols die bei Check-Col-Anz ignoriert werden
        public string CheckSumCols { get; set; }  //Cols Werte aufaddiert auf Change hin überprüft werden
        public List<CheckSumColumn> CheckSumColumnList;

        public string CurrInputFile { get; set; }
        public int CurrInputLine { get; set; }

        public int rawHeaderCount { get; set; }  //Anzahl Header-Felder
        public string[] rawHeaderName { get; set; }

        public SubstituteValueTable[] SubstTable { get; set; }

        public int[] weScore { get; set; }
        public string[] weScoreSource { get; set; }
        public bool[] weDirectSelect { get; set; }


        public int SelCondAnz { get; set; }   //Anzahl für SelCond gesetzt
        public SelCondition[] SelCond { get; set; }
        public int GlobalCondAnz { get; set; } //Anzahl Konstruktionsbedingungen
        public GlobalCondition[] GlobalCondList { get; set; }
        public string[] GlobalCondFiles { get; set; }
        public int GCNr { get; set; }   //Index für GlobalcondList
        public int[] CondNr2GCNr { get; set; }
        /// <summary>
        /// Default field separator for import files.
        /// </summary>
        public string ImportDataSep = ";";
        /// <summary>
        /// Default replacement separator, a comma.
        /// </summary>
        public string ReplaceDataSep = ",";
        public List<DataFilter> DataFilterList = new List<DataFilter>();
        public bool SuppressCalcColumnValueException = false;
        public List<ImportFile> ImportFileList;

        public int CfgDirectSelectColNr { get; set; }    //Spaltennummer im Config.txt für Direktselektion
        public int DirectSelectColNr { get; set; }       //Spaltennummer im ppRawData für Direktselektion
        public int weDirectSelectCount;
        public string SavedDirectSelect;

        public int CfgScoreColNr { get; set; }   //Spaltennummer im Config.txt für Bewerteten Info
        public int ScoreColNr { get; set; }      //Spaltennummer im ppRawData für Bewerteten Info
        public bool ScoreValid { get; set; }    //Befehl Bewertung2Daten ist ausgeführt worden

        public int CfgLastAuditColNr { get; set; }   //Spaltennummer im Config.txt für letzten Prüfer
        public int LastAuditColNr { get; set; }      //Spaltennummer im ppRawData für letzten Prüfer

        public int CfgLastAuditIDColNr { get; set; }   //Spaltennummer im Config.txt für letzte Audit-Id
        public int LastAuditIDColNr { get; set; }      //Spaltennummer im ppRawData für letzte Audit-Id

        public bool UseVormerkungen { get; set; }   //Vormerkungen eingerichtet

        public int CfgVormerkungDateColNr { get; set; }   //Spaltennummer im Config.txt für Vormerkung-Datum
        public int VormerkungDateColNr { get; set; }      //Spaltennummer im ppRawData für Vormerkung-Datum

        public int CfgVormerkungUserColNr { get; set; }   //Spaltennummer im Config.txt für Vormerkung-Benutzer
        public int VormerkungUserColNr { get; set; }      //Spaltennummer im ppRawData für Vormerkung-Benutzer

        public int CfgVormerkungDescColNr { get; set; }   //Spaltennummer im Config.txt für Vormerkung-Beschreibung
        public int VormerkungDescColNr { get; set; }      //Spaltennummer im ppRawData für Vormerkung-Beschreibung

        public List<Vormerkung> vmList;
        public DateTime vmListDT;      //DT wenn Vormerkung gelesen

        public int fCount { get; set; }   //Anzahl Felder
        public rkField[] DataField { get; set; }

        public int[] ChkListDisplayObj { get; set; }

        public int ChkTopicAnz { get; set; }
        public string[] ChkTopicList { get; set; }
        public string ChkTopicState { get; set; }  //TopicNr die aktuell angezeigt wird. 0 entspricht Fazit
        public string[] ChkSubTopicList { get; set; }
        public string[] ChkSubTopicState { get; set; }  //SubTopicNr die aktuell angezeigt wird. 0 entspricht Fazit
        public int ChkAttribAnz { get; set; }  //Anzahl unterschiedlicher Attribute
        public string[] ChkAttribList { get; set; }
        public int ChkItemAnz { get; set; }
        public CheckListItem[] ChkItemList { get; set; }
        public int ChkFilterAnz;
        public CheckListFilter[] ChkFilterList;

        public int[,] ChkWeTopicFestAnz { get; set; }
        public int[,] ChkWeTopicGravAnz { get; set; }

        public List<CheckListAttribute> ChkDefaultAttribList { get; set; }
        public List<string>[] ChkUsedAttribValuesList;

        public TBS[] TBSList { get; set; }
        public TBS[] TBSGlobalList;  //Hier werden alle TBS eingelesen, die in __default verwendet werden
        public int TBSGlobalAnz;
        public int TBSAnz { get; set; }
        public DateTime TBSGlobalLastChanged;
        public bool AttachmentsDisplayMode { get; set; }
        public bool LinksDisplayMode { get; set; }

        public IRB[] IRBList { get; set; }
        public int IRBAnz { get; set; }
        public IRBVar[] IRBVarList { get; set; }
        public int IRBVarAnz { get; set; }
        public IRBVar[] ChkVarList { get; set; }
        public int ChkVarAnz { get; set; }
        public static rkData rkDaten
        {
            get
            {
                // Returns the instance that _rkdata (rkData.FilesAndObjects.cs) holds.
                return _rkdata;
            }
        }

        public int ppRawDataCount { get; set; } //Anzahl der Datensaetze in der Datei pp.raw;

        public int ppCount { get; set; }  //Anzahl der PP    
        public PrüfProjekt[] ppList { get; set; }

        public rkWE[] rkWEList { get; set; }


        public string CfgFileInfo { get; set; }
        public int CurrentPP { get; set; } //aktuell verwendetes Projekt
        /// <summary>
        /// Values: 0 = derive from the project status in ReadProjectData, 1 = import, 2 = audit.
        /// </summary>
        public int CurrentWorkMode { get; set; } //Workmode (0 aus Status des PP bestimmen / 1 Import / 2 Bewertung)

        /// <summary>
        /// Appends one line to ParseConfig.log in the current project folder, using the system
        /// default ANSI code page. Nothing is written while project 0 is current.
        /// </summary>
        public void WriteParseLog(string s)
        {
            if (this.CurrentPP == 0) return;

            // The file is opened and closed on every call, so each line is on disk straight away.
            // If WriteLine throws, Close is skipped.
            StreamWriter wp = new StreamWriter(this.ppList[this.CurrentPP].Path + "\\ParseConfig.log", true, Encoding.Default);
            wp.WriteLine(s);
            wp.Close();
        }

        /// <summary>
        /// The match is on the file-name ending only, ignoring case; for example "DATA.CSV" matches
        /// an entry ".csv". Returns false when the extension list is empty.
        /// </summary>
        public bool IsImportFile(string fName)
        {
            for (int i = 0; i < DEF.IMPDATAFILESEXTLIST.Length; i++)
            {
                if (fName.EndsWith(DEF.IMPDATAFILESEXTLIST[i],StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }
    }
}
