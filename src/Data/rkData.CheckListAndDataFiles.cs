/*
 * Loads checklist definitions from the *.chk files in the current entry's ImportDaten folder into
 * rkData's topic, sub-topic, item and attribute arrays. It also reads and writes checklist filter
 * files (*.clf), which store a hash for each excluded item, and a shared attribute file; both end
 * in a hash of their own content. ReadCheckListFiles must run before ReadCLF or WriteCLF, because
 * an item's hash is built from its topic name and text. Items are numbered from 1 with slot 0
 * unused, and topic 0 collects items that appear before any topic header. CurrentPP selects the
 * ppList entry whose folder and Nr are used throughout.
 */
namespace PRILARIX.RK.Data
{
    using PRILARIX.RK;
    using PRILARIX.RK.Context;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    internal partial class rkData
    {
        /// <summary>
        /// Parses in two passes over the concatenated lines of every *.chk file. The first pass
        /// counts unique topics and items and gathers attribute names, so the arrays can be sized.
        /// The second pass fills topics, sub-topics and items. Afterwards it strips the brackets
        /// from topic names, resolves item references and builds the state strings.
        /// </summary>
        public void ReadCheckListFiles()
        {
            // The state is reset first, so if the ImportDaten folder is missing the method returns
            // with empty lists and display flags of 1.
            this.ChkTopicAnz = 0;
            this.ChkItemAnz = 0;
            this.ChkTopicList = new string[this.ChkTopicAnz];
            this.ChkSubTopicList = new string[this.ChkTopicAnz];
            this.ChkSubTopicState = new string[this.ChkTopicAnz];
            this.ChkAttribList = new string[this.ChkAttribAnz];
            this.ChkItemList = new CheckListItem[this.ChkItemAnz + 1];
            // Slots 0 to 6 start at 1, and a slot is raised to its own index when an item uses the
            // matching object token.
            this.ChkListDisplayObj = new int[7];
            for (int index1 = 0; index1 <= 6; ++index1)
                this.ChkListDisplayObj[index1] = 1;
            string importDir = Path.Combine(this.ppList[this.CurrentPP].Path, "ImportDaten");
            if (!Directory.Exists(importDir))
                return;
            // All matching files in all subfolders are joined in the order returned, each followed
            // by a line break so that a file without a final newline does not merge into the next.
            string[] files = Directory.GetFiles(importDir, "*.chk", SearchOption.AllDirectories);
            string allText = "";
            for (int index = 0; index < files.Length; ++index)
                allText = allText + File.ReadAllText(files[index], Encoding.Default) + "\r\n";
            // Blank lines are dropped here, while lines holding only whitespace survive and are
            // skipped later after trimming.
            string[] lines = allText.Split(new string[2]
            {
        "\r\n", "\n"
            }, StringSplitOptions.RemoveEmptyEntries);
            // Holds every distinct topic header, wrapped in '|' on both sides. Case-insensitive
            // duplicates are therefore counted once, and the same header in several files maps to
            // one topic.
            string topicKeys = "|";
            List<string> attribNames = new List<string>();
            List<string> attribNamesUpper = new List<string>();
            // Pass one only counts, so its tests for topic, sub-topic and item lines must stay in
            // step with pass two, where itemNr has to end at ChkItemAnz.
            for (int index = 0; index < lines.Length; ++index)
            {
                string line = lines[index].Trim();
                // Only the line starting with [Info] is skipped, not the lines after it.
                if (!line.StartsWith("#") && !line.StartsWith("[Info]"))
                {
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        if (topicKeys.IndexOf("|" + line + "|", StringComparison.CurrentCultureIgnoreCase) == -1)
                        {
                            ++this.ChkTopicAnz;
                            topicKeys = topicKeys + line + "|";
                        }
                    }
                    else if ((!line.StartsWith("(") || !line.EndsWith(")")) && line.Trim() != "")
                        ++this.ChkItemAnz;
                    // Attribute names are taken from every "{ATTRIB=name:" in the line. Duplicates
                    // are detected case-insensitively and the first spelling seen is kept.
                    int attribPos = line.IndexOf("{ATTRIB=");
                    while (attribPos != -1)
                    {
                        int colonPos = line.IndexOf(":", attribPos);
                        if (colonPos > attribPos)
                        {
                            // Eight is the length of "{ATTRIB=", so the name runs from there to
                            // the next colon.
                            int nameStart = attribPos + 8;
                            string attribName = line.Substring(nameStart, colonPos - nameStart);
                            if (!attribNamesUpper.Contains(attribName.ToUpper()))
                            {
                                attribNames.Add(attribName);
                                attribNamesUpper.Add(attribName.ToUpper());
                            }
                        }
                        attribPos = line.IndexOf("{ATTRIB=", attribPos + 1);
                    }
                }
            }
            // For example, topicKeys "|[A]|[B]|" becomes {"(undefiniert)", "[A]", "[B]"}, so topic
            // n sits at index n and index 0 is the catch-all topic.
            string topicText = "(undefiniert)" + topicKeys;
            this.ChkTopicList = topicText.Split(new string[1]
            {
        "|"
            }, StringSplitOptions.RemoveEmptyEntries);
            this.ChkSubTopicList = new string[this.ChkTopicList.Length];
            this.ChkSubTopicState = new string[this.ChkTopicList.Length];
            // An attribute's position in this array is also its position in each item's AttribList
            // and in ChkUsedAttribValuesList.
            this.ChkAttribList = attribNames.ToArray();
            this.ChkAttribAnz = this.ChkAttribList.Length;
            this.ChkUsedAttribValuesList = new List<string>[this.ChkAttribAnz];
            for (int index = 0; index < this.ChkAttribAnz; ++index)
                this.ChkUsedAttribValuesList[index] = new List<string>();
            // Sized one larger than the count because items are stored from index 1.
            this.ChkItemList = new CheckListItem[this.ChkItemAnz + 1];
            // topicNr and subTopicNr carry over from line to line, so each item gets the most
            // recent topic header and the number of sub-topics seen under it so far.
            int topicNr = 0;
            int subTopicNr = 0;
            int itemNr = 0;
            for (int index1 = 0; index1 < lines.Length; ++index1)
            {
                string line = lines[index1].Trim();
                // Unlike pass one, this skips blank lines before the branch, which gives the same
                // item set because trimmed blank lines were not counted there.
                if (!line.StartsWith("#") && !(line == "") && !line.StartsWith("[Info]"))
                {
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        // Topic names still have their brackets at this point, so the header line
                        // is compared in full. When a topic repeats, its sub-topic lists are
                        // restarted.
                        for (int index2 = 1; index2 <= this.ChkTopicAnz; ++index2)
                        {
                            if (string.Compare(this.ChkTopicList[index2], line, true) == 0)
                            {
                                topicNr = index2;
                                subTopicNr = 0;
                                this.ChkSubTopicList[topicNr] = "";
                                this.ChkSubTopicState[topicNr] = "";
                            }
                        }
                    }
                    else if (line.StartsWith("(") && line.EndsWith(")"))
                    {
                        // The parentheses are removed. An empty "()" is ignored but still counts
                        // as a non-item line, matching pass one.
                        string subTopic = line.Substring(1, line.Length - 2);
                        if (subTopic != "")
                        {
                            // Each sub-topic adds a name and a "-|" state entry at the same
                            // position in two '|'-separated strings.
                            this.ChkSubTopicList[topicNr] += subTopic + "|";
                            this.ChkSubTopicState[topicNr] += "-|";
                            ++subTopicNr;
                        }
                    }
                    else
                    {
                        ++itemNr;
                        this.ChkItemList[itemNr] = new CheckListItem();
                        this.ChkItemList[itemNr].AttribList = new string[this.ChkAttribAnz];
                        // Leading '*', '!' and '+' set flags in any order and may repeat. For
                        // example, "!*text" sets Important and NotBoolean and leaves "text".
                        for (; line.StartsWith("*") || line.StartsWith("!") || line.StartsWith("+"); line = line.Substring(1))
                        {
                            if (line.StartsWith("*"))
                                this.ChkItemList[itemNr].NotBoolean = true;
                            if (line.StartsWith("!"))
                                this.ChkItemList[itemNr].Important = true;
                            if (line.StartsWith("+"))
                                this.ChkItemList[itemNr].FazitPreset = true;
                        }
                        int index2;
                        // Tokens 1 to 5 are tried in ascending order, so several tokens are
                        // stripped only if they appear in that order. The last match sets ObjType.
                        for (index2 = 1; index2 < 6; ++index2)
                        {
                            if (line.StartsWith("{" + OBJ.Token[index2] + "}", StringComparison.OrdinalIgnoreCase))
                            {
                                this.ChkItemList[itemNr].ObjType = index2;
                                line = line.Substring(OBJ.Token[index2].Length + 2);
                                this.ChkListDisplayObj[index2] = index2;
                            }
                        }
                        // Leading {key=value} tags are removed one by one until the remaining text
                        // no longer starts with '{'. Only the first '=' splits the key from the
                        // value.
                        while (line.StartsWith("{") && line.IndexOf("}") != -1)
                        {
                            int tagEnd = line.IndexOf("}");
                            string tag = line.Substring(1, tagEnd - 1);
                            string[] tagParts = tag.Split(new char[1]
                            {
                '='
                            }, 2);
                            string key = tagParts[0].ToUpper();
                            switch (key)
                            {
                                case "NAME":
                                    this.ChkItemList[itemNr].Name = tagParts.Length > 1 ? tagParts[1] : "";
                                    line = line.Substring(tagEnd + 1);
                                    continue;
                                case "REF":
                                    this.ChkItemList[itemNr].Ref = tagParts.Length > 1 ? tagParts[1] : "";
                                    line = line.Substring(tagEnd + 1);
                                    continue;
                                case "COND":
                                    this.ChkItemList[itemNr].RefCond = tagParts.Length > 1 ? tagParts[1] : "";
                                    line = line.Substring(tagEnd + 1);
                                    continue;
                                case "HELP":
                                    // In help text, '|' is turned into a line break, just as in
                                    // the item text below.
                                    this.ChkItemList[itemNr].Help = tagParts.Length > 1 ? tagParts[1].Replace("|", "\r\n") : "";
                                    line = line.Substring(tagEnd + 1);
                                    continue;
                                // The value after the first ':' is stored at the attribute's index
                                // and added once to that attribute's list of used values. Without
                                // a ':' an empty value is stored and not added to that list.
                                case "ATTRIB":
                                    if (tagParts.Length > 1)
                                    {
                                        string[] attribParts = tagParts[1].Split(new char[1]
                                        {
                      ':'
                                        }, 2);
                                        int attribIndex = 0;
                                        while (attribIndex < this.ChkAttribList.Length)
                                        {
                                            if (string.Compare(this.ChkAttribList[attribIndex], attribParts[0], true) == 0)
                                            {
                                                this.ChkItemList[itemNr].AttribList[attribIndex] = attribParts.Length > 1 ? attribParts[1] : "";
                                                if (attribParts.Length > 1 && !this.ChkUsedAttribValuesList[attribIndex].Contains(attribParts[1]))
                                                    this.ChkUsedAttribValuesList[attribIndex].Add(attribParts[1]);
                                            }
                                            ++attribIndex;
                                        }
                                    }
                                    line = line.Substring(tagEnd + 1);
                                    continue;
                                // Unknown tags are dropped without effect so that parsing can
                                // continue past them.
                                default:
                                    line = line.Substring(tagEnd + 1);
                                    continue;
                            }
                        }
                        // Whatever follows the flags, tokens and tags becomes the item text, with
                        // '|' turned into a line break.
                        this.ChkItemList[itemNr].Text = line.Replace("|", "\r\n");
                        this.ChkItemList[itemNr].TopicNr = topicNr;
                        this.ChkItemList[itemNr].SubTopicNr = subTopicNr;
                    }
                }
            }
            // The catch-all topic is shown with an empty name.
            this.ChkTopicList[0] = "";
            // Brackets are stripped only after pass two, because that pass matched header lines
            // with their brackets.
            for (int index = 1; index <= this.ChkTopicAnz; ++index)
                this.ChkTopicList[index] = this.ChkTopicList[index].Trim('[', ']');
            // When several items share a name, the one with the highest index wins, because later
            // matches overwrite RefNr.
            for (int index1 = 1; index1 <= this.ChkItemAnz; ++index1)
            {
                if (!string.IsNullOrEmpty(this.ChkItemList[index1].Name))
                {
                    for (int index2 = 1; index2 <= this.ChkItemAnz; ++index2)
                    {
                        if (string.Compare(this.ChkItemList[index1].Name, this.ChkItemList[index2].Ref, true) == 0)
                            this.ChkItemList[index2].RefNr = index1;
                    }
                }
            }
            // Holds one "-|" entry per topic, from 1 to ChkTopicAnz. Topic 0 has no entry.
            this.ChkTopicState = "";
            for (int index = 1; index <= this.ChkTopicAnz; ++index)
                this.ChkTopicState += "-|";
            // Turns each slot into the highest value seen so far. For example, tokens 2 and 4 turn
            // {1,1,2,1,4,1,1} into {1,1,2,2,4,4,4}.
            for (int index = 1; index <= 6; ++index)
            {
                if (this.ChkListDisplayObj[index] < this.ChkListDisplayObj[index - 1])
                    this.ChkListDisplayObj[index] = this.ChkListDisplayObj[index - 1];
            }
            // Used values are sorted in the default string order for display.
            for (int index = 0; index < this.ChkAttribAnz; ++index)
                this.ChkUsedAttribValuesList[index].Sort();
        }

        /// <summary>
        /// Rebuilds the filter list: slot 0 is the fixed "no filtering" entry and each *.clf file
        /// found takes the next slot, named after the file.
        /// </summary>
        public void ReadCheckListFilters()
        {
            // The array has a fixed 100 slots, and ChkFilterAnz is the highest slot in use.
            this.ChkFilterAnz = 0;
            this.ChkFilterList = new CheckListFilter[100];
            this.ChkFilterList[0] = new CheckListFilter("keine Filterung");
            // Returns early when no entry is selected, leaving only the "no filtering" entry.
            if (this.CurrentPP == 0 || this.ppList[this.CurrentPP] == null)
                return;
            string importDir = Path.Combine(this.ppList[this.CurrentPP].Path, "ImportDaten");
            if (!Directory.Exists(importDir))
                return;
            string[] files = Directory.GetFiles(importDir, "*.clf", SearchOption.AllDirectories);
            for (int index = 0; index < files.Length; ++index)
            {
                ++this.ChkFilterAnz;
                this.ChkFilterList[this.ChkFilterAnz] = new CheckListFilter(Path.GetFileNameWithoutExtension(files[index]));
                // A file that fails to read stays in the list with the state it had before the
                // error, and the remaining files are still read.
                try
                {
                    this.ReadCLF(this.ChkFilterAnz, files[index]);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler beim Einlesen der Checklistenfilterdatei '" + files[index] + "':\n" + ex.Message, "Checklistenfilter einlesen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Rebuilds the file path from the filter's name and the current ImportDaten folder, then
        /// reads that file into the same slot.
        /// </summary>
        public void ReadCLF(int clfNr)
        {
            string importDir = Path.Combine(this.ppList[this.CurrentPP].Path, "ImportDaten");
            string fileName = Path.Combine(importDir, this.ChkFilterList[clfNr].Name + ".clf");
            this.ReadCLF(clfNr, fileName);
        }

        /// <summary>
        /// Reads one filter file into slot clfNr. The item hashes listed after [Filter] mark
        /// excluded items, and every other item is marked included. A bad checksum, a different Nr
        /// or a different name only adds a warning, and the file is still applied.
        /// </summary>
        public void ReadCLF(int clfNr, string fName)
        {
            // A missing file leaves the slot untouched, including its ItemIncluded flags.
            if (!File.Exists(fName))
                return;
            string errors = "";
            string[] lines = File.ReadAllLines(fName, Encoding.Default);
            bool inFilterSection = false;
            string storedHash = "";
            // WriteCLF ends the file with "<hash>" and no newline. Rebuilding the earlier lines
            // with AppendLine reproduces exactly the text that was hashed there.
            if (lines[lines.Length - 1].StartsWith("<") && lines[lines.Length - 1].EndsWith(">"))
            {
                storedHash = lines[lines.Length - 1].Substring(1, lines[lines.Length - 1].Length - 2);
                lines[lines.Length - 1] = "";
                // The loop stops before the last line, which was already blanked, so the hash
                // covers only the lines before it.
                StringBuilder contentBuilder = new StringBuilder();
                for (int index = 0; index < lines.Length - 1; ++index)
                    contentBuilder.AppendLine(lines[index]);
                string content = contentBuilder.ToString();
                int hashCode32 = RunContext.GetHashCode32(content);
                string computedHash = hashCode32.ToString("X");
                if (computedHash != storedHash)
                    errors += " - Prüfsummenfehler: Der Dateiinhalt wurde ist möglicherweise manipuliert oder fehlerhaft\n";
            }
            // Collects the lines without '=' that come after the [Filter] header. The header
            // itself is not added, because the flag is set only after the append check.
            StringBuilder filterLines = new StringBuilder();
            for (int index = 0; index < lines.Length; ++index)
            {
                if (!string.IsNullOrEmpty(lines[index]))
                {
                    // Lines with '=' are read as key/value pairs in any section. Keys are matched
                    // case-insensitively, and unknown keys such as Ver are ignored.
                    int eqPos = lines[index].IndexOf('=');
                    if (eqPos == -1)
                    {
                        if (inFilterSection)
                            filterLines.AppendLine(lines[index]);
                        if (string.Compare(lines[index], "[Filter]", true) == 0)
                            inFilterSection = true;
                    }
                    else
                    {
                        string key = lines[index].Substring(0, eqPos).ToUpper();
                        string value = lines[index].Substring(eqPos + 1);
                        switch (key)
                        {
                            // Nr must match the Nr of the current entry, or a warning is added.
                            case "NR":
                                if (this.ppList[this.CurrentPP].Nr != value)
                                {
                                    errors = errors + " - Falsche Prüfungszuordnung: Die Datei wurde für Prüfung '" + value + "' erstellt.\n";
                                    break;
                                }
                                break;
                            case "NAME":
                                if (string.Compare(Path.GetFileNameWithoutExtension(fName), value, true) != 0)
                                {
                                    errors = errors + " - der Filtername '" + value + "' stimmt nicht mit dem Dateinamen überein.\n";
                                    break;
                                }
                                break;
                            // Only the exact value "1" enables editing.
                            case "ALLOWEDIT":
                                this.ChkFilterList[clfNr].AllowEdit = value == "1";
                                break;
                            case "AUTHOR":
                                this.ChkFilterList[clfNr].Author = value;
                                break;
                            case "LASTCHANGED":
                                this.ChkFilterList[clfNr].LastChanged = RunContext.String2DateTime(value);
                                break;
                        }
                    }
                }
            }
            // All problems found are shown together in one warning, and reading continues.
            if (!string.IsNullOrEmpty(errors))
            {
                errors = "Inkonsistenzen beim Einlesen der Checklistenfilter-Datei '" + fName + "':\n" + errors + "Die Datei wurde dennoch eingelesen - kontrollieren und korrigieren Sie ggf. die Filtereinstellungen.";
                MessageBox.Show(errors, "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Each item's hash is looked up in the text of all filter lines together. An item is
            // included only if its hash does not appear there.
            string filterText = filterLines.ToString();
            for (int index = 1; index <= this.ChkItemAnz; ++index)
            {
                // The hash input is the topic name (already without brackets) joined to the item
                // text with '|', the same as in WriteCLF. Changing either one changes the hash,
                // and a saved exclusion then no longer matches.
                string itemText = this.ChkTopicList[this.ChkItemList[index].TopicNr] + "|" + this.ChkItemList[index].Text;
                int hashCode32 = RunContext.GetHashCode32(itemText);
                string itemHash = hashCode32.ToString("X").PadLeft(8, '0');
                // Hashes are padded to eight uppercase hex digits. For example, 0xABCDEF becomes
                // "00ABCDEF", and a negative value already has eight digits.
                this.ChkFilterList[clfNr].ItemIncluded[index] = filterText.IndexOf(itemHash) == -1;
            }
        }

        /// <summary>
        /// Writes the filter in slot clfNr as header keys, a [Filter] section with one padded hash
        /// per excluded item, and a final "&lt;hash&gt;" line over all preceding text. This is the
        /// layout ReadCLF checks.
        /// </summary>
        public void WriteCLF(int clfNr)
        {
            string importDir = Path.Combine(this.ppList[this.CurrentPP].Path, "ImportDaten");
            string fileName = Path.Combine(importDir, this.ChkFilterList[clfNr].Name + ".clf");
            StringBuilder stringBuilder = new StringBuilder();
            // Nr and Name are written so that ReadCLF can warn when the file is used with another
            // entry or has been renamed.
            stringBuilder.AppendLine("Nr=" + this.ppList[this.CurrentPP].Nr);
            stringBuilder.AppendLine("Ver=1");
            stringBuilder.AppendLine("Name=" + this.ChkFilterList[clfNr].Name);
            stringBuilder.AppendLine("AllowEdit=" + (this.ChkFilterList[clfNr].AllowEdit ? "1" : "0"));
            stringBuilder.AppendLine("Author=" + this.ChkFilterList[clfNr].Author);
            stringBuilder.AppendLine("LastChanged=" + this.ChkFilterList[clfNr].LastChanged.ToString());
            stringBuilder.AppendLine("[Filter]");
            // Only excluded items are written, so items added later to the *.chk files count as
            // included when the filter is read.
            for (int index = 1; index <= this.ChkItemAnz; ++index)
            {
                if (!this.ChkFilterList[clfNr].ItemIncluded[index])
                {
                    string text = this.ChkTopicList[this.ChkItemList[index].TopicNr] + "|" + this.ChkItemList[index].Text;
                    int hashCode32 = RunContext.GetHashCode32(text);
                    string itemHash = hashCode32.ToString("X").PadLeft(8, '0');
                    stringBuilder.AppendLine(itemHash);
                }
            }
            // The file hash is neither padded nor followed by a newline, which is the form ReadCLF
            // expects on the last line.
            string content = stringBuilder.ToString();
            int contentHashCode = RunContext.GetHashCode32(content);
            string contentHash = contentHashCode.ToString("X");
            string fileText = content + "<" + contentHash + ">";
            // A write failure is shown to the user and not passed on to the caller.
            try
            {
                File.WriteAllText(fileName, fileText, Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Speichern der Checklistenfilter-Datei '" + fileName + "':" + Environment.NewLine + ex.Message, "Checklistenfilter speichern", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Loads the default attribute list from ChecklistenAttribute.dat in the checklist folder.
        /// The file's last line must be "&lt;hash&gt;" of all earlier lines, and if it is not, the
        /// user is asked whether to use the file anyway.
        /// </summary>
        public void ReadCheckListAttributes()
        {
            // The list is replaced first, so a missing file, a refused file or a read error leaves
            // it empty.
            this.ChkDefaultAttribList = new List<CheckListAttribute>();
            string path = Path.Combine(RunContext.ChkListVz, "ChecklistenAttribute.dat");
            if (File.Exists(path))
            {
                try
                {
                    string[] lines = File.ReadAllLines(path, Encoding.Default);
                    if (lines.Length != 0)
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        // The last line is left out of the hashed text because it holds the stored
                        // hash.
                        for (int index = 0; index < lines.Length - 1; ++index)
                            stringBuilder.AppendLine(lines[index]);
                        string content = stringBuilder.ToString();
                        int hashCode32 = RunContext.GetHashCode32(content);
                        string hash = hashCode32.ToString("X");
                        // The hash comparison ignores case. Any answer other than Yes, including
                        // Cancel, returns with the list empty.
                        if (string.Compare("<" + hash + ">", lines[lines.Length - 1], true) != 0 && MessageBox.Show("Checklistenattribute (" + path + ") defekt oder manipuliert - trotzdem verwenden?", "Fehler", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand) != DialogResult.Yes)
                            return;
                        // Only lines starting with "Attribute=" (ignoring case) are used. The
                        // comment line and Ver line are skipped, and the text after the
                        // 10-character prefix is passed to CheckListAttribute.
                        for (int index = 0; index < lines.Length - 1; ++index)
                        {
                            if (lines[index].StartsWith("Attribute=", StringComparison.OrdinalIgnoreCase))
                                this.ChkDefaultAttribList.Add(new CheckListAttribute(lines[index].Substring(10)));
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler beim Lesen von '" + path + "':\n" + ex.Message, "Checklistenattribute laden", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Saves the default attributes in the layout ReadCheckListAttributes reads: a comment, a
        /// version, one "Attribute=" line each, then "&lt;hash&gt;".
        /// </summary>
        public void WriteCheckListAttributes()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("# zusätzliche Checklistenattribute");
            stringBuilder.AppendLine("Ver=0");
            for (int index = 0; index < this.ChkDefaultAttribList.Count; ++index)
                stringBuilder.AppendLine("Attribute=" + this.ChkDefaultAttribList[index].GetSaveText());
            // The hash covers everything before its own line. The trailing newline after the hash
            // line adds no extra line when the file is read back with ReadAllLines.
            string text = stringBuilder.ToString();
            int hashCode32 = RunContext.GetHashCode32(text);
            string hash = hashCode32.ToString("X");
            stringBuilder.AppendLine("<" + hash + ">");
            string path = Path.Combine(RunContext.ChkListVz, "ChecklistenAttribute.dat");
            try
            {
                File.WriteAllText(path, stringBuilder.ToString(), Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Speichern in '" + path + "':\n" + ex.Message, "Checklistenattribute speichern", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Blocks until the modal Verlauf dialog closes, then disposes it and requests a full
        /// garbage collection.
        /// </summary>
        public void ReadDataFiles()
        {
            Verlauf progressDialog = new Verlauf();
            progressDialog.ShowDialog();
            progressDialog.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Writes the cache file into ImportDaten, replacing any earlier one. It has an [Info]
        /// section with creation time, data-file fingerprint and object counts, an [Objects]
        /// section per object type, and an optional [CheckSumColumns] section. Unlike the other
        /// writers here, errors are passed on to the caller.
        /// </summary>
        public void SaveCacheData()
        {
            string importDir = Path.Combine(this.ppList[this.CurrentPP].Path, "ImportDaten");
            string cacheFile = Path.Combine(importDir, DEF.CACHEFILE);
            using (StreamWriter streamWriter = new StreamWriter(cacheFile, false, Encoding.Default))
            {
                streamWriter.WriteLine("[Info]");
                streamWriter.WriteLine("Created=" + DateTime.Now.ToString());
                streamWriter.WriteLine("DataFiles=" + this.GetDataFilesInfo());
                // Every slot of rkObjAnz, including slot 0, is joined with '|'. For example,
                // {0,3,5} becomes "0|3|5".
                string objCounts = this.rkObjAnz[0].ToString();
                for (int index = 1; index < this.rkObjAnz.Length; ++index)
                    objCounts = objCounts + "|" + this.rkObjAnz[index].ToString();
                streamWriter.WriteLine("ObjAnz=" + objCounts);
                streamWriter.WriteLine("[Objects]");
                // Types 1 to 5 are written, each with objects numbered from 1 to that type's
                // count.
                for (int index1 = 1; index1 <= 5; ++index1)
                {
                    streamWriter.WriteLine("ObjType=" + index1.ToString());
                    for (int index2 = 1; index2 <= this.rkObjAnz[index1]; ++index2)
                        streamWriter.WriteLine(this.rkObjList[index1][index2].GetCacheString());
                }
                // The section is left out entirely when the list is null.
                if (this.CheckSumColumnList != null)
                {
                    streamWriter.WriteLine("[CheckSumColumns]");
                    for (int index = 0; index < this.CheckSumColumnList.Count; ++index)
                        streamWriter.WriteLine("CheckSumColumn=" + this.CheckSumColumnList[index].GetSaveText());
                }
            }
        }

        /// <summary>
        /// Builds a fingerprint of the listed data files that exist, as a flat '|'-separated run of
        /// name, size, creation time and last write time for each file. Files missing on disk are
        /// skipped.
        /// </summary>
        public string GetDataFilesInfo()
        {
            string importDir = Path.Combine(this.ppList[this.CurrentPP].Path, "ImportDaten");
            string[] dataFiles = this.ppList[this.CurrentPP].DataFiles.Split(new char[1]
            {
        '|'
            }, StringSplitOptions.RemoveEmptyEntries);
            // Sorting makes the result the same whatever order the names have in DataFiles.
            Array.Sort<string>(dataFiles);
            StringBuilder stringBuilder = new StringBuilder();
            for (int index = 0; index < dataFiles.Length; ++index)
            {
                string filePath = Path.Combine(importDir, dataFiles[index]);
                if (File.Exists(filePath))
                {
                    // Entries are separated by '|' only between files, so the string neither
                    // starts nor ends with one.
                    if (stringBuilder.Length > 0)
                        stringBuilder.Append("|");
                    stringBuilder.Append(dataFiles[index]).Append("|");
                    try
                    {
                        FileInfo fileInfo = new FileInfo(filePath);
                        stringBuilder.Append(fileInfo.Length).Append("|");
                        stringBuilder.Append(fileInfo.CreationTime).Append("|").Append(fileInfo.LastWriteTime);
                    }
                    catch (Exception ex)
                    {
                        // If the file details cannot be read, the error message takes the place of
                        // size and times. The entry then has fewer fields, because no separators
                        // are added.
                        stringBuilder.Append(ex.Message);
                    }
                }
            }
            return stringBuilder.ToString();
        }
    }
}
