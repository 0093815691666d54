using PRILARIX.RK.Util;
using Keyoti.RapidSpell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;

namespace PRILARIX.RK
{
  public partial class Audit : Form
  {
    private void tsmiTabColDel_Click(object sender, EventArgs e)
    {
      ToolStripItem tsi = (ToolStripItem)sender;
      TextControl tc = (tsi.Name == "tsmiTabColDel") ? textControl1 : textControl2;
      Table tx = tc.Tables.GetItem() as Table;
      if (tx != null && tx.Columns.CanRemove) tx.Columns.Remove();
    }

    private void tsmiTabAddBefore_Click(object sender, EventArgs e)
    {
      ToolStripItem tsi = (ToolStripItem)sender;
      TextControl tc = (tsi.Name == "tsmiTabAddBefore") ? textControl1 : textControl2;
      Table tx = tc.Tables.GetItem() as Table;
      if (tx != null && tx.Rows.CanAdd) tx.Rows.Add(TableAddPosition.Before, 1);
    }

    private void tsmiTabAddAfter_Click(object sender, EventArgs e)
    {
      ToolStripItem tsi = (ToolStripItem)sender;
      TextControl tc = (tsi.Name == "tsmiTabAddAfter") ? textControl1 : textControl2;
      Table tx = tc.Tables.GetItem() as Table;
      if (tx != null && tx.Rows.CanAdd) tx.Rows.Add(TableAddPosition.After, 1);
    }

    private void tsmiTabColAddBefore_Click(object sender, EventArgs e)
    {
      ToolStripItem tsi = (ToolStripItem)sender;
      TextControl tc = (tsi.Name == "tsmiTabColAddBefore") ? textControl1 : textControl2;
      Table tx = tc.Tables.GetItem() as Table;

      if (tx != null && tx.Columns.CanAdd) tx.Columns.Add(TableAddPosition.Before);
    }

    private void tsmiTabColAddAfter_Click(object sender, EventArgs e)
    {
      ToolStripItem tsi = (ToolStripItem)sender;
      TextControl tc = (tsi.Name == "tsmiTabColAddAfter") ? textControl1 : textControl2;
      Table tx = tc.Tables.GetItem() as Table;

      if (tx != null && tx.Columns.CanAdd) tx.Columns.Add(TableAddPosition.After);
    }

    private void tsbTable_DropDownOpening(object sender, EventArgs e)
    {
      Table tx = textControl1.Tables.GetItem() as Table;

      tsmiTabColumnDel.Visible = false;

      if (tx != null)
      {
        tsmiTabRowAdd.Enabled = tx.Rows.CanAdd;
        tsmiTabRowDel.Enabled = tx.Rows.CanRemove;
        tsmiTabColAdd.Enabled = tx.Columns.CanAdd;
        tsmiTabColDel.Enabled = tx.Columns.CanRemove;
      }
      else
      {
        tsmiTabRowDel.Enabled = tsmiTabRowAdd.Enabled =
          tsmiTabColAdd.Enabled = tsmiTabColDel.Enabled = false;
      }
    }

    private void tsmiTabColDel_Click_1(object sender, EventArgs e)
    {
      Table tx = textControl1.Tables.GetItem() as Table;

      if (tx != null && tx.Columns.CanRemove)
        tx.Columns.Remove();
    }

    private void tsbTable_Click(object sender, EventArgs e)
    {
      ToolStripDropDownButton tsi = (ToolStripDropDownButton)sender;
      TextControl tc = (tsi.Name == "tsbTable") ? textControl1 : textControl2;

      if (tc.Tables.CanAdd)
      {
        AddTable _AddTable = new AddTable();
        _AddTable.ShowDialog();

        if (_AddTable.OK) tc.Tables.Add(_AddTable.RowAnz, _AddTable.ColAnz);
      }
    }

