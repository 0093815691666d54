/*
 * Builds and holds the program's catalogue of configurable settings as one shared instance reached
 * through ProgSets. InitProgSets fills EntryList from slot 1 upward with one ProgSet per setting.
 * Each ProgSet is built from the same eleven reused locals: key, label, group key, type enum,
 * default, display list, minimum, help text, caption, permission enum and restart flag. It then
 * stores the count in EntryCount and lays the user's saved "UserSettings" values from AppConfig
 * over each entry. When ApplicationData holds master INI keys, it also marks which settings are
 * user specific. GetProgSetCatDisplayName maps the group keys used here to German display names.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace PRILARIX.RK.Data
{
    /// <summary>
    /// Diese Klasse kapselt die Liste der verfügbaren Programmeinstellungen
    /// </summary>
    class ProgSetList
    {
        /// <summary>
        /// Private, so the only instance is the one the static field below creates. The array
        /// starts as 1000 null references. InitProgSets begins filling at slot 1, so slot 0 stays
        /// null and at most 999 settings fit; a thousandth one would index EntryList[1000] and
        /// throw IndexOutOfRangeException. CurrSetNr starts at 0, which lies below the 1 ..
        /// EntryCount range named in its summary until a caller sets it.
        /// </summary>
        private ProgSetList() { CurrSetNr = 0; EntryCount = 0; EntryList = new ProgSet[1000]; }

        /// <summary>
        /// Liefert die Programmeinstellungsstruktur
        /// </summary>
        public static ProgSetList ProgSets { get { return _pset; } }
        /// <summary>
        /// Created by the static field initializer before ProgSets is first read, so ProgSets never
        /// returns null. InitProgSets writes through ProgSets rather than through this. Both name
        /// the same object, because in this class the private constructor is called only here.
        /// Calling InitProgSets a second time builds fresh ProgSet objects into the same slots and
        /// reads the user profile again.
        /// </summary>
        private static ProgSetList _pset = new ProgSetList();

        /// <summary>
        /// Anzahl der verfügbaren Programmeinstellungen
        /// </summary>
        public int EntryCount { get; set; }

        /// <summary>
        /// Array mit den verfügbaren Programmeinstellungen
        /// </summary>
        public ProgSet[] EntryList { get; set; }

        /// <summary>
        /// Speichert/liefert die Nummer der aktuellen Programmeinstellung (1 .. EntryCount)
        /// </summary>
        public int CurrSetNr { get; set; }

        /// <summary>
        /// Initialisiert die Programmeinstellungen
        /// </summary>
        public void InitProgSets()
        {
            // Slot counter. Every entry is stored with EntryList[++i], so the increment happens
            // before indexing. The first setting therefore lands in slot 1, and after the last one
            // i equals the number of settings. That number is then copied into EntryCount.
            int i = 0;
            // Every block below reuses these locals. A block that does not assign one of them
            // passes on the value left by the previous block, so a new block should set all eleven
            // before its ProgSet is constructed.
            string Name = "";
            string LongName = "";
            string Cat = "";
            // Type and Perm have no initial value. The compiler still accepts their later use
            // because the first block assigns both before the first constructor call.
            PRILARIX.RK.Data.ProgSet.ProgSetType Type;
            // Some blocks use null as the default and others the empty string. Both count as empty
            // in the IsNullOrEmpty check near the end of the method, so neither gives that check a
            // value to fall back to.
            string DefaultValue = null;
            string DisplayList = "";
            string Minimum = "";
            string Remark = "";
            string Category = "";
            PRILARIX.RK.Data.ProgSet.ProgSetPerm Perm;
            bool Restart = false;

            /*
             * Einstellung A-03: Programmstart: Assistent beim Programmstart automatisch öffnen
             */
            Name = "ShowCTWiz";
            // This first setting is stored in slot 1. For singlesel settings, DisplayList holds
            // the choices separated by ';'. Each singlesel block in this method keeps its default
            // identical to one of those choices, here "Ja" out of "Ja;Nein", and an edited list
            // should keep that match.
            LongName = "Assistent automatisch starten";
            Cat = "START";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "Ja";
            DisplayList = "Ja;Nein";
            Minimum = "";
            Remark = "Assistent für häufige Aufgaben bei Programmstart automatisch öffnen";
            Category = "Autostart";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            // Argument order must follow the ProgSet constructor: Name, LongName, Cat, Type,
            // DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart. Eight of the
            // eleven arguments are strings, so swapping two of them still compiles and only shows
            // up as wrong text or values at run time.
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * PRÜFUNGSLISTE: Archivierungserinnerung
             */
            Name = "PPRemAge";
            // A numeric setting kept as text. The default "6" and the range text "0-30" are
            // strings, and Minimum "0" is passed separately. Code reading this entry gets the text
            // "6", not a number. The Remark states that 0 switches the reminder off.
            LongName = "Archivierungserinnerung";
            Cat = "START";
            Type = ProgSet.ProgSetType.num;
            DefaultValue = "6";
            DisplayList = "0-30";
            Minimum = "0";
            Remark = "Wenn Prüfungen vorhanden sind, deren Abschluß länger als die angegebene Anzahl Jahre zurückliegt, wird bei Öffnen der Prüfungsliste ein Hinweis angezeigt.\r\n\r\n" +
                "Der Wert 0 schaltet die Funktion aus.";
            Category = "Jahre nach Prüfungsabschluß";
            // Perm differs from block to block (user, orga, tech). It is only handed to the
            // constructor here, so this method itself treats all permission levels alike.
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * P-01: Mastersicherungsort
             */
            Name = "MasterDir";
            // Default is null, so the fall-back-to-default step near the end of the method cannot
            // supply a path for this setting. Only a saved user entry, or a value the ProgSet
            // constructor sets, gives it one.
            LongName = "Master-Datenverzeichnis";
            Cat = "DIRS";
            Type = ProgSet.ProgSetType.dir;
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            // ProgName is concatenated once, when InitProgSets runs. The Remark keeps the name as
            // it was at that moment, so Context.RunContext must already be set up before this
            // method is called.
            Remark = "Verzeichnis, in dem die maßgebliche Masterkopie aller Daten abgelegt wird. Auf dieses Verzeichnis müssen alle Arbeitsplätze Zugriff haben, von denen aus mit " + Context.RunContext.ProgName + " gearbeitet wird.";

            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * P-02: Lokales Datenverzeichnis
            */
            Name = "CacheDir";
            // Same directory type and null default as MasterDir, but Restart is true here where
            // MasterDir passes false. The flag is only stored with the entry in this method.
            LongName = "Lokales Datenverzeichnis";
            Cat = "DIRS";
            Type = ProgSet.ProgSetType.dir;
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Lokales Verzeichnis, in dem Kopien der gemeinsamen Daten aus dem Master-Datenverzeichnis abgelegt werden " +
                                "damit eine Arbeit auch ohne Kontakt mit dem Master-Datenverzeichnis möglich ist (z.B. auf einem Laptop, das vom Netzwerk getrennt ist). ";

            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * P-03: Synchronisationsmodus
            */
            Name = "SyncMode";
            // The default repeats the first choice character for character, parenthesised part
            // included. None of the three choices contains a ';' of its own, so splitting
            // DisplayList on ';' yields exactly three items.
            LongName = "Synchronisationsmodus";
            Cat = "DIRS";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "Automatisch (nach jeder Änderung)";
            DisplayList = "Automatisch (nach jeder Änderung);Manuell;Nicht";
            Minimum = "";
            Remark = "Regelt, wann die geladenen Prüfungsdaten aktualisiert werden, um zwischenzeitlich durch andere Benutzer vorgenommene Änderungen abzubilden";

            Category = "Aktualisierung der geladenen Prüfung erfolgt";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * P-04: Verschlüsselung
             */
            Name = "CryptMode";
            // Same "Ja;Nein" choice list as ShowCTWiz, with "Ja" as default.
            LongName = "Verschlüsselung";
            Cat = "DIRS";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "Ja";
            DisplayList = "Ja;Nein";
            Minimum = "";
            Remark = "Regelt, ob die Daten und Feststellungen der Engagementprüfung verschlüsselt oder im Klartext gespeichert werden";

            Category = "Verschlüsselt speichern?";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * P-05: Checklistenverzeichnis
            */
            Name = "ChkDir";
            // The default path is built at call time from Context.RunContext.WorkVz. With a WorkVz
            // of C:\Work it becomes C:\Work\Checklisten. Path.Combine throws ArgumentNullException
            // if WorkVz is null, which would stop InitProgSets at this block.
            LongName = "Checklistenverzeichnis";
            Cat = "DIRS";
            Type = ProgSet.ProgSetType.dir;
            DefaultValue = Path.Combine(Context.RunContext.WorkVz, "Checklisten");
            DisplayList = "";
            Minimum = "";
            Remark = "Verzeichnis, in dem die verfügbaren Checklistendateien liegen.";

            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * P-06: Substitutionsdateiverzeichnis
            */
            Name = "SubstDir";
            // Defaults to the same folder as ChkDir, WorkVz\Checklisten. It is a separate key, so
            // its saved value is matched and overlaid independently of ChkDir.
            LongName = "Substitutionsdateienverzeichnis";
            Cat = "DIRS";
            Type = ProgSet.ProgSetType.dir;
            DefaultValue = Path.Combine(Context.RunContext.WorkVz, "Checklisten");
            DisplayList = "";
            Minimum = "";
            Remark = "Verzeichnis, in dem die verwendeten Substitutionsdateien liegen.";

            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * P-07: Batchverzeichnis
            */
            Name = "BatchDir";
            // Unlike the WorkVz-based folders above, this default hangs off
            // Application.StartupPath, the folder of the running executable. System.IO.Path is the
            // same Path class the other blocks call without the namespace.
            LongName = "Batchverzeichnis";
            Cat = "DIRS";
            Type = ProgSet.ProgSetType.dir;
            DefaultValue = System.IO.Path.Combine(Application.StartupPath, "Batch");
            DisplayList = "";
            Minimum = "";
            Remark = "Verzeichnis, in dem die Batchdateien für Hyperlinks gespeichert werden.";

            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * P-08: Tutorialverzeichnis
            */
            Name = "HelpDir";
            // Also based on Application.StartupPath. The resulting default is StartupPath\Hilfe.
            LongName = "Tutorialverzeichnis";
            Cat = "DIRS";
            Type = ProgSet.ProgSetType.dir;
            DefaultValue = Path.Combine(Application.StartupPath, "Hilfe");
            DisplayList = "";
            Minimum = "";
            Remark = "Verzeichnis, in dem die Tutorial- und Hilfedateien liegen.";

            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * A-03: Leseberechtigte (Standardvorgabe)
             */
            Name = "StdReaders";
            // Default is the empty string rather than null. The Remark asks for a comma-separated
            // list, unlike the ';'-separated lists used by the CHK settings further down.
            LongName = "Leseberechtigte (Standardvorgabe)";
            Cat = "ADDPP";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = "";
            DisplayList = "";
            Minimum = "";
            Remark = "Liste der Benutzer (Anmelde- oder Anzeigenamen als kommagetrennte Liste), die bei Neuanlage einer Prüfung standardmäßig als Leseberechtigte vorgeschlagen werden";

            Category = "Leseberechtigte";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * P-09: Auswahldialog-Rootverzeichnis
            */
            Name = "StdDlgRootDir";
            // Minimum holds a choice text here ("Desktop") rather than a number. Like every
            // Minimum in this method, the string is handed to ProgSet unchanged.
            LongName = "Auswahldialog-Rootverzeichnis";
            Cat = "DIRS";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "Desktop";
            DisplayList = "Desktop;Computer;Dokumente";
            Minimum = "Desktop";
            Remark = "Root-Verzeichnis für Verzeichnis-Auswahldialoge";

            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * E-01.1: Cache verwenden
             */
            Name = "UseCache";
            // Default "Nein" with Restart false.
            LongName = "Cache verwenden";
            Cat = "IMP";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "Nein";
            DisplayList = "Ja;Nein";
            Minimum = "";
            Remark = "Eingelesene Datendateien in einem Cache zwischenspeichern (sorgt für schnelleres Einlesen bei erneutem Laden)";

            Category = "Cache verwenden";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * E-01.5: Standard-Importverzeichnis
            */
            Name = "DefaultImportDir";
            // Default is "" rather than null. In the IsNullOrEmpty check near the end of the
            // method both behave the same.
            LongName = "Standard-Importverzeichnis";
            Cat = "IMP";
            Type = ProgSet.ProgSetType.dir;
            DefaultValue = "";
            DisplayList = "";
            Minimum = "";
            Remark = "Startverzeichnis für den Dateiauswahldialog beim Datenimport";

            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * E-01.7: Importskript
            */
            Name = "ImportCmd";
            // Null default. Per the Remark, an empty value means a plain file selection is used
            // instead of a script.
            LongName = "Importskript";
            Cat = "IMP";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Skript, das bei Klick auf den 'Import'-Button in der Projektauswahl aufgerufen wird (einfache Dateiselektion, falls leer)";

            Category = "Skriptname";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * E-01.8: Importskript-Parameter
            */
            Name = "ImportCmdParam";
            // The %D in the value is a placeholder named in the Remark. Nothing in this file
            // replaces it; the text is stored as entered.
            LongName = "Importskript Parameter";
            Cat = "IMP";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Parameter für das Skript, das bei Klick auf den 'Import'-Button in der Projektauswahl aufgerufen wird (%D für das Datenverzeichnis, in dem die Importdaten abgelegt werden sollen)";

            Category = "Skriptparameter";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * DA-03.1: Farbe für unmittelbar selektierte Daten
             */
            Name = "ColorMatchedData";
            // Colors are stored as the decimal text of Color.ToArgb(), a signed 32-bit value with
            // alpha in the top byte. Black is ARGB FF000000, which as a signed int is -16777216,
            // so the default string is "-16777216". Any opaque color gives a negative number,
            // because alpha 255 sets the sign bit.
            LongName = "Farbe für unmittelbar selektierte Daten";
            Cat = "SEL";
            Type = ProgSet.ProgSetType.color;
            DefaultValue = Color.Black.ToArgb().ToString();
            DisplayList = "";
            Minimum = "";
            Remark = "Schriftfarbe für unmittelbar selektierte Daten";
            // The Remark is built with += in two steps: a short title first, then the longer text
            // after a blank line. Several other Remarks below follow the same layout.
            Remark += "\r\n\r\nRegelt die Schriftfarbe für die Darstellung von Datensätzen, die die ausgewählten " +
                                "Selektionsbedingungen unmittelbar erfüllen (also nicht nur Teil eines Engagements sind, bei dem ein anderer Datensatz den Selektionsbedingungen genügt) und " +
                                "daher in der Prüfungsauswahl enthalten sein werden.";
            Category = "Farbe";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * DA-03.2: Farbe für übernommene Daten
            */
            Name = "ColorSelectedData";
            // Same black default and the same Remark layout as ColorMatchedData. Only the Name and
            // the wording differ.
            LongName = "Farbe für selektierte Daten";
            Cat = "SEL";
            Type = ProgSet.ProgSetType.color;
            DefaultValue = Color.Black.ToArgb().ToString();
            DisplayList = "";
            Minimum = "";
            Remark = "Schriftfarbe für selektierte Daten";
            Remark += "\r\n\r\nRegelt die Schriftfarbe für die Darstellung von Datensätzen, die gemäß ausgewählter " +
                                "Selektionsbedingungen in der Prüfungsauswahl enthalten sein werden.";
            Category = "Farbe";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);


            /*
             * DA-03.3: Farbe für nicht übernommene Daten
             */
            Name = "ColorUnselectedData";
            // Default is the ToArgb text of Color.Gray, again a negative decimal because the color
            // is opaque.
            LongName = "Farbe für unselektierte Daten";
            Cat = "SEL";
            Type = ProgSet.ProgSetType.color;
            DefaultValue = Color.Gray.ToArgb().ToString();
            DisplayList = "";
            Minimum = "";
            Remark = "Schriftfarbe für unselektierte Daten";
            Remark += "\r\n\r\nRegelt die Schriftfarbe für die Darstellung von Datensätzen, die gemäß ausgewählter " +
                                "Selektionsbedingungen nicht in der Prüfungsauswahl enthalten sein werden.";
            Category = "Farbe";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * DA-05.1: Anzeigemodus
             */
            Name = "RowDispMode";
            // Minimum repeats the default choice "Virtual Mode". Restart is true, like the other
            // display settings in the SEL group.
            LongName = "Anzeigemodus";
            Cat = "SEL";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "Virtual Mode";
            DisplayList = "Virtual Mode;Real Mode";
            Minimum = "Virtual Mode";
            Remark = "Anzeigemodus für die Listenanzeige. In der Regel sollte 'Virtual Mode' gewählt werden, da diese Einstellung besonders bei langen Listen deutlich schneller ist. Nur bei Problemen auf 'Real Mode' umstellen.";
            Category = "Anzeigemodus";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * DA-05.2: Anzeigelimit
             */
            Name = "RowDispLimit";
            // Default "1000" is text. DisplayList and Minimum are empty here, unlike PPRemAge,
            // which passes a range and a minimum. The Remark, extended below, says 0 removes the
            // limit and that the value only matters when RowDispMode is "Real Mode".
            LongName = "Anzeigelimit (Listenzeilen)";
            Cat = "SEL";
            Type = ProgSet.ProgSetType.num;
            DefaultValue = "1000";
            DisplayList = "";
            Minimum = "";
            Remark = "Anzeigelimit für Zeilen";
            // Each += adds one paragraph, so the Remark ends up as four paragraphs separated by
            // blank lines.
            Remark += "\r\n\r\nWird als Anzeigemodus 'Real Mode' gewählt, so kann der Aufbau der Listenanzeige lange dauern, wenn die Liste sehr viele (deutlich über Tausend) Einträge enthält.\r\n\r\nDiese Einstellung regelt, bis zu welcher Zeilenzahl die Liste sofort dargestellt wird. Für längere Listen muß die Anzeige explizit durch Doppelklick ausgelöst werden.";
            Remark += "\r\n\r\n" + "Der Wert 0 setzt das Limit außer Kraft.";
            Remark += "\r\n\r\n" + "Anmerkung: wirkt nur, wenn als Anzeigemodus 'Real Mode' eingestellt ist.";
            Category = "Anzeigelimit";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * CH-02.0: Txt rubriken
             */
            Name = "AllTxt";
            LongName = "Textrubriken für die Gesamtprüfung";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            // The default lists five headings separated by ';'. The Remark also allows
            // 'name|tooltip' items: "Entwurf|Formulierungsentwurf für den Report;Anmerkungen"
            // gives the item "Entwurf" with a tooltip and "Anmerkungen" without one. The verbatim
            // @ string in the Remark contains no backslash, so it reads the same as a normal
            // literal.
            DefaultValue = "Einleitung;Allgemeines;Hauptteil;Schluß;Anmerkungen";
            DisplayList = "";
            Minimum = "";
            Remark = "Rubriken für Textkommentare zur Gesamtprüfung als durch ';' getrennte Liste - leer, falls keine Textkommentare durch den Prüfer eingegeben werden sollen. Jeder Eintrag kann durch Anfügen von '|' um einen Kommentartext erweitert werden (siehe Beispiel unten)." +
                               "\r\n\r\n" + "Wichtig:\r\n" + "Die hier getroffene Einstellung wird bei Anlegen der Prüfung übernommen. Nachträgliche Änderungen wirken sich nicht auf bereits angelegte Prüfungen aus." +
                               "\r\n\r\n" + "Beispiel:\r\n" + @"    Entwurf|Formulierungsentwurf für den Report;Anmerkungen" +
                               "\r\n" + "definiert zwei Rubriken 'Entwurf' und 'Anmerkungen', wobei für erstere noch ein erklärender Kommentar als Tooltip angezeigt wird.";
            Category = "Textrubriken";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * CH-02.1: Txt rubriken
             */
            Name = "ChkTxt";
            // Its default is exactly the example quoted in its own Remark. The Remark text is
            // otherwise the same as AllTxt's, apart from the subject.
            LongName = "Textrubriken für Engagements";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = "Entwurf|Formulierungsentwurf für den Report;Anmerkungen";
            DisplayList = "";
            Minimum = "";
            Remark = "Rubriken für Textkommentare zu Engagements als durch ';' getrennte Liste - leer, falls keine Textkommentare durch den Prüfer eingegeben werden sollen. Jeder Eintrag kann durch Anfügen von '|' um einen Kommentartext erweitert werden (siehe Beispiel unten)." +
                               "\r\n\r\n" + "Wichtig:\r\n" + "Die hier getroffene Einstellung wird bei Anlegen der Prüfung übernommen. Nachträgliche Änderungen wirken sich nicht auf bereits angelegte Prüfungen aus." +
                               "\r\n\r\n" + "Beispiel:\r\n" + @"    Entwurf|Formulierungsentwurf für den Report;Anmerkungen" +
                               "\r\n" + "definiert zwei Rubriken 'Entwurf' und 'Anmerkungen', wobei für erstere noch ein erklärender Kommentar als Tooltip angezeigt wird.";
            Category = "Textrubriken";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * CH-02.2: Stufen für Engagementeinstufung
             */
            Name = "ChkEng";
            // An empty default; per the Remark, an empty list hides the field. This block and the
            // two below share one Remark text describing three separate ratings.
            LongName = "Risikoeinstufungen für Engagements";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = "";
            DisplayList = "";
            Minimum = "";
            Remark = "Mögliche Risikoeinstufungen für Engagements als durch ';' getrennte Liste - leer, falls das Feld dem Prüfer nicht zur Verfügung stehen soll"
                              + "\r\n\r\n" + "Wichtig:\r\n"
                              + " - Die hier getroffene Einstellung wird bei Anlegen der Prüfung übernommen. Nachträgliche Änderungen wirken sich nicht auf bereits angelegte Prüfungen aus.\r\n"
                              + " - es gibt drei solcher Risikoeinstufungen, die einzeln genutzt oder deaktiviert werden können (z.B. für Einstufung, Bank, IR, Tendenz...)\r\n"
                              + " - die Bezeichnung für die jeweilige Risikoeinstufung wird in der Konfigurationsdatei festgelegt.";
            Category = "Risikostufen";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            // Category is not assigned in this block, so the entry reuses "Risikostufen" left in
            // the local by the ChkEng block. A block inserted between them that changed Category
            // would change this entry's caption too.
            Name = "ChkEng2";
            LongName = "Risikoeinstufungen für Engagements 2";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = "";
            DisplayList = "";
            Minimum = "";
            Remark = "Mögliche Risikoeinstufungen für Engagements als durch ';' getrennte Liste - leer, falls das Feld dem Prüfer nicht zur Verfügung stehen soll"
                              + "\r\n\r\n" + "Wichtig:\r\n"
                              + " - Die hier getroffene Einstellung wird bei Anlegen der Prüfung übernommen. Nachträgliche Änderungen wirken sich nicht auf bereits angelegte Prüfungen aus.\r\n"
                              + " - es gibt drei solcher Risikoeinstufungen, die einzeln genutzt oder deaktiviert werden können (z.B. für Einstufung, Bank, IR, Tendenz...)\r\n"
                              + " - die Bezeichnung für die jeweilige Risikoeinstufung wird in der Konfigurationsdatei festgelegt.";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            // Like ChkEng2, this block leaves Category unassigned, so it still holds
            // "Risikostufen" from the ChkEng block.
            Name = "ChkEng3";
            LongName = "Risikoeinstufungen für Engagements 3";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = "";
            DisplayList = "";
            Minimum = "";
            Remark = "Mögliche Risikoeinstufungen für Engagements als durch ';' getrennte Liste - leer, falls das Feld dem Prüfer nicht zur Verfügung stehen soll"
                              + "\r\n\r\n" + "Wichtig:\r\n"
                              + " - Die hier getroffene Einstellung wird bei Anlegen der Prüfung übernommen. Nachträgliche Änderungen wirken sich nicht auf bereits angelegte Prüfungen aus.\r\n"
                              + " - es gibt drei solcher Risikoeinstufungen, die einzeln genutzt oder deaktiviert werden können (z.B. für Einstufung, Bank, IR, Tendenz...)\r\n"
                              + " - die Bezeichnung für die jeweilige Risikoeinstufung wird in der Konfigurationsdatei festgelegt.";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * CH-02.3: Stufen für Feststellungseinstufung
             */
            Name = "ChkLevel";
            // Empty default, so no rating levels are predefined. The Remark again says the value
            // is copied when an audit is created.
            LongName = "Bewertungsstufen für Feststellungen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = "";
            DisplayList = "";
            Minimum = "";
            Remark = "Mögliche Bewertungsstufen für Feststellungen als durch ';' getrennte Liste"
                              + "\r\n\r\n" + "Wichtig:\r\nDie hier getroffene Einstellung wird bei Anlegen der Prüfung übernommen. Nachträgliche Änderungen wirken sich nicht auf bereits angelegte Prüfungen aus.";
            Category = "Bewertungsstufen";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * CH-02.31: Stufen für Feststellungseinstufung: Gravierende Stufe
             */
            Name = "ChkLevelG";
            // Default "3" with range text "0-10". Minimum is left empty here, while PPRemAge
            // passes "0", so the two numeric settings hand different Minimum strings to ProgSet.
            LongName = "Gravierende Feststellung";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.num;
            DefaultValue = "3";
            DisplayList = "0-10";
            Minimum = "";
            Remark = "Bewertungsstufe, ab der eine Feststellung als gravierend gilt" + "\r\n\r\nDiese Einstellung wirkt sich auf die Zusammenfassung von Feststellungen in den Statistiken/Berichten aus.";
            Category = "Bewertungsstufe";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);


            /*
             * CH-02.4: Verantwortliche für Umsetzungen
             */
            Name = "ChkTarget";
            // Empty default. The value is a ';'-separated list, like the other CHK list settings.
            LongName = "Umsetzungsverantwortlich für Feststellungen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = "";
            DisplayList = "";
            Minimum = "";
            Remark = "Mögliche Umsetzungsverantwortliche für Feststellungen als durch ';' getrennte Liste" + "\r\n\r\nWichtig:\r\nDie hier getroffene Einstellung wird bei Anlegen der Prüfung übernommen. Nachträgliche Änderungen wirken sich nicht auf bereits angelegte Prüfungen aus.";
            Category = "Verantwortliche";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * CH-02.5: Anbindungsebene der Checklisten
             */
            Name = "ChkBind";
            // Unlike the other singlesel settings, this DisplayList is not a literal. It starts as
            // "alle" and is extended by the loop below, so its final contents depend on OBJ at
            // call time.
            LongName = "Anbindung der Checklisten";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "alle";
            DisplayList = "alle";
            // Appends one ';'-prefixed name per object level, from Engagement up to but not
            // including Kne, reading the names from OBJ.Name by the enum's integer value. If
            // Engagement were 2 and Kne 5, the names at indices 2, 3 and 4 would follow "alle". If
            // Engagement were not below Kne, the list would stay "alle".
            for (int j = (int)OBJ.Level.Engagement; j < (int)OBJ.Level.Kne; j++)
                DisplayList += ";" + OBJ.Name[j];
            Minimum = "alle";
            Remark = "Diese Einstellung regelt, bis zu welcher dargestellten Objektebene die Checklisten angezeigt werden";
            Category = "Anbindung an";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * CH-01: Anzeige abhängiger Fragen
             */
            Name = "ChkRefDisplay";
            // The choice texts carry a numeric prefix ("0 - ", "1 - "). The stored value is the
            // full text with the prefix, and the default and Minimum both repeat it exactly.
            LongName = "Anzeige abhängiger Checklistenfragen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "0 - verbergen";
            DisplayList = "0 - verbergen;1 - deaktivieren";
            Minimum = "0 - verbergen";
            Remark = "Diese Einstellung regelt die Darstellung abhängiger Checklistenfragen. Bei solchen Fragen wird die Bearbeitung nur gewünscht, wenn zuvor auf eine andere Frage eine bestimmte Antwort gegeben wurde (z.B. Frage: 'Bilanzierend?' -> nur bei 'Ja' Fragen zur Bilanz)\r\n\r\nMit der Einstellung wird bestimmt, ob die Anzeige der Fragen vollständig unterdrückt werden soll oder die Fragen deaktiviert angezeigt werden (schattierte Darstellung, keine Bearbeitung möglich)";
            Category = "Darstellung abhängiger Fragen wenn keine Bearbeitung erfolgen soll";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);


            /*
             * CH-02.1: Rücksetzen abhängiger Fragen
             */
            Name = "ChkRefReset";
            // Same prefix style as ChkRefDisplay. This setting uses Perm orga and Restart false,
            // where ChkRefDisplay uses user and true.
            LongName = "Rücksetzen abhängiger Checklistenfragen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "0 - unbeantwortet";
            DisplayList = "0 - unbeantwortet;1 - irrelevant";
            Minimum = "0 - unbeantwortet";
            Remark = "Diese Einstellung regelt das Rücksetzen der Antwort abhängiger Checklistenfragen. Bei solchen Fragen wird die Bearbeitung nur gewünscht, wenn zuvor auf eine andere Frage eine bestimmte Antwort gegeben wurde (z.B. Frage: 'Bilanzierend?' -> nur bei 'Ja' Fragen zur Bilanz)\r\n\r\nMit der Einstellung wird bestimmt, auf welchen Wert die Antwort abhängiger Fragen gesetzt soll, wenn diese nicht mehr zu beantworten sind (die restlichen Antwortdaten werden in jedem Fall gelöscht).";
            Category = "Für nicht zu beantwortende Fragen Antwort setzen auf";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);


            /*
             * Memoryspalte anzeigen
             */
            Name = "ChkMemory";
            // The choices here are lowercase "ja;nein", while ShowCTWiz, CryptMode, UseCache and
            // UseKNE use "Ja;Nein". A text compared ordinally must use the spelling of the setting
            // being read.
            LongName = "Memoryspalte anzeigen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "nein";
            DisplayList = "ja;nein";
            Minimum = "";
            Remark = " In der Memoryspalte kann für jede Checklistenfrage ein Memory-Marker gesetzt werden. Dies kann z.B. verwendet werden um Fragen zu kennzeichnen, für die "
                       + "noch Rückmeldungen des Fachbereichs ausstehen.";
            Category = "Memoryspalte anzeigen";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);


            /*
             * Memory Farbe
             */
            Name = "ChkMemoryColor";
            // Minimum is the same ARGB text as the default, "-16777216" for black.
            LongName = "Memoryfarbe";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.color;
            DefaultValue = Color.Black.ToArgb().ToString();
            DisplayList = "";
            Minimum = Color.Black.ToArgb().ToString();
            Remark = "Farbe der Checklistenfragen, für die ein Memory-Marker gesetzt wurde.";
            Category = "Farbe";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Sonderspalten anzeigen
             */
            Name = "ChkExtraCols";
            // Four choices, with "alle" as both the default and the Minimum.
            LongName = "Sonderspalten anzeigen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "alle";
            DisplayList = "alle;nur 'beantwortet'-Spalte ('?');nur 'besonders wichtig'-Spalte ('!');keine";
            Minimum = "alle";
            Remark = "Diese Einstellung regelt, welche Sonderspalten für die Checklisten angezeigt werden.\r\n\r\nDiese Spalten können genutzt werden, um innerhalb einer Rubrik beantwortete (Spalte '?') oder besonders hervorgehobene (Spalte '!') Fragen nach oben zu sortieren";
            Category = "Sonderspalten";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Erklärungen anzeigen
             */
            Name = "ChkRemCols";
            // The default and Minimum are the middle choice "nur Langform", not the first item of
            // the list.
            LongName = "Erläuterungsspalten anzeigen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "nur Langform";
            DisplayList = "alle;nur Langform;nur Kurzform";
            Minimum = "nur Langform";
            Remark = "Diese Einstellung regelt, welche Spalten für Erläuterungstexte angezeigt werden.";
            Category = "Erläuterungsspalten";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Substitution von Erklärungen
             */
            Name = "ChkRemSubst";
            // The Remark ties this setting to ChkRemCols: it only applies when that one is "alle".
            // Nothing here links the two entries; each is built on its own.
            LongName = "Erläuterungstexte übernehmen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "keine Übernahme";
            DisplayList = "keine Übernahme;Übernahme von Langform in Kurzform, wenn Kurzform leer;Übernahme von nur Kurzform in Langform, wenn Langform leer;wechselseitige Übernahme, wenn Lang- oder Kurzform leer";
            Minimum = "keine Übernahme";
            Remark = "Diese Einstellung regelt die Übernahme von Erläuterungstexten in Reports, wenn\r\n" +
                                " - sowohl Lang- als auch Kurzform verwendet (angezeigt) werden\r\n" +
                                " - die Langform leer ist, die Kurzform aber nicht (oder umgekehrt)\r\n"
                                + "\r\nHinweis:\r\n" +
                                " - die Übernahme erfolgt nur für die Reporterstellung, also nicht 'permanent'\r\n" +
                                " - die Einstellung wirkt nur, wenn 'Erläuterungsspalten anzeigen' auf 'alle' gesetzt ist\r\n";
            Category = "Übernahmemodus";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Zeichen für Enumeration
             */
            Name = "ChkEnumSymbol";
            LongName = "Aufzählungszeichen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            // The default "#) " ends with a space that separates the marker from the entry text,
            // and Minimum repeats the same three characters. Per the Remark, '#' stands for a
            // running number, so the first item would start with "1) ".
            DefaultValue = "#) ";
            DisplayList = "";
            Minimum = "#) ";
            Remark = "Gibt das Zeichen an, das jedem Eintrag einer Aufzählung (z.B. Liste der Feststellungen) innerhalb einer Tabellenzelle vorangestellt wird.\r\n\r\nDas Zeichen '#' steht dabei für eine fortlaufende Nummer.";
            Category = "Aufzählungszeichen";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Auswertungsspalten anzeigen
             */
            Name = "ChkFestCols";
            LongName = "Feststellungsspalten anzeigen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "alle";
            // Four choices, with the default "alle" first and "keine" last, the same pattern as
            // ChkExtraCols.
            DisplayList = "alle;nur 'Klassifizierung'-Spalte;nur 'Umsetzung'-Spalte;keine";
            Minimum = "alle";
            Remark = "Diese Einstellung regelt, welche Spalten mit Feststellungsdetails für die Checklisten angezeigt werden.";
            Category = "Feststellungsspalten";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Zusätzliche Checkboxspalte
             */
            Name = "ChkUserCol";
            LongName = "Zusatz-Checkboxspalte";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = "alle";
            DisplayList = "";
            Minimum = "";
            Remark = "Wenn hier ein Spaltenname vergeben wird, dann wird in der Checkliste eine zusätzliche Checkboxspalte mit der gewählten Bezeichnung angezeigt.\r\n\r\nDie Funktion kann für beliebige Zwecke genutzt werden (z.B. um während der Prüfung bereits erledigte Feststellungen zu kennzeichnen).";
            Category = "Spaltenname";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Prüfung auf Vollständigkeit
             */
            Name = "ChkCloseChk";
            // Four choices. The default "manuell" is the second item, and Minimum repeats it.
            LongName = "Vollständigkeitsprüfung";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "manuell";
            DisplayList = "nicht verfügbar;manuell;als Hinweis und Frage beim Abschluß;Abschluß nur bei Vollständigkeit erlauben";
            Minimum = "manuell";
            Remark = "Diese Einstellung regelt, ob für die Checklisten eine Vollständigkeitsprüfung angeboten/vorgenommen wird und ob eine Beantwortung aller Fragen Voraussetzung für den Abschluß einer Engagementprüfung ist.";
            Category = "Vollständigkeitsprüfung";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * Filter für die Prüfung auf Vollständigkeit
            */
            Name = "ChkCloseChkFlt";
            // An empty default; per the Remark, no filter then applies to the completeness check.
            LongName = "Checklistenfilter für die Vollständigkeitsprüfung";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.txt;
            DefaultValue = "";
            DisplayList = "";
            Minimum = "";
            Remark = "Diese Einstellung regelt, ob bei einer Vollständigkeitsprüfung ein Checklistenfilter zur Anwendung kommt.\r\n\r\nFalls ja, dann regelt dieser, welche Fragen der Vollständigkeitsprüfung unterliegen.";
            Category = "Checklistenfilter";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * Prüfungslog
            */
            Name = "PPLog";
            // Three prefixed choices, with "0 - nein" as default. ProgName is concatenated into
            // the Remark as well, so that text is fixed when InitProgSets runs.
            LongName = "Prüfungslog führen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "0 - nein";
            DisplayList = "0 - nein;1 - unverschlüsselt;2 - verschlüsselt";
            Minimum = "";
            Remark = "Diese Einstellung regelt, ob ein Prüfungslog geführt wird.\r\n\r\nIm Prüfungslog werden alle Textfeldeingaben (zu Checklistenfragen oder in Freitextrubriken) aufgezeichnet und können später wiederhergestellt werden.\n\n" +
                    "Bei Änderung der Einstellung sollte sichergestellt werden, daß " + Context.RunContext.ProgName + " nicht auf anderen Arbeitsplätzen geöffnet ist, da diese sonst bis zum nächsten Programmstart mit der alten Einstellung weiterarbeiten. Das kann zum Verlust von Logeinträgen führen.";
            Category = "Prüfungslog";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * Änderungslog
            */
            Name = "ChgLog";
            // Two prefixed choices, "0 - nein" and "1 - ja".
            LongName = "Bearbeitungslog führen";
            Cat = "CHK";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue = "0 - nein";
            DisplayList = "0 - nein;1 - ja";
            Minimum = "";
            Remark = "Diese Einstellung regelt, ob ein Bearbeitungslog geführt wird.\r\n\r\nDas Bearbeitungslog zeichnet alle Speichervorgänge auf und dient zur Problemanalyse (bitte nicht verwechseln mit dem Prüfungslog).";
            Category = "Bearbeitungslog";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * Benutzerwörterbuch
            */
            Name = "UserDict";
            LongName = "Benutzerwörterbuch";
            Cat = "CHK";
            // Uses the file type rather than dir. The default is "", and the Remark says an empty
            // value leaves the spell check without a user dictionary.
            Type = ProgSet.ProgSetType.file;
            DefaultValue = "";
            DisplayList = "";
            Minimum = "";
            Remark = "Diese Einstellung gibt den Dateinamen (mit Pfad) für das Benutzerwörterbuch an.\r\n\r\n"
                           + " - Wird keine Datei angegeben, so können bei der Rechtschreibprüfung keine neuen Wörter aufgenommen werden (Option 'Hinzufügen' inaktiv)\r\n"
                           + " - Wenn die Datei nicht existiert, so wird sie automatisch angelegt\r\n"
                           + " - durch die Verwendung von Variablen (z.B. %USERNAME%) im Pfad können benutzerspezifische Wörterbücher angegeben werden";
            Category = "Benutzerwörterbuch für die Rechtschreibprüfung";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * Hauptfenster-Toolbardarstellung
            */
            Name = "MainToolbar";
            LongName = "Hauptfenster Toolbar";
            Cat = "DSP";
            Type = ProgSet.ProgSetType.singlesel;
            // The default is the third of four prefixed choices and must match its text exactly,
            // prefix included.
            DefaultValue = "2 - Symbole mit Text darunter";
            DisplayList = "0 - nur Symbole;1 - Symbole mit Text daneben;2 - Symbole mit Text darunter;3 - kleine Symbole mit Text als ToolTip";
            Minimum = "";
            Remark = "Darstellung der Menüelemente in der Toolbar des Hauptfensters:"
                           + "\r\n\r\n" + "Es kann ausgewählt werden, ob zu den Symbolen ein Text angezeigt werden soll und ob dieser unter oder neben den Symbolen platziert wird";
            Category = "Anzeigemodus";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * Hauptfenster-Hintergrundbild
            */
            Name = "MainBackground";
            LongName = "Hintergrundbild";
            Cat = "DSP";
            Type = ProgSet.ProgSetType.file;
            // File.Exists with a bare file name resolves it against the process's current
            // directory when InitProgSets runs, not against Application.StartupPath as BatchDir
            // does. It returns false rather than throwing when the file cannot be checked, and the
            // default is then null.
            DefaultValue = File.Exists("RK_Hintergrund.jpg") ? "RK_Hintergrund.jpg" : null;
            DisplayList = "";
            Minimum = "";
            Remark = "Hintergrundbild für das Hauptfenster"
                         + "\r\n\r\n" + "Wenn hier eine darstellbare Bildatei angegeben wird, so wird diese als Hintergrundbild des Hauptfensters verwendet.";
            Category = "Bilddatei";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Hintergrund der Listenansicht
             */
            Name = "ColorListViewBack";
            LongName = "Listenhintergrundfarbe";
            Cat = "DSP";
            Type = ProgSet.ProgSetType.color;
            // Default from Color.LightBlue, stored as ToArgb text like every other color setting
            // here.
            DefaultValue = Color.LightBlue.ToArgb().ToString();
            DisplayList = "";
            Minimum = "";
            Remark = "Hintergrundfarbe für Listen."
                          + "\r\n\r\n" + "Regelt die Farbe des Containerhintergrunds der sichtbar wird, wenn eine Liste nicht den gesamten für sie vorgesehenen Platz ausfüllt.";
            Category = "Farbe";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Hintergrund der Listenzeilen
             */
            Name = "ColorListRow";
            LongName = "Listenzeilenfarbe";
            Cat = "DSP";
            Type = ProgSet.ProgSetType.color;
            // Per the Remark, this color applies to odd rows and ColorListAltRow to even rows. The
            // two defaults are white and LightGoldenrodYellow.
            DefaultValue = Color.White.ToArgb().ToString();
            DisplayList = "";
            Minimum = "";
            Remark = "Hintergrundfarbe für Listenzeilen."
                          + "\r\n\r\n" + "Regelt die Hintergrundfarbe der Listeneinträge in ungeraden Zeilen.";
            Category = "Farbe";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Hintergrund der Listenzeilen (alternierend)
             */
            Name = "ColorListAltRow";
            LongName = "Listenzeilenfarbe (alternierend)";
            Cat = "DSP";
            Type = ProgSet.ProgSetType.color;
            DefaultValue = Color.LightGoldenrodYellow.ToArgb().ToString();
            DisplayList = "";
            Minimum = "";
            Remark = "Hintergrundfarbe für Listenzeilen (alternierend)."
                          + "\r\n\r\n" + "Regelt die Hintergrundfarbe der Listeneinträge in geraden Zeilen.";
            Category = "Farbe";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Einrückung abhängiger Fragen
             */
            Name = "ChkRefIndent";
            LongName = "Einrückung abhängiger Checklistenfragen";
            Cat = "DSP";
            Type = ProgSet.ProgSetType.num;
            // Default "0" pixels, so dependent questions start without indentation. DisplayList
            // and Minimum are empty, as in RowDispLimit.
            DefaultValue = "0";
            DisplayList = "";
            Minimum = "";
            Remark = "Diese Einstellung regelt die Darstellung abhängiger Checklistenfragen. Bei solchen Fragen wird die Bearbeitung nur gewünscht, wenn zuvor auf eine andere Frage eine bestimmte Antwort gegeben wurde (z.B. Frage: 'Bilanzierend?' -> nur bei 'Ja' Fragen zur Bilanz)"
                       + "\r\n\r\n" + "Mit der Einstellung wird bestimmt, um wieviele Pixel der Fragetext eingerückt werden soll. Eine Einrückung dient dazu, abhängige Fragen unmittelbar optisch kenntlich zu machen.";
            Category = "Einrückung (in Pixel)";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Ebene KNE genutzt
             */
            Name = "UseKNE";
            LongName = "Ebene KNE genutzt";
            Cat = "DSP";
            Type = ProgSet.ProgSetType.singlesel;
            // Default "Ja". Unlike most DSP settings, this one uses Perm orga and Restart false.
            DefaultValue = "Ja";
            DisplayList = "Ja;Nein";
            Minimum = "";
            Remark = "Gibt an, ob die Objektebene KNE (Kreditnehmereinheit) genutzt wird - was häufig nicht der Fall ist."
                + "\r\n\r\nBei Nichtnutzung wird die Ebene KNE in verschiedenen Ansichten ausgeblendet oder schattiert dargestellt.";
            Category = "Ebene KNE genutzt";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-01: Reportverzeichnis
             */
            Name = "StdRepDir";
            LongName = "Reportverzeichnis";
            Cat = "REP";
            Type = ProgSet.ProgSetType.dir;
            // Null default. ProgName is concatenated into the Remark below, and the {…}
            // placeholders listed there are plain text in this method.
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Standard-Speicherverzeichnis für Reports" +
                               "\r\n\r\nBei der Angabe können Umgebungsvariablen (z.B. '%TEMP%') und folgende " + Context.RunContext.ProgName + "-spezifische Variablen verwendet werden:" +
                               "\r\n" + "  {ErstellerID},{ErstellerName} - Anmelde-/Anzeigename Reportersteller" +
                               "\r\n" + "  {PrüfungsNr},{PrüfungsTitel} - Prüfungsnummer und -titel" +
                               "\r\n" + "  {tt},{mm},{jj},{jjjj} - Tag, Monat, Jahr (2/4stellig)" +
                               "\r\n" + "  {Datum},{Zeit} - Datum und Zeit" + "\r\n";
            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-02: Reportverzeichnis Tabellenreports
             */
            Name = "StdGRepDesignDir";
            LongName = "Tabellenreportdesignverzeichnis";
            Cat = "REP";
            Type = ProgSet.ProgSetType.dir;
            // Path.Combine joins WorkVz with a relative path that has a backslash inside. With
            // WorkVz C:\Work the default is C:\Work\Reportdesigns\Tabellenreportdesigns. The
            // verbatim @ string keeps the backslash from being read as an escape.
            DefaultValue = System.IO.Path.Combine(Context.RunContext.WorkVz, @"Reportdesigns\Tabellenreportdesigns");
            DisplayList = "";
            Minimum = "";
            Remark = "Standard-Speicherverzeichnis für Tabellenreport-Designs";
            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-03: Reportverzeichnis Engagementreports
             */
            Name = "StdERepDesignDir";
            LongName = "Engagementreportdesignverzeichnis";
            Cat = "REP";
            Type = ProgSet.ProgSetType.dir;
            // Same pattern as the previous block. The default is
            // WorkVz\Reportdesigns\Engagementreportdesigns.
            DefaultValue = System.IO.Path.Combine(Context.RunContext.WorkVz, @"Reportdesigns\Engagementreportdesigns");
            DisplayList = "";
            Minimum = "";
            Remark = "Standard-Speicherverzeichnis für Engagementreport-Designs";
            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-04: Reportverzeichnis Standardreports
             */
            Name = "StdSRepDesignDir";
            LongName = "Standardreportdesignverzeichnis";
            Cat = "REP";
            Type = ProgSet.ProgSetType.dir;
            // Same pattern again. The default is WorkVz\Reportdesigns\Standardreportdesigns.
            DefaultValue = System.IO.Path.Combine(Context.RunContext.WorkVz, @"Reportdesigns\Standardreportdesigns");
            DisplayList = "";
            Minimum = "";
            Remark = "Standard-Speicherverzeichnis für Standardreport-Designs";
            Category = "Verzeichnis";
            Perm = ProgSet.ProgSetPerm.orga;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-05: Reportname über Muster
             */
            Name = "RepFilePattern";
            LongName = "Dateinamensmuster";
            Cat = "REP";
            Type = ProgSet.ProgSetType.txt;
            // The default pattern joins three placeholders with '_'. The Remark notes that
            // placeholder names are case-sensitive.
            DefaultValue = "{lfdNr}_{EngName}_{PrüferName}";
            DisplayList = "";
            Minimum = "";
            Remark = "Musteraufbau für Dateinamen der Engagementreports (ohne Extender)\r\n\r\nZulässige Variablen (Groß-/Kleinschreibung beachten):"
                           + "\r\n" + "  {TplName} - Name der verwendeten Report-Templatedatei"
                           + "\r\n" + "  {lfdNr} - laufende Nummer des Engagements (gem. Prüfereingabe)"
                           + "\r\n" + "  {EngID},{EngName} - Nummer und Name " + OBJ.Name[(int)OBJ.Level.Engagement]
                           + "\r\n" + "  {ErstellerID},{ErstellerName} - Anmelde-/Anzeigename Reportersteller"
                           + "\r\n" + "  {PrüferID},{PrüferName} - Anmelde- und Anzeigename des Prüfers"
                           + "\r\n" + "  {PrüfungsNr},{PrüfungsTitel} - Prüfungsnummer und -titel"
                           + "\r\n" + "  {tt},{mm},{jj},{jjjj} - Tag, Monat, Jahr (2/4stellig)"
                           + "\r\n" + "  {Datum},{Zeit} - Datum und Zeit"
                           + "\r\n";
            Category = "Dateinamensmuster";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-07: Html-Reports - Spaltenanzeige in den Zusammenfassungsblöcken
             */
            Name = "RepSumColMode";
            LongName = "Zusammenfassung: Spalten bei Html-Reports";
            Cat = "REP";
            Type = ProgSet.ProgSetType.singlesel;
            // The default is the first of three choices and is repeated exactly.
            DefaultValue = "alle Spalten normal anzeigen";
            DisplayList = "alle Spalten normal anzeigen;nichtnumerische Spalten schattiert anzeigen;nichtnumerische Spalten ganz ausblenden";
            Minimum = "";
            Remark = @"Regelt, welche Spalten in den Zusammenfassungsblöcken von html-Reports angazeigt werden. Nur für numerische Spalten lassen sich sinnvoll Summen und Durchschnittswerte bilden - "
                        + "nichtnumerische Spalten können daher zur Erhöhung der Übersichtlichkeit schattiert oder ausgeblendet werden.";
            Category = "Anzeigemodus";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = true;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-14: Engagementmutterreport: Trennzeichen (TEXT)
             */
            Name = "ERepSepText";
            LongName = "Segmenttrenner (Text)";
            Cat = "REP";
            Type = ProgSet.ProgSetType.txt;
            // Per the Remark, each '|' stands for a line break, so this default puts a break
            // before and after the row of '=' signs.
            DefaultValue = "|=========================================================================|";
            DisplayList = "";
            Minimum = "";
            Remark = "Zeichenfolge zur Trennung der Komponenten im Engagementreport (dabei steht '|' für einen Zeilenumbruch)";
            Category = "Zeichenfolge";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-15: Engagementmutterreport: Trennzeichen (HTML)
             */
            Name = "ERepSepHtml";
            LongName = "Segmenttrenner (Html)";
            Cat = "REP";
            Type = ProgSet.ProgSetType.txt;
            // The \" escapes produce the literal text <hr noshade size="1"> with real double
            // quotes.
            DefaultValue = "<hr noshade size=\"1\">";
            DisplayList = "";
            Minimum = "";
            Remark = "Zeichenfolge zur Trennung der Komponenten im HTML-Engagementreport";
            Category = "Zeichenfolge";
            Perm = ProgSet.ProgSetPerm.user;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-21.1: TRep - Excel-Template
             */
            Name = "TplExcelTRep";
            LongName = "Excel-Templatedatei für Tabellenreports";
            Cat = "REP";
            Type = ProgSet.ProgSetType.file;
            // Null default. The Remark names the file used when no value is given; this method
            // itself stores no such name.
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Dateiname und Pfad der Excel-Templatedatei für den Reportexport in Excel (*.xltm für Excel 2007 oder *.xlt für ältere Excel-Versionen)"
            + "\r\n" + "\r\nHinweise:"
            + "\r\n" + "- fehlt die Angabe, so wird die Datei 'ExcelRep.xlsx' im Programmverzeichnis verwendet"
            + "\r\n" + "- das Template für ältere Excel-Versionen (*.xls) enthält ein Makro. Einstellungen zur Makrosicherheit können die Ausführung verhindern.";
            Category = "Templatedatei";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-21.2: ERep - Excel-Template
             */
            Name = "TplExcelERep";
            LongName = "Excel-Templatedatei für Engagementreports";
            Cat = "REP";
            Type = ProgSet.ProgSetType.file;
            // Same null default and Perm tech as TplExcelTRep, with its own fallback file named in
            // the Remark.
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Dateiname und Pfad der Excel-Templatedatei für den Export von Engagementreports in Excel (*.xltm für Excel 2007 oder *.xlt für ältere Excel-Versionen)"
                           + "\r\n" + "\r\nHinweise:"
                           + "\r\n" + "- fehlt die Angabe, so wird die Datei 'ExcelERep.xlsx' im Programmverzeichnis verwendet"
                           + "\r\n" + "- das Template für ältere Excel-Versionen (*.xls) enthält ein Makro. Einstellungen zur Makrosicherheit können die Ausführung verhindern.";
            Category = "Templatedatei";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
            * RP-22.1: TRep - Calc-Template
            */
            Name = "TplCalcTRep";
            LongName = "Calc-Templatedatei für Tabellenreports";
            Cat = "REP";
            Type = ProgSet.ProgSetType.file;
            // Null default. The Remark text is the same as in TplCalcERep below.
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Dateiname und Pfad der OpenOffice Calc-Templatedatei für den Reportexport in Calc"
            + "\r\n" + "\r\nHinweis:"
            + "\r\n" + "In der Templatedatei kann die Formatierung von Überschriften, Tabellen etc. vorgegeben werden.";
            Category = "Templatedatei";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * RP-22.2: ERep - Calc-Template
             */
            Name = "TplCalcERep";
            LongName = "Calc-Templatedatei für Engagementreports";
            Cat = "REP";
            Type = ProgSet.ProgSetType.file;
            // Null default; the last of the four template-file settings.
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Dateiname und Pfad der OpenOffice Calc-Templatedatei für den Reportexport in Calc"
                           + "\r\n" + "\r\nHinweis:"
                           + "\r\n" + "In der Templatedatei kann die Formatierung von Überschriften, Tabellen etc. vorgegeben werden.";

            Category = "Templatedatei";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Redis-Synchronisationsmodus
             */
            Name = "RedisSyncMode";
            // This LongName repeats SyncMode's exactly. The two entries are told apart by Name and
            // by Cat (REDIS versus DIRS).
            LongName = "Synchronisationsmodus";
            Cat = "REDIS";
            Type = ProgSet.ProgSetType.singlesel;
            DefaultValue =  "Nie";
            DisplayList = "Nie;Manuell;Automatisch bei Programmstart";
            Minimum = "";
            Remark = "Regelt, wann ein Datenabgleich mit Redis erfolgt";
            Category = "Modus";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Redis-Importverzeichnis
             */
            Name = "RedisImportDir";
            LongName = "Importverzeichnis";
            Cat = "REDIS";
            Type = ProgSet.ProgSetType.dir;
            // Null default. Like the other directories with no default, it has no path until the
            // user profile supplies one.
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Das Verzeichnis, aus dem von Redis bereitgestellte Daten importiert werden\r\n";
            Category = "Importverzeichnis";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            /*
             * Redis-Exportverzeichnis
             */
            Name = "RedisExportDir";
            LongName = "Exportverzeichnis";
            Cat = "REDIS";
            Type = ProgSet.ProgSetType.dir;
            // Null default, same as RedisImportDir.
            DefaultValue = null;
            DisplayList = "";
            Minimum = "";
            Remark = "Das Verzeichnis, in das für Redis bestimmte Daten exportiert werden\r\n";
            Category = "Exportverzeichnis";
            Perm = ProgSet.ProgSetPerm.tech;
            Restart = false;
            ProgSets.EntryList[++i] = new ProgSet(Name, LongName, Cat, Type, DefaultValue, DisplayList, Minimum, Remark, Category, Perm, Restart);

            // i now holds the slot of the last entry, 67 with the blocks above. Both loops below
            // run from 1 to this count, so they never touch slot 0 or the unused slots above the
            // count.
            ProgSets.EntryCount = i;

            /*
             * Aktuelle Einstellung aus Benutzerprofil ermitteln
             */
            AppEntry[] ThisUserIni;

            // Reads the "UserSettings" section of the user's configuration as an array of
            // key/value pairs. Each item's Key is compared with setting Names in the loop below.
            ThisUserIni = AppConfig.AppCfg.GetEntry("UserSettings", "");

            // Settings are processed in slot order, and each one is compared with every saved
            // entry. With the 67 settings above and a profile of 40 saved keys, that makes 67 × 40
            // = 2680 key comparisons.
            for (i = 1; i <= ProgSets.EntryCount; i++)
            {
                // Every saved entry is checked against every setting, so if a key appears more
                // than once the last one wins. Keys are compared with ==, which is ordinal and
                // case-sensitive. Saved keys that match no setting are ignored. A setting with no
                // saved key keeps the CurrentValue the constructor gave it, or its default when that is
                // empty, so that saving the settings does not write empty values.
                if (string.IsNullOrEmpty(ProgSets.EntryList[i].CurrentValue)) ProgSets.EntryList[i].CurrentValue = ProgSets.EntryList[i].Default;
                // This runs after the fall-back-to-default line just above, so a matching saved
                // value always replaces the default rather than the other way round.
                for (int j = 0; j < ThisUserIni.Length; j++)
                    if (ThisUserIni[j].Key == ProgSets.EntryList[i].Name)
                        ProgSets.EntryList[i].CurrentValue = ThisUserIni[j].Value;
            }

            // Parameter aus globaler INI die überschrieben worden sind ermitteln und entsprechend markieren
            if (!string.IsNullOrEmpty(ApplicationData.AppData.MasterIniValues))
            {
                // UserSpecific becomes true when the Name, wrapped in '|' on both sides, is not
                // found in MasterIniValues, ignoring case. With "|SyncMode|CryptMode|", those two
                // get false and all others true. The wrapping keeps ChkEng from matching inside
                // "|ChkEng2|". A name not surrounded by '|' is not found. This match ignores case,
                // whereas the profile match above is case-sensitive.
                for (i = 1; i <= ProgSets.EntryCount; i++)
                    ProgSets.EntryList[i].UserSpecific = ApplicationData.AppData.MasterIniValues.IndexOf("|" + ProgSets.EntryList[i].Name + "|", StringComparison.OrdinalIgnoreCase) == -1;
            }
        }


        /// <summary>
        /// Hilfsfunktion: Liefert den Anzeigenamen für eine
        /// Kategorie
        /// </summary>
        /// <param name="CatName">Kategorieschlüssel</param>
        public string GetProgSetCatDisplayName(string CatName)
        {
            // A null key returns "" here. Without this check, a null string would fall through the
            // switch to default and be returned as null.
            if (CatName == null)
                return "";

            // The switch matches keys exactly and case-sensitively. "DIRS" maps to
            // "Verzeichnisse", but "dirs" goes to default.
            switch (CatName)
            {
                case "DIRS":
                    return "Verzeichnisse";

                case "ADDPP":
                    return "Prüfung anlegen";

                case "IMP":
                    return "Datenimport";

                case "SW":
                    return "Software und Lizenzen";

                case "PRT":
                    return "Druck";

                case "DSP":
                    return "Anzeige";

                case "SEL":
                    return "Datenauswahl";

                case "CHK":
                    return "Engagementprüfung";

                case "REP":
                    return "Reporting";

                case "START":
                    return "Programmstart";

                case "REDIS":
                    return "Redis";

                // Unknown keys come back unchanged. A new Cat value used in InitProgSets without a
                // case here shows its raw key, so "XYZ" stays "XYZ".
                default:
                    return CatName;
            }
        }
    }
}
