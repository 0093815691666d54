/*
 * Holds one report tree node: its level, which rows it includes, per-column sums and averages,
 * labels, and child nodes.
 */
namespace PRILARIX.RK.Data
{
    internal class ReportNode
    {
        /// <summary>
        /// Array sizes are fixed here from the row and column counts; cNodeList and NodeTable stay
        /// null until assigned.
        /// </summary>
        public ReportNode(int lvl, int RowAnz, int ColAnz)
        {
            Level = lvl;
            RowIncluded = new bool[RowAnz];
            ColSum = new decimal[ColAnz];
            ColAvg = new decimal[ColAnz];
            Title = "";
            CatVal = "";
            ObjectName = "";
        }

        public int Level { get; set; }
        public bool[] RowIncluded { get; set; }
        public int RowIncludedAnz { get; set; }
        public decimal[] ColSum { get; set; }
        public decimal[] ColAvg { get; set; }
        public string Title { get; set; }
        public string CatVal { get; set; }
        public string ObjectName { get; set; }
        public ReportNode[] cNodeList { get; set; }
        /// <summary>
        /// Stored separately from cNodeList, so it is set independently of that array's length.
        /// </summary>
        public int cNodeAnz { get; set; }
        public string[,] NodeTable { get; set; }
    }
}
