/*
 * Reads content-plugin fields from the sample plugin textinfo.wdx in both the command-line program
 * and the window's grid. Settings writes a plugins.ini that names that one plugin for *.TXT and
 * *.LOG, with a chosen field list and ShowDifferent flag. The window tests pass this file to
 * WindowTests.Show. The command-line tests use -a, or a comparer.ini or -c file of their own. In
 * the grid, row 9 holds the plugin's name and each chosen field follows on its own row.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Comparer.Tests
{
    /// <summary>
    /// Content plugin fields read through PluginProxy, the kernel32 and wdx_proxy stand-ins and
    /// the sample plugin textinfo.wdx.
    /// </summary>
    public class PluginTests
    {
        private static string Settings(ProgramFolder bin, string fields, int showDifferent = 0)
        {
            return bin.Write("plugins.ini", "[General]\nShowDifferent=" + showDifferent + "\n[Plugins]\nPluginsCount=1\nPath0="
                + bin.PathOf("plugins/textinfo.wdx") + "\nExtensions0=*.TXT *.LOG\nFields0=" + fields + "\n");
        }

        [Fact]
        public void ComparerCmdScanPrintsPluginValues()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string file = bin.Write("notes.txt", "first line\nsecond one here\n");
                string output = bin.RunCmd("-a", file);
                // The plugin line must end right after the name, and no "wdx_proxy:" text may
                // appear anywhere in the output.
                Assert.Contains("Plugin:\ttextinfo.wdx" + System.Environment.NewLine, output);
                Assert.DoesNotContain("wdx_proxy:", output);
                // "first line\nsecond one here\n" gives 2 lines, 5 words (first, line, second,
                // one, here) and the first line without its newline.
                Assert.Contains("Lines:\t2", output);
                Assert.Contains("Words:\t5", output);
                Assert.Contains("First line:\tfirst line", output);
            }
        }

        [Fact]
        public void ComparerCmdReadsPluginStoredUnderPluginsFolder()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                // The window stores a plugin under the plugins folder as %PLUG_PATH%.
                bin.Write("comparer.ini", "[General]\nPlugsDir=%APP_PATH%/plugins\\\n[Plugins]\nPluginsCount=1\nPath0=%PLUG_PATH%/textinfo.wdx\nExtensions0=*.TXT\nFields0=*;\n");
                string file = bin.Write("notes.txt", "one\n");
                Assert.Contains("Words:\t1", bin.RunCmd(file));
                // A listed plugin file that is not there shows with no fields.
                string missing = bin.Write("my.ini", "[Plugins]\nPluginsCount=1\nPath0=" + bin.PathOf("gone.wdx") + "\nExtensions0=*.TXT\nFields0=*\n");
                // The missing plugin's name is printed with the no-fields marker directly after
                // it, with no separator between them.
                Assert.Contains("gone.wdx<NO FIELDS>", bin.RunCmd("-d", "-c", missing, file));
            }
        }

        [Fact]
        public void WindowShowsPluginRowsAndHonoursFieldChoice()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string file = bin.Write("notes.txt", "alpha beta\ngamma\n");
                using (Form2 form = WindowTests.Show(Form2.StartMode.SINGLE, Settings(bin, "*"), file))
                {
                    SourceGrid.Grid grid = WindowTests.GridOf(form);
                    // Column 0 holds labels and column 1 values. "alpha beta\ngamma\n" gives 2
                    // lines and 3 words on rows 10 and 11, and its first line on row 12.
                    Assert.Equal("textinfo.wdx", grid[9, 0].Value);
                    Assert.Equal("Lines", grid[10, 0].Value);
                    Assert.Equal("2", grid[10, 1].Value);
                    Assert.Equal("3", grid[11, 1].Value);
                    Assert.Equal("alpha beta", grid[12, 1].Value);
                    form.Close();
                }
                using (Form2 form = WindowTests.Show(Form2.StartMode.SINGLE, Settings(bin, ";1;"), file))
                {
                    SourceGrid.Grid grid = WindowTests.GridOf(form);
                    // ";1;" keeps only Words, so the grid ends at row 10, giving 11 rows in all.
                    Assert.Equal(11, grid.RowsCount);
                    Assert.Equal("Words", grid[10, 0].Value);
                    form.Close();
                }
            }
        }

        [Fact]
        public void TwoFilesShowDifferingPluginValuesInRedOrOnlyThose()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string first = bin.Write("a.txt", "same start\n");
                string second = bin.Write("b.txt", "same start\nmore\n");
                using (Form2 form = WindowTests.Show(Form2.StartMode.DOUBLE, Settings(bin, "*"), first, second))
                {
                    SourceGrid.Grid grid = WindowTests.GridOf(form);
                    Assert.Equal("Lines", grid[10, 0].Value);
                    // a.txt has 1 line and b.txt has 2, so the second file's Lines value is drawn
                    // red. The First line values are equal and keep another colour.
                    Assert.Equal(Color.Red, grid[10, 2].View.ForeColor);
                    Assert.Equal("same start", grid[12, 2].Value);
                    Assert.NotEqual(Color.Red, grid[12, 2].View.ForeColor);
                    form.Close();
                }
                // With ShowDifferent=1 only differing rows remain. The last two are Lines (1
                // against 2) and Words (2 against 3); the equal First line row is dropped.
                using (Form2 form = WindowTests.Show(Form2.StartMode.DOUBLE, Settings(bin, "*", 1), first, second))
                {
                    SourceGrid.Grid grid = WindowTests.GridOf(form);
                    Assert.Equal("Lines", grid[grid.RowsCount - 2, 0].Value);
                    Assert.Equal("Words", grid[grid.RowsCount - 1, 0].Value);
                    form.Close();
                }
            }
        }
    }
}
