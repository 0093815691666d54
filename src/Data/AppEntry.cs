/*
 * Holds one entry as a category, key and value, all three publicly settable after construction.
 */
namespace PRILARIX.RK.Data
{
    public class AppEntry
    {
        /// <summary>
        /// Arguments are stored unchecked, so null or empty values pass through.
        /// </summary>
        public AppEntry(string aCat, string aKey, string aVal)
        {
            Category = aCat;
            Key = aKey;
            Value = aVal;
        }
        public string Category
        {
            get;
            set;
        }
        public string Key
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }


    }
}
