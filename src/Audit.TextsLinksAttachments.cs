using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using TXTextControl;

namespace PRILARIX.RK
{
    /// <summary>
    /// Object levels of the audit tree, equal to OBJ.WE .. OBJ.KTO.
    /// </summary>
    public enum NodeType { WE = 1, KNE = 2, PE = 3, KTO = 4 }

    public partial class Audit : Form
    {
        /// <summary>
        /// Plain text of a stored remark or text, which may be RTF; null gives "".
        /// </summary>
        public string GetUnformattedText(string s)
        {
            return s == null ? "" : RunContext.IsRTF(s) ? RunContext.rtf2text(s) : s;
        }

        /// <summary>
        /// Stores the overall text of the selected topic when it was changed. Only the holder of
        /// the edit lock writes, so a read-only copy never overwrites another user's text.
        /// </summary>
        public void ChangedAText()
        {
            PrüfProjekt pp = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP];
            if (pp.ATextLockState != 1 || ATextSelTopicNr >= ATextTopicList.Length) return;
            string s; textControl2.Save(out s, StringStreamType.RichTextFormat);
            if (pp.AText[ATextSelTopicNr] != s)
            {
                pp.AText[ATextSelTopicNr] = s;
                rkData.rkDaten.ATextUndoEntry(ATextSelTopicNr, s);
                rkData.rkDaten.SaveAllTxtData();
            }
        }

        /// <summary>
        /// Stores the engagement text of the selected topic when it was changed. The text control's
        /// Tag names the engagement whose text it holds (UpdateBText); another one is not written.
        /// </summary>
        public void ChangedBText()
        {
            int weNr = DispObjNr[OBJ.WE];
            if (weNr == 0 || !Equals(textControl1.Tag, weNr) || BTextSelTopicNr >= BTextTopicList.Length) return;
            string s; textControl1.Save(out s, StringStreamType.RichTextFormat);
            if (rkData.rkDaten.rkWEList[weNr].BText[BTextSelTopicNr] != s)
            {
                rkData.rkDaten.rkWEList[weNr].BText[BTextSelTopicNr] = s;
                rkData.rkDaten.BTextUndoEntry(weNr, BTextSelTopicNr, s);
                rkData.rkDaten.SaveChkData(weNr);
            }
        }