    private void textControl2_Leave(object sender, EventArgs e)
    {
      Debug.Print("LEAVE");
      ChangedAText();
    }

    private void textControl2_Changed(object sender, EventArgs e)
    {
      for (int i = 0; i < toolStripAllTxt.Items.Count; i++)
      {
        if (toolStripAllTxt.Items[i].GetType() == typeof(ToolStripButton))
        {
          if (toolStripAllTxt.Items[i].Tag != null && (toolStripAllTxt.Items[i].Tag.ToString() == "GTEXT#" + ATextSelTopicNr))
          {
            string s = textControl2.Text;
            string icon = String.IsNullOrEmpty(textControl2.Text) ? "ChkTxtMT.ico" : "ChkTxt.ico";
            toolStripAllTxt.Items[i].Image = imageList1.Images[icon];
          }
        }
      }
    }

    private void tsbAllTable_DropDownOpening(object sender, EventArgs e)
    {
      Table tx = textControl2.Tables.GetItem() as Table;
      tsmiAllTabColumnDel.Visible = false;
      if (tx != null)
      {
        tsmiAllTabRowAdd.Enabled = tx.Rows.CanAdd;
        tsmiAllTabRowDel.Enabled = tx.Rows.CanRemove;
        tsmiAllTabColAdd.Enabled = tx.Columns.CanAdd;
        tsmiAllTabColDel.Enabled = tx.Columns.CanRemove;
      }
      else
      {
        tsmiAllTabRowDel.Enabled = tsmiAllTabRowAdd.Enabled =
          tsmiAllTabColAdd.Enabled = tsmiAllTabColDel.Enabled = false;
      }
    }

    private void tsbAllTableFormat_Click(object sender, EventArgs e)
    {
      Table tx = textControl2.Tables.GetItem() as Table;
      if (tx != null)
        textControl2.TableFormatDialog();
    }

    private void textControl2_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F12)
        UseTB((TextControl)sender);
      if (e.KeyCode == Keys.F7)
        rapidSpellDialog2.Check();
      if (e.KeyCode == Keys.Z && e.Control)  //Strg+Z
      {
        try
        {
          string s; textControl2.Save(out s, StringStreamType.RichTextFormat);
          if (Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].AText[ATextSelTopicNr] != s)
          {
            Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].AText[ATextSelTopicNr] = s;
            Data.rkData.rkDaten.ATextUndoEntry(ATextSelTopicNr, s);
            Data.rkData.rkDaten.SaveAllTxtData();
          }

