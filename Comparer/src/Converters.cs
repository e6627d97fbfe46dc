using System;
using System.IO;

namespace Comparer
{
    /// <summary>
    /// Conversions of file names for the export patterns.
    /// </summary>
    public static class Converters
    {
        /// <summary>
        /// The file's name without its folder, e.g. "/home/a/b.txt" gives "b.txt".
        /// </summary>
        public static string GetShortFileName(string path)
        {
            return Path.GetFileName(path);
        }
    }
}
