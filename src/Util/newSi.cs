/*
 * Lets the user pick one object of type 3 or type 4, chosen by the two radio buttons, and returns
 * its internal number in ObjNr. When weNr is nonzero, only objects whose GetWeNr matches it are
 * listed. Each radio change rebuilds the combo box and the ObjList index map through DisplayList.
 * OK reads the selection through that map; cancel leaves ObjNr at 0.
 */
namespace PRILARIX.RK.Util
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Data;
	public partial class NewSi : System.Windows.Forms.Form {
		public int weNr;
		public int ObjType;    // gewünschtes Sicherheitenobjekt
		public int ObjNr;       // Ausgabeparameter: interne Nr
		/// <summary>
		/// Maps combo position plus one to the internal object number; slot 0 stays unused.
		/// </summary>
		private int[] ObjList;
		private System.Windows.Forms.Button buttonAbbruch;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label labelWarn;

		public NewSi() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		private void NewSi_Load(object sender, System.EventArgs e) {
			radioButton1.Text = "weite Zweckerklärung (Bindung: " + OBJ.Name[3] + ")";
			radioButton2.Text = "enge Zweckerklärung (Bindung: " + OBJ.Name[4] + ")";
		}

		private void NewSi_Shown(object sender, System.EventArgs e) {
			// An ObjType other than 4 selects radio button 1. DisplayList then stores 3 back into
			// ObjType.
			radioButton1.Checked = ObjType != 4;
			radioButton2.Checked = ObjType == 4;

			buttonOK.Enabled = (comboBox1.SelectedIndex != -1);
			DisplayList();
		}
 
		private void buttonOK_Click(object sender, System.EventArgs e) {
			// The +1 matches how DisplayList fills ObjList: the first listed item sits in slot 1.
			ObjNr = ObjList[comboBox1.SelectedIndex+1];
			Close();
		}
		private void buttonAbbruch_Click(object sender, System.EventArgs e) {
			ObjNr = 0;
			Close();
		}
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e) {
			DisplayList();
		}
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e) {
			DisplayList();
		}
		public void DisplayList() {
			// Neue Liste der ausgewählten Objekte bilden
			ObjType = radioButton1.Checked ? 3 : 4;
			comboBox1.Items.Clear();
			labelWarn.Text = "Wählen Sie ein " + OBJ.Name[ObjType] + "-Objekt aus der Liste";
			// Clearing the items empties the selection, so the warning is shown after every
			// rebuild.
			labelWarn.Visible = (comboBox1.SelectedIndex == -1);

			// Sized count+1 because internal numbers run from 1 to the count.
			ObjList = new int[rkData.rkDaten.rkObjAnz[ObjType]+1];  // enthält ObjNr
			for (int i = 1; i <= rkData.rkDaten.rkObjAnz[ObjType]; i++) {
				if (weNr == 0 || rkData.rkDaten.GetWeNr(ObjType,i) == weNr) {
					string n = rkData.rkDaten.rkObjList[ObjType][i].Name;
					string d = rkData.rkDaten.rkObjList[ObjType][i].DisplayName;
					string s = n;
					// The display name is appended only when it is non-empty and differs from the
					// name, for example "A" and "B" give "A (B)".
					if (!(String.IsNullOrEmpty(d) || n == d)) s += " (" + d + ")";
					comboBox1.Items.Add(s);
					// After the Add, Count is the new item's index plus one. With objects 2 and 3
					// kept, ObjList[1]=2 and ObjList[2]=3.
					ObjList[comboBox1.Items.Count] = i;
				}
			}
		}
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e) {
			buttonOK.Enabled = (comboBox1.SelectedIndex != -1);
			labelWarn.Visible = (comboBox1.SelectedIndex == -1);
		}
	}
}
