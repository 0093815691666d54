// Stand-in for Keyoti RapidSpell (namespaces Keyoti.RapidSpell, .TX, .Event): a modal word check of a TextControl.
// Known words come from Debian's German word list (package wngerman) and the user dictionary file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Keyoti.RapidSpell
{
    public enum LanguageType { ENGLISH = 0, GERMAN = 3 }
}

namespace Keyoti.RapidSpell.Event
{
    public class TXSpellContextMenuEventArgs : EventArgs { }
}

namespace Keyoti.RapidSpell.TX
{
    public class DialogTexts
    {
        public string IgnoreAllButtonText { get; set; } = "Alle ignorieren";
        public string AddButtonText { get; set; } = "Hinzufügen";
    }

    public class RapidSpellDialog : Component
    {
        private const string WordListFile = "/usr/share/dict/ngerman";
        private const string Letters = "abcdefghijklmnopqrstuvwxyzäöüß";
        private static readonly Regex WordRx = new Regex(@"[\p{L}\p{Nd}]+");
        private static HashSet<string> dictionary;
        private readonly HashSet<string> ignored = new HashSet<string>();
        private HashSet<string> userWords = new HashSet<string>();

        public RapidSpellDialog() { }
        public RapidSpellDialog(IContainer container) { container.Add(this); }

        /// <summary>
        /// Not read in this stub: the dialog captions are fixed German strings except the two taken
        /// from Texts, whereas the real component sets the language of its dialog from this
        /// property.
        /// </summary>
        public Keyoti.RapidSpell.LanguageType GUILanguage { get; set; }
        public string UserDictionaryFile { get; set; }
        public DialogTexts Texts { get; } = new DialogTexts();
        public TXTextControl.TextControl TextControl { get; set; }
        public event EventHandler<Keyoti.RapidSpell.Event.TXSpellContextMenuEventArgs> SpellContextMenuRequest;

        // Selects each unknown word in turn and asks what to do with it; Cancel ends the check.
        public void Check()
        {
            TXTextControl.TextControl tc = TextControl;
            if (tc == null) return;
            if (dictionary == null)
                dictionary = new HashSet<string>(File.Exists(WordListFile) ? File.ReadAllLines(WordListFile, Encoding.UTF8) : new string[0]);
            userWords = new HashSet<string>(File.Exists(UserDictionaryFile ?? "") ? File.ReadAllLines(UserDictionaryFile, Encoding.UTF8) : new string[0]);
            string text = tc.Text;
            Match m;
            using (SpellForm form = new SpellForm(Texts))
                for (int pos = 0; (m = WordRx.Match(text, pos)).Success; )
                {
                    pos = m.Index + m.Length;
                    if (IsKnown(m.Value)) continue;
                    tc.Select(m.Index, m.Length);
                    tc.ScrollToCaret();
                    form.Ask(m.Value, Suggestions(m.Value), !tc.ReadOnly);
                    if (form.ShowDialog(tc.FindForm()) != DialogResult.OK) return;
                    if (form.Choice == SpellForm.IgnoreAll) ignored.Add(m.Value);
                    else if (form.Choice == SpellForm.Add) AddWord(m.Value);
                    else if (form.Choice == SpellForm.Change)
                    {
                        tc.SelectedText = form.NewWord;
                        pos = m.Index + form.NewWord.Length;
                        text = tc.Text;
                    }
                }
        }

        private void AddWord(string word)
        {
            userWords.Add(word);
            if (!string.IsNullOrEmpty(UserDictionaryFile)) File.AppendAllText(UserDictionaryFile, word + Environment.NewLine, new UTF8Encoding(false));
        }

        private bool Has(string w) => dictionary.Contains(w) || userWords.Contains(w);

        // Words with digits, single letters and ignored words are not checked.
        private bool IsKnown(string w) => w.Length < 2 || w.Any(char.IsDigit) || ignored.Contains(w) || Listed(w);

        // A capitalized word at a sentence start and a word in capitals are listed when the list has them in small letters.
        private bool Listed(string w)
        {
            if (Has(w)) return true;
            string lower = w.ToLower();
            if (Has(lower.Substring(0, 1) + w.Substring(1))) return true;
            return w == w.ToUpper() && (Has(lower) || Has(char.ToUpper(lower[0]) + lower.Substring(1)));
        }

        // Known words one edit away (a letter deleted, swapped, replaced or inserted), those with the same first letter first.
        private List<string> Suggestions(string w)
        {
            List<string> c = new List<string>();
            for (int i = 0; i <= w.Length; i++)
            {
                if (i < w.Length) c.Add(w.Remove(i, 1));
                if (i < w.Length - 1) c.Add(w.Substring(0, i) + w[i + 1] + w[i] + w.Substring(i + 2));
                foreach (char l in Letters)
                {
                    if (i < w.Length) c.Add(w.Substring(0, i) + l + w.Substring(i + 1));
                    c.Add(w.Insert(i, l.ToString()));
                }
            }
            return c.Where(s => s.Length > 0 && Listed(s)).Distinct().OrderBy(s => s[0] != w[0]).Take(10).ToList();
        }

        private class SpellForm : Form
        {
            internal const int Ignore = 0, IgnoreAll = 1, Add = 2, Change = 3;
            private readonly Label word = new Label { Location = new Point(12, 12), AutoSize = true };
            private readonly TextBox newWord = new TextBox { Location = new Point(12, 40), Width = 220 };
            private readonly ListBox suggestions = new ListBox { Location = new Point(12, 68), Size = new Size(220, 124) };
            private readonly Button change;

            internal SpellForm(DialogTexts texts)
            {
                Text = "Rechtschreibprüfung";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MinimizeBox = MaximizeBox = ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new Size(380, 205);
                Controls.AddRange(new Control[] { word, newWord, suggestions });
                AddButton("Ignorieren", Ignore, 40);
                AddButton(texts.IgnoreAllButtonText, IgnoreAll, 70);
                AddButton(texts.AddButtonText, Add, 100);
                change = AddButton("Ändern", Change, 130);
                Button cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(248, 168), Width = 120 };
                Controls.Add(cancel);
                CancelButton = cancel;
                suggestions.SelectedIndexChanged += (s, e) => { if (suggestions.SelectedItem != null) newWord.Text = suggestions.SelectedItem.ToString(); };
                suggestions.DoubleClick += (s, e) => { if (change.Enabled) change.PerformClick(); };
            }

            internal int Choice { get; private set; }
            internal string NewWord => newWord.Text;

            internal void Ask(string w, List<string> proposals, bool canChange)
            {
                word.Text = "Nicht im Wörterbuch: " + w;
                suggestions.Items.Clear();
                suggestions.Items.AddRange(proposals.ToArray());
                newWord.Text = proposals.Count > 0 ? proposals[0] : w;
                newWord.Enabled = change.Enabled = canChange;
            }

            private Button AddButton(string text, int choice, int top)
            {
                Button b = new Button { Text = text, Location = new Point(248, top), Width = 120 };
                b.Click += (s, e) => { Choice = choice; DialogResult = DialogResult.OK; };
                Controls.Add(b);
                return b;
            }
        }
    }
}
