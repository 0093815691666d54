/*
 * Holds the parsed checklist structure: a rubric keeps its name and a list of distinct question
 * texts, filled line by line through AddFrage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PRILARIX.RK
{
    public class ChecklistenRubrik
    {
        public string Name { get; private set; }
        public List<ChecklistenFrage> FList { get; private set; }

        public ChecklistenRubrik(string aName)
        {
            Name = aName;
            FList = new List<ChecklistenFrage>();
        }

        public void AddFrage(string aLineData)
        {
            // Leading '!', '+' and '*' characters are removed in any order, then any leading
            // '{...}' blocks; '!{a}{b}Frage' becomes 'Frage'.
            string CLFrage = aLineData.TrimStart(new char[] { '!', '+', '*' });

            while (CLFrage.StartsWith("{") && (CLFrage.IndexOf("}") != -1))
            {
                int pos = CLFrage.IndexOf("}");
                CLFrage = CLFrage.Length > pos + 1 ? CLFrage.Substring(pos + 1) : "";
            }

            // A question whose exact text is already in the list is not added again.
            bool fFound = false;
            for (int i = 0; i < FList.Count; i++)
                if (FList[i].Text == CLFrage) fFound = true;

            if (!fFound)
                FList.Add(new ChecklistenFrage(CLFrage));
        }
    }

    public class ChecklistenFrage
    {
        public string Text { get; private set; }

        public ChecklistenFrage(string aText)
        {
            Text = aText;
        }
    }
}
