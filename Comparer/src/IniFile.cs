using System;
using System.Collections.Generic;
using System.IO;

namespace Comparer
{
    /// <summary>
    /// Reads and writes a settings file in INI form: "[section]" lines followed by "key=value"
    /// lines. Section and key names are compared ignoring case and values are trimmed. Every call
    /// reads the file anew, and every change writes it back at once.
    /// </summary>
    public class IniFile
    {
        private string _path;

        public IniFile(string path)
        {
            _path = path;
        }

        public string Path
        {
            get { return _path; }
        }

        public string GetString(string section, string key, string defaultValue)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index < 0)
                return defaultValue;
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// A missing key or a value that is not a whole number gives the default.
        /// </summary>
        public int GetInt32(string section, string key, int defaultValue)
        {
            int value;
            if (int.TryParse(GetString(section, key, ""), out value))
                return value;
            return defaultValue;
        }

        /// <summary>
        /// The names of the keys in the section, in file order; empty for a missing section or
        /// file.
        /// </summary>
        public string[] GetKeyNames(string section)
        {
            List<string> lines = ReadLines();
            List<string> names = new List<string>();
            int start = FindSection(lines, section);
            if (start >= 0)
            {
                for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
                {
                    if (lines[i].IndexOf('=') > 0 && !lines[i].TrimStart().StartsWith(";"))
                        names.Add(lines[i].Substring(0, lines[i].IndexOf('=')).Trim());
                }
            }
            return names.ToArray();
        }

        public void WriteValue(string section, string key, int value)
        {
            WriteValue(section, key, value.ToString());
        }

        /// <summary>
        /// Replaces the key's value, or adds the key at the end of its section; the file and the
        /// section are created when missing.
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            string line = key + "=" + value;
            int index = FindKey(lines, section, key);
            if (index >= 0)
                lines[index] = lines[index].Substring(0, lines[index].IndexOf('=') + 1) + value;
            else
            {
                int start = FindSection(lines, section);
                if (start < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(line);
                }
                else
                {
                    int end = start + 1;
                    while (end < lines.Count && !IsSection(lines[end]))
                        end++;
                    while (end > start + 1 && lines[end - 1].Trim().Length == 0)
                        end--;
                    lines.Insert(end, line);
                }
            }
            File.WriteAllLines(_path, lines.ToArray());
        }

        public void DeleteKey(string section, string key)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                lines.RemoveAt(index);
                File.WriteAllLines(_path, lines.ToArray());
            }
        }

        public void DeleteSection(string section)
        {
            List<string> lines = ReadLines();
            int start = FindSection(lines, section);
            if (start >= 0)
            {
                int end = start + 1;
                while (end < lines.Count && !IsSection(lines[end]))
                    end++;
                lines.RemoveRange(start, end - start);
                File.WriteAllLines(_path, lines.ToArray());
            }
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(_path))
                return new List<string>();
            return new List<string>(File.ReadAllLines(_path));
        }

        private static bool IsSection(string line)
        {
            line = line.Trim();
            return line.StartsWith("[") && line.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (IsSection(line) && string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int start = FindSection(lines, section);
            if (start < 0)
                return -1;
            for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
