/*
 * Describes one language file: its file name plus the name, author and version read from the INI
 * section "Language", with "<UNKNOWN>" for missing keys. The path "$" stands for a built-in
 * English entry that needs no file. ToString returns the name, so lists display it.
 */
using System;
namespace Comparer
{
    public class LangElem
    {
        public string _file;
        public string _name;
        public string _author;
        public string _version;

        public LangElem()
        {
            
        }

        public LangElem(string filepath)
        {
            if (!filepath.Equals("$")){
                IniFile language = new IniFile(filepath);
                // Keeps the text after the last backslash; a path without one gives index -1, so
                // the whole string is kept.
                _file = filepath.Substring(filepath.LastIndexOf("\\") + 1);
                _name = language.GetString("Language", "LanguageName", "<UNKNOWN>");
                _author = language.GetString("Language", "Author", "<UNKNOWN>");
                _version = language.GetString("Language", "Version", "<UNKNOWN>");
            }else{
                _file = "$";
                _name = "english (built-in)";
                _author = "velvilia";
                _version = "1.0.6.0";
            }
        }//Konstruktor

        public override string ToString()
        {
            return _name;
        }//ToString
    }
}//Comparer