        /// <summary>
        /// Folder of the attachments or links of engagement weNr below dir; 0 is the whole audit.
        /// </summary>
        private string WEDir(string dir, int weNr)
        {
            dir = Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, dir);
            return weNr == 0 ? dir : Path.Combine(dir, rkData.rkDaten.GetFileNameWE(weNr, 0));
        }

        /// <summary>
        /// Shows the attachments of engagement weNr (0 = audit); with itemNr != 0 only those of
        /// that checklist item of object objType/objNr. The filter is kept for the parameterless
        /// call.
        /// </summary>
        public void DisplayAttachmentList(int weNr, int objType, int objNr, int topicNr, int subTopicNr, int itemNr)
        {
            DispAttach_weNr = weNr;
            DispAttach_RefObjType = objType;
            DispAttach_RefObjNr = objNr;
            DispAttach_ChkTopicNr = topicNr;
            DispAttach_ChkSubTopicNr = subTopicNr;
            DispAttach_ChkItemNr = itemNr;
            DisplayAttachmentList();
        }

        /// <summary>
        /// With "Anhänge aller Objekte" checked, the attachments of every engagement and of the audit
        /// are listed; a checklist item filter still applies.
        /// </summary>
        public void DisplayAttachmentList()
        {
            dataGridViewA.Rows.Clear();
            bool all = checkBoxAll.Checked;
            for (int w = all ? 0 : DispAttach_weNr; w <= (all ? rkData.rkDaten.rkObjAnz[OBJ.WE] : DispAttach_weNr); w++)
            {
                string dir = WEDir(DEF.ATTACHMENTSDIR, w);
                if (!Directory.Exists(dir)) continue;
                foreach (string f in Directory.GetFiles(dir))
                {
                    if (f.EndsWith(DEF.ATTACHMENTSINFOEXT, StringComparison.OrdinalIgnoreCase)) continue;
                    Attachment a = new Attachment(f);
                    if (DispAttach_ChkItemNr != 0 && (a.ChkItemNr != DispAttach_ChkItemNr || a.ObjType != DispAttach_RefObjType || a.ObjNr != DispAttach_RefObjNr)) continue;
                    DataGridViewCellCollection c = dataGridViewA.Rows[dataGridViewA.Rows.Add()].Cells;
                    c["CWE"].Value = w == 0 ? "" : rkData.rkDaten.rkObjList[OBJ.WE][w].DisplayName;
                    c["CNAME"].Value = Path.GetFileName(f);
                    c["CTYP"].Value = Path.GetExtension(f);
                    c["CCREATE"].Value = a.Created;
                    c["CMOD"].Value = a.Modified;
                    c["COWNER"].Value = a.Owner;
                    c["CSIZE"].Value = a.Size;
                    c["CCHK"].Value = a.BTextTopicNr != 0 ? a.BTextTopic : a.ChkItemText.TrimStart('|');
                    c["CPATH"].Value = f;
                }
            }
        }

        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            rkData.rkDaten.AttachmentsDisplayMode = checkBoxAll.Checked;
            DisplayAttachmentList();
        }

        /// <summary>
        /// Lists the links of the shown engagement, or of the whole audit when LinksDisplayMode
        /// ("Links aller Objekte") is set. Each link is one file (see WriteWELink).
        /// </summary>
        public void DisplayLinkList()
        {
            dataGridViewL.Rows.Clear();
            bool all = rkData.rkDaten.LinksDisplayMode;
            for (int w = all ? 0 : DispObjNr[OBJ.WE]; w <= (all ? rkData.rkDaten.rkObjAnz[OBJ.WE] : DispObjNr[OBJ.WE]); w++)
            {
                string dir = WEDir(DEF.LINKSDIR, w);
                if (!Directory.Exists(dir)) continue;
                foreach (string f in Directory.GetFiles(dir, "*" + DEF.LINKSEXT))
                {
                    string[] zl = File.ReadAllLines(f, Encoding.Default);
                    int k = Array.FindIndex(zl, z => z.StartsWith("Comment="));
                    string link = Array.Find(zl, z => z.StartsWith("Link="));
                    DataGridViewCellCollection c = dataGridViewL.Rows[dataGridViewL.Rows.Add()].Cells;
                    c["CFNAME"].Value = f;
                    c["CWE2"].Value = w == 0 ? "" : rkData.rkDaten.rkObjList[OBJ.WE][w].DisplayName;
                    c["CLINK"].Value = link == null ? "" : link.Substring(5);
                    c["CCOMMENT"].Value = k == -1 ? "" : string.Join(Environment.NewLine, zl, k, zl.Length - k).Substring(8);
                }
            }
        }

        /// <summary>
        /// Writes a link of engagement weNr (0 = audit) as a key=value file in its Links folder:
        /// fName null creates a new file, otherwise fName is rewritten. The comment comes last and
        /// may span several lines.
        /// </summary>
        public void WriteWELink(int weNr, string fName, string link, string comment)
        {
            if (fName == null)
            {
                string dir = WEDir(DEF.LINKSDIR, weNr);
                Directory.CreateDirectory(dir);
                fName = Path.Combine(dir, Guid.NewGuid().ToString("N") + DEF.LINKSEXT);
            }
            File.WriteAllText(fName, "# " + RunContext.ProgName + " Link-Info" + Environment.NewLine + Environment.NewLine + "Ver=1" + Environment.NewLine
                + "Link=" + link + Environment.NewLine + "Comment=" + comment, Encoding.Default);
        }
    }
}
