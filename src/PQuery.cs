/*
 * Lets the user pick a checklist rubric and question, then searches the stored answer files of the
 * chosen audits for that question and lists each hit in a grid. When the form is shown,
 * ReadCheckLists merges the rubrics and questions of every existing file in clfList, and Display
 * fills the rubric box. Selecting a rubric then fills the question box. The caller must set
 * clfList and ppDirList before the form is shown. buttonSearch_Click hashes the chosen rubric and
 * question text into a key and scans every .dat file under each audit folder's Feststellungen
 * subfolder for lines starting with it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace PRILARIX.RK
{
    public partial class PQuery : Form
    {
        /// <summary>
        /// Audit directories; the Feststellungen subfolder of each one is searched recursively for
        /// .dat answer files.
        /// </summary>
        public List<String> ppDirList { get; set; }
        /// <summary>
        /// Paths of the checklist files read into RubrikList; paths that do not exist are skipped.
        /// </summary>
        public List<String> clfList { get; set; }

        /// <summary>
        /// Rubrics merged by name over all checklist files, in order of first appearance.
        /// </summary>
        private List<ChecklistenRubrik> RubrikList { get; set; }
        /// <summary>
        /// Total question count over all rubrics, shown in labelInfo.
        /// </summary>
        private int FragenAnz { get; set; }

        public PQuery()
        {
            InitializeComponent();
        }

        private void PQuery_Load(object sender, EventArgs e)
        {
        }

        private void PQuery_Shown(object sender, EventArgs e)
        {
            // ReadCheckLists must run first, since Display reads RubrikList and FragenAnz.
            ReadCheckLists();
            Display();
            AdjustStatus();
        }

        private void comboBoxR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the items resets the question selection to -1, so AdjustStatus disables
            // search until a question is chosen.
            comboBoxF.Items.Clear();
            if (comboBoxR.SelectedIndex >= 0 && comboBoxR.SelectedIndex < RubrikList.Count)
            {
                for (int i = 0; i < RubrikList[comboBoxR.SelectedIndex].FList.Count; i++)
                    comboBoxF.Items.Add(RubrikList[comboBoxR.SelectedIndex].FList[i].Text);
            }

            AdjustStatus();
        }

        private void comboBoxF_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Earlier results belong to another question, so the grid is emptied.
            dataGridViewR.Rows.Clear();
            AdjustStatus();
        }

        private void Display()
        {
            labelInfo.Text = "Eingelesen wurden " + clfList.Count.ToString() + " Checklisten für " + ppDirList.Count.ToString() +
                " ausgewählte Prüfungen. Daraus wurden " + RubrikList.Count.ToString() + " Rubriken mit " + FragenAnz.ToString() +
                " Fragen ausgelesen.";

            comboBoxR.Items.Clear();
            for (int i = 0; i < RubrikList.Count; i++) comboBoxR.Items.Add(RubrikList[i].Name);
            // Setting the index raises comboBoxR_SelectedIndexChanged, which fills the question
            // box for the first rubric.
            if (comboBoxR.Items.Count > 0) comboBoxR.SelectedIndex = 0;
        }

        private void AdjustStatus()
        {
            // Both a rubric and a question are needed because both texts form the search key.
            buttonSearch.Enabled = comboBoxR.SelectedIndex >= 0 && comboBoxF.SelectedIndex >= 0;
        }

        private void ReadCheckLists()
        {
            // The list is recreated on each call, so rubrics from an earlier read are dropped;
            // with no clfList it stays empty and FragenAnz keeps its previous value.
            RubrikList = new List<ChecklistenRubrik>();
            if (clfList == null) return;

            for (int i = 0; i < clfList.Count; i++)
            {
                try
                {
                    // A file that fails to read is skipped silently; rubrics and questions already
                    // taken from it remain.
                    if (System.IO.File.Exists(clfList[i]))
                        ReadCheckList(clfList[i]);
                }
                catch { }
            }

            FragenAnz = 0;
            for (int i = 0; i < RubrikList.Count; i++) FragenAnz += RubrikList[i].FList.Count;
        }

        /// <summary>
        /// Reads one checklist: a line '[Name]' opens or reuses a rubric, and the non-empty lines
        /// after it become its questions. Lines starting with '#' or enclosed in parentheses are
        /// skipped, and lines before the first header are ignored.
        /// </summary>
        private void ReadCheckList(string clFileName)
        {
            string[] clLines;
            ChecklistenRubrik rubrik = null;

            clLines = System.IO.File.ReadAllLines(clFileName, System.Text.Encoding.Default);

            for (int i = 0; i < clLines.Length; i++)
            {
                if (!string.IsNullOrEmpty(clLines[i]))
                {
                    if (clLines[i].StartsWith("#"))
                        continue;

                    if (clLines[i].StartsWith("(") && clLines[i].EndsWith(")"))
                        continue;

                    // For '[Rubrik A]' the name is 'Rubrik A'; a header with the same name in
                    // another file continues that rubric.
                    if (clLines[i].StartsWith("[") && clLines[i].EndsWith("]"))
                        rubrik = GetOrAddRubrik(clLines[i].Substring(1, clLines[i].Length - 2));
                    else if (rubrik != null)
                        rubrik.AddFrage(clLines[i]);
                }
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; a new rubric is added at the end if none
        /// matches.
        /// </summary>
        private ChecklistenRubrik GetOrAddRubrik(string RubrikName)
        {
            ChecklistenRubrik rubrik;
            
            for (int i = 0; i < RubrikList.Count; i++)
                if (RubrikList[i].Name == RubrikName) return RubrikList[i];

            rubrik = new ChecklistenRubrik(RubrikName);
            RubrikList.Add(rubrik);
            return rubrik;
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            string rvName = comboBoxR.Text;
            string fName = comboBoxF.Text;

            // Rubric and question texts are joined with '|', so the same question under another
            // rubric gets another key.
            string fKey = rvName + "|" + fName;

            // The 32-bit hash is written in upper-case hex and padded to eight digits, e.g. 0x1A2B
            // becomes '00001A2B'; answer lines start with this key.
            string key = Context.RunContext.GetHashCode32(fKey).ToString("X").PadLeft(8, '0');

            DataGridView dgv = dataGridViewR;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            dgv.Rows.Clear();

            List<string> itemList = new List<string>();

            for (int i = 0; i < ppDirList.Count; i++)
            {
                string ffDir = System.IO.Path.Combine(ppDirList[i], "Feststellungen");
                string itemInfo;

                if (!System.IO.Directory.Exists(ffDir)) continue;

                string[] listFiles = System.IO.Directory.GetFiles(ffDir, "*.dat", System.IO.SearchOption.AllDirectories);
                for (int j = 0; j < listFiles.Length; j++)
                {
                    // The name is split at the first underscore only: '123_Name_B' gives '123' and
                    // 'Name_B' for RV-Nr and RV-Name; without an underscore the name column stays
                    // empty.
                    string[] sa = System.IO.Path.GetFileNameWithoutExtension(listFiles[j]).Split(new char[] { '_' }, 2);

                    // An exception ends work on the current file only; rows it already added stay,
                    // and the message goes to debug output.
                    try
                    {
                        string ver = "";
                        string pnr = "";
                        string auditor = "";

                        string[] lines = System.IO.File.ReadAllLines(listFiles[j], System.Text.Encoding.Default);
                        // Verschlüsselte Dateien (CryptMode) werden wie in LoadChkData entschlüsselt
                        if (lines.Length > 0 && lines[0] == "[Crypt001]")
                        {
                            // Files whose first line is the marker have their first 12 bytes
                            // dropped, and the rest is decrypted and split into lines.
                            byte[] buffer = System.IO.File.ReadAllBytes(listFiles[j]);
                            byte[] buffer2 = new byte[buffer.Length - 12];
                            Buffer.BlockCopy(buffer, 12, buffer2, 0, buffer2.Length);
                            lines = Context.RunContext.Decrypt(buffer2).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        }
                        // Ver, Nr and ZPrüfer are taken as the scan reaches them, so a key line
                        // uses only the values that appear above it in the file.
                        for (int k = 0; k < lines.Length; k++)
                        {
                            if (lines[k].StartsWith("Ver=")) { ver = lines[k].Substring(4); }
                            if (lines[k].StartsWith("Nr=")) { pnr = lines[k].Substring(3); }
                            if (lines[k].StartsWith("ZPrüfer=")) { auditor = lines[k].Substring(8); }

                            // Matching lines are 'key=data' or 'key/objnr=data'; e.g.
                            // '00001A2B/7=...' gives object number '7', and the first form gives
                            // an empty one.
                            if (lines[k].StartsWith(key))
                            {
                                // Splitting at the first '=' only lets the data part contain '='.
                                string[] bits = lines[k].Split(new char[] { '=' }, 2);
                                string objnr;

                                if (bits.Length == 2)
                                {
                                    if ((bits[0].Length > (key.Length + 1)) && bits[0].StartsWith(key + "/"))
                                        objnr = bits[0].Substring(key.Length + 1);
                                    else
                                        objnr = "";

                                    itemInfo = pnr + "|" + auditor + "|" + sa[0] + "|" + (sa.Length == 2 ? sa[1] : "") + "|" + objnr + "|" + bits[1];

                                    itemList.Add(itemInfo);

                                    int rIdx = dgv.Rows.Add(1);

                                    dgv.Rows[rIdx].Cells["CPNR"].Value = pnr;
                                    dgv.Rows[rIdx].Cells["CAUDITOR"].Value = auditor;
                                    dgv.Rows[rIdx].Cells["CRVNR"].Value = sa[0];
                                    dgv.Rows[rIdx].Cells["CRVNAME"].Value = (sa.Length == 2 ? sa[1] : "");
                                    dgv.Rows[rIdx].Cells["COBJNR"].Value = objnr;

                                    // Any Ver value adds a leading flag field, shown as MM. Ver=3
                                    // also adds a user flag field after Fazit, so the later
                                    // indexes shift by these two offsets.
                                    int factVer = ver != "" ? 1 : 0;
                                    int userVer = ver == "3" ? 1 : 0;

                                    // The count limit keeps any further '|' inside the last field.
                                    // With Ver=3 the limit is 9: arr[0] MM, arr[1] answer, arr[2]
                                    // Feststellung, arr[3] Fazit, arr[4] user flag, arr[5] level,
                                    // arr[6] Umsetzung, arr[7] text.
                                    string[] arr = bits[1].Split(new string[] { "|" }, 7 + factVer + userVer, StringSplitOptions.None);

                                    dgv.Rows[rIdx].Cells["CMM"].Value = (factVer == 1 && arr[0] == "1") ? "X" : "";

                                    if (arr.Length > factVer)
                                    {
                                        switch (arr[factVer])
                                        {
                                            case "-1":
                                                dgv.Rows[rIdx].Cells["CJNI"].Value = "n/a";
                                                break;

                                            case "1":
                                                dgv.Rows[rIdx].Cells["CJNI"].Value = "Ja";
                                                break;

                                            case "2":
                                                dgv.Rows[rIdx].Cells["CJNI"].Value = "Nein";
                                                break;

                                            default:
                                                dgv.Rows[rIdx].Cells["CJNI"].Value = "";
                                                break;
                                        }
                                    }

                                    // These flags show 'Ja' only for '1', 'Nein' for any other
                                    // present value, and stay empty if the field is missing.
                                    dgv.Rows[rIdx].Cells["CFS"].Value = (arr.Length > (1 + factVer) ? (arr[1 + factVer] == "1"? "Ja" : "Nein") : "");
                                    dgv.Rows[rIdx].Cells["CFAZIT"].Value = (arr.Length > (2 + factVer) ? (arr[2 + factVer] == "1" ? "Ja": "Nein") : "");
                                    dgv.Rows[rIdx].Cells["CUSRFLAG"].Value = (arr.Length > (3 + factVer) && userVer == 1? (arr[3 + factVer] == "1" ? "Ja" : "Nein") : "");
                                    dgv.Rows[rIdx].Cells["CLEVEL"].Value = (arr.Length > (3 + factVer + userVer) ? arr[3 + factVer + userVer] : "");
                                    dgv.Rows[rIdx].Cells["CUMSETZUNG"].Value = (arr.Length > (5 + factVer + userVer) ? arr[4 + factVer + userVer] : "");

                                    string cText = (arr.Length > (5 + factVer + userVer) ? arr[5 + factVer + userVer] : "");
                                    // The text may hold a second part after '<(o)>'; each part is
                                    // converted from RTF to plain text when IsRTF reports RTF.
                                    string[] cTextAntMU = cText.Split(new string[] { "<(o)>" }, StringSplitOptions.None);

                                    dgv.Rows[rIdx].Cells["CTEXT"].Value = Context.RunContext.IsRTF(cTextAntMU[0]) ? Context.RunContext.rtf2text(cTextAntMU[0]) : cTextAntMU[0];
                                    dgv.Rows[rIdx].Cells["CTEXT2"].Value = cTextAntMU.Length > 1 ? (Context.RunContext.IsRTF(cTextAntMU[1]) ? Context.RunContext.rtf2text(cTextAntMU[1]) : cTextAntMU[1]) : "";
                                }
                            }
                        }
                    }
                    catch (Exception ex) { System.Diagnostics.Debug.Print(ex.Message); }
                }
            }

            // Columns are sized to all cells once the grid is filled.
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }
    }
}
