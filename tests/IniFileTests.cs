/*
 * Tests IniFile in one run against a temporary path, writing and reading back key and section
 * values and checking what is left after keys and sections are deleted.
 */
using System.IO;
using Xunit;

namespace Comparer.Tests
{
    public class IniFileTests
    {
        [Fact]
        public void ReadsWritesAndDeletesByWindowsRules()
        {
            string path = Path.GetTempFileName();
            // GetTempFileName creates an empty file, so deleting it leaves a unique path with no
            // file behind it.
            File.Delete(path);
            try
            {
                // A missing file gives defaults and no keys.
                IniFile ini = new IniFile(path);
                Assert.Equal(path, ini.Path);
                Assert.Equal("dflt", ini.GetString("General", "Name", "dflt"));
                Assert.Empty(ini.GetKeyNames("General"));

                // Writing creates the file and the sections; names ignore case, values are trimmed.
                ini.WriteValue("General", "Name", "first");
                ini.WriteValue("General", "Count", 3);
                ini.WriteValue("Plugins", "Path0", "a.wdx");
                ini.WriteValue("general", "NAME", " second ");
                Assert.Equal("second", ini.GetString("GENERAL", "name", ""));
                Assert.Equal(3, ini.GetInt32("General", "Count", 0));
                // The list keeps the names in the order first written, and the rewrite through
                // "NAME" updated the existing "Name" key rather than adding a new one.
                Assert.Equal(new[] { "Name", "Count" }, ini.GetKeyNames("General"));
                Assert.Equal("a.wdx", ini.GetString("Plugins", "Path0", ""));

                // A missing section or key, or an int that does not parse, gives the default.
                Assert.Equal("none", ini.GetString("Missing", "Name", "none"));
                // The value "second" is not a number, so the default 7 is returned.
                Assert.Equal(7, ini.GetInt32("General", "Name", 7));
                Assert.Empty(ini.GetKeyNames("Missing"));

                ini.DeleteKey("General", "Count");
                Assert.Equal(-1, ini.GetInt32("General", "Count", -1));
                Assert.Equal(new[] { "Name" }, ini.GetKeyNames("General"));

                // The lowercase section name still removes "Plugins", and "General" is left as it
                // was.
                ini.DeleteSection("plugins");
                Assert.Empty(ini.GetKeyNames("Plugins"));
                Assert.Equal("second", ini.GetString("General", "Name", ""));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
