/*
 * Runs the command-line program ComparerCmd.exe as its own process inside a fresh ProgramFolder
 * copy and checks what it prints or writes. The cases are the usage text when given no arguments,
 * the version block for -ver, a file's general block or missing-file message, the HTML report and
 * stylesheet written by -h, and the plugin marker printed only under -d. Each test disposes its
 * folder. Files written by one step, such as output.css, stay visible to the later steps of that
 * test but never reach another test.
 */
using System.IO;
using Xunit;

namespace Comparer.Tests
{
    public class ComparerCmdTests
    {
        [Fact]
        public void NoArgumentsPrintsUsage()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                // RunCmd gives stdout followed by stderr, so the usage text is found whichever
                // stream the program writes it to.
                string output = bin.RunCmd();
                Assert.Contains("Too less parameters!", output);
                // The usage listing must show the -c option with its %C placeholder, so a change
                // to the option text has to keep this token.
                Assert.Contains("-c %C", output);
            }
        }

        [Fact]
        public void VerPrintsVersionAndAttributes()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string output = bin.RunCmd("-ver");
                Assert.Contains("Version: 1.0.6.0", output);
                Assert.Contains("Title:\tComparerCmd", output);
                Assert.Contains("Product:\t", output);
                Assert.Contains("Copyright:\t", output);
            }
        }

        [Fact]
        public void FilePrintsGeneralBlockOrMissingMessage()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                // The text is 14 bytes: "one two" (7) plus a newline and "three" (5) plus a
                // newline. That is the "14 b" the size line is expected to show.
                string file = bin.Write("notes.txt", "one two\nthree\n");
                string output = bin.RunCmd(file);
                Assert.Contains("Name:\tnotes.txt", output);
                // The folder is matched as a prefix through Contains, so the check holds whether
                // or not a separator follows it.
                Assert.Contains("Path:\t" + bin.Dir, output);
                Assert.Contains("Size:\t14 b", output);
                Assert.Contains("Last Write:\t", output);

                // missing.txt is never written, so the same run path gives the does-not-exist
                // line, quoted with the full path.
                string missing = bin.PathOf("missing.txt");
                Assert.Contains("File \"" + missing + "\" does not exist!", bin.RunCmd(missing));
            }
        }

        [Fact]
        public void HtmlWritesReportAndStylesheetBesideProgram()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string file = bin.Write("notes.txt", "a & b");
                // The printed text of this run is ignored; only output.html and output.css in the
                // copied folder are read.
                bin.RunCmd("-h", file);
                string html = File.ReadAllText(bin.PathOf("output.html"));
                // The heading carries the full path that was passed in. In the report the size has
                // no space before "b" ("5b" for the 5 bytes of "a & b"), unlike the console's "14
                // b".
                Assert.Contains("<h1>" + file + "</h1>", html);
                Assert.Contains("<tr><td>Name</td><td>notes.txt</td></tr>", html);
                Assert.Contains("<tr><td>Size</td><td>5b</td></tr>", html);
                Assert.True(File.Exists(bin.PathOf("output.css")));

                // A name with no extension, in a folder with no dot, gives a finished report too.
                bin.RunCmd("-h", bin.Write("README", "x"));
                html = File.ReadAllText(bin.PathOf("output.html"));
                Assert.Contains("<tr><td>Name</td><td>README</td></tr>", html);
                Assert.Contains("</html>", html);

                // An edited stylesheet is kept; header.html and footer.html frame the table.
                bin.Write("output.css", "edited");
                bin.Write("header.html", "<p>head %f</p>");
                bin.Write("footer.html", "<p>foot %p</p>");
                // With header.html present the built-in h1 heading is left out. The header's %f
                // expands to the file name and the footer's %p to its folder with a trailing
                // separator, even for a file that does not exist.
                bin.RunCmd("-h", bin.PathOf("missing.txt"));
                html = File.ReadAllText(bin.PathOf("output.html"));
                Assert.Equal("edited", File.ReadAllText(bin.PathOf("output.css")));
                Assert.Contains("<p>head missing.txt</p>", html);
                Assert.Contains("<p>foot " + bin.Dir + Path.DirectorySeparatorChar + "</p>", html);
                Assert.DoesNotContain("<h1>", html);
                Assert.Contains("File does not exist!", html);
            }
        }

        [Fact]
        public void DebugWithoutPluginsPrintsNoPlugins()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string file = bin.Write("notes.txt", "x");
                // The fresh copy has no comparer.ini, so -d reports the no-plugins marker, while a
                // run without -d prints nothing about plugins.
                Assert.Contains("<NO PLUGINS>", bin.RunCmd("-d", file));
                Assert.DoesNotContain("<NO PLUGINS>", bin.RunCmd(file));
            }
        }
    }
}
