namespace PRILARIX.RK.Util
{
    /// <summary>
    /// One placeholder line "Value=[Name]" or "Value=[Name|Vorgabe]" of a selection condition,
    /// filled in CondVarSelect.
    /// </summary>
    public class SelCondPlaceholderClass
    {
        public string Source { get; set; }         // Originalzeile
        public string Placeholder { get; set; }    // Name des Platzhalters
        public string DefaultValue { get; set; }   // Vorgabewert
        public string UserValue { get; set; }      // eingegebener Wert

        public SelCondPlaceholderClass(string rawLine)
        {
            Source = rawLine;
            string[] p = rawLine.Substring(7, rawLine.Length - 8).Split(new char[] { '|' }, 2);
            Placeholder = p[0];
            DefaultValue = p.Length > 1 ? p[1] : "";
        }
    }
}
