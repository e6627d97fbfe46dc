using System;

namespace ComparerCmd
{
    /// <summary>
    /// One plugin field as printed: its name and its value for the file.
    /// </summary>
    class FieldInfo
    {
        public string _fname;
        public string _fvalue;

        public FieldInfo(string fname, string fvalue)
        {
            _fname = fname;
            _fvalue = fvalue;
        }
    }
}
