/*
 * Plain record holding a file's name, hashes, line count, size and timestamps in public fields.
 */
using System;

namespace PRILARIX.RK.Data
{
    public class ImportFile
    {
        public string FileName;
        public string Hash;
        public int CycleHash;
        public int LineCount;
        public long Size;
        public DateTime Created;
        public DateTime LastModified;

        /// <summary>
        /// Sets only FileName; other fields stay at defaults such as zero and DateTime.MinValue.
        /// </summary>
        public ImportFile(string aFileName)
        {
            FileName = aFileName;
        }
    }
}
