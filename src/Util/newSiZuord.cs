/*
 * Lets the user enter the two amounts Bew and IA for linking an object of type 4 with one of type
 * 5. The caller sets the public input fields before showing the dialog. Every text change
 * re-checks both amounts and enables OK only if both are valid. OK parses the texts into UserBew
 * and UserIA; cancel sets both to 0.
 */
namespace PRILARIX.RK.Util
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Data;
	public partial class NewSiZuord : System.Windows.Forms.Form {
		public int ObjNrKto, ObjNrSi;
		public string SiTypName;
		public decimal FreiBew;
		public decimal FreiIA;
		public decimal MaxBew;
		public decimal MaxIA;
		/// <summary>
		/// The defaults also raise the allowed ceiling, beside serving as the initial text.
		/// </summary>
		public decimal DefaultBew;
		public decimal DefaultIA;
		// Ausgabeparameter (.SzBew, .SzIA)
		public decimal UserBew;
		public decimal UserIA;
		private Button buttonAbbruch;
		private Button buttonOK;
		private Label labelSiText;
		private Label labelKtoText;
		private Label labelSiName;
		private Label labelKtoName;
		private TextBox textBoxBew;
		private TextBox textBoxIA;
		private Label labelIA;
		private Label labelBew;
		private Label labelFrei;
		private Label label1;
		private Label labelSiTypName;
		private Label labelSiTypText;
		private Label labelMaxBew;
		private Label labelMaxIA;

		public NewSiZuord() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		private void NewSiZuord_Load(object sender, System.EventArgs e) {
		}
		private void buttonOK_Click(object sender, System.EventArgs e) {
			UserBew = Context.RunContext.String2Decimal(textBoxBew.Text);
			UserIA =  Context.RunContext.String2Decimal(textBoxIA.Text);
			Close();
		}
		private void buttonAbbruch_Click(object sender, System.EventArgs e) {
			UserBew = UserIA = 0;	// Abbruch sowieso gesetzt
			Close();
		}
		public void szValidate() {
			decimal bew = Context.RunContext.String2Decimal(textBoxBew.Text);
			decimal ia = Context.RunContext.String2Decimal(textBoxIA.Text);

			// An amount must lie between 0 and its maximum, and must not exceed the free amount
			// plus the default. For example, MaxBew 1000, FreiBew 300 and DefaultBew 200 allow 0
			// to 500.
			bool bewOk = (bew >= 0 && bew <= MaxBew && bew <= FreiBew + DefaultBew);
			bool iaOk = (ia >= 0 && ia <= MaxIA && ia <= FreiIA + DefaultIA);

			// Red text marks the field that fails its check.
			textBoxBew.ForeColor = bewOk ? Color.Black : Color.Red;
			textBoxIA.ForeColor = iaOk ? Color.Black : Color.Red;
			buttonOK.Enabled = (bewOk && iaOk);
		}
		private void textBoxBew_TextChanged(object sender, System.EventArgs e) {
			szValidate();
		}
		private void textBoxIA_TextChanged(object sender, System.EventArgs e) {
			szValidate();
		}
		private void NewSiZuord_Shown(object sender, System.EventArgs e) {
			labelKtoText.Text = OBJ.Name[4] + ":";
			labelSiText.Text = OBJ.Name[5] + ":";
			labelSiTypText.Text = OBJ.NamePL[5] + "typ:";

			// ObjNrKto and ObjNrSi must be valid indexes into the type 4 and type 5 lists.
			labelKtoName.Text = rkData.rkDaten.rkObjList[4][ObjNrKto].Name;
			labelSiName.Text = rkData.rkDaten.rkObjList[5][ObjNrSi].Name;
			labelSiTypName.Text = SiTypName;
			labelFrei.Text = FreiBew.ToString() + "/" + FreiIA.ToString() + " (für Neuvergabe)";

			// Setting these texts raises TextChanged, which validates as it goes.
			textBoxBew.Text = DefaultBew.ToString();
			textBoxIA.Text = DefaultIA.ToString();
			labelMaxBew.Text = "(bis " + MaxBew.ToString() + ")";
			labelMaxIA.Text = "(bis " + MaxIA.ToString() + ")";

			// Validates once after all fields are set, so the colours and OK state match the
			// defaults even if no text change fired.
			szValidate();
			textBoxBew.Focus();
		}
	}
}
