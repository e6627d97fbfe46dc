/*
 * Drives Form2 and its options dialog through the same handlers their controls call. It covers
 * dropping files, starting an external compare tool, copy and close keys, column resizing and
 * remembered sizes, saving or cancelling options, editing plugin and comparer lists, choosing
 * fields, export settings, language files, settings profiles and the exporters. Raise calls
 * Control's non-public On* methods by reflection, and Drop and DropOn pass FileDrop data to a
 * named handler through WindowTests.Handle. Tests that need Application.ExecutablePath run an
 * *Inside method in a child process started by RunInside, and create their files there with
 * Beside.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Comparer.Tests.WindowTests;

namespace Comparer.Tests
{
    /// <summary>
    /// The window's jobs, each through Form2 and the handlers its designer code wires.
    /// </summary>
    public class WindowJobsTests
    {
        /// <summary>
        /// Finds Control's non-public instance method of that name whose parameter is the
        /// argument's runtime type, then invokes it on the control as if the event had come from
        /// the user.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// x is passed as the drop point's X coordinate, with Y always 0. In stick mode the handler
        /// picks the target side from that position.
        /// </summary>
        private static void Drop(Form2 form, int x, params string[] files)
        {
            Handle(form, "detailsGrid_DragDrop", GridOf(form), new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, x, 0, DragDropEffects.All, DragDropEffects.All));
        }

        [Fact]
        public void DroppedFilesAreShownOrCompared()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string a = bin.Write("a.txt", "a"), b = bin.Write("b.txt", "bb"), c = bin.Write("c.txt", "ccc");
                using (Form2 form = Show(Form2.StartMode.SINGLE, bin.PathOf("comparer.ini"), a))
                {
                    SourceGrid.Grid grid = GridOf(form);
                    // In single mode one dropped file replaces the shown one at row 2 (Name),
                    // column 1.
                    Drop(form, 0, b);
                    Assert.Equal("b.txt", grid[2, 1].Value);
                    // Names without an extension are shown and compared too.
                    string readme = bin.Write("README", "r");
                    Drop(form, 0, readme);
                    Assert.Equal("README", grid[2, 1].Value);
                    // Two files dropped together are compared side by side, and the second one
                    // shows in column 2.
                    Drop(form, 0, readme, a);
                    Assert.Equal("a.txt", grid[2, 2].Value);
                    // With three files the window switches to double mode, and column 2 shows
                    // b.txt, the second of the three.
                    Drop(form, 0, a, b, c);
                    Assert.Equal(Form2.StartMode.DOUBLE, form.mode);
                    Assert.Equal("b.txt", grid[2, 2].Value);

                    // The Checked assert confirms stick mode is on before the position-based drops
                    // below.
                    ToolStripButton stick = (ToolStripButton)Item(form, "stickmodeTSB");
                    stick.PerformClick();
                    Assert.True(stick.Checked);
                    // Stick mode: a file dropped past the columns of the double view shows alone,
                    // on the label column of a single view it moves the shown file to the second
                    // side, and on a file's column it replaces that side.
                    int left = form.Left + grid.Left;
                    // left is the form's left edge plus the grid's offset. 2000 pixels past it
                    // lies beyond both file columns.
                    Drop(form, left + 2000, c);
                    Assert.Equal(Form2.StartMode.SINGLE, form.mode);
                    // Five pixels in from the grid's edge lands on the label column.
                    Drop(form, left + 5, a);
                    Assert.Equal(new[] { a, c }, new[] { form.firstFile, form.secondFile });
                    // The widths of columns 0 and 1 plus 5 pixels land inside column 2, the second
                    // file's side.
                    Drop(form, left + grid.Columns[0].Width + grid.Columns[1].Width + 5, b);
                    Assert.Equal(new[] { a, b }, new[] { form.firstFile, form.secondFile });
                    Assert.Equal("b.txt", grid[2, 2].Value);
                    form.Close();
                }
            }
        }

        [Fact]
        public void CompareToolStartsWithBothFilesAndClosesWindow()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string a = bin.Write("a.txt", "a"), b = bin.Write("b.txt", "b");
                // The script writes the arguments it receives into args.out, so that file shows
                // exactly what the window passed.
                string tool = bin.Write("tool.sh", "#!/bin/sh\necho \"$@\" > \"" + bin.PathOf("args.out") + "\"\n");
                // The script must be executable for the window to start it directly.
                Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
                // Two comparers are listed but only the first matches *.txt, so the drop-down
                // holds one item. ComparerClose=1 closes the window once the tool has started.
                string ini = bin.Write("tools.ini", "[General]\nComparerClose=1\n[Comparers]\nCompCount=2\nPath0=" + tool
                    + "\nExtensions0=*.txt\nParams0=%f1 %f2\nPath1=/bin/true\nExtensions1=*.doc\nParams1=\n");
                using (Form2 form = Show(Form2.StartMode.DOUBLE, ini, a, b))
                {
                    ToolStripDropDownButton compare = (ToolStripDropDownButton)Item(form, "compareTSDB");
                    Assert.True(compare.Enabled);
                    Assert.Equal(1, compare.DropDownItems.Count);
                    compare.DropDownItems[0].PerformClick();
                    // Waits up to 50 times 100 ms for args.out to appear, then 100 ms more so the
                    // script's write is complete before the file is read.
                    for (int i = 0; i < 50 && !File.Exists(bin.PathOf("args.out")); i++)
                        Thread.Sleep(100);
                    Thread.Sleep(100);
                    // Params0 "%f1 %f2" expands to the two full paths separated by one space.
                    Assert.Equal(a + " " + b, File.ReadAllText(bin.PathOf("args.out")).Trim());
                    Assert.True(form.IsDisposed);
                }
            }
        }

        [Fact]
        public void KeysCopyTheSelectedRowAndEscCloses()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string a = bin.Write("a.txt", "a"), b = bin.Write("b.txt", "b");
                using (Form2 form = Show(Form2.StartMode.DOUBLE, bin.PathOf("comparer.ini"), a, b))
                {
                    SourceGrid.Grid grid = GridOf(form);
                    // A click on the Name row selects it.
                    Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, grid.Rows[0].Height + grid.Rows[1].Height + 3, 0));
                    Assert.Equal(2, grid.Selection.ActivePosition.Row);
                    // Character 3 (Ctrl+C) copies the selected row as its label and both values,
                    // separated by tabs.
                    Raise(grid, "OnKeyPress", new KeyPressEventArgs((char)3));
                    Assert.Equal("Name\ta.txt\tb.txt", Clipboard.GetText());
                    // A 'C' key press puts the same row on the clipboard as RTF.
                    Raise(grid, "OnKeyPress", new KeyPressEventArgs('C'));
                    string rtf = Clipboard.GetText(TextDataFormat.Rtf);
                    Assert.StartsWith("{\\rtf", rtf);
                    Assert.Contains("b.txt", rtf);
                    // Character 27 is Esc, which closes and disposes the window.
                    Raise(grid, "OnKeyPress", new KeyPressEventArgs((char)27));
                    Assert.True(form.IsDisposed);
                }
            }
        }

        [Fact]
        public void WordWrapAndRememberedSizes()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string file = bin.Write("a_file_name_long_enough_to_need_more_than_one_line_here.txt", "a");
                // RememberSize=1 makes the stored SizeX and SizeSingleColumn take effect.
                // WordWrap=1 lets the long name wrap, so row 2 grows taller than row 5.
                string ini = bin.Write("size.ini", "[General]\nWordWrap=1\nRememberSize=1\nSizeX=640\nSizeY=420\nSizeLabel=100\nSizeSingleColumn=150\n");
                using (Form2 form = Show(Form2.StartMode.SINGLE, ini, file))
                {
                    SourceGrid.Grid grid = GridOf(form);
                    Assert.Equal(640, form.Width);
                    Assert.Equal(150, grid.Columns[1].Width);
                    Assert.True(grid.Rows[2].Height > grid.Rows[5].Height);
                    // The user drags the border of the file column in the header row.
                    Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 250, 5, 0));
                    Raise(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 300, 5, 0));
                    Raise(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 300, 5, 0));
                    Assert.Equal(200, grid.Columns[1].Width);
                    // The new form width and the dragged column width are saved on Close, read
                    // back below, and applied to the next window.
                    form.Width = 700;
                    form.Close();
                }
                IniFile saved = new IniFile(ini);
                Assert.Equal(700, saved.GetInt32("General", "SizeX", 0));
                Assert.Equal(200, saved.GetInt32("General", "SizeSingleColumn", 0));
                using (Form2 form = Show(Form2.StartMode.SINGLE, ini, file))
                {
                    Assert.Equal(700, form.Width);
                    Assert.Equal(200, GridOf(form).Columns[1].Width);
                    form.Close();
                }
            }
        }

        private static void Options(Form2 form, Action<Form> answer)
        {
            // Opens the options dialog from the toolbar button and hands the shown dialog to
            // answer.
            WithDialog(() => Item(form, "optionsTSB").PerformClick(), answer);
        }

        [Fact]
        public void GeneralOptionsAreSavedOnOkAndRestoredOnCancel()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                // A language file that is not there selects no language in the list.
                string ini = bin.Write("general.ini", "[General]\nIniName=Mine\nRememberSize=1\nSizeX=700\nSizeY=500\nLangFile=gone.ini\n");
                // The whole file is kept so the Cancel step can prove nothing was written, not
                // even a .bak backup.
                string before = File.ReadAllText(ini);
                using (Form2 form = Show(Form2.StartMode.SINGLE, ini, bin.Write("a.txt", "a")))
                {
                    Options(form, dialog =>
                    {
                        Find<CheckBox>(dialog, "showthumbsCB").Checked = true;
                        Click(dialog, "cancelBtn");
                    });
                    Assert.Equal(before, File.ReadAllText(ini));
                    Assert.False(File.Exists(ini + ".bak"));

                    Options(form, dialog =>
                    {
                        Find<CheckBox>(dialog, "ontopCB").CheckState = CheckState.Unchecked;
                        Find<CheckBox>(dialog, "closecmpCB").CheckState = CheckState.Unchecked;
                        Find<CheckBox>(dialog, "stickmodeCB").Checked = true;
                        Find<CheckBox>(dialog, "showdifferentCB").Checked = true;
                        Find<CheckBox>(dialog, "showemptyCB").Checked = true;
                        Find<CheckBox>(dialog, "wordwrapCB").Checked = true;
                        Find<CheckBox>(dialog, "showthumbsCB").Checked = true;
                        Find<TextBox>(dialog, "defplugpathTB").Text = "%APP_PATH%/mine";
                        Assert.Equal("Plugins", Find<GroupBox>(dialog, "genplugGB").Text);
                        // Default is clicked after the edits, yet the saved flags below are the
                        // edited ones. It only resets the remembered size, which shows as 600 by
                        // 400 after Close.
                        Click(dialog, "defaultBtn");
                        Click(dialog, "okBtn");
                    });
                    // This ini is read after OK but before Close, so these values come from the
                    // dialog's save.
                    IniFile saved = new IniFile(ini);
                    Assert.Equal(0, saved.GetInt32("General", "AlwaysOnTop", -1));
                    Assert.Equal(0, saved.GetInt32("General", "ComparerClose", -1));
                    Assert.Equal(1, saved.GetInt32("General", "StickMode", -1));
                    Assert.Equal(1, saved.GetInt32("General", "ShowDifferent", -1));
                    Assert.Equal(1, saved.GetInt32("General", "ShowEmpty", -1));
                    Assert.Equal(1, saved.GetInt32("General", "WordWrap", -1));
                    Assert.Equal("%APP_PATH%/mine", saved.GetString("General", "PlugsDir", ""));
                    Assert.Equal("gone.ini", saved.GetString("General", "LangFile", ""));
                    // The grid is refreshed with the thumbnail row.
                    Assert.Equal("Thumbnail", GridOf(form)[1, 0].Value);
                    // AlwaysOnTop=0 is applied to the open window at once.
                    Assert.False(form.TopMost);
                    // "Reset to default": the window saves the default size when it closes.
                    form.Close();
                    Assert.Equal(600, saved.GetInt32("General", "SizeX", 0));
                    Assert.Equal(400, saved.GetInt32("General", "SizeY", 0));
                }
            }
        }

        /// <summary>
        /// Clicks a dialog's button as the user does, on its tab.
        /// </summary>
        private static void Click(Form dialog, string button)
        {
            Button control = Find<Button>(dialog, button);
            // Selects every TabPage that encloses the button. PerformClick does nothing for a
            // button that cannot be selected, as on a hidden tab.
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
                if (parent is TabPage)
                    ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
            control.PerformClick();
        }

        private static void DropOn(Form dialog, string list, string handler, string file)
        {
            // Hands the list's drop handler one file as FileDrop data, as a drag from a file
            // manager would.
            Handle(dialog, handler, Find<ListBox>(dialog, list), new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        [Fact]
        public void PluginAndComparerListsAreEditedAndSavedInOrder()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                string textinfo = bin.PathOf("plugins/textinfo.wdx");
                File.Copy(textinfo, bin.PathOf("copy.wdx"));
                File.Copy(bin.PathOf("plugins/preview.wlx"), bin.PathOf("copy.wlx"));
                // Found by the scan, with the extensions of its detect string.
                File.Copy(bin.PathOf("plugins/preview.wlx"), bin.PathOf("plugins/scanned.wlx"));
                string ini = bin.Write("lists.ini", "[General]\nPlugsDir=" + bin.PathOf("plugins") + "/\n"
                    + "[Plugins]\nPluginsCount=2\nPath0=" + textinfo + "\nExtensions0=*.TXT\nFields0=*\nPath1=/x/other.wdx\nExtensions1=*.DOC\nFields1=*\n"
                    + "[WLXPlugins]\nPluginsCount=1\nPath0=" + bin.PathOf("plugins/preview.wlx") + "\nExtensions0=*.TXT\n"
                    + "[Comparers]\nCompCount=2\nPath0=/bin/true\nExtensions0=*.txt\nParams0=%f1\nPath1=/bin/false\nExtensions1=*.doc\nParams1=%f2\n");
                using (Form2 form = Show(Form2.StartMode.SINGLE, ini, bin.Write("a.txt", "a")))
                {
                    Options(form, dialog =>
                    {
                        ListBox plugins = Find<ListBox>(dialog, "pluginsLB");
                        // Up at index 1 puts /x/other.wdx first. The second Up, now at index 0,
                        // leaves the order unchanged.
                        plugins.SelectedIndex = 1;
                        Click(dialog, "upBtn");
                        // Up on the first item moves nothing, and the edit below is still kept.
                        Click(dialog, "upBtn");
                        // The extension edit applies to the selected plugin, which after the moves
                        // is other.wdx, saved as Extensions0 *.LOG.
                        Find<TextBox>(dialog, "extensionsTB").Text = "*.LOG";
                        // The drop adds copy.wdx as a third item, and Remove takes it out again,
                        // which the saved count of 2 confirms.
                        DropOn(dialog, "pluginsLB", "pluginsLB_DragDrop", bin.PathOf("copy.wdx"));
                        Assert.Equal(3, plugins.Items.Count);
                        Click(dialog, "removeBtn");
                        // Choosing the plugins folder, and scanning it, keep the unsaved lists.
                        dialog.GetType().GetMethod("ReloadLists", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { bin.PathOf("plugins") + "/" });

                        // The WLX list holds preview.wlx and then the dropped copy.wlx. Down on
                        // item 0 puts copy.wlx first, and Scan adds scanned.wlx from the plugins
                        // folder as item 2.
                        DropOn(dialog, "wlxpluginsLB", "wlxpluginsLB_DragDrop", bin.PathOf("copy.wlx"));
                        Find<ListBox>(dialog, "wlxpluginsLB").SelectedIndex = 0;
                        Click(dialog, "downwlxBtn");
                        Click(dialog, "scanBtn");

                        Find<ListBox>(dialog, "comparersLB").SelectedIndex = 1;
                        // Up on index 1 makes /bin/false entry 0, and the Params edit applies to
                        // it. /bin/true keeps its %f1 as entry 1.
                        Click(dialog, "upcmpBtn");
                        Find<TextBox>(dialog, "paramTB").Text = "%f2 %f1";
                        Click(dialog, "okBtn");
                    });
                }
                IniFile saved = new IniFile(ini);
                Assert.Equal(2, saved.GetInt32("Plugins", "PluginsCount", 0));
                Assert.Equal("/x/other.wdx", saved.GetString("Plugins", "Path0", ""));
                Assert.Equal("*.LOG", saved.GetString("Plugins", "Extensions0", ""));
                // Paths under PlugsDir are saved with %PLUG_PATH% in place of the folder, while
                // copy.wlx, outside it, keeps its full path.
                Assert.Equal("%PLUG_PATH%textinfo.wdx", saved.GetString("Plugins", "Path1", ""));
                Assert.Equal(3, saved.GetInt32("WLXPlugins", "PluginsCount", 0));
                Assert.Equal(bin.PathOf("copy.wlx"), saved.GetString("WLXPlugins", "Path0", ""));
                Assert.Equal("*.TXT", saved.GetString("WLXPlugins", "Extensions0", ""));
                Assert.Equal("%PLUG_PATH%scanned.wlx", saved.GetString("WLXPlugins", "Path2", ""));
                Assert.Equal("*.TXT", saved.GetString("WLXPlugins", "Extensions2", ""));
                Assert.Equal("/bin/false", saved.GetString("Comparers", "Path0", ""));
                Assert.Equal("%f2 %f1", saved.GetString("Comparers", "Params0", ""));
                Assert.Equal("%f1", saved.GetString("Comparers", "Params1", ""));
            }
        }

        [Fact]
        public void SetFieldsListsThePluginsFieldsAfterTheSelectionMoved()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                // A second copy of the same plugin gives two list entries with identical fields.
                File.Copy(bin.PathOf("plugins/textinfo.wdx"), bin.PathOf("plugins/textinfo2.wdx"));
                string ini = bin.Write("fields.ini", "[General]\nPlugsDir=" + bin.PathOf("plugins") + "/\n"
                    + "[Plugins]\nPluginsCount=2\nPath0=%PLUG_PATH%textinfo.wdx\nExtensions0=*.TXT\nFields0=*\nPath1=%PLUG_PATH%textinfo2.wdx\nExtensions1=*.TXT\nFields1=*\n");
                using (Form2 form = Show(Form2.StartMode.SINGLE, ini, bin.Write("a.txt", "a")))
                {
                    Options(form, dialog =>
                    {
                        ListBox plugins = Find<ListBox>(dialog, "pluginsLB");
                        plugins.SelectedIndex = 1;
                        // The selection moves to 1 and back to 0, so the Fields dialog must list
                        // the fields of the plugin selected now.
                        plugins.SelectedIndex = 0;
                        WithDialog(() => Click(dialog, "fieldsBtn"), fields =>
                        {
                            CheckedListBox list = Find<CheckedListBox>(fields, "fieldsCLB");
                            Assert.Equal(new[] { "Lines", "Words", "First line" }, list.Items.Cast<object>().Select(f => f.ToString()));
                            // Unchecking Lines (index 0) leaves Words and First line, which are
                            // saved as ";1;2;".
                            list.SetItemChecked(0, false);
                            Click(fields, "okBtn");
                        });
                        Click(dialog, "okBtn");
                    });
                }
                Assert.Equal(";1;2;", new IniFile(ini).GetString("Plugins", "Fields0", ""));
            }
        }

        /// <summary>
        /// Writes a file beside the program (inside a ProgramFolder) and gives its path.
        /// </summary>
        private static string Beside(string name, string text)
        {
            // Application.ExecutablePath is the copied Comparer.Tests.exe only inside the child
            // process started by RunInside, so this writes into the test's ProgramFolder.
            string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), name);
            // Creates any subfolder in the name, such as langs, before writing.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ExportTabMenusPreviewsAndChoices()
        {
            // The body runs in a separate mono process. A failure or a 120-second timeout there
            // comes back as an exception carrying the child's stderr.
            using (ProgramFolder bin = new ProgramFolder())
                bin.RunInside(typeof(WindowJobsTests), nameof(ExportTabInside));
        }

        internal static void ExportTabInside()
        {
            string ini = Beside("comparer.ini", "[General]\nIniName=x\n");
            using (Form2 form = Show(Form2.StartMode.SINGLE, ini, Beside("a.txt", "a")))
            {
                Options(form, dialog =>
                {
                    // The % buttons' menus add their tokens.
                    ChooseFromMenu(dialog, "singlenameBtn", 0);
                    Assert.Equal("output%fs", Find<TextBox>(dialog, "singlenameTB").Text);
                    // Item 3 of the double-name menu appends %f2s, just as item 0 of the
                    // single-name menu appended %fs.
                    ChooseFromMenu(dialog, "doublenameBtn", 3);
                    Assert.Equal("output%f2s", Find<TextBox>(dialog, "doublenameTB").Text);

                    string shown = null;
                    // The names dialog applies output%fs to a sample name, showing outputpicture.
                    WithDialog(() => Click(dialog, "shownameBtn"), names => { shown = Find<Label>(names, "singleOutValue").Text; names.Close(); });
                    Assert.Equal("outputpicture", shown);

                    CheckBox header = Find<CheckBox>(dialog, "showimgheadCB");
                    header.Checked = true;
                    // Setting Checked does not raise Click, so the Click handler is called
                    // directly, as a user's click would call it.
                    Handle(dialog, "showimgheadCB_Click", header, EventArgs.Empty);
                    Assert.Equal(new[] { "Image header preview" }, WithDialog(() => Click(dialog, "showimageBtn"), preview => preview.Close()));

                    // The user's choices in the font and colour dialogs.
                    ((FontDialog)Field(dialog, "imagefontFontD")).Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 12, System.Drawing.FontStyle.Bold);
                    // The font is preset on the dialog, and the shown dialog is answered OK, so
                    // the options dialog takes it as the user's choice.
                    WithDialog(() => Click(dialog, "imagefontBtn"), font => font.DialogResult = DialogResult.OK);
                    Assert.EndsWith("Bold, 12", Find<Label>(dialog, "imagefontLabel").Text);
                    ((ColorDialog)Field(dialog, "imgcolourCD")).Color = System.Drawing.Color.Red;
                    // The colour is preset the same way, and the label and the saved ImgHeadColour
                    // are checked after OK.
                    WithDialog(() => Click(dialog, "imagecolourBtn"), colour => colour.DialogResult = DialogResult.OK);
                    // The label shows red as "RGB ( 255, 0, 0 )", while the ini stores it as
                    // "255,0,0".
                    Assert.Equal("RGB ( 255, 0, 0 )", Find<Label>(dialog, "imagecolourLabel").Text);

                    // "Date formatting info" opens datafrmt.rtf from the program folder; without it
                    // the user is told.
                    LinkLabel link = Find<LinkLabel>(dialog, "datefrmtLLabel");
                    // With datafrmt.rtf in the program folder the link shows no message. Once the
                    // file is deleted it shows exactly one, Help file error.
                    Assert.Empty(WithDialog(() => OpenLink(dialog, link), message => message.Close()));
                    File.Delete(Path.Combine(Path.GetDirectoryName(ini), "datafrmt.rtf"));
                    Assert.Equal(new[] { "Help file error" }, WithDialog(() => OpenLink(dialog, link), message => message.Close()));
                    Click(dialog, "okBtn");
                });
            }
            IniFile saved = new IniFile(ini);
            Assert.Equal("output%fs", saved.GetString("Export", "SingleOutName", ""));
            Assert.Equal("255,0,0", saved.GetString("Export", "ImgHeadColour", ""));
            // The saved values are the pattern, colour and size 12 chosen above.
            Assert.Equal(12, saved.GetInt32("Export", "ImgHeadFontSize", 0));
        }

        /// <summary>
        /// Clicks the button, then the item of the menu it shows.
        /// </summary>
        private static void ChooseFromMenu(Form dialog, string button, int item)
        {
            // The timer is started before the click, so its tick runs 200 ms later while the
            // button's menu is showing.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // Stopped at once so the menu item is chosen only once.
                timer.Stop();
                // As the menu does when the user picks an item: it closes (mono's Hide), then the
                // item runs.
                ContextMenu menu = Find<Button>(dialog, button).ContextMenu;
                menu.GetType().GetMethod("Hide", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null);
                menu.MenuItems[item].PerformClick();
            };
            timer.Start();
            Click(dialog, button);
        }

        /// <summary>
        /// Opening a document needs the desktop's opener, which mono does not find here: starting it
        /// and failing there is all that is asked of the link.
        /// </summary>
        private static void OpenLink(Form dialog, LinkLabel link)
        {
            try
            {
                // The handler is given no link object in its event arguments.
                Handle(dialog, "datefrmtLLabel_LinkClicked", link, new LinkLabelLinkClickedEventArgs(null));
            }
            catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception)
            {
            }
        }

        [Fact]
        public void LanguageFileIsListedAndUsed()
        {
            using (ProgramFolder bin = new ProgramFolder())
                bin.RunInside(typeof(WindowJobsTests), nameof(LanguageInside));
        }

        internal static void LanguageInside()
        {
            // langs/testish.ini gives one language with a name, author and version, and one string
            // each for the main form, the table and the options dialog.
            Beside(Path.Combine("langs", "testish.ini"), "[Language]\nLanguageName=Testish\nAuthor=Tester\nVersion=2.0\n"
                + "[MainForm]\nTBExport=Eksport\n[Table]\nHeadProperty=Cecha\n[OptionsForm]\nOKBtn=Dobrze\n");
            string ini = Beside("comparer.ini", "[General]\nIniName=x\n");
            using (Form2 form = Show(Form2.StartMode.SINGLE, ini, Beside("a.txt", "a")))
            {
                Options(form, dialog =>
                {
                    ComboBox languages = Find<ComboBox>(dialog, "langCB");
                    // The built-in English entry comes first, then each file in langs listed by
                    // its LanguageName.
                    Assert.Equal(new[] { "english (built-in)", "Testish" }, languages.Items.Cast<object>().Select(l => l.ToString()));
                    languages.SelectedIndex = 1;
                    Assert.Equal("Tester", Find<Label>(dialog, "authorLabel").Text);
                    Assert.Equal("2.0", Find<Label>(dialog, "versionLabel").Text);
                    Assert.Equal("testish.ini", Find<Label>(dialog, "fileLabel").Text);
                    Click(dialog, "okBtn");
                });
                // After OK, the grid's header label and the Export button take the file's strings,
                // and the next opening of the options dialog does too.
                Assert.Equal("Cecha", GridOf(form)[0, 0].Value);
                Assert.Equal("Eksport", Item(form, "exportTSDB").Text);
                Options(form, dialog =>
                {
                    Assert.Equal("Dobrze", Find<Button>(dialog, "okBtn").Text);
                    Click(dialog, "cancelBtn");
                });
                form.Close();
            }
        }

        [Fact]
        public void SettingsProfilesAreCreatedChosenAndDeleted()
        {
            using (ProgramFolder bin = new ProgramFolder())
                bin.RunInside(typeof(WindowJobsTests), nameof(ProfilesInside));
        }

        internal static void ProfilesInside()
        {
            // RememberLastIni=1 makes the window store the chosen profile in the startup ini and
            // open it on the next start.
            string start = Beside("comparer.ini", "[General]\nIniName=Start\nRememberLastIni=1\n");
            string file = Beside("a.txt", "a");
            // New profiles are created under configs beside the startup ini, named from the combo
            // box text.
            string work = Path.Combine(Path.GetDirectoryName(start), "configs", "Work.ini");
            using (Form2 form = Show(Form2.StartMode.SINGLE, start, file))
            {
                ToolStripComboBox profiles = (ToolStripComboBox)Item(form, "custominisCB");
                Assert.Single(profiles.Items);
                profiles.Text = "Work";
                // Adding shows one message, creates configs/Work.ini and switches the window to
                // it. The startup entry is listed with " (startup)".
                Assert.Single(WithDialog(() => Item(form, "addcustominiTSB").PerformClick(), message => message.Close()));
                Assert.True(File.Exists(work));
                Assert.EndsWith("Work.ini", form.inifile);
                Assert.Equal(new[] { "Start (startup)", "Work" }, profiles.Items.Cast<object>().Select(p => p.ToString()));
                // A name that exists is refused with a warning.
                profiles.Text = "Work";
                Assert.Equal(new[] { "Warning" }, WithDialog(() => Item(form, "addcustominiTSB").PerformClick(), message => message.Close()));

                // Choosing a profile reloads the grid with its settings.
                new IniFile(work).WriteValue("General", "RememberSize", 1);
                new IniFile(work).WriteValue("General", "SizeLabel", 222);
                // Work.ini was edited on disk, and choosing it again re-reads it. The label column
                // is 150 under the start profile, where RememberSize is unset, and 222 under Work.
                profiles.SelectedIndex = 0;
                Assert.Equal(150, GridOf(form).Columns[0].Width);
                profiles.SelectedIndex = 1;
                Assert.Equal(222, GridOf(form).Columns[0].Width);
                form.Close();
            }
            // The startup file remembers the last profile, and the next start opens it.
            Assert.Equal("Work.ini", new IniFile(start).GetString("General", "LastIniFile", ""));
            using (Form2 form = Show(Form2.StartMode.SINGLE, start, file))
            {
                Assert.EndsWith("Work.ini", form.inifile);
                ToolStripComboBox profiles = (ToolStripComboBox)Item(form, "custominisCB");
                // The startup profile is never deleted; another one is.
                profiles.SelectedIndex = 0;
                Assert.Equal(new[] { "Warning" }, WithDialog(() => Item(form, "removecustominiTSB").PerformClick(), message => message.Close()));
                Assert.True(File.Exists(start));
                profiles.SelectedIndex = 1;
                // Deleting Work removes its file and returns the window to the startup ini.
                Assert.Single(WithDialog(() => Item(form, "removecustominiTSB").PerformClick(), message => message.Close()));
                Assert.False(File.Exists(work));
                Assert.Equal(start, form.inifile);
                form.Close();
            }
        }

        [Fact]
        public void ExportWritesCsvHtmlAndImages()
        {
            using (ProgramFolder bin = new ProgramFolder())
                bin.RunInside(typeof(WindowJobsTests), nameof(ExportInside));
        }

        internal static void ExportInside()
        {
            // Separator "|" and SurQuotes=0 shape the CSV. The ImgHead values ask for a
            // 40-pixel-high, 300-wide red header, and the C# escape \\n puts a literal \n into the
            // pattern.
            string ini = Beside("comparer.ini", "[General]\nIniName=x\n[Export]\nSeparator=|\nSurQuotes=0\nDoubleOutName=%f1s_%f2s\n"
                + "ImgHeadShow=1\nImgHeadHeight=40\nImgHeadWidth=300\nImgHeadDouble=%f1s_%f2s\\n%f1p\nImgHeadColour=255,0,0\n");
            string a = Beside("a.txt", "a"), b = Beside("b.txt", "bb");
            using (Form2 form = Show(Form2.StartMode.DOUBLE, ini, a, b))
            {
                SourceGrid.Grid grid = GridOf(form);
                // setc is the window's private settings object. Taken by reflection, it gives the
                // exporters the same settings and lets surquotes be switched.
                SettingsClass setc = (SettingsClass)Field(form, "setc");
                string output = Path.Combine(Path.GetDirectoryName(ini), "out");
                Directory.CreateDirectory(output);

                // The default name comes from the pattern; the save dialog is the user's part.
                WithDialog(() => ((ToolStripDropDownButton)Item(form, "exportTSDB")).DropDownItems["cSVToolStripMenuItem1"].PerformClick(), save => save.Close());
                // The save dialog is closed unanswered, and only its default name from
                // DoubleOutName "%f1s_%f2s" is checked: a_b.
                Assert.Equal("a_b", Path.GetFileName(((SaveFileDialog)Field(form, "exportSFD")).FileName));

                new Exporters(Path.Combine(output, "plain.csv"), grid, setc).ExportCSV();
                string[] lines = File.ReadAllLines(Path.Combine(output, "plain.csv"));
                // Row 1, the General group row, has empty cells for both files, and every row ends
                // with the separator.
                Assert.Equal("General||", lines[1]);
                Assert.Equal("Name|a.txt|b.txt|", lines[2]);
                setc.surquotes = true;
                new Exporters(Path.Combine(output, "quoted.csv"), grid, setc).ExportCSV();
                Assert.Equal("\"Name\"|\"a.txt\"|\"b.txt\"|", File.ReadAllLines(Path.Combine(output, "quoted.csv"))[2]);

                new Exporters(Path.Combine(output, "page.html"), grid, setc).ExportHTML();
                string html = File.ReadAllText(Path.Combine(output, "page.html"));
                // The heading joins both names with &nbsp;|&nbsp;, and the stylesheet is written
                // beside the page under the page's name, page.css.
                Assert.Contains("<h1>a.txt&nbsp;|&nbsp;b.txt</h1>", html);
                Assert.Contains("href=\"page.css\"", html);
                Assert.Contains("<td>Name</td><td>a.txt</td><td>b.txt</td>", html);
                Assert.Contains(".tablemain", File.ReadAllText(Path.Combine(output, "page.css")));
                // output.css, header.html and footer.html beside the program take their places.
                Beside("output.css", "body { }");
                Beside("header.html", "<p>HEAD</p>");
                Beside("footer.html", "<p>FOOT</p>");
                new Exporters(Path.Combine(output, "framed.html"), grid, setc).ExportHTML();
                html = File.ReadAllText(Path.Combine(output, "framed.html"));
                Assert.Contains("<p>HEAD</p>", html);
                Assert.Contains("<p>FOOT</p>", html);
                Assert.DoesNotContain("<h1>", html);
                // output.css from the program folder is copied as framed.css beside the page.
                Assert.Equal("body { }", File.ReadAllText(Path.Combine(output, "framed.css")).Trim());
                // A page that cannot be written shows one message, and the export ends there.
                Directory.CreateDirectory(Path.Combine(output, "folder.html"));
                // A folder named folder.html cannot be written as a file, so the export shows one
                // message and stops.
                Assert.Single(WithDialog(() => new Exporters(Path.Combine(output, "folder.html"), grid, setc).ExportHTML(), message => message.Close()));

                // Images in the three formats, under the header drawn in its colour from the pattern.
                Assert.Equal("a_b" + Environment.NewLine + Path.GetDirectoryName(a) + Path.DirectorySeparatorChar, ImagesForm.CheckVariables(a, b, setc.imgdhead));
                // The pattern "%f1s_%f2s\n%f1p" becomes a_b, a newline, and then a.txt's folder
                // with a trailing separator.
                string[] names = { "grid.bmp", "grid.jpg", "grid.png" };
                System.Drawing.Imaging.ImageFormat[] formats = { System.Drawing.Imaging.ImageFormat.Bmp, System.Drawing.Imaging.ImageFormat.Jpeg, System.Drawing.Imaging.ImageFormat.Png };
                for (int i = 0; i < 3; i++)
                {
                    // Format codes 1, 2 and 3 give BMP, JPEG and PNG, which RawFormat confirms.
                    new Exporters(Path.Combine(output, names[i]), grid, setc).ExportImage(i + 1, a, b);
                    using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(Path.Combine(output, names[i])))
                    {
                        Assert.Equal(formats[i].Guid, image.RawFormat.Guid);
                        int gridHeight = Enumerable.Range(0, grid.RowsCount).Sum(r => grid.Rows[r].Height);
                        // The image height is the 40-pixel header plus the height of every grid
                        // row.
                        Assert.Equal(40 + gridHeight, image.Height);
                        // JPEG is left out of the red check, because lossy compression need not
                        // keep any pixel exactly red.
                        if (i != 1)
                            Assert.Contains(Enumerable.Range(0, 300 * 40), p => image.GetPixel(p % 300, p / 300).ToArgb() == System.Drawing.Color.Red.ToArgb());
                    }
                }
                form.Close();
            }
        }
    }
}
