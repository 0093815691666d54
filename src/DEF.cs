/*
 * Collects shared constants: file and folder names, extensions, field separators, planning status
 * codes, report property slots, history limits and key bindings. Nothing here is computed, and
 * other code reads each value by name. Several fields are static rather than const, so they can be
 * reassigned while the program runs, and code compiled against them reads the current value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PRILARIX.RK;

namespace PRILARIX.RK {
	public static class DEF {
		// default filenames
		public const String ICFILENAME = "Files.lst";
		/// <summary>
		/// DATASEP (";") and SEP ("|") are different characters, so both levels of splitting can
		/// appear in one line without clashing.
		/// </summary>
		public const String DATASEP = ";"; // separator of data fields
		public const String SEP = "|"; // separator of fields ;
		public const String REPLACEDATASEP = "{COLON}";
		public const String CHK_LANG_KURZ_SEP = "<(o)>";
		public const String INDENT = "    ";
		public const String LIZFILE = "Lizenz";
		public const String AUTH_SEQ = "ADMIN";
		public const String IFILENAME = "Prüfung.ini";
		/// <summary>
		/// Unlike the names around it, CACHEFILE is a static field and not a const, so its value
		/// can change at runtime.
		/// </summary>
		public static String CACHEFILE = "Cache.dat";
		public const String ALLTXTIFILENAME = "Prüfung.dat";
		public const String ALLTXTLOCKFILENAME = "Prüfung.lock";
		public const String PARSELOGFILENAME = "ParseConfig.log";
		public const String READDATALOGFILENAME = "ReadData.log";
		public const String USERFILENAME = "Users.dat";
		public const string ROLEFILENAME = "Roles.dat";
		public const String SEARCHINFOFILENAME = "Suchinformationen.dat";
		public const String STATINFOFILENAME = "Statistik.dat";
        public const String IMPDATAFILEDIR = "ImportDaten";
        /// <summary>
        /// The extension array and the filter string below name the same two extensions, so a new
        /// import type has to be added to both.
        /// </summary>
        public static String[] IMPDATAFILESEXTLIST = { ".txt", ".csv" };
        public const String IMPDATAFILESEXTFILTERLIST = "*.txt;*.csv";
		public const string CHECKLISTFILEEXT = ".chk";
		public const string CHECKLISTFILTEREXT = ".clf";
		public const string MSGFILEEXT = ".msg";
        public const String CHKCHGLOG = "CheckListChange.log";
		public const String ATTACHMENTSDIR = "Dateianhänge";
		public const String ATTACHMENTSINFOEXT = ".ref";
		public const String LINKSDIR = "Links";
		/// <summary>
		/// LINKSEXT has the same value ".ref" as ATTACHMENTSINFOEXT, and the two are separate
		/// fields, so changing one leaves the other unchanged.
		/// </summary>
		public const String LINKSEXT = ".ref";
		public const String SELDATAFILEDIR = "PrüfungsDaten";
		public const String CLOSEDDATAFILEDIR = "(Abgeschlossen)";
		public const String ALLCHKLISTDIR = "Checklisten";
		public const String CHKLISTATTRIBFILE = "ChecklistenAttribute.dat";
		public const String CHKDATAFILEDIR = "Feststellungen";
		public const string CHKDATAFILEEXT = ".dat";
		public const string SIZDATAFILEEXT = ".siz";
		public const String SELDATAFILEEXT = ".we";
		/// <summary>
		/// Gives inactive selection files a suffix different from SELDATAFILEEXT (".we"), so they
		/// do not match the active pattern.
		/// </summary>
		public const String ISELDATAFILEEXT = ".bkp"; // for inactive selection files
        public const String SELCONDFILENAME = "SelCond.ini";
		/// <summary>
		/// GLOBALCONDDIR has the same value as ALLUSERDATADIR further down, and GLOBALCONDEXT
		/// matches CHKDATAFILEEXT (".dat").
		/// </summary>
		public const String GLOBALCONDDIR = "Benutzerdaten";
		public const String GLOBALCONDPREFIX = "gc_";
		public const String GLOBALCONDEXT = ".dat";
		public const String STDCOLFILENAME = "_StdCols.ini";
		public const String IRBFileName = "IndividuelleReportBausteine.dat";

		public const String REPSTDDESIGNDIR = "Reportdesigns";
		/// <summary>
		/// Four labels, indexed from 0 in the order shown.
		/// </summary>
		public static String[] LIZMODES = { "unlizenzierte Demoversion", "lizenzierte Vollversion", "Betaversion", "Testversion"};

		// Pruefungsplanungsstati:
		public const int PPSTATUSNUL = 0; // nach der Parametrierung einer PP gibt es den niedrigsten 0er-Status (Status-Indikator leer)
		/// <summary>
		/// The status values rise with the stages, 0, 20, 40 and 60, and 99 is kept for a deleted
		/// plan.
		/// </summary>
		public const int PPSTATUSSEL = 20; // Selektion bereitgestellt
		public const int PPSTATUSAUD = 40; // Prüfung läuft
		public const int PPSTATUSEND = 60; // Prüfung abgeschlossen
		public const int PPSTATUSMAX = 99; // PP gelöscht

		public const String LOGDIR = "Logs";
		public const String EDITLOGDIRNAME = "EditLogData";
		/// <summary>
		/// Holds the literal token {PP} rather than a finished file name.
		/// </summary>
		public const String EDITLOGFILENAME = "Edit{PP}.log";

		// Einstellungen für den Edit-Bereich:
		public const int WEKEYATTRNR = 0; // Position im Result-Dictionary aller Texte, wo der Keywert der WE steht.

		public const int MAXSELMARKS = 100; // max. Anzahl von Markierungen pro Pruefung.
		public const int MAXSELCONDS = 1000; // max. Anzahl von Suchbedingungen die pro Selektion gespeichert werden können.

		public static int EXTRACOLANZ = 4; // für "zusätzliche" Export-Spalten: Rohdatentext, WE-Text, Feststellungstext und und Fazittext

		/// <summary>
		/// The array has three templates. They use brace tokens, and their parts are split by the
		/// same "|" character as SEP.
		/// </summary>
		public static String[] STDEXPTEXT = { "{TOPIC}|{FRAGE}", "Klassifizierung: {KLASSIFIZIERUNG}|Umsetzung durch: {UMSETZUNG}", "{TEXT}" };
		public static String ColNameFazitLang = "Hinweise/Beanstandungen";
		public static String ColNameFazitKurz = "zusammenfassende Hinweise/Beanstandungen";
		public static String ColNameFestLang = "Feststellungstexte";
		public static String ColNameFestKurz = "zusammenfassende Feststellungen";
		public static String ColNameKlassifizierung = "Klassifizierung";
		public static String ColNameUmsetzung = "Umsetzung durch";
		/// <summary>
		/// A tab between columns and a carriage return plus line feed between lines.
		/// </summary>
		public const String EXP_CSEP = "\t";
		public const String EXP_LSEP = "\r\n";

		public static string LabelRisikoeinstufung = "Risikoeinstufung";
		public static string LabelRisikoeinstufung2 = "Risikoeinstufung 2";
		public static string LabelRisikoeinstufung3 = "Risikoeinstufung 3";
		public static string LabelQS = "";

		public const String BATCHDIR = "Batch";

		public const String TUTORIALSTATUSEXT = ".tut";
		public const String TUTORIALDIR = "Hilfe";
		public const String TUTORIALCFG = "Help.cfg";
		public const String MANUAL_TECH = "Technische_Anleitung_RK_2.0.pdf";
		public const String MANUAL_USER = "Benutzerhandbuch_RK_2.0.pdf";

		public const String CLONELABEL = "-Clone";
		// für die "dynamischen" Properties im Report
		public const int PSET_COUNT = 7; // Anzahl
		public const int PSET_CHKENG = 0;
		public const int PSET_CHKENG2 = 1;
		public const int PSET_CHKENG3 = 2;
		public const int PSET_CHKLEVEL = 3;
		public const int PSET_CHKTARGET = 4;
		public const int PSET_CHKTXT = 5;
		public const int PSET_ALLTXT = 6;

		// für Alt-Tab
		public const int MAX_DHISTORY = 5;
		public const int MAX_UNDO = 5;

		public const string ALLUSERDATADIR = "Benutzerdaten";
		public const String TBSPOOLFILE = "TBS-Pool.tbs";
		public const String TBSEXT = ".tbs";
		/// <summary>
		/// Keys comes from Windows Forms. The only key bindings here are F12 (TBKey) and F7
		/// (SPELLCHECKKey).
		/// </summary>
		public const Keys TBKey = Keys.F12;

		public const String EREPTPLFILENAME = "EReportTemplate.htm";
		public const String REPTPLFILENAME = "ReportTemplate.htm";
		/// <summary>
		/// Two different prefixes, "gtr_" and "ger_", share the one extension REPEXT.
		/// </summary>
		public const String GLOBALREPPREFIX = "gtr_";
		public const String GLOBALEREPPREFIX = "ger_";
		public const String REPEXT = ".rep";

		public const String HTMLELEMENTSFILENAME = "Html-Elements.ini";

		public const String CHKLISTEXPTPLFILENAME = "CheckListExportTemplate.htm";

		// Redis Constants
		public const String REDIS_MARKEXT = "mrk";

		public const String REDIS_IMPORTLOG = "RedisImport.log";


		/// <summary>
		/// Two separators made of several characters, which differ only in their middle character.
		/// </summary>
		public const String REDIS_DSEP = "~@~";
		public const String REDIS_DSEP2 = "~#~";

		public const String REDIS_PPLIST = "rediskexp.csv";
		public const String REDIS_ALIST = "rediskauditorexp.csv";

		// Vormerkungsliste
		public const String VMFILENAME = "Vormerkungsliste.txt";

		public const string DFEXT = ".flt";

		public const Keys SPELLCHECKKey = Keys.F7;
	}
}