          DataHistory _DataHistory = new DataHistory();
          string[] sa = ATextTopicList[ATextSelTopicNr].Split(new string[] { "|" }, 2, StringSplitOptions.RemoveEmptyEntries);
          _DataHistory.ValName = sa[0];
          _DataHistory.weNr = 0;
          _DataHistory.EntryText = (sa.Length == 1) ? sa[0] : sa[1];
          _DataHistory.EntryList = Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextUndo[ATextSelTopicNr].ToArray();
          _DataHistory.ShowDialog(this);
          if (_DataHistory.Selected != null)
          {
            Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].AText[ATextSelTopicNr] = _DataHistory.Selected;
            textControl2.Load(_DataHistory.Selected, StringStreamType.RichTextFormat);
            Data.rkData.rkDaten.ATextUndoEntry(ATextSelTopicNr, _DataHistory.Selected);
            Data.rkData.rkDaten.SaveAllTxtData();
          }
        }
        catch { }

      }


    }

    private void linkLabelLock_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockState == 1)
        Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ReleaseATextLock();
      else
        Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].SetATextLock();

      labelGesamt.Text = (GPanelNr != 0 ) ? Data.AppConfig.AppCfg.AuditPanelList[GPanelNr].ButtonHint : "Texte zur Gesamtprüfung";
      if (Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockState  != 0)
      {
        labelGesamt.Text += " (in Bearbeitung durch '"
               + Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockUserName + "' seit "
               + Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockDate + ")";
      }

      linkLabelLock.Text = (Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockState == 1) ? "Bearbeitungsende" : "Bearbeiten";
      toolTip1.SetToolTip(linkLabelLock, (Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockState == 1) ? "Bearbeitung beenden (und für andere wieder freigeben)" : "Bearbeitung freischalten (und für andere sperren)");
      textControl2.EditMode = (Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockState == 1) ? EditMode.Edit : EditMode.ReadAndSelect;

      dataGridViewG.ReadOnly = !(Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockState == 1);
      toolStrip3.Enabled = buttonBar2.Enabled =
        tsbAllResetStd.Enabled = (Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockState == 1);
      tsbAllSetStd.Enabled = (Data.AppConfig.AppCfg.CheckPerm("SETSTDTXT") &&
            (Data.rkData.rkDaten.ppList[Data.rkData.rkDaten.CurrentPP].ATextLockState == 1));
      if (GesamtRubrikSelToken.StartsWith("GLIST#"))
        tsbAllSetStd.Enabled = tsbAllResetStd.Enabled = false;
    }

    private void tsbAllSetStd_Click(object sender, EventArgs e)
    {
      string strTitle = "als Standardtext übernehmen";
      string strMsg = $"Soll der vorliegende Text in der Rubrik '{ATextTopicList[ATextSelTopicNr]}' als Standardtext für diese Rubrik festgelegt werden?";
      DialogResult rc = MessageBox.Show(strMsg, strTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                           MessageBoxDefaultButton.Button3);
      if (rc == DialogResult.Yes)
      {
        string dPath = System.IO.Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
        string fPath = System.IO.Path.Combine(dPath, "Std_" + Data.rkData.rkDaten.PurgeFileName(ATextTopicList[ATextSelTopicNr]) + ".txt");
        string strfc; textControl2.Save(out strfc, StringStreamType.RichTextFormat);
        try { File.WriteAllText(fPath, strfc, System.Text.Encoding.Default); }
        catch (Exception ex) { MessageBox.Show($"Fehler beim Schreiben des Standardtextes in '{fPath}':\n" + ex.Message, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        Data.AppConfig.AppCfg.ReadBTextStdTxtFiles();
      }
    }

    private void tsbAllResetStd_Click(object sender, EventArgs e)
    {
      Data.AppConfig.AppCfg.ReadBTextStdTxtFiles();
      string strTitle = "Standardtext wiederherstellen";
      string strMsg = $"Soll der Text in der Rubrik '{ATextTopicList[ATextSelTopicNr]}' auf den Standardtext zurückgesetzt werden (der aktuelle Text geht dabei verloren)?";
      DialogResult rc = MessageBox.Show(strMsg, strTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                           MessageBoxDefaultButton.Button3);
      if (rc == DialogResult.Yes)
      {
        string s = Data.AppConfig.AppCfg.GetBTextStdTxt(ATextTopicList[ATextSelTopicNr]);
        if (String.IsNullOrEmpty(s)) textControl2.Text = ""; else textControl2.Load(s, StringStreamType.RichTextFormat);
      }
    }

    private void tsbAutoSizeRuler_CheckedChanged(object sender, EventArgs e)
    {

      Data.AppConfig.AppCfg.AutoSizeRuler = tsbAutoSizeRuler.Checked;
      Data.AppConfig.AppCfg.WriteDisplaySettings();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }

  public class DHistory
  {
    public DHistory(string aName, TreeNode atn, int aObjType, int aSelButton, int aChkTopic)
    {
      DName = aName; Dtn = atn; DObjType = aObjType; DSelButton = aSelButton; DChkTopic = aChkTopic;
    }

    public string DName { get; set; }
    public TreeNode Dtn { get; set; }
    public int DObjType { get; set; }
    public int DSelButton { get; set; }
    public int DChkTopic { get; set; }
  }
}
