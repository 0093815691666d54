/*
 * Reads and writes the per-project files of an audit, and searches its findings files. It works on
 * the shared project list ppList, the selected index CurrentPP, the object and attribute tables
 * and the text-block arrays. Most writers build key=value lines under bracketed section headers
 * and append a line "<HEX>" holding a 32-bit hash of the text. When CryptMode is on, they write
 * the 12-byte line "[Crypt001]\r\n" followed by the encrypted text. The readers detect that line,
 * decrypt the rest and recompute the hash. LoadAllTxtData creates the topic and text arrays that
 * SaveAllTxtData later writes, so it must run first for a project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.IO;

using TXTextControl;


namespace PRILARIX.RK.Data
{
    internal partial class rkData      // Numerische Daten
    {
        /// <summary>
        /// Searches the findings file of each object of the first object type for a term and
        /// returns one entry per object index. Each entry is a string of lines "title|snippet", or
        /// empty when the file is missing or nothing matched. Index 0 of the result is never filled
        /// and stays null. Returns null when the term is null or empty, or when the project has no
        /// Feststellungen folder.
        /// </summary>
        public String[] SearchChkData(int ppNr, String SuchBegriff, bool IsRegEx)
        { // Feststellungsdateien durchsuchen. Rückgabe string[SuchInfo.ObjID[1].Length]
            if (SuchBegriff == null || SuchBegriff == "")
                return null;

            String PPdir = Path.Combine(rkDaten.ppList[ppNr].Path, "Feststellungen");
            if (!Directory.Exists(PPdir))
                return null;

            // Sized like ObjID[1] so that result indices line up with object indices; the loop
            // below starts at 1.
            String[] SearchResults = new string[(rkDaten.ppList[ppNr].SuchInfo.ObjID[1].Length)];

            // auf die ganzen Dateien prüfen
            var SuchString = IsRegEx ? new System.Text.RegularExpressions.Regex(SuchBegriff, System.Text.RegularExpressions.RegexOptions.IgnoreCase) : null;  // RegExp wird sonst pro Datei neu kompiliert

            for (int Node = 1; Node < (rkDaten.ppList[ppNr].SuchInfo.ObjID[1].Length); Node++)
            {
                StringBuilder Trefferliste = new StringBuilder();

                // Dateiname zusammenbauen: AnchorID + Node Name 
                String Filename = rkDaten.PurgeFileName(rkDaten.ppList[ppNr].SuchInfo.ObjID[1][Node] + "_" + rkDaten.ppList[ppNr].SuchInfo.ObjName[1][Node] + ".dat");

                String Fname = Path.Combine(PPdir, Filename);

                // A missing file leaves an empty entry for this object.
                if (File.Exists(Fname))
                {
                    // The lines are first read as text only to check whether the first one is the
                    // encryption marker.
                    String[] sizRecs = File.ReadAllLines(Fname, Encoding.Default);

                    // Ver 2.0
                    if (sizRecs.Length > 0 && sizRecs[0] == "[Crypt001]")
                    {
                        // An encrypted file is read again as raw bytes, and its first 12 bytes,
                        // the 10-character marker plus CR LF, are skipped before decrypting.
                        byte[] rawInput = File.ReadAllBytes(Fname);
                        byte[] rawData = new byte[rawInput.Length - 12];    // "[Crypt001]\r\n"
                        Buffer.BlockCopy(rawInput, 12, rawData, 0, rawData.Length);
                        // The decrypted text is split on Environment.NewLine, and trailing '\0'
                        // characters are removed from the last line so they don't end up in a
                        // value.
                        sizRecs = Context.RunContext.Decrypt(rawData).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        sizRecs[sizRecs.Length - 1] = sizRecs[sizRecs.Length - 1].TrimEnd('\0');
                    }

                    // Tracks the current section: 0 unknown, 1 [Engagement], 2 [Berichtstexte], 3
                    // [Checkliste]. Lines in sections 0 and 1 never set value2, so they are never
                    // searched.
                    int sizStatus = 0;
                    int activeNr = -1;

                    for (int i = 0; i < sizRecs.Length; i++)
                    {
                        // A bracketed line only switches the section and is not itself searched;
                        // header names are compared upper-cased, so their case doesn't matter.
                        if (sizRecs[i].StartsWith("[") && sizRecs[i].EndsWith("]"))
                        {
                            string srch;
                            switch ((srch = sizRecs[i].ToUpper()))
                            {
                                case "[ENGAGEMENT]":
                                    sizStatus = 1;
                                    continue;
                                case "[BERICHTSTEXTE]":
                                    sizStatus = 2;
                                    continue;
                                case "[CHECKLISTE]":
                                    sizStatus = 3;
                                    activeNr = i;
                                    continue;
                                default:
                                    sizStatus = 0;
                                    continue;
                            }
                        }

                        // Key und Value splitten
                        int delimIndex = sizRecs[i].IndexOf('=');
                        // The split is at the first '=', so a value may itself contain '='. A line
                        // without '=' keeps the whole line as token and gets an empty value.
                        string token = sizRecs[i];
                        string value = "";
                        string value2 = "";
                        string titel = "";
                        string text = "";
                        if (delimIndex != -1)
                        {
                            token = sizRecs[i].Substring(0, delimIndex);
                            value = sizRecs[i].Substring(delimIndex + 1);
                        }

                        // In a report-text section the whole value is the text to search.
                        if (sizStatus == 2 && (delimIndex != -1))
                        {
                            value2 = value;     // Berichtstext direkt am Token hängend
                        }

                        if (sizStatus == 3 && (delimIndex != -1))
                        {
                            titel = token;
                            string tmpText = value;
                            // Checklist values are split into at most 6 parts, so the sixth part
                            // keeps any further '|'. Example: "a|b|c|d|e|text|more" gives value2
                            // "text|more". With fewer than six parts the line is not searched.
                            string[] tmpParts = tmpText.Split(new string[] { "|" }, 6, StringSplitOptions.None);
                            if (tmpParts.Length == 6)
                                value2 = tmpParts[5];       // Feststellung in der letzten Section
                        }

                        // RTF einlesen und in Stichwort suchen
                        if (value2 != "")
                        {
                            // ev. vorhandene Nachkommazeichen abschneiden 	und }   {\rtf1...}
                            // erst nur die RTF Codes prüfen und ggf. nur diese konvertieren
                            delimIndex = value2.IndexOf(@"{\rtf", StringComparison.OrdinalIgnoreCase);
                            // If the value starts with an RTF group, it is converted to plain text
                            // as a whole.
                            if (delimIndex == 0)
                                value2 = Context.RunContext.rtf2text(value2.Substring(delimIndex));
                            // If the RTF group starts later, the part before it is kept without
                            // its last character, the one directly before "{\rtf", and only the
                            // RTF part is converted.
                            if (delimIndex > 0)
                                value2 = value2.Substring(0, delimIndex - 1) + Context.RunContext.rtf2text(value2.Substring(delimIndex));

                            // Outer '|' are trimmed and inner '|' become line breaks. If the
                            // result still looks like RTF, it is converted once more.
                            string avalue = value2.Trim('|').Replace("|", Environment.NewLine);
                            avalue = (Context.RunContext.IsRTF(avalue)) ? Context.RunContext.rtf2text(avalue) : avalue.Replace("|", Environment.NewLine);
                            // Reset to -1 so that a regex without a match leaves it negative and
                            // counts as no hit.
                            delimIndex = -1;

                            if (IsRegEx)
                            {
                                if (SuchString.IsMatch(avalue))
                                {
                                    // Position of the first match from the start of the text, used
                                    // to place the snippet.
                                    var matchObj = SuchString.Match(avalue);    // matcht nach erstem Treffer, absteigend
                                    delimIndex = matchObj.Index;
                                }
                            }
                            else
                            {
                                // The plain search ignores case with ordinal comparison, in line
                                // with the regex's IgnoreCase option.
                                delimIndex = avalue.IndexOf(SuchBegriff, StringComparison.OrdinalIgnoreCase);
                            }

                            if (delimIndex >= 0)
                            {   // Treffer
                                // The hit title depends on the section: the report-text token in
                                // quotes, or a fixed label for findings.
                                if (sizStatus == 2)
                                    titel = "Berichtstext '" + token + "'";
                                if (sizStatus == 3)
                                    titel = "Feststellung";

                                // Longer texts are cut to a 60-character window that starts 10
                                // characters before the hit. Example: length 100 and hit at 25
                                // give from 15, len 60 and "[...]" on both sides. A hit at 5 gives
                                // from 0 and no leading marker. A hit at 80 gives from 70, len 30
                                // and only a leading marker.
                                if (avalue.Length > 60)
                                {
                                    int from = (delimIndex - 10) < 0 ? 0 : delimIndex - 10;
                                    int len = ((from + 60) > avalue.Length) ? (avalue.Length - from) : 60;
                                    // Line breaks become '_' so that each hit stays on one line of
                                    // the result string.
                                    text = avalue.Substring(from, len).Replace(Environment.NewLine, "_");
                                    if (from > 0)
                                        text = "[...]" + text;
                                    // The trailing marker is added whenever a full 60 characters
                                    // were taken, even if that window ends exactly at the end of
                                    // the text.
                                    if (len == 60)
                                        text = text + "[...]";
                                }
                                else
                                    text = avalue.Replace(Environment.NewLine, "_");

                                // One line per hit, so a file with several hits yields several
                                // lines for the same object.
                                Trefferliste.AppendLine(titel + "|" + text);
                            }
                        }

                    }   // for i

                }   // file.exists
                // Stored even when empty, so each index from 1 whose loop ran holds a non-null
                // string.
                SearchResults[Node] = Trefferliste.ToString();
            }   // for Node

            return SearchResults;
        }



        /// <summary>
        /// Writes the report data and report texts of the current project to Prüfung.dat, in the
        /// layout LoadAllTxtData reads back. Write errors are shown in a message box and not
        /// thrown.
        /// </summary>
        public void SaveAllTxtData()    // Textdaten in die Prüfung speichern
        {
            string outputFileString;
            int MsgChkDigit;
            string MsgChkDigitHex;

            StringBuilder sb = new StringBuilder();

            // Nr ties the file to its project; LoadAllTxtData warns when it is missing or differs.
            sb.AppendLine("Nr=" + ppList[CurrentPP].Nr);
            sb.AppendLine("Ver=1");     // TXT-Datei

            // hash über laufenden Prüfungsdaten-Textdateien bilden und abspeichern

            sb.AppendLine("[Berichtsdaten]");   // Anmeldeformulardaten
            // Each general data entry becomes one token=value line. The values are written
            // unchanged, so a value must not contain line breaks if it is to be read back as one
            // entry.
            for (int i = 0; i < ppList[CurrentPP].GDataList.Count; i++)
            {
                sb.AppendLine(ppList[CurrentPP].GDataList[i].Token + "=" + ppList[CurrentPP].GDataList[i].Value);
            }

            sb.AppendLine("[Berichtstexte]");   // Berichtstexte
            for (int i = 0; i < ppList[CurrentPP].ATextTopicList.Length; i++)
            {
                // Topic entries may carry extra text after a '|'. Only the part before it is
                // written as the key, and LoadAllTxtData matches it back through the "token|"
                // prefix.
                String TextToken = ppList[CurrentPP].ATextTopicList[i];
                int iPos = TextToken.IndexOf("|");
                if (iPos != -1) TextToken = ppList[CurrentPP].ATextTopicList[i].Substring(0, iPos);
                // Null topics and texts are replaced by empty strings in the shared arrays
                // themselves, not only in the output.
                if (ppList[CurrentPP].ATextTopicList[i] == null) ppList[CurrentPP].ATextTopicList[i] = "";
                if (ppList[CurrentPP].AText[i] == null) ppList[CurrentPP].AText[i] = "";
                // Line breaks in the text become '|' so that each text fits on one line;
                // LoadAllTxtData turns '|' back into CR LF.
                sb.AppendLine(TextToken + "=" + ppList[CurrentPP].AText[i].Replace("\r\n", "|").Replace('\n', '|'));
            }

            outputFileString = sb.ToString();

            // The hash covers all text so far, which ends with a line break. The extra line break
            // before "<HEX>" leaves an empty line that the reader skips when it rebuilds the
            // hashed text. Example: a hash of 255 is written as "<FF>", and -1 as "<FFFFFFFF>".
            MsgChkDigit = Context.RunContext.GetHashCode32(outputFileString);
            MsgChkDigitHex = MsgChkDigit.ToString("X");
            outputFileString += Environment.NewLine + "<" + MsgChkDigitHex + ">";


            // In Datei schreiben
            string fName = Path.Combine(ppList[CurrentPP].Path, "Prüfung.dat");

            // In crypt mode the file holds the plain 12-byte marker line followed by the encrypted
            // text, and the readers recognise it by its first line.
            if (Context.RunContext.CryptMode)
            {
                byte[] CryptHeader = Encoding.Default.GetBytes("[Crypt001]\r\n");
                byte[] CryptData = Context.RunContext.Encrypt(outputFileString);
                byte[] CryptResult = new byte[CryptHeader.Length + CryptData.Length];
                Buffer.BlockCopy(CryptHeader, 0, CryptResult, 0, CryptHeader.Length);
                Buffer.BlockCopy(CryptData, 0, CryptResult, CryptHeader.Length, CryptData.Length);
                try
                {
                    File.WriteAllBytes(fName, CryptResult);
                }
                catch (Exception systemexception1)
                {
                    MessageBox.Show("Fehler beim Schreiben der Prüfungstext-Datei '" + fName + "':\n" + systemexception1.Message, "Prüfungstexte schreiben", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                try
                {
                    File.WriteAllText(fName, outputFileString, Encoding.Default);
                }
                catch (Exception systemexception1)
                {
                    MessageBox.Show("Fehler beim Schreiben der Prüfungstext-Datei '" + fName + "':\n" + systemexception1.Message, "Prüfungstexte schreiben", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }



        /// <summary>
        /// Rebuilds the topic, text and undo arrays of the current project from its settings and
        /// fills them from Prüfung.dat, checking the project number and the hash. Does nothing when
        /// CurrentPP is 0. Topics that are absent from the file keep a null text. Read errors are
        /// shown in a message box and leave whatever was already filled.
        /// </summary>
        public void LoadAllTxtData()    // Textdaten und Berichtsgeneraldaten aus der Prüfung holen, alle müssen vorhanden sein.
        {
            if (CurrentPP == 0)
                return;

            string strTopicList = "";
            if (ppList[CurrentPP].SettingsList[6] != null)
                strTopicList = ppList[CurrentPP].SettingsList[6];   // txt

            // SettingsList[6] holds the ';'-separated topic list, which WritePrüfInfo stores as
            // AllTxt. Empty entries are dropped, so "A;;B" gives two topics.
            ppList[CurrentPP].ATextTopicList = strTopicList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            ppList[CurrentPP].AText = new string[ppList[CurrentPP].ATextTopicList.Length];

            // One empty undo list per topic, index-aligned with ATextTopicList and AText.
            ppList[CurrentPP].ATextUndo = new List<string>[ppList[CurrentPP].ATextTopicList.Length];    // Undo Puffer für RTF-Änderungen initialisieren
            for (int i = 0; i < ppList[CurrentPP].ATextTopicList.Length; i++)
                ppList[CurrentPP].ATextUndo[i] = new List<string>();


            // Prüfung.dat - Textdaten
            string nFile = Path.Combine(ppList[CurrentPP].Path, "Prüfung.dat");
            // Without Prüfung.dat all texts stay null and nothing is reported.
            if (File.Exists(nFile))
            {
                try
                {
                    string MsgChkDigit = "";
                    string MsgChkDigit2 = "";
                    string ReadChkDigit = "";
                    int FileVersion = 0;
                    string WarningText = "";


                    String[] inputRecs = File.ReadAllLines(nFile, Encoding.Default);

                    // Ver 2.0
                    if (inputRecs.Length > 0 && inputRecs[0] == "[Crypt001]")
                    {
                        // Same marker handling as in SearchChkData: skip the 12 header bytes,
                        // decrypt, split into lines and strip trailing '\0' from the last line.
                        byte[] rawInput = File.ReadAllBytes(nFile);
                        byte[] rawData = new byte[rawInput.Length - 12];    // "[Crypt001]\r\n"
                        Buffer.BlockCopy(rawInput, 12, rawData, 0, rawData.Length);
                        inputRecs = Context.RunContext.Decrypt(rawData).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        inputRecs[inputRecs.Length - 1] = inputRecs[inputRecs.Length - 1].TrimEnd('\0');
                    }

                    // 0 for header lines (Nr, Ver), 1 for [Berichtstexte], 2 for [Berichtsdaten].
                    int inputStatus = 0;

                    for (int i = 0; i < inputRecs.Length; i++)
                    {
                        // The checksum line is verified by rebuilding the hashed text from all
                        // other non-empty lines, each followed by a line break. This reproduces
                        // the text SaveAllTxtData hashed as long as the data contain no empty
                        // lines.
                        if (inputRecs[i].StartsWith("<") && inputRecs[i].EndsWith(">"))
                        {
                            // The hex text between the angle brackets is later compared as a
                            // string with the recomputed hash, and both are formatted with
                            // ToString("X").
                            MsgChkDigit = inputRecs[i].Trim('<', '>');

                            StringBuilder sb = new StringBuilder();
                            for (int j = 0; j < inputRecs.Length; j++)
                            {
                                if (inputRecs[j] == "")
                                    continue;
                                if (j == i)
                                    continue;
                                sb.AppendLine(inputRecs[j]);
                            }
                            string chkdata = sb.ToString();

                            ReadChkDigit = Context.RunContext.GetHashCode32(chkdata).ToString("X");
                        }

                        // Any other section name sets status 0, so its lines are only checked for
                        // Nr and Ver.
                        if (inputRecs[i].StartsWith("[") && inputRecs[i].EndsWith("]"))
                        {
                            switch (inputRecs[i].ToUpper())
                            {
                                case "[BERICHTSTEXTE]": inputStatus = 1; continue;
                                case "[BERICHTSDATEN]": inputStatus = 2; continue;
                                default: inputStatus = 0; continue;
                            }
                        }

                        // Key und Value splitten
                        int delimIndex = inputRecs[i].IndexOf('=');
                        string token = inputRecs[i];
                        string value = "";
                        if (delimIndex != -1)
                        {
                            token = inputRecs[i].Substring(0, delimIndex);
                            value = inputRecs[i].Substring(delimIndex + 1);
                        }

                        // Nr and Ver are only taken outside the known sections; the number is kept
                        // for the integrity check below.
                        if (inputStatus == 0 && delimIndex != -1)
                            if (token.ToUpper() == "NR") MsgChkDigit2 = value;
                        if (inputStatus == 0 && delimIndex != -1)
                            if (token.ToUpper() == "VER") FileVersion = Context.RunContext.String2Int(value);

                        if ((inputStatus == 1) && (delimIndex != -1))       // Berichtstexte
                        {
                            // A text is assigned to each topic that equals the token ignoring case
                            // or starts with the token plus '|'. Example: the topic "Abc|Xyz"
                            // takes the line "Abc=...".
                            for (int j = 0; j < ppList[CurrentPP].ATextTopicList.Length; j++)
                                if (string.Compare(ppList[CurrentPP].ATextTopicList[j], token, true) == 0 || ppList[CurrentPP].ATextTopicList[j].StartsWith(token + "|", StringComparison.OrdinalIgnoreCase))
                                {
                                    // '|' become CR LF again, and plain text is wrapped as RTF, so
                                    // each loaded text ends up as RTF.
                                    ppList[CurrentPP].AText[j] = value.Replace("|", "\r\n");
                                    if (!(Context.RunContext.IsRTF(ppList[CurrentPP].AText[j])))
                                        ppList[CurrentPP].AText[j] = Context.RunContext.text2rtf(ppList[CurrentPP].AText[j]);
                                    // ist der Berichtstext noch leer geblieben, so soll der Preset geladen werden
                                    if (Context.RunContext.rtf2text(ppList[CurrentPP].AText[j]) == "")
                                    {
                                        // A text whose RTF holds no plain text is replaced by the
                                        // configured preset for the token.
                                        ppList[CurrentPP].AText[j] = AppConfig.AppCfg.GetBTextPreset(token).Replace("|", "\r\n");
                                        if (!(Context.RunContext.IsRTF(ppList[CurrentPP].AText[j])))
                                            ppList[CurrentPP].AText[j] = Context.RunContext.text2rtf(ppList[CurrentPP].AText[j]);
                                    }
                                }
                        }

                        if ((inputStatus == 2) && (delimIndex != -1))       // Berichtsdaten
                        {
                            // Tokens without a matching data column are ignored.
                            GDataCol gData = ppList[CurrentPP].GetGDataColByToken(token);
                            if (gData != null)
                                gData.Value = value;
                        }

                    }   // for i

                    // Test auf Integrität
                    if (MsgChkDigit2 != ppList[CurrentPP].Nr)
                        WarningText = "Prüfungszuordnung falsch (" + MsgChkDigit2 + ")";
                    // Later checks overwrite WarningText, so only one finding is shown, in this
                    // order of precedence: a missing hash line, then a hash mismatch, then a
                    // missing Nr, then a different Nr.
                    if (MsgChkDigit2 == "")
                        WarningText = "Explizite Prüfungszuordnung fehlt";
                    if (MsgChkDigit != "")
                        if (MsgChkDigit != ReadChkDigit)
                            WarningText = "Die Integritätsprüfung weist auf fehlerhafte/manipulierte Daten hin";
                    if (MsgChkDigit == "")
                        WarningText = "Integritätsinformationen fehlen";

                    if (!string.IsNullOrEmpty(WarningText))
                    {
                        // Any answer other than Yes, including Cancel, discards the loaded texts
                        // and replaces each with its preset. The preset is looked up with the full
                        // topic string, and the report data assigned above are kept.
                        if (MessageBox.Show(WarningText + "\n\nDaten trotzdem verwenden?", "Prüfungstexte einlesen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                            for (int j = 0; j < ppList[CurrentPP].ATextTopicList.Length; j++)
                            {
                                ppList[CurrentPP].AText[j] = AppConfig.AppCfg.GetBTextPreset(ppList[CurrentPP].ATextTopicList[j]).Replace("|", "\r\n");
                                if (!(Context.RunContext.IsRTF(ppList[CurrentPP].AText[j])))
                                    ppList[CurrentPP].AText[j] = Context.RunContext.text2rtf(ppList[CurrentPP].AText[j]);
                            }
                    }

                }

                catch (Exception systemexception3)
                {
                    // Parsing and dialog errors end up here; the arrays filled so far stay as they
                    // are.
                    MessageBox.Show("Fehler beim Lesen der Prüfungstext-Datei '" + nFile + "':\n" + systemexception3.Message, "Prüfungstexte einlesen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


            }   // Prüfung.dat - Textdaten

        }



        /// <summary>
        /// Writes the assignment list of entry weNr to its .siz file in the Feststellungen folder.
        /// The content first goes into a .tmp file, which is then copied over the .siz file, so the
        /// .siz file is only replaced once the new content has been fully written.
        /// </summary>
        public void SaveSiZData(int weNr)  // Erst die *.tmp Datei schreiben und dann umbenennen
        {
            string subdir = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "Feststellungen");
            if (!Directory.Exists(subdir))
            {
                try
                {
                    Directory.CreateDirectory(subdir);
                }
                catch
                {
                    // If the folder can't be created, the method returns before anything is
                    // written.
                    MessageBox.Show("Verzeichnis '" + subdir + "' konnte nicht angelegt werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }


            Context.RunContext.MDIMain.Cursor = Cursors.WaitCursor;
            // GetFileNameWE gives the base name, and the same name is used with .tmp and with
            // .siz.
            string sizFile = GetFileNameWE(weNr, 0);
            string actFile = sizFile + ".siz";
            sizFile = sizFile + ".tmp";
            string tmpFilename = Path.Combine(subdir, sizFile);
            string actFilename = Path.Combine(subdir, actFile);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Nr=" + ppList[CurrentPP].Nr);
            sb.AppendLine("Ver=2");     // .siz - nur Stufe 2

            // hash über laufender Datei bilden und abspeichern

            sb.AppendLine("[Zuordnungen]");
            // SiZuordList is used 1-based up to SiZuordAnz; with a null list only the header lines
            // and the section line are written.
            if (rkWEList[weNr].SiZuordList != null)
            {
                for (int i = 1; i <= rkWEList[weNr].SiZuordAnz; i++)
                {
                    // Account and Si names come from object types 4 and 5, looked up by the stored
                    // object numbers. Each line reads "account|Si|type|ValueBew|ValueIA".
                    String ObjName = rkObjList[4][rkWEList[weNr].SiZuordList[i].ObjNrKto].Name;
                    String SiName = rkObjList[5][rkWEList[weNr].SiZuordList[i].ObjNrSi].Name;
                    sb.AppendLine(ObjName + "|" + SiName + "|" + rkWEList[weNr].SiZuordList[i].SiTypeNr.ToString() + "|" + rkWEList[weNr].SiZuordList[i].ValueBew.ToString() + "|" + rkWEList[weNr].SiZuordList[i].ValueIA.ToString());
                }
            }

            string outputFileString = sb.ToString();

            // Same hash trailer as in SaveAllTxtData, covering the text that ends with the last
            // assignment line.
            int MsgChkDigit = Context.RunContext.GetHashCode32(outputFileString);
            string MsgChkDigitHex = MsgChkDigit.ToString("X");
            outputFileString += Environment.NewLine + "<" + MsgChkDigitHex + ">";


            if (Context.RunContext.CryptMode)
            {
                byte[] CryptHeader = Encoding.Default.GetBytes("[Crypt001]\r\n");
                byte[] CryptData = Context.RunContext.Encrypt(outputFileString);
                byte[] CryptResult = new byte[CryptHeader.Length + CryptData.Length];
                Buffer.BlockCopy(CryptHeader, 0, CryptResult, 0, CryptHeader.Length);
                Buffer.BlockCopy(CryptData, 0, CryptResult, CryptHeader.Length, CryptData.Length);
                File.WriteAllBytes(tmpFilename, CryptResult);
            }
            else
            {

                File.WriteAllText(tmpFilename, outputFileString, Encoding.Default);
            }
            // The copy with overwrite replaces an existing .siz file. Deleting the .tmp file
            // afterwards may fail without affecting the saved data.
            File.Copy(tmpFilename, actFilename, true);
            try
            {
                File.Delete(tmpFilename);
            }
            catch {/* is allowed to fail */}

            Context.RunContext.MDIMain.Cursor = Cursors.Default;
        }

        public void LoadSiZData(int weNr)
        {
        }




        /// <summary>
        /// Loads the current user's text blocks into TBSList[1..TBSAnz], falling back to
        /// default.tbs. With no user selected, it returns with TBSAnz 0 and leaves TBSList as it
        /// was.
        /// </summary>
        public void ReadTBS()
        {   // Textbausteine einlesen
            TBSAnz = 0;
            if (AppConfig.AppCfg.CurrentUserNr == 0)
                return;

            string fname = Path.Combine(Context.RunContext.AllUserDataVz, AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID + ".tbs");
            if (!File.Exists(fname))
                fname = Path.Combine(Context.RunContext.AllUserDataVz, "default.tbs");
            // Without any file, an empty 1000-slot array is created so that later additions have
            // room.
            if (!File.Exists(fname))
            {   // keine Datei vorhanden, Dummy-Array und fertig
                TBSList = new TBS[1000];
                return;
            }

            string[] indata = File.ReadAllLines(fname, Encoding.Default);
            // The array gets 1000 spare slots beyond the line count, and index 0 stays unused.
            // Example: a 3-line file with one '#' line gives TBSAnz 2 and 1003 slots.
            TBSList = new TBS[indata.Length + 1000];
            for (int i = 0; i < indata.Length; i++)
                if (!(indata[i].Trim()).StartsWith("#"))
                {
                    // Lines without '=' are skipped. The split is at the first '=', so a phrase
                    // can't contain '=' but a text can.
                    int pos = indata[i].IndexOf('=');
                    if (pos != -1)
                    {
                        TBSAnz++;
                        TBSList[TBSAnz] = new TBS(indata[i].Substring(0, pos), indata[i].Substring(pos + 1));
                    }
                }
        }

        public void WriteTBS()
        {   // Textbausteine schreiben
            // Always writes the user's own file, also when the blocks were read from default.tbs.
            String fname = Path.Combine(Context.RunContext.AllUserDataVz, AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID + ".tbs");
            try
            {
                StreamWriter sw = new StreamWriter(fname, false, Encoding.Default);
                // The '#' header line is skipped by ReadTBS, and the entries use the phrase=text
                // format it parses.
                sw.WriteLine("# " + Context.RunContext.ProgName + " Textbausteindatei");
                // Entries 1 to TBSAnz are written; index 0 is unused, as in the reader.
                for (int i = 1; i <= TBSAnz; i++)
                    sw.WriteLine(TBSList[i].Phrase + "=" + TBSList[i].Text);
                sw.Close();
            }
            catch
            {
                MessageBox.Show("Die Textbausteindatei '" + fname + "' konnte nicht geschrieben werden", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Works like ReadTBS for the shared pool file. The last write time is recorded only when
        /// the file exists; otherwise the previous value stays.
        /// </summary>
        public void ReadGlobalTBS()
        {   // Textbausteine einlesen
            TBSGlobalAnz = 0;
            String fname = Path.Combine(Context.RunContext.AllUserDataVz, "TBS-Pool.tbs");
            if (!File.Exists(fname))
            {   // keine Datei vorhanden, Dummy-Array und fertig
                TBSGlobalList = new TBS[1000];
                return;
            }

            TBSGlobalLastChanged = File.GetLastWriteTime(fname);

            string[] indata = File.ReadAllLines(fname, Encoding.Default);
            TBSGlobalList = new TBS[indata.Length + 1000];
            for (int i = 0; i < indata.Length; i++)
                if (!(indata[i].Trim()).StartsWith("#"))
                {
                    int pos = indata[i].IndexOf('=');
                    if (pos != -1)
                    {
                        TBSGlobalAnz++;
                        TBSGlobalList[TBSGlobalAnz] = new TBS(indata[i].Substring(0, pos), indata[i].Substring(pos + 1));
                    }
                }
        }

        public void WriteGlobalTBS()
        {   // Textbausteine schreiben
            // Writes the shared pool without catching errors, so write failures reach the caller.
            String fname = Path.Combine(Context.RunContext.AllUserDataVz, "TBS-Pool.tbs");
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("# " + Context.RunContext.ProgName + " Textbausteinbibliothek");
            // Entries 1 to TBSGlobalAnz are written in the phrase=text format ReadGlobalTBS
            // parses.
            for (int i = 1; i <= TBSGlobalAnz; i++)
                sb.AppendLine(TBSGlobalList[i].Phrase + "=" + TBSGlobalList[i].Text);

            File.WriteAllText(fname, sb.ToString(), Encoding.Default);
        }


        /// <summary>
        /// Returns an empty string when the project is ready or ppNr is 0. Otherwise it returns one
        /// line per missing item, each starting with " - " and ending in '\n'.
        /// </summary>
        public string PPCheckAuditReady(int ppNr)   // wird bei Auditstart gecheckt, lässt sich nachträglich nicht mehr ändern
        {
            String MsgText = "";
            if (ppNr == 0) return "";

            // An engagement selection is only required when data files are set.
            if (ppList[ppNr].DataFiles != "" && ppList[ppNr].SelData == "")
                MsgText += " - Es wurden noch keine Engagements zur Prüfung ausgewählt\n";

            if (ppList[ppNr].Users == "")
                MsgText += " - Es wurden noch keine Prüfer zugeordnet\n";

            if (ppList[ppNr].ChkListFiles == "")
                MsgText += " - Es wurden noch keine Checklisten ausgewählt\n";

            if (ppList[ppNr].CfgFileInfo == "")
                MsgText += " - Die Konfigurationsdatei fehlt oder hat ein falsches Format\n";

            return MsgText;
        }




        // Prüfung.ini - von rkAuswahl.cs eingelesene Prüfungsinfo-Datei neu schreiben, die Datein müssen bereits korrekt eingelesen worden sein.
        public void WritePrüfInfo(ref PrüfProjekt pp)
        {
            // Rewrites Prüfung.ini of the given project; nothing is written when the project
            // folder doesn't exist.
            if (!Directory.Exists(pp.Path))
                return;


            // Datei neu schreiben, indem die korrekten 
            string fname = Path.Combine(pp.Path, "Prüfung.ini");
            StringBuilder sb = new StringBuilder();

            // The '#' header and the empty line after it are part of the file; only the '#' line
            // is left out of the checksum.
            sb.AppendLine("# " + Context.RunContext.ProgName + " Prüfungsdaten-Datei").AppendLine();
            sb.AppendLine("Nr=" + pp.Nr);
            sb.AppendLine("Name=" + pp.Name);
            sb.AppendLine("Standort=" + pp.Standort);
            sb.AppendLine("Archiviert=" + ((pp.Archiviert) ? "1" : "0"));   // wird mit RSync ignoriert
            sb.AppendLine("RSync=" + ((pp.RSync) ? "1" : "0"));             // (ab 2.0)
            sb.AppendLine("RedisID=" + pp.RedisID);                         // Quellinstanz für R/O Sync
            sb.AppendLine("Status=" + pp.Status.ToString());
            sb.AppendLine("StatusTextRedis=" + pp.StatusTextRedis);         // wird mit RSync ignoriert
            sb.AppendLine("Users=" + pp.Users);
            sb.AppendLine("Readers=" + pp.Readers);
            sb.AppendLine("StartDate=" + pp.StartDate.ToString());
            sb.AppendLine("StartAudit=" + pp.StartAudit.ToString());
            sb.AppendLine("ModifyDate=" + pp.ModifiedDate.ToString());
            sb.AppendLine("FinishedDate=" + pp.FinishedDate.ToString());    // wird mit RSync ignoriert
            sb.AppendLine("DataDate=" + pp.DataDate.ToString());
            sb.AppendLine("Desc=" + pp.Desc);
            // SettingsList indices map to keys: 0 to 2 give ChkEng to ChkEng3, 6 gives AllTxt (the
            // topic list LoadAllTxtData splits), 5 ChkTxt, 3 ChkLevel and 4 ChkTarget.
            sb.AppendLine("ChkEng=" + pp.SettingsList[0]);
            sb.AppendLine("ChkEng2=" + pp.SettingsList[1]);
            sb.AppendLine("ChkEng3=" + pp.SettingsList[2]);
            sb.AppendLine("AllTxt=" + pp.SettingsList[6]);
            sb.AppendLine("ChkTxt=" + pp.SettingsList[5]);
            sb.AppendLine("ChkLevel=" + pp.SettingsList[3]);
            sb.AppendLine("ChkTarget=" + pp.SettingsList[4]);

            // After the split, the "<>" placeholder becomes the last element, which is replaced by
            // the checksum below.
            sb.Append("<>");

            string[] outputRecs = sb.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            int MsgChkDigit = 0;
            // Unlike the other files, this checksum is the sum of the hashes of the single lines,
            // skipping '#' lines and the last element. In C#'s default unchecked context the int
            // sum wraps on overflow. Example: line hashes 5 and -3 give 2, written as "<2>".
            for (int i = 0; i < outputRecs.Length - 1; i++)
                if (!outputRecs[i].StartsWith("#"))
                    MsgChkDigit += Context.RunContext.GetHashCode32(outputRecs[i]);

            string MsgChkDigitHex = MsgChkDigit.ToString("X");
            outputRecs[outputRecs.Length - 1] = "<" + MsgChkDigitHex + ">";
            try
            {
                // WriteAllLines ends each line, the checksum line included, with a line break.
                File.WriteAllLines(fname, outputRecs, Encoding.Default);
            }
            catch
            {
                MessageBox.Show("Fehler beim Schreiben der Prüfungsdaten-Datei '" + fname + "'", "Prüfungsinformationen speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            System.Diagnostics.Debug.Print("Schreibe PrüfInfo-Datei " + fname);
            pp.IsModified = 0;      // ActiveNode wird erst bei Loskommentieren zurückgesetzt, führt sonst beim Databinding zur Excaption.
            pp.ReadOK = true;       // beim bearbeiten in Individualsoftware ggf. lesefehlerhafte Daten wieder als korrekt kennzeichnen (zukünftig schon vor Öffnen gecheckt)
            pp.ReadErrorText = "";

        }

        // Test: Version aus 1.5.2.1
        public void WritePrüfInfo_ALTE_VERSION(ref PrüfProjekt pp)
        {
            // Writes a shorter set of keys straight to Prüfung.ini, with no checksum line and no
            // error handling, and resets only IsModified.
            if (!Directory.Exists(pp.Path))
                return;


            // Datei neu schreiben, indem die korrekten 
            string fname = Path.Combine(pp.Path, "Prüfung.ini");
            using (StreamWriter output1 = new StreamWriter(fname, false, Encoding.Default))
            {

                output1.WriteLine("# " + Context.RunContext.ProgName + " Prüfungsdaten-Datei");

                output1.WriteLine("");
                output1.WriteLine("Nr=" + pp.Nr);
                output1.WriteLine("Name=" + pp.Name);
                output1.WriteLine("Standort=" + pp.Standort);
                output1.WriteLine("RSync=" + ((pp.RSync) ? "1" : "0"));
                output1.WriteLine("Status=" + pp.Status.ToString());
                output1.WriteLine("Users=" + pp.Users);
                output1.WriteLine("Readers=" + pp.Readers);
                output1.WriteLine("StartDate=" + pp.StartDate.ToString());
                output1.WriteLine("StartAudit=" + pp.StartAudit.ToString());
                output1.WriteLine("ModifyDate=" + pp.ModifiedDate.ToString());
                output1.WriteLine("FinishedDate=" + pp.FinishedDate.ToString());
                output1.WriteLine("Desc=" + pp.Desc);
                output1.WriteLine("ChkEng=" + pp.SettingsList[0]);
                output1.WriteLine("ChkTxt=" + pp.SettingsList[5]);
                output1.WriteLine("ChkLevel=" + pp.SettingsList[3]);
                output1.WriteLine("ChkTarget=" + pp.SettingsList[4]);
            }

            System.Diagnostics.Debug.Print("Schreibe PrüfInfo-Datei " + fname);
            pp.IsModified = 0;      // ActiveNode wird erst bei Loskommentieren zurückgesetzt, führt sonst beim Databinding zur Excaption.
        }


        // Suchinformationen.dat
        // Such- und Index-Datei für die Auditvorbereitung schreiben (Objektnamen, Zuordnungstyp, Zuordnungsdaten)
        public void WriteSuchInfo()
        {
            // Writes Suchinformationen.dat for the current project. Does nothing without a current
            // project or its folder. Any exception is swallowed, so the cursor reset below still
            // runs.
            if (CurrentPP == 0)
                return;

            if (!Directory.Exists(ppList[CurrentPP].Path))
                return;

            Context.RunContext.MDIMain.Cursor = Cursors.WaitCursor;
            try
            {
                string fname = Path.Combine(ppList[CurrentPP].Path, "Suchinformationen.dat");
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("# " + Context.RunContext.ProgName + " Suchinformationen-Datei");
                sb.AppendLine("Nr=" + ppList[CurrentPP].Nr);

                // For each of the object types 1 to 5, five lines follow, each opening with the
                // type token: object names, display names, entry numbers, attribute display names
                // and attribute data types. Example: a type with token T and objects A and B gives
                // "ID=T|A|B".
                for (int i = 1; i < 6; i++)
                {
                    sb.Append("ID=" + OBJ.Token[i]);
                    for (int j = 1; j <= rkObjAnz[i]; j++)      // Zeile/Objekt
                        sb.Append("|" + rkObjList[i][j].Name);
                    sb.Append(Environment.NewLine);

                    sb.Append("Name=" + OBJ.Token[i]);
                    for (int j = 1; j <= rkObjAnz[i]; j++)      // Zeile/Objekt
                        sb.Append("|" + rkObjList[i][j].DisplayName);
                    sb.Append(Environment.NewLine);

                    sb.Append("ENr=" + OBJ.Token[i]);
                    for (int j = 1; j <= rkObjAnz[i]; j++)      // Zeile/Objekt
                        sb.Append("|" + GetWeNr(i, j));
                    sb.Append(Environment.NewLine);

                    sb.Append("Attrib=" + OBJ.Token[i]);
                    // Attribute columns are taken through objDataCols, which maps the type's j-th
                    // attribute to an entry of CfgDataCols.
                    for (int j = 1; j <= objDataColAnz[i]; j++) // Spalte/Attribut
                        sb.Append("|" + CfgDataCols[objDataCols[i, j]].DisplayName);
                    sb.Append(Environment.NewLine);

                    sb.Append("AttrDType=" + OBJ.Token[i]);
                    for (int j = 1; j <= objDataColAnz[i]; j++) // Spalte/Attribut
                        sb.Append("|" + CfgDataCols[objDataCols[i, j]].DataType);
                    sb.Append(Environment.NewLine);
                }

                // Then one WList line per type and attribute holds that attribute's value for
                // every object, read from Data at the attribute's position j.
                for (int i = 1; i < 6; i++)
                {
                    for (int j = 1; j <= objDataColAnz[i]; j++) // Spalte/Attribut
                    {
                        sb.Append("WList=" + OBJ.Token[i] + "|" + CfgDataCols[objDataCols[i, j]].DisplayName);
                        for (int k = 1; k <= rkObjAnz[i]; k++)      // Zeile/Objekt
                            sb.Append("|" + rkObjList[i][k].Data[j]);
                        sb.Append(Environment.NewLine);
                    }
                }

                string outputFileString = sb.ToString();

                // Same hash trailer and crypt header as in SaveAllTxtData.
                int MsgChkDigit = Context.RunContext.GetHashCode32(outputFileString);
                string MsgChkDigitHex = MsgChkDigit.ToString("X");
                outputFileString += Environment.NewLine + "<" + MsgChkDigitHex + ">";

                if (Context.RunContext.CryptMode)
                {
                    byte[] CryptHeader = Encoding.Default.GetBytes("[Crypt001]\r\n");
                    byte[] CryptData = Context.RunContext.Encrypt(outputFileString);
                    byte[] CryptResult = new byte[CryptHeader.Length + CryptData.Length];
                    Buffer.BlockCopy(CryptHeader, 0, CryptResult, 0, CryptHeader.Length);
                    Buffer.BlockCopy(CryptData, 0, CryptResult, CryptHeader.Length, CryptData.Length);
                    File.WriteAllBytes(fname, CryptResult);
                }
                else
                {
                    File.WriteAllText(fname, outputFileString, Encoding.Default);
                }

            }
            catch { }

            Context.RunContext.MDIMain.Cursor = Cursors.Default;
        }

    }
}
