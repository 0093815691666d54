/*
 * Builds an admin dialog that switches the logged-in user, writes random test-data files, creates
 * licence files and computes the answer to an authentication sequence. The user list and licence
 * fields are filled from AppConfig.AppCfg and Context.RunContext on Load and written back by the
 * OK and licence buttons. The test-data generators work as a chain in one target folder: WE.txt
 * and PE.txt are written first, and a later step reads PE.txt back to derive KTO.txt, so the PE
 * column layout and the account generator must match. Each generator keeps the form responsive
 * with Application.DoEvents while it updates the progress bar and label.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class AdminConsole : Form
    {
        public AdminConsole()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Turns the selected combo position back into a user number by replaying the filter used
        /// in AdminConsole_Load, so both loops must skip the same entries.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The combo index is mapped back to the user number, and index 0 means no user.
            int nr = comboBoxUser.SelectedIndex;
            // k counts only users with a non-empty UserID. For example, with users 1–4 and user 2
            // empty, the list is keiner, 1, 3, 4, so selecting index 2 gives i=1 (k=1), then i=2
            // is skipped, then i=3 (k=2), and nr=3. Index 0 never enters the loop and stays 0; an
            // unselected combo passes -1 through unchanged.
            for (int i = 1, k = 0; k < comboBoxUser.SelectedIndex && i <= AppConfig.AppCfg.AppUserAnz; i++)
                if (AppConfig.AppCfg.AppUserList[i].UserID != "" && ++k == comboBoxUser.SelectedIndex) nr = i;
            // The menus are refreshed after the number is set so that they reflect the newly
            // chosen user before the dialog closes.
            AppConfig.AppCfg.CurrentUserNr = nr;
            Context.RunContext.MDIMain.UpdateMenus();
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Testdaten erzeugen (KTO)
        private void buttonCTD_Click(object sender, EventArgs e)
        {
            // The KTO/SI button runs the generator that reads the PE.txt layout written by
            // CreateTestData1_neu.
            CreateTestData_neu2();
        }

        // Testdaten erzeugen (WE.txt PE.txt vorhandene Namenslisteninhalte wegfallen lassen)
        private void CreateTestData1()
        {
            // Writes WE.txt with invented names and PE.txt with one or two persons per WE, all
            // from random values; the wait cursor is reset on both exit paths.
            this.Cursor = Cursors.WaitCursor;
            string dataDir = textBoxDirCTD.Text;
            string fNameWE = Path.Combine(dataDir, "WE.txt");
            string fNamePE = Path.Combine(dataDir, "PE.txt");
            int anzWE = Context.RunContext.String2Int(textBoxAnzWE.Text);
            progressBar1.Value = 0;
            progressBar1.Maximum = anzWE;

            Random rand = new Random();
            string semikolon = ";";
            // The 41 comma-separated syllables serve as the digits of a base-41 number, and
            // sorting fixes which index maps to which syllable.
            string buchstaben="ka,ki,ku,ke,ko,sa,shi,su,se,so,ta,chi,tsu,te,to,na,ni,nu,no,ha,hi,fu,he,ho,ma,mi,mu,me,mo,ya,yu,yo,ra,ri,ru,re,ro,wa,wi,we,wo";
            string[] bu= buchstaben.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            int anzbu = bu.Length;
            Array.Sort(bu);

            // The folder is checked only after the syllable setup and before any file is touched;
            // on failure the cursor is restored first, so the message box is not shown under a
            // wait cursor.
            if (!Directory.Exists(dataDir))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Verzeichnis '" + dataDir + "' nicht gefunden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string head;
            // One slot for the header plus one per WE, so result[i + 1] holds the WE at position
            // i.
            string[] result = new string[anzWE + 1];

            head = "wenr;wename;risikoklasse;ratingklasse";
            string[] ratingklasse = "sehr gut;gut;mittel;ausfallgefährdet".Split(new char[]{';'}, StringSplitOptions.None);

            // Arrays erstellen
            string[] sa = new string[anzWE];
            // Spreads the seeds over the range up to 64000, giving for 10 WEs seeds 6400, 12800 …
            // 64000. At 64000 WEs or more the step stays 1.
            int aADDs = 1;
            if (anzWE > 0 && anzWE < 64000) aADDs = 64000 / anzWE;

            for (int i = 0; i < anzWE; i++)
            {
                labelVerlauf.Text = OBJ.NamePL[OBJ.WE] + ": " + i.ToString() + "/" + anzWE.ToString();
                progressBar1.Value = i;
                Application.DoEvents();
                // Writes the seed j in base 41, least significant digit first, and always emits at
                // least three syllables. For example, 6400 gives digit 4 (6400 = 156·41 + 4), then
                // 33 (156 = 3·41 + 33), then 3, so syllables 4, 33 and 3 are appended. sa[i]
                // starts as null, and += on a null string simply yields the syllable.
                int j = (i + 1) * aADDs;
                int mod = 0;
                int mi = 0;
                do
                {
                    mod = j % anzbu;
                    j = (j-mod) / anzbu;
                    sa[i] += bu[mod];
                } while (++mi < 3 || j>0);
                // Capitalises only the first character; the rest of the name is kept as generated.
                sa[i] = sa[i].Substring(0,1).ToUpper()+sa[i].Substring(1);
            }
            // Names are sorted before numbering, so WE numbers follow alphabetical order rather
            // than generation order.
            Array.Sort(sa);

            result[0] = head;
            // wenr runs 100001, 100002 …, already six digits, so PadLeft only matters below
            // 100000. The risk class is 1–16 because the upper bound of Random.Next is exclusive.
            for (int i = 0; i < anzWE; i++)
                result[i + 1] = (i + 100001).ToString().PadLeft(6, '0') + semikolon + sa[i] + semikolon 
                    + rand.Next(1,17).ToString() + semikolon + ratingklasse[rand.Next(0,ratingklasse.Length)];

            File.WriteAllLines(fNameWE, result, Encoding.Default);

            const int maxVarianten = 2;
            head = "wenr;kdnr;kdname;kdstelle;kdbetreuer;kdewb;kusy;kdintensiv;kdintensivseit;kdintensivbis;kdratingart;kdratingnote;kd18;kd18relevant;kd18datum;plz;ort;strasse;kdobligo;kdblanko";
            using (StreamWriter sw = new StreamWriter(fNamePE))
            {
            sw.WriteLine(head);
            for (int i = 0; i < anzWE; i++)
            {
                labelVerlauf.Text = OBJ.NamePL[OBJ.PE] + " für " + OBJ.Name[OBJ.WE] + i.ToString() + "/" + anzWE.ToString();
                progressBar1.Value = i;
                Application.DoEvents();
                // Draws 1 or 2 persons per WE, because maxVarianten + 1 is exclusive.
                int anzVar = rand.Next(1, maxVarianten+1);
                for (int j = 0; j < anzVar; j++)
                {
                    // The person number is the WE position plus 200001, with the variant digit
                    // appended. WE 0, variant 1 gives 2000011. CreateTestData2 later builds
                    // account numbers from this field.
                    string txt=(i + 100001).ToString().PadLeft(6, '0') + ";"+ (i + 200001).ToString().PadLeft(6, '0')+j.ToString()+";";
                    txt += sa[i] + " EKN-"+j.ToString()+";";
                    txt += (rand.Next(100, 200)).ToString() + ";" + (rand.Next(10, 80)).ToString() + ";";
                    // In the kdewb column, about one person in ten gets a multiple of 1000 up to
                    // 99000; the rest get 0.
                    txt += (rand.Next(0, 10) == 5 ? rand.Next(1, 100) * 1000 : 0).ToString() + ";";
                    txt += (rand.Next(0, 10000000)).ToString() + ";";
                    // Numbers above 85 out of 0–99, about 14 %, mark a person as intensive, with a
                    // start date 30–999 days back; the end date always stays empty.
                    if (rand.Next(0, 100) > 85)
                        txt += "j" + ";" + DateTime.Now.AddDays(rand.Next(30,1000)*-1).ToShortDateString()+";;";
                    else
                        txt += "n" + ";;;";
                    txt += (rand.Next(0, 10) > 2 ? "DGSV Standardrating":"DGSV Immobilienrating") + ";" + rand.Next(1,15).ToString() + ";";
                    // Numbers above 70, about 29 %, set both kd18 flags to j with a date 60–699
                    // days back; otherwise both are n and the date is empty.
                    if (rand.Next(0, 100) > 70)
                        txt += "j" + ";j;" + DateTime.Now.AddDays(rand.Next(60, 700) * -1).ToShortDateString() + ";";
                    else
                        txt += "n" + ";n;;";
                    txt += (rand.Next(10000, 99999)).ToString() + ";" + "Beispielort" + ";"+ "Beispielstraße" + ";";
                    // The obligo value ends up in column 18 (kdobligo) times 100, and
                    // CreateTestData2 reads it from index 18; kdblanko is obligo times 0–99.
                    int obligo=(rand.Next(8,350) ^ 2);
                    txt += (obligo * 100).ToString() + ";" + (obligo * rand.Next(0,100)).ToString();
                    sw.WriteLine(txt);
                }
            }
            }
            // The bar is forced to Maximum because the loops stop at anzWE - 1.
            labelVerlauf.Text = "Fertig";
            progressBar1.Value = progressBar1.Maximum;
            this.Cursor = Cursors.Default;
        }

        // Testdaten erzeugen (WE.txt PE.txt vorhandene Namenslisteninhalte hier nutzen)
        private void CreateTestData1_neu()
        {
            // Same WE/PE pair as CreateTestData1, but names, places and advisers come from list
            // files in the target folder, and PE.txt uses the shorter person layout that
            // CreateTestData_neu2 reads.
            this.Cursor = Cursors.WaitCursor;
            string dataDir = textBoxDirCTD.Text;
            string fNameWE = Path.Combine(dataDir, "WE.txt");
            string fNamePE = Path.Combine(dataDir, "PE.txt");
            int anzWE = Context.RunContext.String2Int(textBoxAnzWE.Text);
            progressBar1.Value = 0;
            progressBar1.Maximum = anzWE;

            Random rand = new Random();
            string semikolon = ";";
            string buchstaben = "ka,ki,ku,ke,ko,sa,shi,su,se,so,ta,chi,tsu,te,to,na,ni,nu,no,ha,hi,fu,he,ho,ma,mi,mu,me,mo,ya,yu,yo,ra,ri,ru,re,ro,wa,wi,we,wo";
            string[] bu = buchstaben.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int anzbu = bu.Length;
            Array.Sort(bu);

            if (!Directory.Exists(dataDir))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Verzeichnis '" + dataDir + "' nicht gefunden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Each list comes from "<name>.txt", or is prepared from "<name>.lst" by
            // ReadPreparedList, and is empty if neither file exists.
            string[] nachnamen = ReadPreparedList(Path.Combine(dataDir, "Nachnamen"));  
            string[] vornamen_m = ReadPreparedList(Path.Combine(dataDir, "Vornamen-m"));
            string[] vornamen_w = ReadPreparedList(Path.Combine(dataDir, "Vornamen-w"));
            // GmbH and AG appear more than once, so they are drawn more often.
            string[] firm2 = { "GmbH", "GmbH", "GmbH", "AG", "AG", "KG", "GdbR", "GmbH&Co KG" };

            string[] orte = ReadPreparedList(Path.Combine(dataDir, "Ort"));
            string head;
            string[] result = new string[anzWE + 1];

            head = "wenr;wename";

            // Arrays erstellen
            string[] sa = new string[anzWE];

            for (int i = 0; i < anzWE; i++)
            {
                labelVerlauf.Text = OBJ.NamePL[OBJ.WE] + ": " + i.ToString() + "/" + anzWE.ToString();
                progressBar1.Value = i;
                Application.DoEvents();
                // WE names cycle through the surname list, so with more WEs than surnames the
                // names repeat.
                sa[i] = nachnamen[i % nachnamen.Length];
            }
            Array.Sort(sa);

            result[0] = head;
            for (int i = 0; i < anzWE; i++)
                result[i + 1] = (i + 100001).ToString().PadLeft(6, '0') + semikolon + sa[i];

            File.WriteAllLines(fNameWE, result, Encoding.Default);

            const int maxVarianten = 3;
            head = "wenr;personennr;name;vorname;namenserw;ort;wirtzweig;betreuer;ratart;ratnote;ratdat";
            using (StreamWriter sw = new StreamWriter(fNamePE))
            {
                sw.WriteLine(head);
                for (int i = 0; i < anzWE; i++)
                {
                    labelVerlauf.Text = OBJ.NamePL[OBJ.PE] + " für " + OBJ.Name[OBJ.WE] + i.ToString() + "/" + anzWE.ToString();
                    progressBar1.Value = i;
                    Application.DoEvents();
                    // 1–3 persons per WE, with the variant index j choosing the person kind in the
                    // switch below.
                    int anzVar = rand.Next(1, maxVarianten + 1);
                    string firm1 = sa[i];
                    for (int j = 0; j < anzVar; j++)
                    {
                        string txt = (i + 100001).ToString().PadLeft(6, '0') + semikolon + (i + 200001).ToString().PadLeft(6, '0') + j.ToString() + semikolon;
                        string name = "Vorname " + sa[i] + " EKN-" + j.ToString(); //vorname
                        string ns = "";
                        // Variant 0 gets a male first name and variant 1 a female one. Variant 2
                        // gets no first name, and a legal-form suffix is appended to firm1, which
                        // then holds for the rest of this WE.
                        switch (j)
                        {
                            case 0: name = vornamen_m[rand.Next(vornamen_m.Length-1)]; break;
                            case 1: name = vornamen_w[rand.Next(vornamen_w.Length-1)]; break;
                            default: name=""; firm1 += " " + firm2[rand.Next(firm2.Length - 1)]; break;
                        }
                        int obligo = rand.Next(10, 5000);
                        // When the place list is empty, a made-up place built from the WE name is
                        // used instead.
                        string ort= orte.Length==0 ? "Ort " + sa[i] + " EKN-" + j.ToString() : orte[rand.Next(orte.Length)];
                        string betreuer= vornamen_m[rand.Next(vornamen_m.Length - 1)] + " " + nachnamen[rand.Next(nachnamen.Length - 1)];
                        string ratart = (rand.Next(10)<5 ? "KS" : "VR");
                        String ratdat = DateTime.Now.AddDays(-rand.Next(60, 3000)).ToShortDateString();
                        int rating=rand.Next(1, 15);
                        // The columns follow the header order, so the number drawn as obligo
                        // (10–4999) fills the seventh column, wirtzweig, and the rating is 1–14.
                        txt += firm1 + semikolon+name+semikolon + ns + semikolon+ort+semikolon+obligo.ToString()+semikolon + betreuer+semikolon+ratart+semikolon+rating+semikolon+ratdat;
                        sw.WriteLine(txt);
                    }
                }
            }
            labelVerlauf.Text = "Fertig";
            progressBar1.Value = progressBar1.Maximum;
            this.Cursor = Cursors.Default;
        }

        public string[] ReadPreparedList(string fName)
        {
            // Returns an empty array when neither list file exists.
            string[] param0=new string[0];

            // A prepared .txt file takes precedence and is returned as read, without any cleaning.
            if (File.Exists(fName + ".txt")) return File.ReadAllLines(fName + ".txt", Encoding.Default);
            fName += ".lst";
            if (File.Exists(fName)) { 
                param0 = File.ReadAllLines(fName, Encoding.Default);
                if (string.Compare(Path.GetExtension(fName), ".lst", true) == 0)
                {
                    int pos;
                    for (int i = 0; i < param0.Length; i++)
                    {
                        // Drops everything up to the first dot, then keeps only the text before
                        // the first space. For example, "3. Alpha Beta" becomes "Alpha".
                        pos = param0[i].IndexOf('.');
                        if (pos != -1) param0[i] = param0[i].Substring(pos + 1).Trim();
                        param0[i] = param0[i].Trim();
                        pos = param0[i].IndexOf(' ');
                        if (pos != -1) param0[i] = param0[i].Substring(0, pos).Trim();
                    }
                    // The cleaned list is saved beside the source as .txt, so the next call for
                    // the same name takes the early return above.
                    string fName2 = Path.ChangeExtension(fName, ".txt");
                    File.WriteAllLines(fName2, param0, Encoding.Default);
                }
            }
                return param0;
        }
        
        // Testdaten erzeugen (KTO.txt für vorhandene PE.txt)
        private void CreateTestData2()
        {
            // Older account generator: reads the 20-column PE.txt from CreateTestData1 and writes
            // one or two accounts per person into KTO.txt in the 10-column layout below.
            this.Cursor = Cursors.WaitCursor;
            string dataDir = textBoxDirCTD.Text;
            string fNamePE = Path.Combine(dataDir, "PE.txt");
            string fNameKTO = Path.Combine(dataDir, "KTO.txt");
            string head = "kdnr;kontonummer;ktotyp;limitgiro;bewbetrag;bewdatum;saldo;ktoprod;ktozust;kreditkartennummer";
            StringBuilder sb = new StringBuilder(500000);
            sb.AppendLine(head);

            Random rand = new Random();
            string semikolon = ";";

            if (!Directory.Exists(dataDir))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Verzeichnis '" + dataDir + "' nicht gefunden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Datendatei einlesen
            string[] rd = File.ReadAllLines(fNamePE, Encoding.Default);
            // The bar counts every line, including the header, while the loop starts at 1 and
            // skips the header.
            progressBar1.Value = 0;
            progressBar1.Maximum = rd.Length;

            for (int i = 1; i<rd.Length ; i++)
            {
                labelVerlauf.Text = OBJ.NamePL[OBJ.KTO] + " für " + OBJ.Name[OBJ.PE] + i.ToString() + "/" + rd.Length.ToString();
                progressBar1.Value = i;
                Application.DoEvents();

                string[] tx = rd[i].Split(new char[] { ';' }, StringSplitOptions.None);
                // 1 or 2 accounts per person.
                int anz = rand.Next(1,3);
                // Field 18 is kdobligo in the CreateTestData1 PE layout, which caps the loan
                // limits below.
                decimal obligo = Context.RunContext.String2Decimal(tx[18]);
                for (int j = 0; j < anz; j++)
                {
                    // The account number is the person number with its first digit replaced by 3,
                    // plus the account index. For example, 2000010 with j=0 gives 30000100.
                    string txt = tx[1] + semikolon + "3" +tx[1].Substring(1) + j.ToString()+semikolon;
                    // A giro account is made only as the first of two accounts, so a person with
                    // one account gets a loan account.
                    if (j==0 && anz>1) // Giro
                    {
                        // Fills limitgiro and saldo and leaves the loan columns empty.
                        int limit = (rand.Next(1, 10) ^ 2 +rand.Next(1, 10)) * 1000;
                        decimal bwb = -Math.Round(limit * (decimal)rand.NextDouble(), 2);
                        txt += "GG" + semikolon + limit.ToString() + semikolon + semikolon +semikolon+bwb.ToString() + semikolon + semikolon;
                    }
                    else
                    {
                        // The loan limit is a random share of twice the obligo per account,
                        // rounded to hundreds plus 1000. For example, obligo 10000, anz 2 and a
                        // random value of 0.5 give round(50)·100 + 1000 = 6000.
                        decimal limit = Math.Round(2 * obligo / anz *(decimal)rand.NextDouble() / 100, 0) *100+1000;
                        decimal bwb = Math.Round(-limit * (decimal)rand.NextDouble(),2);
                        DateTime bwd = DateTime.Now.AddDays(-rand.Next(30, 3000));
                        int kzust = rand.Next(300, 326);
                        // Leaves limitgiro empty and puts the limit in bewbetrag; ktoprod is
                        // 300–325 and ktozust is always 4.
                        txt += "DN" + semikolon +semikolon+ limit.ToString() + semikolon + bwd.ToShortDateString() + semikolon + bwb.ToString() + semikolon + kzust.ToString() + semikolon + '4';
                    }
                    // A card number is added when Next(1, 10) returns 8 or 9, two cases in nine.
                    txt += semikolon + ((rand.Next(1, 10) > 7) ? rand.Next(10000, 99999).ToString():"" );
                    sb.AppendLine(txt);
                }
            }

            labelVerlauf.Text = "Datei speichern: " + fNameKTO;
            progressBar1.Value = progressBar1.Maximum;
            Application.DoEvents();
            // The whole file is built in memory and written in one step only after every person is
            // processed, so an exception mid-loop leaves any existing KTO.txt unchanged.
            File.WriteAllText(fNameKTO, sb.ToString(), Encoding.Default);
            labelVerlauf.Text = "Fertig";
            this.Cursor = Cursors.Default;
        }

        // Testdaten erzeugen (KTO.txt für vorhandene PE.txt)
        private void CreateTestData_neu2()
        {
            // Current account generator: reads PE.txt, whose second column must be the person
            // number, and writes KTO.txt with 1–3 accounts per person in the 25-column layout of
            // the header.
            this.Cursor = Cursors.WaitCursor;
            string dataDir = textBoxDirCTD.Text;
            string fNamePE = Path.Combine(dataDir, "PE.txt");
            string fNameKTO = Path.Combine(dataDir, "KTO.txt");
            string head = "personennr;kontonummer;gpvariante;edatum;bewdatum;saldo;üzbetrag;üztage;rgzahl;rgbetrag;tbew;tia;kbew;kia;rbew;ria;pbew;pia;bbew;bia;obew;oia;habums;ewbv;ewbe";
            StringBuilder sb = new StringBuilder(500000);
            sb.AppendLine(head);

            Random rand = new Random();
            string semikolon = ";";

            if (!Directory.Exists(dataDir))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Verzeichnis '" + dataDir + "' nicht gefunden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string[] rd = File.ReadAllLines(fNamePE, Encoding.Default);
            progressBar1.Value = 0;
            progressBar1.Maximum = rd.Length;

            // Starts at 1 to skip the PE header; every later line needs at least two fields.
            for (int i = 1; i < rd.Length; i++)
            {
                labelVerlauf.Text = OBJ.NamePL[OBJ.KTO] + " für " + OBJ.Name[OBJ.PE] + i.ToString() + "/" + rd.Length.ToString();
                progressBar1.Value = i;
                Application.DoEvents();

                string[] tx = rd[i].Split(new char[] { ';' }, StringSplitOptions.None);
                int anz = rand.Next(1, 4);
                for (int j = 0; j < anz; j++)
                {
                    // The account number is derived the same way as in CreateTestData2, with the
                    // first digit of the person number replaced by 3 and the account index
                    // appended.
                    string txt = tx[1] + semikolon + "3" + tx[1].Substring(1) + j.ToString() + semikolon;
                    string gpvar="", edat="", bwdat="";
                    decimal saldo=0, ueduafi = 0;
                    int uebefr = 0, uebevtg = 0;
                    decimal ewbetr = 0;
                    decimal gwtob = 0, gwtpkt=0, gwkob = 0, gwkpkt = 0, gwrob = 0, gwrpkt = 0, gwpob = 0, gwppkt = 0, gwbob = 0, gwbpkt = 0, gwoob = 0, gwopkt = 0;
                    decimal gwhabums = 0, gwgpfwob = 0, gwgpktf = 0;
                    // The opening date lies 60–2999 days back; giro accounts reuse it as their
                    // movement date.
                    DateTime ed = DateTime.Now.AddDays(-rand.Next(60, 3000));
                    edat = ed.ToShortDateString();
                    bwdat = edat;
                    // The first of several accounts is a giro account (GG); single accounts and
                    // every later account are loans (DN).
                    if (j == 0 && anz > 1) // Giro
                    {
                        gpvar = "GG";
                        // The giro balance is drawn evenly from -8000 up to 17000.
                        saldo = (decimal)Math.Round(rand.NextDouble() * 25000 - 8000, 2);
                        // An overdraft amount and days are set when Next(10) returns 8 or 9, about
                        // 20 %.
                        if (rand.Next(10) > 7)
                        {
                            ueduafi = (decimal)Math.Round(rand.NextDouble() * 5000, 2);
                            uebefr = rand.Next(1, 180);
                        }
                        // A reminder count and a value-adjustment amount are set in about 10 % of
                        // giro accounts.
                        if (rand.Next(10) == 5)
                        {
                            uebevtg = rand.Next(1, 10);
                            ewbetr = (decimal)Math.Round(rand.NextDouble() * 4000,2);
                        }
                        // The turnover is up to ten times the absolute balance.
                        gwhabums = Math.Abs(Math.Round((decimal)saldo * (decimal)rand.NextDouble() *10, 2));
                    }
                    else
                    {
                        gpvar = "DN";
                        DateTime br = DateTime.Now.AddDays(-rand.Next(30, 3000));
                        // Clamps the movement date so it never lies before the opening date.
                        if (br < ed) br = ed;
                        bwdat = br.ToShortDateString();
                        // The product of two random values pushes most totals toward the low end,
                        // between 1000 and 1001000.
                        gwoob = Math.Round((decimal)(rand.NextDouble() * rand.NextDouble()) * 1000000, 2) + 1000;
                        // In about 10 % of loans the second total is a random share of the first;
                        // otherwise both are equal.
                        gwopkt = rand.Next(10) == 3 ? Math.Round(gwoob * (decimal)rand.NextDouble(), 2) : gwoob;
                        gwbob = Math.Round(gwoob * (decimal)(rand.NextDouble() * rand.NextDouble()), 2);
                        // The reduction of the second total is taken off the partial amount,
                        // floored at 0. For example, 10000 and 6000 with a partial amount of 3000
                        // give 3000 - 4000 = -1000, which becomes 0.
                        gwbpkt = gwbob - (gwoob-gwopkt);
                        if (gwbpkt < 0) gwbpkt = 0;
                        // Assigns the total to one of three groups: case 1 (10 %) to t, cases 2–5
                        // (40 %) to r, and all other draws (50 %) to p. The k fields and gwgpktf
                        // are never assigned and stay 0.
                        switch (rand.Next(10))
                        {
                            case 1: gwtob = gwoob; gwtpkt=gwopkt; break;
                            case 2: 
                            case 3: 
                            case 4: 
                            case 5: gwrob = gwoob; gwrpkt = gwopkt; break;
                            default: gwpob = gwoob; gwppkt = gwopkt; break;
                        }
                        // In about one loan in fifteen, a random share of the partial amount is
                        // rounded to thousands.
                        if(rand.Next(15)==5) gwgpfwob=Math.Round(gwbpkt * (decimal)rand.NextDouble()/1000, 0)*1000;
                        // A loan's balance is its second total, so loan balances are positive
                        // while giro balances can be negative.
                        saldo = gwopkt;
                    }
                    // The 25 values follow the header order. Decimals and dates are formatted with
                    // the current culture, which matters only because ';' is the separator.
                    txt += gpvar + semikolon + edat + semikolon + bwdat + semikolon + saldo.ToString() + semikolon + ueduafi.ToString() + semikolon + uebefr.ToString() + semikolon + uebevtg.ToString() + semikolon +
                        ewbetr.ToString() + semikolon + gwtob.ToString() + semikolon + gwtpkt.ToString() + semikolon + gwkob.ToString() + semikolon + gwkpkt.ToString() + semikolon + gwrob.ToString() + semikolon + gwrpkt.ToString() + semikolon + gwpob.ToString() + semikolon + gwppkt.ToString() + semikolon +
                        gwbob.ToString() + semikolon + gwbpkt.ToString() + semikolon + gwoob.ToString() + semikolon + gwopkt.ToString() + semikolon + gwhabums.ToString() + semikolon + gwgpfwob.ToString() + semikolon + gwgpktf.ToString();
                    sb.AppendLine(txt);
                }
            }
            labelVerlauf.Text = "Datei speichern: " + fNameKTO;
            progressBar1.Value = progressBar1.Maximum;
            Application.DoEvents();
            File.WriteAllText(fNameKTO, sb.ToString(), Encoding.Default);
            labelVerlauf.Text = "Fertig";
            this.Cursor = Cursors.Default;
        }

        private void AdminConsole_Load(object sender, EventArgs e)
        {
            // Builds the same list that buttonOK_Click decodes: "keiner" at index 0, then each
            // user with a non-empty UserID in number order.
            comboBoxUser.Items.Clear();
            comboBoxUser.Items.Add("keiner");
            int idx = 0;
            for (int i = 1; i <= AppConfig.AppCfg.AppUserAnz; i++)
                if (AppConfig.AppCfg.AppUserList[i].UserID!="")
                {
                comboBoxUser.Items.Add(AppConfig.AppCfg.AppUserList[i].UserID + " - " + AppConfig.AppCfg.AppUserList[i].Name);
                // Remembers the list position of the current user. If that user is not listed, the
                // selection falls back to "keiner".
                if (i == AppConfig.AppCfg.CurrentUserNr) idx = comboBoxUser.Items.Count - 1;
                }
            comboBoxUser.SelectedIndex = idx;
            textBoxDirCTD.Text = @"F:\Data\WelrenexKredit\Beispieldaten\RK\neu";

            comboBoxLizMode.Items.Clear();
            // The licence types are listed in DEF.LIZMODES order, so the combo index is used
            // directly as the Context.LizModes value here and in both licence buttons.
            for(int i=0;i<DEF.LIZMODES.Length;i++)
                comboBoxLizMode.Items.Add(i.ToString()+" - "+DEF.LIZMODES[i]);
            comboBoxLizMode.SelectedIndex = (int)Context.RunContext.LizMode;
            // DateTime.MinValue stands for no expiry and is shown as an empty mask.
            maskedTextBoxLizDate.Text = Context.RunContext.LizDate == DateTime.MinValue ? "" : Context.RunContext.LizDate.ToShortDateString();
            textBoxU1.Text = Context.RunContext.LizUsersLizLimit.ToString();
            textBoxU2.Text = Context.RunContext.LizUsersTechLimit.ToString();
            textBoxLN.Text = Context.RunContext.LizClientText;
        }

        private void buttonLizSave_Click(object sender, EventArgs e)
        {
            // Only the existence of the selected folder decides whether to save; the dialog result
            // is not consulted, and the preset start folder counts.
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.RootFolder = ApplicationData.AppData.StdDlgRootFolder;
            dlg.Description = "Lizenzdatei speichern unter...";
            dlg.SelectedPath = Application.StartupPath;
            dlg.ShowNewFolderButton = true;
            dlg.ShowDialog();

            if (Directory.Exists(dlg.SelectedPath))
            {
                // The form values are copied into the run context first, because SaveLizData reads
                // them from there.
                Context.RunContext.LizMode = (Context.LizModes)comboBoxLizMode.SelectedIndex;
                Context.RunContext.LizDate = Context.RunContext.String2DateTime(maskedTextBoxLizDate.Text);
                Context.RunContext.LizUsersLizLimit = Context.RunContext.String2Int(textBoxU1.Text);
                Context.RunContext.LizUsersTechLimit = Context.RunContext.String2Int(textBoxU2.Text);
                Context.RunContext.LizClientText = textBoxLN.Text;
                // After writing, the licence is reloaded from file and then activated.
                SaveLizData(Path.Combine(dlg.SelectedPath,"Lizenz"));
                Context.RunContext.LoadLizData();
                Context.RunContext.ActivateLizInfo();
            }
        }

        private void buttonLizOK_Click(object sender, EventArgs e)
        {
            // Activates the form values in every case; No and Cancel both only skip writing the
            // file.
            Context.RunContext.LizMode = (Context.LizModes)comboBoxLizMode.SelectedIndex;
            Context.RunContext.LizDate = Context.RunContext.String2DateTime(maskedTextBoxLizDate.Text);
            Context.RunContext.LizUsersLizLimit = Context.RunContext.String2Int(textBoxU1.Text);
            Context.RunContext.LizUsersTechLimit = Context.RunContext.String2Int(textBoxU2.Text);
            Context.RunContext.LizClientText = textBoxLN.Text;
            DialogResult dr = MessageBox.Show("Die Lizenz wird mit diesen Angaben aktiviert. Soll die Lizenzdatei ebenfalls angepaßt werden?","Lizenz aktiviert",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dr == System.Windows.Forms.DialogResult.Yes)
                SaveLizData(null);
            Context.RunContext.ActivateLizInfo();
        }

        public void SaveLizData(string fName)
        {
            // A null or empty name selects the file Lizenz in the program folder.
            if (fName == null || fName=="")
                fName = Path.Combine(Application.StartupPath, "Lizenz");
            // Builds key=value lines and encrypts them as one block.
            string txt = "Type=" + ((int)Context.RunContext.LizMode).ToString() + Environment.NewLine;
            txt += "Date=" + Context.RunContext.LizDate.ToShortDateString() + Environment.NewLine;
            txt += "UsersLizLimit=" + Context.RunContext.LizUsersLizLimit.ToString() + Environment.NewLine;
            txt += "UsersTechLimit=" + Context.RunContext.LizUsersTechLimit.ToString() + Environment.NewLine;
            // Line breaks in the licensee text become '|' so that it stays on one line.
            txt += "ClientText=" + Context.RunContext.LizClientText.Replace(Environment.NewLine, "|") + Environment.NewLine;
            // The file starts with a readable header line, encoded with Encoding.Default, followed
            // directly by the encrypted bytes.
            byte[] magic = Encoding.Default.GetBytes("[Crypt001]\r\n");
            byte[] txt2 = Context.RunContext.Encrypt(txt);
            byte[] buffer = new byte[magic.Length + txt2.Length];
            Buffer.BlockCopy(magic, 0, buffer, 0, magic.Length);
            Buffer.BlockCopy(txt2, 0, buffer, magic.Length, txt2.Length);
            File.WriteAllBytes(fName, buffer);
        }

        private void buttonCTE1_Click(object sender, EventArgs e)
        {
            // Runs the list-based WE/PE generator, whose PE.txt the KTO/SI button then reads.
            CreateTestData1_neu();
        }

        private void buttonCalcAuth_Click(object sender, EventArgs e)
        {
            // Clears the answer first, so input in the wrong form leaves the label empty.
            labelAS.Text = "";
            string [] para=textBoxA.Text.Split(new char[]{'-'}, StringSplitOptions.None);
            // Requires three dash-separated groups and 14 characters in total, with the first two
            // groups four long. With two dashes the third group must then also be four long, so
            // each group can be indexed 0–3.
            if (para.Length != 3 || textBoxA.Text.Length!= 4+4+6 ||
                para[0].Length != 4 || para[1].Length != 4)
                return;
            labelAS.Text = para[0] + "-" + para[1] + "-" + para[2];
            // IndexOf gives a character's hex digit value 0–15, or -1 for a character not in this
            // table.
            string HexLibrary = "0123456789ABCDEF";
            int[] sequ = new int[7];
            string result;
            // sequ[0..3] are the column sums over the three groups. For example, "1234-5678-9ABC"
            // gives 1+5+9=15, 18, 21 and 24.
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 3; j++)
                    sequ[i] += HexLibrary.IndexOf(para[j][i]);


            // sequ[4..6] are the digit sums of each group; the same input gives 10, 26 and 42.
            for (int j = 0; j < 3; j++)
                for (int i = 0; i < 4; i++)
                    sequ[4+j] += HexLibrary.IndexOf(para[j][i]);
            result = "";
            // Each sum modulo 16 becomes one hex digit, so the example yields F258AAA.
            for (int i = 0; i < 7; i++)
                result += (sequ[i] % 16).ToString("X");
            // Replaces the echoed input shown earlier with the seven-digit answer.
            labelAS.Text = result;

        }
    }
}
