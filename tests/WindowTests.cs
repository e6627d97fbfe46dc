/*
 * Xunit tests that open the comparison window on files written into a ProgramFolder and check the
 * cells of its details grid. Show builds the window as the program would after reading arguments;
 * GridOf, Find and Item then reach controls by name, and Handle and Field use reflection to reach
 * private members. WithDialog answers a modal dialog from a timer while the code that opened it is
 * blocked. Parallel test runs are turned off because the tests share Application.OpenForms and
 * each sets this thread's synchronization context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Comparer.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Shows the window as the program does after reading its arguments, and gives its grid.
        /// </summary>
        internal static Form2 Show(Form2.StartMode mode, string ini, string first, string second = "")
        {
            // The window's background work reports back through the message loop, as under
            // Application.Run.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form2 form = new Form2();
            form.mode = mode;
            form.firstFile = first;
            form.secondFile = second;
            form.inifile = ini;
            form.Show();
            // DoEvents processes the messages queued so far, including any the background work has
            // posted back, before the test reads the grid.
            Application.DoEvents();
            return form;
        }

        internal static SourceGrid.Grid GridOf(Form form)
        {
            // Find searches all nested controls. If no control has that name, the [0] index throws
            // instead of returning null.
            return (SourceGrid.Grid)form.Controls.Find("detailsGrid", true)[0];
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        internal static ToolStripItem Item(Form form, string name)
        {
            return Find<ToolStrip>(form, "toolStrip1").Items[name];
        }

        /// <summary>
        /// Calls the form's own handler, as the control it is wired to does.
        /// </summary>
        internal static void Handle(object form, string handler, object sender, EventArgs e)
        {
            // Only non-public instance methods are searched. A public handler or a misspelled name
            // makes GetMethod return null, and the call then throws.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { sender, e });
        }

        internal static object Field(object owner, string name)
        {
            // Public and non-public instance fields both match. A name with no field makes
            // GetField return null, and GetValue then throws.
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Runs open, which shows a modal dialog (a message box, the options), and hands each
        /// dialog it opens to answer, which is to close it. Gives the titles of those dialogs.
        /// </summary>
        internal static List<string> WithDialog(Action open, Action<Form> answer)
        {
            List<string> titles = new List<string>();
            // Forms already open, such as the window under test, go into answered first, so the
            // timer never hands them to answer.
            List<Form> answered = Application.OpenForms.Cast<Form>().ToList();
            Exception failure = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            // A Windows Forms timer ticks on this thread through the message loop, which keeps
            // running inside the dialog's own modal loop while open() blocks. Every 100 ms it
            // looks for new modal forms.
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (dialog.Modal && dialog.Visible && !answered.Contains(dialog))
                    {
                        answered.Add(dialog);
                        titles.Add(dialog.Text);
                        // If answer throws, the dialog is still closed so open() can return. The
                        // exception is kept and rethrown once the timer has stopped.
                        try { answer(dialog); }
                        catch (Exception e) { failure = e; dialog.Close(); }
                    }
                }
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            if (failure != null)
                throw new Exception("Answering the dialog failed", failure);
            return titles;
        }

        [Fact]
        public void OneFileShowsGeneralRowsWithItsValues()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string file = bin.Write("notes.txt", "hello");
                using (Form2 form = Show(Form2.StartMode.SINGLE, bin.PathOf("comparer.ini"), file))
                {
                    SourceGrid.Grid grid = GridOf(form);
                    Assert.Equal(2, grid.ColumnsCount);
                    Assert.Equal("General", grid[1, 0].Value);
                    Assert.Equal(2, grid[1, 0].ColumnSpan);
                    Assert.Equal("notes.txt", grid[2, 1].Value);
                    Assert.Equal(bin.Dir, grid[3, 1].Value);
                    // The size cell starts with the byte count and a space. The five-character
                    // content "hello" gives "5 ".
                    Assert.StartsWith("5 ", (string)grid[4, 1].Value);
                    // The date is compared with the default ToString of the local last-write time,
                    // so the expected text follows the current culture.
                    Assert.Equal(new FileInfo(file).LastWriteTime.ToString(), grid[8, 1].Value);
                    Assert.Equal("<NO PLUGINS>", grid[9, 0].Value);
                    form.Close();
                }
            }
        }

        [Fact]
        public void ThreeFilesWithoutConfigSwitchKeepTheSettingsFile()
        {
            // RunInside gets this class, the name of ThreeFilesInside and a freshly written file,
            // which are the three arguments ThreeFilesInside expects.
            using (ProgramFolder bin = new ProgramFolder())
                bin.RunInside(typeof(WindowTests), nameof(ThreeFilesInside), bin.Write("c.txt", "c"));
        }

        // Its command line holds three arguments after the program: the test's class, its name
        // and a file.
        internal static void ThreeFilesInside()
        {
            using (Form2 form = new Form2())
            {
                // With three arguments and no switch, the settings file stays comparer.ini beside
                // the executable, and the mode stays NONE.
                Assert.Equal(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "comparer.ini"), form.inifile);
                Assert.Equal(Form2.StartMode.NONE, form.mode);
            }
        }

        [Fact]
        public void TwoFilesShowDifferingValuesInRed()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string first = bin.Write("a.txt", "one");
                string second = bin.Write("b.txt", "three");
                using (Form2 form = Show(Form2.StartMode.DOUBLE, bin.PathOf("comparer.ini"), first, second))
                {
                    SourceGrid.Grid grid = GridOf(form);
                    Assert.Equal(3, grid.ColumnsCount);
                    Assert.Equal("a.txt", grid[2, 1].Value);
                    Assert.Equal("b.txt", grid[2, 2].Value);
                    // The names a.txt and b.txt differ, so the first file's name cell is red. The
                    // sizes 3 and 5 differ, so the second file's size cell is red as well.
                    Assert.Equal(Color.Red, grid[2, 1].View.ForeColor);
                    Assert.Equal(Color.Red, grid[4, 2].View.ForeColor);
                    // The folder is the same for both files.
                    Assert.NotEqual(Color.Red, grid[3, 1].View.ForeColor);
                    form.Close();
                }
            }
        }
    }
}
