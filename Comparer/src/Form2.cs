/*
 * Shows the properties of one file, or of two files side by side, in a SourceGrid table. The table
 * has general file-system rows, rows of fields read through property plugins and, if enabled, a
 * thumbnail row that a background worker fills in later. The constructor turns the command line
 * into mode, firstFile, secondFile and inifile. Form2_Load then creates the settings object setc
 * and picks a fill path by mode; drag and drop, config switching and the options dialog later
 * rebuild the grid through the same GetSingleFileInfo and GetDoubleFilesInfo paths. The grid
 * builders read setc, so it must exist before any of them runs. The toolbar adds export, external
 * compare tools and per-config ini files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.ComponentModel;

using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Views;

namespace Comparer
{
    /// <summary>
    /// Form of application.
    /// </summary>
    public class Form2 : Form
    {
        #region Enums
        /// <summary>
        /// Enum of start modes
        /// </summary>
        public enum StartMode
        {
            /// <summary>
            /// NONE means no file is shown, SINGLE one file, DOUBLE two files side by side, and
            /// LIST that firstFile is a text file of paths; Form2_Load turns LIST into one of the
            /// other three modes.
            /// </summary>
            NONE = 0,
            SINGLE = 1,
            DOUBLE = 2,
            LIST = 3
        }

        /// <summary>
        /// Enum of gid columns
        /// </summary>
        public enum eColumns
        {
            /// <summary>
            /// Names the grid column indices: 0 holds property labels, 1 the first file's values
            /// and 2 the second file's values.
            /// </summary>
            prop = 0,
            first = 1,
            second = 2
        }
        #endregion

        #region Variables
        /// <summary>
        /// Holds one plugin field name and its value for the one-file view;
        /// CreatePluginsInfo(string) gathers these before it inserts any rows.
        /// </summary>
        internal class ValueElem
        {
            private string _field;
            private string _value;

            public ValueElem(string field, string val)
            {
                _field = field;
                _value = val;
            }

            public string Field
            {
                set { _field = value; }
                get { return _field; }
            }

            public string Value
            {
                set { _value = value; }
                get { return _value; }
            }
        }

        /// <summary>
        /// Holds one plugin field name with the value from each of two files;
        /// CreatePluginsInfo(string, string) builds these after filtering equal or empty pairs.
        /// </summary>
        internal class ValuesElem
        {
            private string _field;
            private string _value1, _value2;

            public ValuesElem(string field, string val1, string val2)
            {
                _field = field;
                _value1 = val1;
                _value2 = val2;
            }

            public string Field
            {
                set { _field = value; }
                get { return _field; }
            }

            public string Value1
            {
                set { _value1 = value; }
                get { return _value1; }
            }

            public string Value2
            {
                set { _value2 = value; }
                get { return _value2; }
            }
        }

        /// <summary>
        /// Settings read from inifile; RefreshForm replaces it, and most methods read display
        /// options, column widths or language texts from it.
        /// </summary>
        private SettingsClass setc;
        /// <summary>
        /// Path of the file shown in grid column 1; "" when nothing is loaded.
        /// </summary>
        public string firstFile = "";
        /// <summary>
        /// Path of the file shown in grid column 2; the constructor sets it to "" whenever it falls
        /// back to one file.
        /// </summary>
        public string secondFile = "";
        /// <summary>
        /// Raw command-line array from Environment.GetCommandLineArgs, so element 0 is the program
        /// itself and real arguments start at index 1.
        /// </summary>
        public string[] startparams;
        /// <summary>
        /// Decides the column layout, which fill method runs, which settings fields column widths
        /// are stored in, and which export variant is used.
        /// </summary>
        public StartMode mode = StartMode.NONE;
        /// <summary>
        /// Active config path: it starts as comparer.ini beside the executable and can then change
        /// through -C, the remembered last config, the combo box or the add and remove buttons.
        /// </summary>
        public string inifile = "";
        /// <summary>
        /// Thumbnail starter from the latest bw_DoWork run; each new fill calls CleanThreads on it
        /// before it rebuilds the grid.
        /// </summary>
        private ThumbStarter ts;
        /// <summary>
        /// Latest thumbnail worker; being static, it is shared by every Form2 instance, and
        /// bw_RunWorkerCompleted compares its sender with it to drop results from older workers.
        /// </summary>
        private static BackgroundWorker bw = null;
        /// <summary>
        /// WLX plugin paths for the first file's extension, copied from setc.wlxplugins so the
        /// worker has its own list.
        /// </summary>
        private List<string> lista;
        /// <summary>
        /// WLX plugin paths for the second file's extension; only GetDoubleFilesInfo fills it.
        /// </summary>
        private List<string> lista2;
        /// <summary>
        /// Config entries for the combo box: the starting ini first, then every *.ini found in the
        /// configs folder.
        /// </summary>
        private List<SettElem> _custominis;
        /// <summary>
        /// inifile as it was before the remembered last config could replace it; it marks the start
        /// entry, blocks its deletion and is where LastIniFile is written on closing.
        /// </summary>
        private string _startini;
        #endregion

        /// <summary>
        /// Class initialization.
        /// Controls start params.
        /// </summary>
        public Form2()
        {
            InitializeComponent();

            // The default config sits next to the executable: everything after the last directory
            // separator is cut and comparer.ini added, so X:\app\Comparer.exe gives
            // X:\app\comparer.ini.
            inifile = Application.ExecutablePath;
            inifile = inifile.Remove(inifile.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            inifile += "comparer.ini";

            // The argument count includes the program path: 1 means no arguments, 2 one file, 3
            // either "-L list", "-C ini" or two files, 4 "-C ini file", 5 "-C ini -L list" or "-C
            // ini file1 file2", and any other count gives NONE.
            startparams = Environment.GetCommandLineArgs();
            switch (startparams.Length)
            {
                case 1:
                    mode = StartMode.NONE;
                    break;
                case 2:
                    mode = StartMode.SINGLE;
                    firstFile = startparams[1];
                    if (!File.Exists(firstFile)) mode = StartMode.NONE;
                    break;
                case 3:
                    // ToUpper makes the switch case-insensitive, so "-l" and "-L" both select list
                    // mode.
                    if (startparams[1].ToUpper().Equals("-L"))
                    {
                        mode = StartMode.LIST;
                        firstFile = startparams[2];
                        if (!File.Exists(firstFile)) mode = StartMode.NONE;
                    }
                    else if (startparams[1].ToUpper().Equals("-C"))
                    {
                        // "-C ini" with nothing after it only changes the config and shows an
                        // empty table.
                        mode = StartMode.NONE;
                        inifile = startparams[2];
                    }
                    else
                    {
                        // Two plain paths are checked for existence, and the result is shrunk to
                        // what exists: both exist gives DOUBLE, one gives SINGLE, none gives NONE
                        // with both paths cleared.
                        mode = StartMode.NONE;
                        firstFile = startparams[1];
                        secondFile = startparams[2];
                        if (File.Exists(firstFile) && File.Exists(secondFile))
                        {
                            mode = StartMode.DOUBLE;
                        }
                        else
                        {
                            // Neither file exists, so both names are cleared and export later has
                            // nothing to name.
                            if (!File.Exists(firstFile) && !File.Exists(secondFile))
                            {
                                mode = StartMode.NONE;
                                firstFile = "";
                                secondFile = "";
                            }
                            else if (File.Exists(firstFile))
                            {
                                // Only the first file exists, so the second name is dropped and
                                // the first stays in column 1.
                                mode = StartMode.SINGLE;
                                secondFile = "";
                            }
                            else if (File.Exists(secondFile))
                            {
                                // Only the second file exists, so it moves into firstFile; in
                                // SINGLE mode the shown file is kept in firstFile, which every
                                // single-file path reads.
                                mode = StartMode.SINGLE;
                                firstFile = secondFile;
                                secondFile = "";
                            }
                        }
                    }
                    break;
                case 4:
                    // With four arguments only the "-C ini file" form is accepted; any other first
                    // argument gives NONE, even if the paths exist.
                    if (startparams[1].ToUpper().Equals("-C"))
                    {
                        // The config is taken even when the file is missing, so "-C custom.ini
                        // missing.txt" still switches config but shows an empty table.
                        inifile = startparams[2];
                        firstFile = startparams[3];
                        if (!File.Exists(firstFile)) mode = StartMode.NONE;
                        else mode = StartMode.SINGLE;
                    }
                    else
                    {
                        mode = StartMode.NONE;
                    }
                    break;
                case 5:
                    // Five arguments are accepted only after "-C ini"; the remaining two arguments
                    // are read exactly as the three-argument form reads its own two.
                    if (startparams[1].ToUpper().Equals("-C"))
                    {
                        inifile = startparams[2];
                        // "-C ini -L list" selects list mode if the list file exists.
                        if (startparams[3].ToUpper().Equals("-L"))
                        {
                            mode = StartMode.LIST;
                            firstFile = startparams[4];
                            if (!File.Exists(firstFile)) mode = StartMode.NONE;
                        }
                        else
                        {
                            // "-C ini a b" uses the same existence fallback as two plain paths,
                            // for example only b existing gives SINGLE with firstFile = b.
                            firstFile = startparams[3];
                            secondFile = startparams[4];
                            if (File.Exists(firstFile) && File.Exists(secondFile))
                            {
                                mode = StartMode.DOUBLE;
                            }
                            else
                            {
                                if (!File.Exists(firstFile) && !File.Exists(secondFile))
                                {
                                    mode = StartMode.NONE;
                                    firstFile = "";
                                    secondFile = "";
                                }
                                else if (File.Exists(firstFile))
                                {
                                    mode = StartMode.SINGLE;
                                    secondFile = "";
                                }
                                else if (File.Exists(secondFile))
                                {
                                    mode = StartMode.SINGLE;
                                    firstFile = secondFile;
                                    secondFile = "";
                                }
                            }
                        }
                    }
                    else
                    {
                        mode = StartMode.NONE;
                    }
                    break;
                // Six or more arguments are ignored as a whole and the form opens empty.
                default:
                    mode = StartMode.NONE;
                    break;
            }
        }

        #region Form methods
        /// <summary>
        /// Form load procedure.
        /// Setting form and grid and depending on mode calling suitable 
        /// methods for files gathering.
        /// </summary>
        /// <param name="sender">Object calling procedure</param>
        /// <param name="e">Sended arguments</param>
        private void Form2_Load(object sender, EventArgs e)
        {
            // Settings must be read before SetFormLang and before any grid builder, because both
            // read language texts and options from setc.
            setc = new SettingsClass(inifile);
            setc.ReadGeneral();
            SetFormLang();

            // Window size and topmost flag come from the general settings; RefreshForm later
            // reapplies only the topmost flag.
            this.Width = setc.sizeX;
            this.Height = setc.sizeY;
            this.TopMost = setc.alwaystop;

            // The start path is saved before the possible switch below, so Form2_FormClosing can
            // tell whether a different config ended up in use.
            _startini = inifile;

            // The remembered config is looked up as configs\<lastinifile> under the application
            // folder, the same place Form2_FormClosing writes its name for.
            String inisfold = "%APP_PATH%\\";
            inisfold = setc.AppPathToExe(inisfold);
            inisfold = inisfold + "configs\\" + setc.lastinifile;
            // Only inifile changes here; setc keeps the settings already read from the starting
            // file for the rest of this method.
            if (setc.rememberlastini)
            {
                if (File.Exists(inisfold))
                {
                    inifile = inisfold;
                }
            }

            // CheckCustomInis must run before FillInisCombo, which walks _custominis and shows the
            // entry whose file equals inifile.
            CheckCustomInis();
            FillInisCombo();

            switch (mode)
            {
                #region StartMode.NONE
                // With no file, GenerateTable builds the empty three-column header used by DOUBLE,
                // and compare and export stay disabled.
                case StartMode.NONE:
                    GenerateTable();
                    compareTSDB.Enabled = false;
                    exportTSDB.Enabled = false;
                    stickmodeTSB.Enabled = true;
                    // Setting CheckState raises CheckStateChanged, whose handler writes the same
                    // value back into setc.stickmode; ValidateStickCheck then picks the matching
                    // button image.
                    stickmodeTSB.CheckState = BooleanToCheckState(setc.stickmode);
                    ValidateStickCheck();
                    break;
                #endregion
                #region StartMode.SINGLE
                // One file: grid and thumbnail worker are set up, export becomes available, but
                // external compare needs two files.
                case StartMode.SINGLE:
                    GetSingleFileInfo(firstFile);
                    compareTSDB.Enabled = false;
                    exportTSDB.Enabled = true;
                    stickmodeTSB.Enabled = true;
                    stickmodeTSB.CheckState = BooleanToCheckState(setc.stickmode);
                    ValidateStickCheck();
                    break;
                #endregion
                #region StartMode.DOUBLE
                // Two files: the compare drop-down is built from comparers matching both
                // extensions.
                case StartMode.DOUBLE:
                    GetDoubleFilesInfo(firstFile, secondFile);
                    GenerateCustomCompareMenu();
                    exportTSDB.Enabled = true;
                    stickmodeTSB.Enabled = true;
                    stickmodeTSB.CheckState = BooleanToCheckState(setc.stickmode);
                    ValidateStickCheck();
                    break;
                #endregion
                #region StartMode.LIST
                case StartMode.LIST:
                    // The list file is read with the system default ANSI encoding, one path per
                    // line, and only lines naming an existing file are kept.
                    StreamReader reader = new StreamReader(this.firstFile, Encoding.Default);
                    List<string> tmpfiles = new List<string>();

                    string tmpfile = "";
                    while ((tmpfile = reader.ReadLine()) != null)
                    {
                        if (File.Exists(tmpfile))
                        {
                            tmpfiles.Add(tmpfile);
                        }
                    }
                    reader.Close();

                    // More than two existing files are cut down to the first two; for example
                    // lines a, b, missing, c keep a and b and open in DOUBLE mode.
                    if (tmpfiles.Count > 2)
                    {
                        string tmpfirst = tmpfiles[0];
                        string tmpsecond = tmpfiles[1];

                        tmpfiles = new List<string>();

                        tmpfiles.Add(tmpfirst);
                        tmpfiles.Add(tmpsecond);
                    }
                    // After the cut the count is 0, 1 or 2, so each case is handled and mode never
                    // stays LIST after loading.
                    switch (tmpfiles.Count)
                    {
                        case 1:
                            mode = StartMode.SINGLE;
                            firstFile = tmpfiles[0];
                            GetSingleFileInfo(firstFile);
                            compareTSDB.Enabled = false;
                            exportTSDB.Enabled = true;
                            stickmodeTSB.Enabled = true;
                            stickmodeTSB.CheckState = BooleanToCheckState(setc.stickmode);
                            ValidateStickCheck();
                            break;
                        case 2:
                            mode = StartMode.DOUBLE;
                            firstFile = tmpfiles[0];
                            secondFile = tmpfiles[1];
                            GetDoubleFilesInfo(firstFile, secondFile);
                            GenerateCustomCompareMenu();
                            exportTSDB.Enabled = true;
                            stickmodeTSB.Enabled = true;
                            stickmodeTSB.CheckState = BooleanToCheckState(setc.stickmode);
                            ValidateStickCheck();
                            break;
                        // No usable path in the list: no table is generated here, and compare,
                        // export and the stick button are disabled.
                        case 0:
                            mode = StartMode.NONE;
                            compareTSDB.Enabled = false;
                            exportTSDB.Enabled = false;
                            stickmodeTSB.Enabled = false;
                            stickmodeTSB.CheckState = BooleanToCheckState(setc.stickmode);
                            ValidateStickCheck();
                            break;
                    }
                    break;
                #endregion
            }

            // Focus goes to the grid so Escape and the copy keys reach General_KeyPress through
            // the grid's KeyPress subscription.
            detailsGrid.Focus();
        }
        #endregion

        #region Gets methods
        /// <summary>
        /// Method generating table with columns.
        /// </summary>
        private void GenerateTable()
        {
            // Called only from the NONE start path in this form; NONE shares the three-column
            // layout with DOUBLE, and LIST builds nothing.
            detailsGrid.BorderStyle = BorderStyle.FixedSingle;
            detailsGrid.Dock = DockStyle.Fill;

            switch (mode)
            {
                case StartMode.SINGLE:
                    GenerateSingleColumns();
                    break;
                case StartMode.NONE:
                case StartMode.DOUBLE:
                    GenerateDoubleColumns();
                    break;
                case StartMode.LIST:
                    break;
            }
        }

        /// <summary>
        /// Filling grid for one file
        /// </summary>
        /// <param name="filename">File for information gathering</param>
        private void GetSingleFileInfo(string filename)
        {
            // Threads of the previous thumbnail starter are cleaned before the grid is rebuilt, so
            // an old worker does not keep producing images for the replaced file.
            if (ts != null)
            {
                ts.CleanThreads();
            }

            // Order matters: GenerateSingleColumns clears rows and adds the header and thumbnail
            // rows, then the general and plugin sections are appended at RowsCount below them.
            GenerateSingleColumns();
            CreateGeneralInfo(filename);
            // The extension keeps its dot, so "a.txt" gives ".txt". A name without one gives "".
            string ext = Path.GetExtension(filename);
            // ReadPlugins fills setc.plugins for this extension, and CreatePluginsInfo reads that
            // list straight after.
            setc.ReadPlugins(ext);
            CreatePluginsInfo(filename);

            #region Thumbnails
            if (setc.showthumbs)
            {
                // ReadWLXPlugins fills setc.wlxplugins; the paths are copied into lista, which
                // bw_DoWork hands to the starter.
                setc.ReadWLXPlugins(ext);

                lista = new List<string>();
                for (int j = 0; j < setc.wlxplugins.Count; j++)
                {
                    lista.Add(setc.wlxplugins[j]._path);
                }

                // A new worker is created for each fill and stored in bw before it starts, so only
                // this worker's completion is accepted by bw_RunWorkerCompleted.
                bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                bw.RunWorkerAsync();
            }
            #endregion

            // Wrapping runs last, after every row exists, so each value row is wrapped and
            // re-measured.
            CheckWrapping();
        }

        /// <summary>
        /// Event on completed thumbnails processing. 
        /// Placing result in grid.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only the latest worker fills the grid, with the pictures of its own starter.
            if (sender != bw || e.Error != null) return;
            // The result is the ThumbStarter that bw_DoWork created and stored in e.Result.
            ThumbStarter ts = (ThumbStarter)e.Result;
            switch (mode)
            {
                // Row 1 is the thumbnail row built by GenerateSingleColumns; a real thumbnail
                // replaces the placeholder at the height set when the row was built.
                case StartMode.SINGLE:
                    if (ts.pict1 != null)
                    {
                        // An icon rather than a thumbnail is shown at 32 pixels only when
                        // showicons is on; otherwise the row is hidden unless showempty keeps the
                        // placeholder visible.
                        if (!ts.icon1)
                        {
                            detailsGrid[1, 1].Value = ts.pict1;
                        }
                        else
                        {
                            if (setc.showicons)
                            {
                                detailsGrid.Rows[1].Height = 32;
                                detailsGrid[1, 1].Value = ts.pict1;
                            }
                            else if (!setc.showempty) detailsGrid.Rows[1].Visible = false;
                        }
                    }
                    else
                    {
                        // No picture at all: the placeholder row is hidden unless showempty is
                        // set.
                        if (!setc.showempty) detailsGrid.Rows[1].Visible = false;
                    }
                    break;
                // Two-file cases are checked in order: no picture on either side, both sides only
                // icons, and otherwise at least one real thumbnail.
                case StartMode.DOUBLE:
                    if (ts.pict1 == null && ts.pict2 == null)
                    {
                        // With showicons on, the row is given icon height and then hidden anyway;
                        // with showicons off it is hidden unless showempty is set, for example
                        // showicons false and showempty true leaves both placeholders visible.
                        if (setc.showicons)
                        {
                            detailsGrid.Rows[1].Height = 32;
                            detailsGrid.Rows[1].Visible = false;
                        }
                        else if (!setc.showempty) detailsGrid.Rows[1].Visible = false;
                    }
                    else if (ts.icon1 && ts.icon2)
                    {
                        // Both sides are icons: hidden if neither icons nor empty rows are wanted;
                        // with showicons the row shrinks to 32 pixels and each present icon
                        // replaces its placeholder.
                        if (!setc.showicons && !setc.showempty) detailsGrid.Rows[1].Visible = false;
                        else if (setc.showicons)
                        {
                            detailsGrid.Rows[1].Height = 32;
                            if (ts.pict1 != null) detailsGrid[1, 1].Value = ts.pict1;
                            if (ts.pict2 != null) detailsGrid[1, 2].Value = ts.pict2;
                        }
                    }
                    else
                    {
                        // At least one side is a real thumbnail, so each non-null picture is
                        // placed and a missing side keeps its placeholder.
                        if (ts.pict1 != null) detailsGrid[1, 1].Value = ts.pict1;
                        if (ts.pict2 != null) detailsGrid[1, 2].Value = ts.pict2;
                    }
                    break;
            }
        }

        /// <summary>
        /// Processing thumbnails events.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and reads mode, file paths and column widths at the time it
            // starts; e.Result is set first so the completed handler gets this starter back.
            ThumbStarter starter = new ThumbStarter();
            e.Result = starter;
            switch (mode)
            {
                case StartMode.SINGLE:
                    // ts is updated here, so the next GetSingleFileInfo or GetDoubleFilesInfo
                    // cleans this starter's threads.
                    ts = starter;
                    // The first value column's width and the configured thumbnail height are
                    // passed as the size the thumbnail should fit.
                    starter.StartProcedure(this.firstFile, this.detailsGrid.Columns[1].Width, setc.thumbsheight, lista);
                    break;
                case StartMode.DOUBLE:
                    ts = starter;
                    // Each file gets its own column width and its own WLX plugin list, lista for
                    // the first file and lista2 for the second.
                    starter.StartProcedures(this.firstFile, this.secondFile, this.detailsGrid.Columns[1].Width, this.detailsGrid.Columns[2].Width, setc.thumbsheight, lista, lista2);
                    break;
            }
        }

        /// <summary>
        /// Filling grid for two files
        /// </summary>
        /// <param name="filename1">First file for information gathering</param>
        /// <param name="filename2">Second file for information gathering</param>
        private void GetDoubleFilesInfo(string filename1, string filename2)
        {
            // Same sequence as the one-file fill, with three columns and both files passed to each
            // step.
            if (ts != null)
            {
                ts.CleanThreads();
            }

            GenerateDoubleColumns();
            CreateGeneralInfo(filename1, filename2);
            string ext1 = Path.GetExtension(filename1);
            string ext2 = Path.GetExtension(filename2);
            // The plugin list is replaced by a new empty list before ReadPlugins(ext1, ext2) fills
            // it for the two extensions.
            setc.plugins = new List<Plug>();
            setc.ReadPlugins(ext1, ext2);
            CreatePluginsInfo(filename1, filename2);

            #region Thumbnails
            if (setc.showthumbs)
            {
                // setc.wlxplugins is overwritten by each ReadWLXPlugins call, so the first file's
                // paths must be copied into lista before the second extension is read.
                setc.ReadWLXPlugins(ext1);

                lista = new List<string>();
                for (int j = 0; j < setc.wlxplugins.Count; j++)
                {
                    lista.Add(setc.wlxplugins[j]._path);
                }
                setc.ReadWLXPlugins(ext2);

                lista2 = new List<string>();
                for (int j = 0; j < setc.wlxplugins.Count; j++)
                {
                    lista2.Add(setc.wlxplugins[j]._path);
                }

                // As in the one-file path, the worker is stored in bw before it starts, making it
                // the one whose result is accepted.
                bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                bw.RunWorkerAsync();
            }
            #endregion

            CheckWrapping();
        }
        #endregion

        #region Create methods
        /// <summary>
        /// Generating menu with comparers if more than one was found
        /// </summary>
        private void GenerateCustomCompareMenu()
        {
            // The drop-down is cleared first so repeated calls after new drops do not stack old
            // entries.
            compareTSDB.DropDownItems.Clear();
            string ext1 = Path.GetExtension(firstFile);
            string ext2 = Path.GetExtension(secondFile);
            // ReadComparers fills setc.comparers with tools matching the two extensions.
            setc.ReadComparers(ext1, ext2);
            if (setc.comparers.Count > 0)
            {
                compareTSDB.Enabled = true;
                for (int i = 0; i < setc.comparers.Count; i++)
                {
                    // Entries with an empty path are skipped; the others become menu items whose
                    // Tag carries the comparer object CustomCompareMenu_Click reads.
                    if (!setc.comparers[i]._path.Equals(""))
                    {
                        ToolStripMenuItem menuelem = new ToolStripMenuItem();
                        // The name uses the list index, so a skipped entry leaves a gap, for
                        // example comparer0TSMI and comparer2TSMI.
                        menuelem.Name = "comparer" + i.ToString() + "TSMI";
                        menuelem.Size = new Size(152, 22);
                        menuelem.Text = setc.comparers[i]._name;
                        menuelem.Tag = setc.comparers[i];
                        menuelem.Click += new EventHandler(CustomCompareMenu_Click);
                        compareTSDB.DropDownItems.Add(menuelem);
                    }
                }
            }
        }
        #endregion

        #region Grid methods
        /// <summary>
        /// Method to generate grid for one file.
        /// </summary>
        private void GenerateSingleColumns()
        {
            // Rebuilds the two-column layout: all rows are cleared, row 0 becomes the fixed header
            // and, with thumbnails on, row 1 the thumbnail row.
            detailsGrid.Rows.Clear();
            detailsGrid.BorderStyle = BorderStyle.FixedSingle;
            detailsGrid.Dock = DockStyle.Fill;
            detailsGrid.SpecialKeys = SourceGrid.GridSpecialKeys.Arrows | SourceGrid.GridSpecialKeys.Tab | SourceGrid.GridSpecialKeys.PageDownUp | SourceGrid.GridSpecialKeys.Enter | SourceGrid.GridSpecialKeys.Control | SourceGrid.GridSpecialKeys.Shift;
            // The handlers are removed before they are added, so a rebuild keeps one subscription
            // to KeyPress and ColumnWidthChanged.
            detailsGrid.KeyPress -= new KeyPressEventHandler(General_KeyPress);
            detailsGrid.KeyPress += new KeyPressEventHandler(General_KeyPress);
            // Two columns (label and value) with one fixed header row that does not scroll.
            detailsGrid.ColumnsCount = 2;
            detailsGrid.FixedRows = 1;

            // After Rows.Clear RowsCount is 0, so the header goes to row 0 and cur_row becomes 1.
            int cur_row = detailsGrid.RowsCount;
            detailsGrid.Rows.Insert(cur_row);
            SourceGrid.Cells.ColumnHeader header;
            header = new SourceGrid.Cells.ColumnHeader(setc.GetLangText("HeadProperty"));
            // Sorting is turned off on every header, because other code relies on the row order,
            // for example the thumbnail row at index 1 and the section headers above their fields.
            header.SortComparer = null;
            header.AutomaticSortEnabled = false;
            detailsGrid[cur_row, 0] = header;

            header = new SourceGrid.Cells.ColumnHeader(setc.GetLangText("HeadFile"));
            header.SortComparer = null;
            header.AutomaticSortEnabled = false;
            detailsGrid[cur_row, 1] = header;

            cur_row++;

            // Saved widths are used when remembersize is set; otherwise the label column gets 150
            // and the value column the rest minus 30, for example a 623-pixel grid gives 623 - 150
            // - 30 = 443.
            if (setc.remembersize)
            {
                detailsGrid.Columns[0].Width = setc.size_label;
                detailsGrid.Columns[1].Width = setc.size_scol;
            }
            else
            {
                detailsGrid.Columns[0].Width = 150;
                detailsGrid.Columns[1].Width = this.detailsGrid.Width - detailsGrid.Columns[0].Width - 30;
            }

            #region Thumbnails
            if (setc.showthumbs)
            {
                // The thumbnail row is inserted at index 1, which bw_RunWorkerCompleted,
                // CheckWrapping and the copy keys all assume when showthumbs is on.
                detailsGrid.Rows.Insert(1);

                detailsGrid[cur_row, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowThumbnail"));
                // The label cell gets no editor, so it cannot be edited.
                detailsGrid[cur_row, 0].Editor = null;

                // The nopreview placeholder stays until bw_RunWorkerCompleted puts a picture in or
                // hides the row.
                detailsGrid[cur_row, 1] = new SourceGrid.Cells.Image(global::Comparer.Properties.Resources.nopreview);
                detailsGrid.Rows[1].Height = setc.thumbsheight;
                detailsGrid[cur_row, 1].Editor.EnableEdit = false;
            }
            #endregion

            this.detailsGrid.Columns.ColumnWidthChanged -= new SourceGrid.ColumnInfoEventHandler(Columns_ColumnWidthChanged);
            this.detailsGrid.Columns.ColumnWidthChanged += new SourceGrid.ColumnInfoEventHandler(Columns_ColumnWidthChanged);
        }

        /// <summary>
        /// Method to generate grid for two files.
        /// </summary>
        private void GenerateDoubleColumns()
        {
            // Rebuilds the three-column layout the same way as GenerateSingleColumns, with one
            // value column per file.
            detailsGrid.Rows.Clear();
            detailsGrid.BorderStyle = BorderStyle.FixedSingle;
            detailsGrid.Dock = DockStyle.Fill;
            detailsGrid.SpecialKeys = SourceGrid.GridSpecialKeys.Arrows | SourceGrid.GridSpecialKeys.Tab | SourceGrid.GridSpecialKeys.PageDownUp | SourceGrid.GridSpecialKeys.Enter | SourceGrid.GridSpecialKeys.Control | SourceGrid.GridSpecialKeys.Shift;
            detailsGrid.KeyPress -= new KeyPressEventHandler(General_KeyPress);
            detailsGrid.KeyPress += new KeyPressEventHandler(General_KeyPress);
            detailsGrid.ColumnsCount = 3;
            detailsGrid.FixedRows = 1;

            int cur_row = detailsGrid.RowsCount;
            detailsGrid.Rows.Insert(cur_row);
            SourceGrid.Cells.ColumnHeader header;
            header = new SourceGrid.Cells.ColumnHeader(setc.GetLangText("HeadProperty"));
            header.SortComparer = null;
            header.AutomaticSortEnabled = false;
            detailsGrid[cur_row, 0] = header;
            // This width is replaced below in both branches.
            detailsGrid.Columns[0].Width = 150;

            header = new SourceGrid.Cells.ColumnHeader(setc.GetLangText("HeadFirstFile"));
            header.SortComparer = null;
            header.AutomaticSortEnabled = false;
            detailsGrid[cur_row, 1] = header;

            header = new SourceGrid.Cells.ColumnHeader(setc.GetLangText("HeadSecondFile"));
            header.SortComparer = null;
            header.AutomaticSortEnabled = false;
            detailsGrid[cur_row, 2] = header;

            cur_row++;

            if (setc.remembersize)
            {
                detailsGrid.Columns[0].Width = setc.size_label;
                detailsGrid.Columns[1].Width = setc.size_dcol1;
                detailsGrid.Columns[2].Width = setc.size_dcol2;
            }
            else
            {
                detailsGrid.Columns[0].Width = 150;
                // Without saved widths the space after the label column and a 30-pixel margin is
                // split in half with integer division, for example (623 - 150 - 30) / 2 = 221 for
                // each file column.
                detailsGrid.Columns[1].Width = (this.detailsGrid.Width - detailsGrid.Columns[0].Width - 30) / 2;
                detailsGrid.Columns[2].Width = (this.detailsGrid.Width - detailsGrid.Columns[0].Width - 30) / 2;
            }

            #region Thumbnails
            if (setc.showthumbs)
            {
                // cur_row is 1 here, so the thumbnail row sits at the same index as in the
                // one-file layout.
                detailsGrid.Rows.Insert(cur_row);

                detailsGrid[cur_row, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowThumbnail"));
                detailsGrid[cur_row, 0].Editor = null;

                detailsGrid[cur_row, 1] = new SourceGrid.Cells.Image(global::Comparer.Properties.Resources.nopreview);
                detailsGrid.Rows[cur_row].Height = setc.thumbsheight;
                detailsGrid[cur_row, 1].Editor.EnableEdit = false;

                // Each file column starts with its own placeholder, so a side with no picture
                // keeps showing it.
                detailsGrid[cur_row, 2] = new SourceGrid.Cells.Image(global::Comparer.Properties.Resources.nopreview);
                detailsGrid.Rows[cur_row].Height = setc.thumbsheight;
                detailsGrid[cur_row, 2].Editor.EnableEdit = false;
            }
            #endregion

            this.detailsGrid.Columns.ColumnWidthChanged -= new SourceGrid.ColumnInfoEventHandler(Columns_ColumnWidthChanged);
            this.detailsGrid.Columns.ColumnWidthChanged += new SourceGrid.ColumnInfoEventHandler(Columns_ColumnWidthChanged);
        }

        /// <summary>
        /// Processing grid column resize events
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void Columns_ColumnWidthChanged(object sender, SourceGrid.ColumnInfoEventArgs e)
        {
            // A user resize is stored in the setc field for the current mode and column, for
            // example column 1 in DOUBLE mode goes to size_dcol1; in NONE mode nothing is stored.
            switch (mode)
            {
                case StartMode.SINGLE:
                    switch (e.Column.Index)
                    {
                        case 0:
                            setc.size_label = e.Column.Width;
                            break;
                        case 1:
                            setc.size_scol = e.Column.Width;
                            break;
                    }
                    break;
                case StartMode.DOUBLE:
                    switch (e.Column.Index)
                    {
                        case 0:
                            setc.size_label = e.Column.Width;
                            break;
                        case 1:
                            setc.size_dcol1 = e.Column.Width;
                            break;
                        case 2:
                            setc.size_dcol2 = e.Column.Width;
                            break;
                    }
                    break;
            }

            // Only the resized column is rewrapped, and the rows are re-measured for its new
            // width.
            CheckWrapping(e.Column.Index);
        }

        /// <summary>
        /// Method to display general information for given file in grid.
        /// </summary>
        /// <param name="firstFile">File to get information from</param>
        private void CreateGeneralInfo(string firstFile)
        {
            // Appends a bold "general" section header spanning both columns, then seven rows:
            // name, folder, size, attributes, creation, last access and last write time.
            int ind = detailsGrid.RowsCount;
            detailsGrid.Rows.Insert(ind);

            SourceGrid.Cells.Views.Cell genview = new SourceGrid.Cells.Views.Cell();
            genview.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowGeneral"));
            detailsGrid[ind, 0].ColumnSpan = 2;
            detailsGrid[ind, 0].View = genview;
            ind++;

            // FileInfo reads the file when a property is first accessed; Length throws
            // FileNotFoundException if the file no longer exists.
            FileInfo info1 = new FileInfo(firstFile);

            detailsGrid.Rows.Insert(ind);
            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowName"));
            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(info1.Name);
            ind++;

            detailsGrid.Rows.Insert(ind);
            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowPath"));
            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(info1.DirectoryName);
            ind++;

            detailsGrid.Rows.Insert(ind);
            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowSize"));
            // Size is the byte count followed by a space and the localized suffix, for example
            // 1024 plus the suffix text.
            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(info1.Length.ToString() + " " + setc.GetLangText("ByteSuffix"));
            ind++;

            detailsGrid.Rows.Insert(ind);
            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowAttributes"));
            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(info1.Attributes.ToString());
            ind++;

            detailsGrid.Rows.Insert(ind);
            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowCreated"));
            // Times are shown with the current culture's default DateTime format.
            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(info1.CreationTime.ToString());
            ind++;

            detailsGrid.Rows.Insert(ind);
            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowAccess"));
            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(info1.LastAccessTime.ToString());
            ind++;

            detailsGrid.Rows.Insert(ind);
            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowWrite"));
            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(info1.LastWriteTime.ToString());
        }

        /// <summary>
        /// Method to display general information for two given files in grid.
        /// </summary>
        /// <param name="firstFile">First file to get information from</param>
        /// <param name="secondFile">Second file to get information from</param>
        private void CreateGeneralInfo(string firstFile, string secondFile)
        {
            // Same seven properties as the one-file version but with a value column per file; the
            // header spans all three columns.
            int ind = detailsGrid.RowsCount;
            detailsGrid.Rows.Insert(ind);

            SourceGrid.Cells.Views.Cell genview = new SourceGrid.Cells.Views.Cell();
            genview.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowGeneral"));
            detailsGrid[ind, 0].ColumnSpan = 3;
            detailsGrid[ind, 0].View = genview;
            ind++;

            // Rule for each row below: with showdifferent on, rows whose two texts are equal are
            // left out; with it off, every row is shown and unequal pairs are drawn red.
            FileInfo info1 = new FileInfo(firstFile);
            FileInfo info2 = new FileInfo(secondFile);
            string tmp1 = "";
            string tmp2 = "";

            tmp1 = info1.Name;
            tmp2 = info2.Name;

            detailsGrid.Rows.Insert(ind);
            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowName"));
            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(tmp1);
            detailsGrid[ind, 2] = new SourceGrid.Cells.Cell(tmp2);
            // The name row is always shown and is compared case-insensitively, so "A.TXT" and
            // "a.txt" count as equal; with showdifferent on it is never coloured.
            if (!tmp1.ToUpper().Equals(tmp2.ToUpper()) && !setc.showdifferent)
            {
                SourceGrid.Cells.Views.Cell redColView = new SourceGrid.Cells.Views.Cell();
                redColView.ForeColor = Color.Red;
                detailsGrid[ind, 1].View = redColView;
                detailsGrid[ind, 2].View = redColView;
            }
            ind++;

            tmp1 = info1.DirectoryName;
            tmp2 = info2.DirectoryName;
            // Folders are compared as exact strings, so the same folder written as "Dir" and "dir"
            // counts as different.
            if (tmp1.Equals(tmp2) && setc.showdifferent)
            {
            }
            else
            {
                detailsGrid.Rows.Insert(ind);
                detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowPath"));
                detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(tmp1);
                detailsGrid[ind, 2] = new SourceGrid.Cells.Cell(tmp2);
                if (!tmp1.Equals(tmp2) && !setc.showdifferent)
                {
                    SourceGrid.Cells.Views.Cell redColView = new SourceGrid.Cells.Views.Cell();
                    redColView.ForeColor = Color.Red;
                    detailsGrid[ind, 1].View = redColView;
                    detailsGrid[ind, 2].View = redColView;
                }
                ind++;
            }

            // Sizes are compared as formatted text including the suffix, so 100 and 100 bytes give
            // equal strings and the row is dropped when showdifferent is on.
            tmp1 = info1.Length.ToString() + " " + setc.GetLangText("ByteSuffix");
            tmp2 = info2.Length.ToString() + " " + setc.GetLangText("ByteSuffix");
            if (tmp1.Equals(tmp2) && setc.showdifferent)
            {
            }
            else
            {
                detailsGrid.Rows.Insert(ind);
                detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowSize"));
                detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(tmp1);
                detailsGrid[ind, 2] = new SourceGrid.Cells.Cell(tmp2);
                if (!tmp1.Equals(tmp2) && !setc.showdifferent)
                {
                    SourceGrid.Cells.Views.Cell redColView = new SourceGrid.Cells.Views.Cell();
                    redColView.ForeColor = Color.Red;
                    detailsGrid[ind, 1].View = redColView;
                    detailsGrid[ind, 2].View = redColView;
                }
                ind++;
            }

            // Attributes are compared through their enum text, for example "Archive" against
            // "ReadOnly, Archive".
            tmp1 = info1.Attributes.ToString();
            tmp2 = info2.Attributes.ToString();
            if (tmp1.Equals(tmp2) && setc.showdifferent)
            {
            }
            else
            {
                detailsGrid.Rows.Insert(ind);
                detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowAttributes"));
                detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(tmp1);
                detailsGrid[ind, 2] = new SourceGrid.Cells.Cell(tmp2);
                if (!tmp1.Equals(tmp2) && !setc.showdifferent)
                {
                    SourceGrid.Cells.Views.Cell redColView = new SourceGrid.Cells.Views.Cell();
                    redColView.ForeColor = Color.Red;
                    detailsGrid[ind, 1].View = redColView;
                    detailsGrid[ind, 2].View = redColView;
                }
                ind++;
            }

            // Times are compared after formatting, so two files that differ only below the
            // format's precision, such as milliseconds, count as equal.
            tmp1 = info1.CreationTime.ToString();
            tmp2 = info2.CreationTime.ToString();
            if (tmp1.Equals(tmp2) && setc.showdifferent)
            {
            }
            else
            {
                detailsGrid.Rows.Insert(ind);
                detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowCreated"));
                detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(tmp1);
                detailsGrid[ind, 2] = new SourceGrid.Cells.Cell(tmp2);
                if (!tmp1.Equals(tmp2) && !setc.showdifferent)
                {
                    SourceGrid.Cells.Views.Cell redColView = new SourceGrid.Cells.Views.Cell();
                    redColView.ForeColor = Color.Red;
                    detailsGrid[ind, 1].View = redColView;
                    detailsGrid[ind, 2].View = redColView;
                }
                ind++;
            }

            tmp1 = info1.LastAccessTime.ToString();
            tmp2 = info2.LastAccessTime.ToString();
            if (tmp1.Equals(tmp2) && setc.showdifferent)
            {
            }
            else
            {
                detailsGrid.Rows.Insert(ind);
                detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowAccess"));
                detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(tmp1);
                detailsGrid[ind, 2] = new SourceGrid.Cells.Cell(tmp2);
                if (!tmp1.Equals(tmp2) && !setc.showdifferent)
                {
                    SourceGrid.Cells.Views.Cell redColView = new SourceGrid.Cells.Views.Cell();
                    redColView.ForeColor = Color.Red;
                    detailsGrid[ind, 1].View = redColView;
                    detailsGrid[ind, 2].View = redColView;
                }
                ind++;
            }

            tmp1 = info1.LastWriteTime.ToString();
            tmp2 = info2.LastWriteTime.ToString();
            if (tmp1.Equals(tmp2) && setc.showdifferent)
            {
            }
            else
            {
                detailsGrid.Rows.Insert(ind);
                detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("RowWrite"));
                detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(tmp1);
                detailsGrid[ind, 2] = new SourceGrid.Cells.Cell(tmp2);
                if (!tmp1.Equals(tmp2) && !setc.showdifferent)
                {
                    SourceGrid.Cells.Views.Cell redColView = new SourceGrid.Cells.Views.Cell();
                    redColView.ForeColor = Color.Red;
                    detailsGrid[ind, 1].View = redColView;
                    detailsGrid[ind, 2].View = redColView;
                }
                ind++;
            }
        }

        /// <summary>
        /// Method to gather and display information from plugins for one file.
        /// </summary>
        /// <param name="firstFile">File to get information from</param>
        private void CreatePluginsInfo(string firstFile)
        {
            // Plugin sections are appended below the general rows, starting at the current row
            // count.
            int ind = detailsGrid.RowsCount;
            if (setc.plugins.Count > 0)
            {
                // Plugin paths are joined with '?' in setc.plugins order, for example paths a and
                // b give "a?b"; the loop below passes the same index i to the proxy and to
                // setc.plugins, relying on that order.
                PluginProxy plugproxy = new PluginProxy();
                plugproxy.Load();
                string plugins = "";
                for (int i = 0; i < setc.plugins.Count; i++)
                {
                    plugins += setc.plugins[i]._path + "?";
                }
                plugins = plugins.TrimEnd('?');
                plugproxy.InitializePlugins(plugins);

                for (int i = 0; i < setc.plugins.Count; i++)
                {
                    List<ValueElem> spisek = new List<ValueElem>();

                    // The plugin reports its field names as one ';'-separated string; fields are
                    // then picked by their position j.
                    string[] fields = plugproxy.GetFields(i).Split(';');
                    string value = "";
                    string pl_fields = "";
                    for (int j = 0; j < fields.Length; j++)
                    {
                        pl_fields = setc.plugins[i]._fields;

                        // "*" in the plugin's field setting selects every field; otherwise field j
                        // is taken only if ";j;" appears, for example ";0;2;" selects fields 0 and
                        // 2 but not 20.
                        if (pl_fields.Contains("*") || pl_fields.Contains(";" + j.ToString() + ";"))
                        {
                            // Debug.WriteLine only has an effect in builds with DEBUG defined.
                            System.Diagnostics.Debug.WriteLine("name:\t" + fields[j]);
                            value = plugproxy.GetValueStr(fields[j], firstFile, i);
                            // Trailing NUL characters are trimmed, so "abc\0\0" becomes "abc" and
                            // a value of only NULs becomes empty.
                            value = value.TrimEnd(Convert.ToChar(0));
                            // A non-empty value is always kept; an empty one only when showempty
                            // is set.
                            if (!value.Equals("") || (value.Equals("") && setc.showempty))
                            {
                                spisek.Add(new ValueElem(fields[j], value));
                            }
                        }
                    }

                    // A plugin with values gets a bold header row with its name across both
                    // columns, followed by one row per field.
                    if (spisek.Count > 0)
                    {
                        SourceGrid.Cells.Views.Cell header = new SourceGrid.Cells.Views.Cell();
                        header.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

                        detailsGrid.Rows.Insert(ind);
                        detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.plugins[i]._name);
                        detailsGrid[ind, 0].ColumnSpan = 2;
                        detailsGrid[ind, 0].View = header;
                        ind++;

                        for (int j = 0; j < spisek.Count; j++)
                        {
                            detailsGrid.Rows.Insert(ind);
                            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(spisek[j].Field);
                            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(spisek[j].Value);

                            ind++;
                        }
                    }
                    else
                    {
                        // A plugin with no kept values gets a header with the EmptyError text
                        // appended only when showempty is set; otherwise it adds no rows.
                        if (setc.showempty)
                        {
                            SourceGrid.Cells.Views.Cell header = new SourceGrid.Cells.Views.Cell();
                            header.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

                            detailsGrid.Rows.Insert(ind);
                            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.plugins[i]._name + setc.GetLangText("EmptyError"));
                            detailsGrid[ind, 0].ColumnSpan = 2;
                            detailsGrid[ind, 0].View = header;
                            ind++;
                        }
                    }
                }

                // The proxy is freed after every plugin has been read, so all GetValueStr calls
                // must come before this line.
                plugproxy.Free();
            }
            else
            {
                // With no plugin for this extension a single bold NoPlugins row is added; ind is
                // not advanced because nothing follows it.
                SourceGrid.Cells.Views.Cell header = new SourceGrid.Cells.Views.Cell();
                header.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

                detailsGrid.Rows.Insert(ind);
                detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("NoPlugins"));
                detailsGrid[ind, 0].ColumnSpan = 2;
                detailsGrid[ind, 0].View = header;
            }
        }

        /// <summary>
        /// Method to gather and display information from plugins for two file.
        /// </summary>
        /// <param name="firstFile">First file to get information from</param>
        /// <param name="secondFile">Second file to get information from</param>
        private void CreatePluginsInfo(string firstFile, string secondFile)
        {
            // Two-file version: each selected field is read for both files, then pairs are
            // filtered and differing pairs drawn red.
            int ind = detailsGrid.RowsCount;
            if (setc.plugins.Count > 0)
            {
                PluginProxy plugproxy = new PluginProxy();
                plugproxy.Load();
                string plugins = "";
                for (int i = 0; i < setc.plugins.Count; i++)
                {
                    plugins+=setc.plugins[i]._path + "?";
                }
                plugins = plugins.TrimEnd('?');
                plugproxy.InitializePlugins(plugins);

                for (int i = 0; i < setc.plugins.Count; i++)
                {
                    List<ValuesElem> spisek = new List<ValuesElem>();

                    string[] fields = plugproxy.GetFields(i).Split(';');
                    string val1 = "";
                    string val2 = "";
                    string pl_fields = "";
                    List<string> values1 = new List<string>();
                    List<string> values2 = new List<string>();
                    List<string> names = new List<string>();

                    pl_fields = setc.plugins[i]._fields;
                    // The same field selection is applied in both passes, so values1[j],
                    // values2[j] and names[j] refer to the same field; for example ";1;3;" gives
                    // two entries in each list.
                    for (int j = 0; j < fields.Length; j++)
                    {
                        if (pl_fields.Contains("*") || pl_fields.Contains(";" + j.ToString() + ";"))
                        {
                            val1 = plugproxy.GetValueStr(fields[j], firstFile, i);
                            val1 = val1.TrimEnd(Convert.ToChar(0));
                            values1.Add(val1);
                            names.Add(fields[j]);
                        }
                    }
                    for (int j = 0; j < fields.Length; j++)
                    {
                        if (pl_fields.Contains("*") || pl_fields.Contains(";" + j.ToString() + ";"))
                        {
                            val2 = plugproxy.GetValueStr(fields[j], secondFile, i);
                            val2 = val2.TrimEnd(Convert.ToChar(0));
                            values2.Add(val2);
                        }
                    }

                    for (int j = 0; j < values1.Count; j++)
                    {
                        // Filtering: unequal pairs are always kept; equal pairs only when
                        // showdifferent is off, and equal empty pairs also need showempty; for
                        // example "" against "" with showempty off is dropped, "x" against "y" is
                        // kept.
                        if (values1[j].Equals(values2[j]))
                        {
                            if (!setc.showdifferent)
                            {
                                if (values1[j].Equals(""))
                                {
                                    if (setc.showempty)
                                    {
                                        spisek.Add(new ValuesElem(names[j], values1[j], values2[j]));
                                    }
                                }
                                else
                                {
                                    spisek.Add(new ValuesElem(names[j], values1[j], values2[j]));
                                }
                            }
                        }
                        else
                        {
                            spisek.Add(new ValuesElem(names[j], values1[j], values2[j]));
                        }
                    }

                    // One bold header view and one red view are created per plugin section and
                    // shared by its cells.
                    if (spisek.Count > 0)
                    {
                        SourceGrid.Cells.Views.Cell header = new SourceGrid.Cells.Views.Cell();
                        header.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

                        SourceGrid.Cells.Views.Cell redView = new SourceGrid.Cells.Views.Cell();
                        redView.ForeColor = Color.Red;

                        detailsGrid.Rows.Insert(ind);
                        detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.plugins[i]._name);
                        detailsGrid[ind, 0].ColumnSpan = 3;
                        detailsGrid[ind, 0].View = header;
                        ind++;

                        for (int j = 0; j < spisek.Count; j++)
                        {
                            detailsGrid.Rows.Insert(ind);
                            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(spisek[j].Field);
                            detailsGrid[ind, 1] = new SourceGrid.Cells.Cell(spisek[j].Value1);
                            detailsGrid[ind, 2] = new SourceGrid.Cells.Cell(spisek[j].Value2);
                            // Red is used only when showdifferent is off; with it on, every shown
                            // pair already differs and is left uncoloured.
                            if (!setc.showdifferent && !spisek[j].Value1.Equals(spisek[j].Value2))
                            {
                                detailsGrid[ind, 1].View = redView;
                                detailsGrid[ind, 2].View = redView;
                            }
                            ind++;
                        }
                    }
                    else
                    {
                        // As in the one-file version, a plugin with nothing to show adds an
                        // EmptyError header only when showempty is set.
                        if (setc.showempty)
                        {
                            SourceGrid.Cells.Views.Cell header = new SourceGrid.Cells.Views.Cell();
                            header.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

                            detailsGrid.Rows.Insert(ind);
                            detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.plugins[i]._name + setc.GetLangText("EmptyError"));
                            detailsGrid[ind, 0].ColumnSpan = 3;
                            detailsGrid[ind, 0].View = header;
                            ind++;
                        }
                    }
                }

                // The proxy is freed only after both files' values have been read for every
                // plugin.
                plugproxy.Free();
            }
            else
            {
                // A single NoPlugins row spanning all three columns stands in for the plugin
                // sections.
                SourceGrid.Cells.Views.Cell header = new SourceGrid.Cells.Views.Cell();
                header.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

                detailsGrid.Rows.Insert(ind);
                detailsGrid[ind, 0] = new SourceGrid.Cells.Cell(setc.GetLangText("NoPlugins"));
                detailsGrid[ind, 0].ColumnSpan = 3;
                detailsGrid[ind, 0].View = header;
            }
        }
        #endregion

        #region Drag and drop
        /// <summary>
        /// Method for handling drag events on the grid
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void detailsGrid_DragEnter(object sender, DragEventArgs e)
        {
            // A drop is allowed only if no dropped path is a folder; data that is not a file list
            // is not handled here.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (GetFilesOnly(files))
                {
                    e.Effect = DragDropEffects.All;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Method for handling drop events on the grid
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void detailsGrid_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first one or two dropped paths are used; further files are ignored.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            #region Stick mode
            // In stick mode a single dropped file replaces or joins the shown files depending on
            // the grid column under the cursor.
            if (setc.stickmode)
            {
                // Rows are cleared and the grid repainted before the fill methods rebuild it.
                this.detailsGrid.Rows.Clear();
                this.detailsGrid.Refresh();

                #region >=2
                // Two or more files replace whatever was shown, exactly as outside stick mode.
                if (files.Length >= 2)
                {
                    firstFile = files[0];
                    secondFile = files[1];
                    mode = StartMode.DOUBLE;
                    GetDoubleFilesInfo(firstFile, secondFile);
                    GenerateCustomCompareMenu();
                }
                #endregion
                #region ==1
                if (files.Length == 1)
                {
                    switch (mode)
                    {
                        // From one file: a drop on the label column makes the new file first and
                        // moves the old one to the second column, column 1 replaces it, and right
                        // of column 1 adds the new file as second; for example showing a.txt and
                        // dropping b.txt on the labels gives b.txt beside a.txt.
                        case StartMode.SINGLE:
                            switch (GetDropColumn(e.X, e.Y))
                            {
                                case 0:
                                    secondFile = firstFile;
                                    firstFile = files[0];
                                    mode = StartMode.DOUBLE;
                                    GetDoubleFilesInfo(firstFile, secondFile);
                                    break;
                                case 1:
                                    firstFile = files[0];
                                    mode = StartMode.SINGLE;
                                    GetSingleFileInfo(firstFile);
                                    break;
                                case 2:
                                    secondFile = files[0];
                                    mode = StartMode.DOUBLE;
                                    GetDoubleFilesInfo(firstFile, secondFile);
                                    break;
                            }
                            break;
                        // From two files: a drop on column 1 or 2 replaces that side; a drop on
                        // the label column or right of the last column (results 0 and 3) switches
                        // to showing only the dropped file.
                        case StartMode.DOUBLE:
                            switch (GetDropColumn(e.X, e.Y))
                            {
                                case 1:
                                    firstFile = files[0];
                                    mode = StartMode.DOUBLE;
                                    GetDoubleFilesInfo(firstFile, secondFile);
                                    GenerateCustomCompareMenu();
                                    break;
                                case 2:
                                    secondFile = files[0];
                                    mode = StartMode.DOUBLE;
                                    GetDoubleFilesInfo(firstFile, secondFile);
                                    GenerateCustomCompareMenu();
                                    break;
                                default:
                                    firstFile = files[0];
                                    mode = StartMode.SINGLE;
                                    GetSingleFileInfo(firstFile);
                                    break;
                            }
                            break;
                        // From NONE or LIST the dropped file is simply shown alone.
                        default:
                            firstFile = files[0];
                            mode = StartMode.SINGLE;
                            GetSingleFileInfo(firstFile);
                            break;
                    }
                }
                #endregion
            }
            #endregion
            #region Not stick mode
            else
            {
                // Outside stick mode one file opens in single view and two or more in double view,
                // with no regard to where the drop landed.
                this.detailsGrid.Rows.Clear();
                this.detailsGrid.Refresh();

                #region ==1
                if (files.Length == 1)
                {
                    firstFile = files[0];
                    mode = StartMode.SINGLE;
                    GetSingleFileInfo(firstFile);
                }
                #endregion
                #region >=2
                if (files.Length >= 2)
                {
                    firstFile = files[0];
                    secondFile = files[1];
                    mode = StartMode.DOUBLE;
                    GetDoubleFilesInfo(firstFile, secondFile);
                    GenerateCustomCompareMenu();
                }
                #endregion
            }
            #endregion

            #region Resize columns as many as we can
            // Saved widths from setc are applied again after the rebuild, for the layout of the
            // mode just chosen.
            if (setc.remembersize)
            {
                switch (mode)
                {
                    case StartMode.SINGLE:
                        this.detailsGrid.Columns[0].Width = setc.size_label;
                        this.detailsGrid.Columns[1].Width = setc.size_scol;
                        break;
                    case StartMode.DOUBLE:
                        this.detailsGrid.Columns[0].Width = setc.size_label;
                        this.detailsGrid.Columns[1].Width = setc.size_dcol1;
                        this.detailsGrid.Columns[2].Width = setc.size_dcol2;
                        break;
                }
            }
            #endregion

            // Export is enabled after any drop, since a file is now shown.
            exportTSDB.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Reloads settings and refreshes form content
        /// </summary>
        /// <param name="sender">Sender of events</param>
        public void RefreshForm(object sender)
        {
            // Rebuilds setc from the current inifile, so a combo selection or saved options take
            // effect, then reapplies texts and topmost and re-fills the grid for the current mode;
            // window size is not reapplied.
            System.Diagnostics.Debug.WriteLine("Start - RefreshForm");
            setc = new SettingsClass(inifile);
            setc.ReadGeneral();
            // "Reset to default" in the options applies to the sizes saved when this window closes.
            if (sender is SettingsForm)
                setc.resetsize = ((SettingsForm)sender).sc.resetsize;
            SetFormLang();

            this.TopMost = setc.alwaystop;

            switch (mode)
            {
                // In NONE mode the grid is left as is and the stick button is disabled.
                case StartMode.NONE:
                    compareTSDB.Enabled = false;
                    exportTSDB.Enabled = false;
                    stickmodeTSB.Enabled = false;
                    stickmodeTSB.CheckState = BooleanToCheckState(setc.stickmode);
                    ValidateStickCheck();
                    break;
                case StartMode.SINGLE:
                    GetSingleFileInfo(firstFile);
                    compareTSDB.Enabled = false;
                    exportTSDB.Enabled = true;
                    stickmodeTSB.Enabled = true;
                    stickmodeTSB.CheckState = BooleanToCheckState(setc.stickmode);
                    ValidateStickCheck();
                    break;
                case StartMode.DOUBLE:
                    GetDoubleFilesInfo(firstFile, secondFile);
                    GenerateCustomCompareMenu();
                    exportTSDB.Enabled = true;
                    stickmodeTSB.Enabled = true;
                    stickmodeTSB.CheckState = BooleanToCheckState(setc.stickmode);
                    ValidateStickCheck();
                    break;
            }
            System.Diagnostics.Debug.WriteLine("End - RefreshForm");
        }

        /// <summary>
        /// Saving window and column sizes and last used config on form closing
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With remembersize on, window size and widths are saved; only the current mode's
            // columns are read from the grid, so closing in SINGLE writes a new size_scol together
            // with the stored size_dcol1 and size_dcol2.
            if (setc.remembersize)
            {
                setc.SetSize(this.Width, this.Height);
                setc.size_label = this.detailsGrid.Columns[0].Width;
                switch (mode)
                {
                    case StartMode.SINGLE:
                        setc.size_scol = this.detailsGrid.Columns[1].Width;
                        break;
                    case StartMode.DOUBLE:
                        setc.size_dcol1 = this.detailsGrid.Columns[1].Width;
                        setc.size_dcol2 = this.detailsGrid.Columns[2].Width;
                        break;
                }
                setc.SetColumns(setc.size_label, setc.size_scol, setc.size_dcol1, setc.size_dcol2);
            }

            // The last used config is remembered only if it differs from the start config and that
            // start config has rememberlastini set.
            if (!_startini.Equals(inifile))
            {
                SettingsClass tmpsetc = new SettingsClass(_startini);
                tmpsetc.ReadGeneral();
                if (tmpsetc.rememberlastini)
                {
                    // The name is written into the start ini, not the active one, because
                    // Form2_Load reads it from the start ini's settings.
                    IniFile inf = new IniFile(_startini);
                    SettElem inif = (SettElem)custominisCB.SelectedItem;
                    String tmpname = inif._file;

                    // Only the file name part after the last backslash is stored, for example a
                    // path ending in configs\work.ini stores "work.ini", matching the configs
                    // folder lookup in Form2_Load.
                    tmpname = tmpname.Substring(tmpname.LastIndexOf('\\') + 1);

                    inf.WriteValue("General", "LastIniFile", tmpname);
                }
            }
        }

        /// <summary>
        /// Global form keypress processor.
        /// Checks selected cell.
        /// Used for copying and closing application.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void General_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape, which closes the form; this handler is attached to both the
            // form and the grid.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
            // Copying is handled only when the sender is exactly a SourceGrid.Grid; a derived type
            // would not match.
            if (sender.GetType() == typeof(SourceGrid.Grid))
            {
                // Character 3 is Ctrl+C: the active row is copied as tab-separated text, for
                // example "Size\t100 B\t200 B".
                if (e.KeyChar == 3)
                {
                    int row = this.detailsGrid.Selection.ActivePosition.Row;
                    // Row 0 is the header and row 1 is skipped when it holds the thumbnail, so
                    // neither is copied.
                    if (row > 0)
                    {
                        if (setc.showthumbs && row == 1)
                        {
                        }
                        else
                        {
                            string tmpvalue = "";
                            tmpvalue += detailsGrid[row, 0].Value;
                            // A section header spans several columns, so only its own text is
                            // copied.
                            if (detailsGrid[row, 0].ColumnSpan == 1)
                            {
                                for (int i = 1; i < detailsGrid.ColumnsCount; i++)
                                {
                                    tmpvalue += "\t" + detailsGrid[row, i].Value;
                                }
                            }

                            Clipboard.SetText(tmpvalue);
                        }
                    }
                }
                // An uppercase 'C' copies the same row as RTF, keeping fonts and, for cells
                // without their own font, their colour such as the red of differing values.
                if (e.KeyChar == 'C')
                {
                    int row = this.detailsGrid.Selection.ActivePosition.Row;
                    if (row > 0)
                    {
                        if (setc.showthumbs && row == 1)
                        {
                        }
                        else
                        {
                            RichTextBox rtf = new RichTextBox();

                            // Bold views such as section headers carry their own font and keep the
                            // default colour; other cells take the grid font plus their view's
                            // ForeColor.
                            if (detailsGrid[row, 0].View.Font != null)
                                rtf.SelectionFont = new Font(detailsGrid[row, 0].View.Font, detailsGrid[row, 0].View.Font.Style);
                            else
                            {
                                rtf.SelectionFont = new Font(detailsGrid.Font, detailsGrid.Font.Style);
                                rtf.SelectionColor = detailsGrid[row, 0].View.ForeColor;
                            }
                            rtf.SelectedText += detailsGrid[row, 0].Value;

                            if (detailsGrid[row, 0].ColumnSpan == 1)
                            {
                                for (int i = 1; i < detailsGrid.ColumnsCount; i++)
                                {
                                    if (detailsGrid[row, i].View.Font != null)
                                        rtf.SelectionFont = new Font(detailsGrid[row, i].View.Font, detailsGrid[row, i].View.Font.Style);
                                    else
                                    {
                                        rtf.SelectionFont = new Font(detailsGrid.Font, detailsGrid.Font.Style);
                                        rtf.SelectionColor = detailsGrid[row, i].View.ForeColor;
                                    }
                                    rtf.SelectedText += "\t" + detailsGrid[row, i].Value;
                                }
                            }

                            // The clipboard receives the RichTextBox's RTF text in RTF format.
                            Clipboard.SetText(rtf.Rtf, TextDataFormat.Rtf);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converting CheckState to boolean
        /// </summary>
        /// <param name="val">CheckState value</param>
        /// <returns>Boolean value</returns>
        public bool CheckStateToBoolean(CheckState val)
        {
            // Only Checked maps to true; Unchecked and Indeterminate both give false.
            switch (val)
            {
                case CheckState.Checked:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Converting boolean to CheckState
        /// </summary>
        /// <param name="val">Boolean value</param>
        /// <returns>CheckState value</returns>
        public CheckState BooleanToCheckState(bool val)
        {
            if (val) return CheckState.Checked;
            return CheckState.Unchecked;
        }

        /// <summary>
        /// Validation of stick button based on check state
        /// </summary>
        private void ValidateStickCheck()
        {
            // Shows the ok image when checked and the cancel image otherwise, without touching the
            // setting.
            switch (stickmodeTSB.CheckState)
            {
                case CheckState.Checked:
                    stickmodeTSB.Image = global::Comparer.Properties.Resources.ok;
                    break;
                default:
                    stickmodeTSB.Image = global::Comparer.Properties.Resources.cancel;
                    break;
            }
        }

        /// <summary>
        /// Method that gets column of grid, that will be affected by drag and drop operations
        /// </summary>
        /// <param name="x">Mouse x coordinate</param>
        /// <param name="y">Mouse y coordinate</param>
        /// <returns>Grid column</returns>
        private int GetDropColumn(int x, int y)
        {
            // The drop x coordinate is compared against column boundaries counted from the grid's
            // left edge plus the form's left edge.
            int l = detailsGrid.Left + this.Left;
            int x1 = l;
            int x2 = x1 + detailsGrid.Columns[0].Width;
            int x3 = x2 + detailsGrid.Columns[1].Width;
            #region Calculations
            // Column boundaries are exclusive; for example with l = 100 and widths 150 and 443, x
            // = 300 gives column 1 and x = 250 falls on a boundary.
            if (x > x1 && x < x2) return 0;
            if (x > x2 && x < x3) return 1;
            // In DOUBLE mode anything right of the last column gives 3; in other modes anything
            // right of column 1 gives 2, which the one-file drop code treats as "add as second
            // file".
            if (mode == StartMode.DOUBLE)
            {
                int x4 = x3 + detailsGrid.Columns[2].Width;
                if (x > x3 && x < x4) return 2;
                if (x > x4) return 3;
            }
            else
            {
                if (x > x3) return 2;
            }
            #endregion
            // A point on a boundary or left of the grid falls through to 0, the label column.
            return 0;
        }

        /// <summary>
        /// Method that gets, is all dragged and dropped objects seen as files (not folders)
        /// </summary>
        /// <param name="files">Objects to check</param>
        /// <returns>Boolean result</returns>
        private bool GetFilesOnly(string[] files)
        {
            // One folder anywhere in the selection rejects the whole drop; an empty array passes.
            for (int i = 0; i < files.Length; i++)
            {
                if (Directory.Exists(files[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Processing of options button.
        /// Opens mode configuration form.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void optionsTSB_Click(object sender, EventArgs e)
        {
            // The options dialog is modal; subscribing RefreshForm lets saved options reload setc
            // and rebuild the grid while it is open.
            try
            {
                SettingsForm conf = new SettingsForm(inifile);
                conf.RefreshForm += new RefreshFormEventHandler(this.RefreshForm);
                conf.ShowDialog(this);
            }
            catch (Exception ee)
            {
                // Any exception from creating or showing the dialog is reported as its full text
                // in a message box.
                MessageBox.Show(ee.ToString());
            }
        }

        /// <summary>
        /// Processing of stick button.
        /// Changes stick mode.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void stickmodeTSB_CheckStateChanged(object sender, EventArgs e)
        {
            // The stick setting is changed only in memory; nothing is written to the config here.
            switch (stickmodeTSB.CheckState)
            {
                case CheckState.Checked:
                    stickmodeTSB.Image = global::Comparer.Properties.Resources.ok;
                    break;
                default:
                    stickmodeTSB.Image = global::Comparer.Properties.Resources.cancel;
                    break;
            }
            setc.stickmode = CheckStateToBoolean(stickmodeTSB.CheckState);
        }

        /// <summary>
        /// Method for handling open external compare tool
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void CustomCompareMenu_Click(object sender, EventArgs e)
        {
            // The clicked item's Tag holds the comparer object that GenerateCustomCompareMenu
            // attached.
            ToolStripMenuItem curItem = (ToolStripMenuItem)sender;
            Comparer data = (Comparer)curItem.Tag;
            string file = data._path;
            string param = data._param;
            // %f1 and %f2 are replaced by the raw paths with no quotes added, so a parameter
            // template needing quotes must contain them, for example "%f1" "%f2" with quotes.
            param = param.Replace("%f1", firstFile);
            param = param.Replace("%f2", secondFile);
            // The tool runs only if its executable exists; otherwise the click does nothing, and
            // closecmp closes this window after the start.
            if (File.Exists(file))
            {
                Process tmp = new Process();
                tmp.StartInfo.FileName = file;
                tmp.StartInfo.Arguments = param;
                tmp.Start();
                if (setc.closecmp)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Processing of CSV export menu item.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void cSVToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The default name comes from the single or double name template filled with the short
            // file names; in NONE mode it stays "output".
            string fname = "output";
            switch (this.mode)
            {
                case StartMode.SINGLE:
                    fname = NamesForm.CheckVariables(Converters.GetShortFileName(this.firstFile), setc.outsname);
                    break;
                case StartMode.DOUBLE:
                    fname = NamesForm.CheckVariables(Converters.GetShortFileName(this.firstFile), Converters.GetShortFileName(this.secondFile), setc.outdname);
                    break;
            }

            exportSFD.FileName = fname;
            exportSFD.DefaultExt = "csv";
            exportSFD.Filter = setc.GetLangText("CSVSaveAs") + "|*.csv";
            exportSFD.Title = setc.GetLangText("CSVTitle");
            try
            {
                // Exporters writes the grid to the chosen file; with runassapp the result is
                // opened through its shell association.
                if (exportSFD.ShowDialog() == DialogResult.OK)
                {
                    Exporters exp = new Exporters(exportSFD.FileName, detailsGrid, setc);
                    exp.ExportCSV();
                    if (setc.runassapp)
                    {
                        Process prc = new Process();
                        prc.StartInfo.UseShellExecute = true;
                        prc.StartInfo.FileName = exportSFD.FileName;
                        prc.Start();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(setc.GetLangText("CSVExportError"), setc.GetLangText("MsgBoxTitleError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Processing of HTML export menu item.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void hTMLToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same flow as CSV export, with HTML texts, extension and exporter call.
            string fname = "output";
            switch (this.mode)
            {
                case StartMode.SINGLE:
                    fname = NamesForm.CheckVariables(Converters.GetShortFileName(this.firstFile), setc.outsname);
                    break;
                case StartMode.DOUBLE:
                    fname = NamesForm.CheckVariables(Converters.GetShortFileName(this.firstFile), Converters.GetShortFileName(this.secondFile), setc.outdname);
                    break;
            }

            exportSFD.Title = setc.GetLangText("HTMLTitle");
            exportSFD.FileName = fname;
            exportSFD.DefaultExt = "html";
            exportSFD.Filter = setc.GetLangText("HTMLSaveAs") + "|*.html";
            try
            {
                if (exportSFD.ShowDialog() == DialogResult.OK)
                {
                    Exporters exp = new Exporters(exportSFD.FileName, detailsGrid, setc);
                    exp.ExportHTML();
                    if (setc.runassapp)
                    {
                        Process prc = new Process();
                        prc.StartInfo.UseShellExecute = true;
                        prc.StartInfo.FileName = exportSFD.FileName;
                        prc.Start();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(setc.GetLangText("HTMLExportError"), setc.GetLangText("MsgBoxTitleError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Processing of image export menu item.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void imageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same default name rule as the other exports.
            string fname = "output";
            switch (this.mode)
            {
                case StartMode.SINGLE:
                    fname = NamesForm.CheckVariables(Converters.GetShortFileName(this.firstFile), setc.outsname);
                    break;
                case StartMode.DOUBLE:
                    fname = NamesForm.CheckVariables(Converters.GetShortFileName(this.firstFile), Converters.GetShortFileName(this.secondFile), setc.outdname);
                    break;
            }

            exportSFD.FileName = fname;
            exportSFD.DefaultExt = "bmp";
            exportSFD.Title = setc.GetLangText("ImageTitle");
            // The filter order fixes FilterIndex, which SaveFileDialog counts from 1: 1 is BMP, 2
            // JPG and 3 PNG, and ExportImage receives that number.
            string filter = setc.GetLangText("ImageSaveAsBMP") + "|*.bmp|";
            filter += setc.GetLangText("ImageSaveAsJPG") + "|*.jpg|";
            filter += setc.GetLangText("ImageSaveAsPNG") + "|*.png";
            exportSFD.Filter = filter;
            try
            {
                if (exportSFD.ShowDialog() == DialogResult.OK)
                {
                    Exporters exp = new Exporters(exportSFD.FileName, detailsGrid, setc);
                    // The image export takes the file paths as well; in NONE mode no export call
                    // is made.
                    switch (this.mode)
                    {
                        case StartMode.SINGLE:
                            exp.ExportImage(exportSFD.FilterIndex, firstFile);
                            break;
                        case StartMode.DOUBLE:
                            exp.ExportImage(exportSFD.FilterIndex, firstFile, secondFile);
                            break;
                    }
                    if (setc.runassapp)
                    {
                        Process prc = new Process();
                        prc.StartInfo.UseShellExecute = true;
                        prc.StartInfo.FileName = exportSFD.FileName;
                        prc.Start();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(setc.GetLangText("ImageExportError"), setc.GetLangText("MsgBoxTitleError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Processing of wordwrap if needed
        /// </summary>
        private void CheckWrapping()
        {
            // Row 0 is the header and, with thumbnails on, row 1 the picture row, so wrapping
            // starts after them.
            int firstrow = 1;
            if (setc.showthumbs)
            {
                firstrow = 2;
            }

            if (setc.wordwrap)
            {
                // AutoStretchRowsToFitHeight is on only while rows are measured and is turned off
                // again afterwards.
                this.detailsGrid.AutoStretchRowsToFitHeight = true;
                SourceGrid.Cells.Views.Cell wrap = new SourceGrid.Cells.Views.Cell();
                wrap.WordWrap = true;
                for (int i = firstrow; i < this.detailsGrid.RowsCount; i++)
                {
                    for (int j = 0; j < this.detailsGrid.Columns.Count; j++)
                    {
                        if (this.detailsGrid[i, j].View != null)
                        {
                            // Views are shared between cells, for example one red view per
                            // section, so enabling wrap on one cell's view enables it for all
                            // cells sharing it.
                            this.detailsGrid[i, j].View.WordWrap = true;
                        }
                        else
                        {
                            // Cells without a view share one new wrapping view.
                            this.detailsGrid[i, j].View = wrap;
                        }
                        // The row is measured once per column, so the final measure sees all its
                        // cells wrapped.
                        this.detailsGrid.Rows.AutoSizeRow(i);
                    }
                }
                this.detailsGrid.AutoStretchRowsToFitHeight = false;
            }
        }

        /// <summary>
        /// Wordwrap in case of grid change
        /// </summary>
        /// <param name="colind">Index of column</param>
        private void CheckWrapping(int colind)
        {
            // Same rules as the full CheckWrapping but only for column colind, after a user
            // resize.
            int firstrow = 1;
            if (setc.showthumbs)
            {
                firstrow = 2;
            }

            if (setc.wordwrap)
            {
                this.detailsGrid.AutoStretchRowsToFitHeight = true;
                SourceGrid.Cells.Views.Cell wrap = new SourceGrid.Cells.Views.Cell();
                wrap.WordWrap = true;
                for (int i = firstrow; i < this.detailsGrid.RowsCount; i++)
                {
                    if (this.detailsGrid[i, colind].View != null)
                    {
                        this.detailsGrid[i, colind].View.WordWrap = true;
                    }
                    else
                    {
                        this.detailsGrid[i, colind].View = wrap;
                    }
                    this.detailsGrid.Rows.AutoSizeRow(i);
                }
                this.detailsGrid.AutoStretchRowsToFitHeight = false;
            }
        }

        /// <summary>
        /// Form properties update based on language
        /// </summary>
        private void SetFormLang()
        {
            // Every toolbar text and tooltip is looked up by key in the current language; called
            // again from RefreshForm after setc is recreated.
            compareTSDB.Text = setc.GetLangText("TBCompare");
            compareTSDB.ToolTipText = setc.GetLangText("TBCompareTip");

            exportTSDB.Text = setc.GetLangText("TBExport");
            exportTSDB.ToolTipText = setc.GetLangText("TBExportTip");
            cSVToolStripMenuItem1.Text = setc.GetLangText("TBExportMenuCSV");
            hTMLToolStripMenuItem1.Text = setc.GetLangText("TBExportMenuHTML");
            imageToolStripMenuItem1.Text = setc.GetLangText("TBExportMenuImage");

            stickmodeTSB.Text = setc.GetLangText("TBStickMode");
            stickmodeTSB.ToolTipText = setc.GetLangText("TBStickModeTip");

            optionsTSB.Text = setc.GetLangText("TBOptions");
            optionsTSB.ToolTipText = setc.GetLangText("TBOptionsTip");

            configTSL.Text = setc.GetLangText("TBConfigLabel");
        }

        /// <summary>
        /// Checks custom inis
        /// </summary>
        /// <returns>Boolean result</returns>
        private bool CheckCustomInis()
        {
            // The list is rebuilt from scratch each call, so FillInisCombo always works on fresh
            // entries.
            _custominis = new List<SettElem>();

            String inisfold = "%APP_PATH%\\configs\\";
            inisfold = setc.AppPathToExe(inisfold);

            // The starting config is always the first entry, even if it is not in the configs
            // folder.
            _custominis.Add(new SettElem(_startini));

            if (Directory.Exists(inisfold))
            {
                DirectoryInfo inisinf = new DirectoryInfo(inisfold);
                FileInfo[] inis = inisinf.GetFiles("*.ini");
                if (inis.Length > 0)
                {
                    for (int i = 0; i < inis.Length; i++)
                    {
                        _custominis.Add(new SettElem(inisfold + inis[i].Name));
                    }

                    // Returns true only when the configs folder exists and holds at least one
                    // *.ini file.
                    return true;
                }
                else return false;
            }
            else return false;
        }

        /// <summary>
        /// Fills ini config combo box
        /// </summary>
        private void FillInisCombo()
        {
            // The start entry's _name gets the TBConfigCBStart suffix here; since CheckCustomInis
            // creates new entries each time, calling it before this keeps the suffix from being
            // added twice.
            custominisCB.Items.Clear();
            foreach (SettElem item in _custominis)
            {
                if (item._file.Equals(_startini))
                {
                    item._name += setc.GetLangText("TBConfigCBStart");
                    custominisCB.Items.Add(item);
                }
                else custominisCB.Items.Add(item);

                // The combo shows the entry whose file equals inifile, which after Form2_Load may
                // be the remembered config.
                if (item._file.Equals(inifile))
                {
                    custominisCB.Text = item._name;
                }
            }
        }

        /// <summary>
        /// Processing of ini combo box index change.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void custominisCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing an entry makes it the active config and rebuilds everything; passing this
            // as sender skips the options dialog's reset-size handling in RefreshForm.
            SettElem tmp = (SettElem)this.custominisCB.SelectedItem;
            inifile = tmp._file;
            RefreshForm(this);
        }

        /// <summary>
        /// Processing of remove ini button.
        /// Tries to delete config file.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void removecustominiTSB_Click(object sender, EventArgs e)
        {
            // A missing selection or the start config is refused with a warning; any other
            // selected config file is deleted.
            SettElem tmp = (SettElem)custominisCB.SelectedItem;
            string tmpmsg = "";
            string tmptit = "";
            if (tmp == null)
            {
                tmptit = setc.GetLangText("MsgBoxTitleWarning");
                tmpmsg = setc.GetLangText("MsgBoxIniNotExist");
                MessageBox.Show(tmpmsg, tmptit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (tmp._file.Equals(_startini))
            {
                tmptit = setc.GetLangText("MsgBoxTitleWarning");
                tmpmsg = setc.GetLangText("MsgBoxIniCantDelete");
                MessageBox.Show(tmpmsg, tmptit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // After deletion the start config becomes active again and the list and combo are
                // rebuilt from the folder.
                File.Delete(tmp._file);
                inifile = _startini;
                RefreshForm(this);
                CheckCustomInis();
                FillInisCombo();
                tmptit = setc.GetLangText("MsgBoxTitleInfo");
                tmpmsg = setc.GetLangText("MsgBoxIniDeleted");
                // %s in the message is replaced by the deleted path, and the literal two
                // characters backslash-n become a line break.
                tmpmsg = tmpmsg.Replace("%s", tmp._file);
                tmpmsg = tmpmsg.Replace("\\n", "\r\n");
                MessageBox.Show(tmpmsg, tmptit, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Processing of add new config button.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void addcustominiTSB_Click(object sender, EventArgs e)
        {
            // The text typed in the combo is the new config's name; it is rejected if its file
            // already exists or the name matches an entry.
            string newname = this.custominisCB.Text;
            string tmpmsg = "";
            string tmptit = "";
            if (IsFileNameCorrect(newname))
            {
                // '=' is removed from the display name before it is written as the IniName value.
                newname = newname.Replace("=", "");

                String tmppath = Application.ExecutablePath;
                tmppath = tmppath.Remove(tmppath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                tmppath += "configs";
                IniFile inf;

                // The configs folder is created if missing, so the first custom config can be
                // written.
                if (!Directory.Exists(tmppath)) Directory.CreateDirectory(tmppath);
                // The file name has spaces and special characters removed, for example "My Set"
                // becomes MySet.ini while IniName stays "My Set".
                inf = new IniFile(GetCorrectFileName(newname));
                inf.WriteValue("General", "IniName", newname);

                tmptit = setc.GetLangText("MsgBoxTitleInfo");
                tmpmsg = setc.GetLangText("MsgBoxIniCreated");
                tmpmsg = tmpmsg.Replace("%s", inf.Path);
                tmpmsg = tmpmsg.Replace("\\n", "\r\n");
                MessageBox.Show(tmpmsg, tmptit, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The new config becomes active at once and the list is rebuilt so it appears in
                // the combo.
                this.inifile = inf.Path;
                this.RefreshForm(this);
                CheckCustomInis();
                FillInisCombo();
            }
            else
            {
                tmptit = setc.GetLangText("MsgBoxTitleWarning");
                tmpmsg = setc.GetLangText("MsgBoxIniTrimInfo");
                // The warning's %s lists the characters the file name is stripped of.
                tmpmsg = tmpmsg.Replace("%s", "* . \" / \\ [ ] : ; | = ,");
                tmpmsg = tmpmsg.Replace("\\n", "\r\n");
                MessageBox.Show(tmpmsg, tmptit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Checks file name correctness
        /// </summary>
        /// <param name="tmpname">File name</param>
        /// <returns>Boolean result</returns>
        private bool IsFileNameCorrect(string tmpname)
        {
            // The file check uses the cleaned path; the name check removes '+' and compares
            // exactly, case-sensitive, with each entry's display name, for example "a+b" is
            // compared as "ab".
            string tmppath = GetCorrectFileName(tmpname);
            tmpname = tmpname.Replace("+", "");

            if (File.Exists(tmppath))
            {
                return false;
            }
            string itemname = "";
            for (int i = 0; i < custominisCB.Items.Count; i++)
            {
                SettElem tmp = (SettElem)custominisCB.Items[i];

                itemname = tmp._name;

                // The start entry's display name includes its suffix, so a name equal only to its
                // plain name does not match it.
                if (tmpname.Equals(itemname)) return false;
            }

            return true;
        }

        /// <summary>
        /// Gets correct config file name
        /// </summary>
        /// <param name="tmpname">Test file name</param>
        /// <returns>Corrected name</returns>
        private string GetCorrectFileName(string tmpname)
        {
            // Spaces and the listed characters are removed and the result placed in the configs
            // folder with .ini, for example "my:set 1" gives myset1.ini.
            tmpname = tmpname.Replace(" ", "");
            tmpname = tmpname.Replace("*", "");
            tmpname = tmpname.Replace("\"", "");
            tmpname = tmpname.Replace("/", "");
            tmpname = tmpname.Replace("\\", "");
            tmpname = tmpname.Replace("[", "");
            tmpname = tmpname.Replace("]", "");
            tmpname = tmpname.Replace(":", "");
            tmpname = tmpname.Replace(";", "");
            tmpname = tmpname.Replace("|", "");
            tmpname = tmpname.Replace("=", "");
            tmpname = tmpname.Replace(",", "");
            tmpname = tmpname.Replace("?", "");

            String tmppath = "%APP_PATH%\\configs\\";
            tmppath = setc.AppPathToExe(tmppath);
            tmppath = tmppath + tmpname + ".ini";

            return tmppath;
        }

        /// <summary>
        /// Processing of ini combo box key down.
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Event parameters</param>
        private void custominisCB_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Alt alone counts, so Alt+Enter adds a config and Alt+Delete removes the
            // selected one; Ctrl+Alt combinations do nothing.
            if (ModifierKeys == Keys.Alt)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // The add and remove handlers ignore their EventArgs, so null is passed.
                    addcustominiTSB_Click(this.addcustominiTSB, null);
                }
                if (e.KeyCode == Keys.Delete)
                {
                    removecustominiTSB_Click(this.removecustominiTSB, null);
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Container for designer components; Dispose frees it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel detailsPanel;
        private SourceGrid.Grid detailsGrid;
        private System.Windows.Forms.SaveFileDialog exportSFD;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton stickmodeTSB;
        private System.Windows.Forms.ToolStripDropDownButton exportTSDB;
        private System.Windows.Forms.ToolStripButton optionsTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem hTMLToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem1;
        private System.Windows.Forms.ToolStripDropDownButton compareTSDB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel configTSL;
        private System.Windows.Forms.ToolStripComboBox custominisCB;
        private System.Windows.Forms.ToolStripButton addcustominiTSB;
        private System.Windows.Forms.ToolStripButton removecustominiTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // components is freed only when disposing is true and the container exists, then the
            // base form disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.detailsGrid = new SourceGrid.Grid();
            this.exportSFD = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.compareTSDB = new System.Windows.Forms.ToolStripDropDownButton();
            this.exportTSDB = new System.Windows.Forms.ToolStripDropDownButton();
            this.cSVToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.hTMLToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stickmodeTSB = new System.Windows.Forms.ToolStripButton();
            this.optionsTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.configTSL = new System.Windows.Forms.ToolStripLabel();
            this.custominisCB = new System.Windows.Forms.ToolStripComboBox();
            this.addcustominiTSB = new System.Windows.Forms.ToolStripButton();
            this.removecustominiTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.detailsPanel.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // detailsPanel
            // 
            this.detailsPanel.Controls.Add(this.detailsGrid);
            this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsPanel.Location = new System.Drawing.Point(0, 25);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(623, 248);
            this.detailsPanel.TabIndex = 3;
            // 
            // detailsGrid
            // 
            this.detailsGrid.AllowDrop = true;
            this.detailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsGrid.Location = new System.Drawing.Point(0, 0);
            this.detailsGrid.Name = "detailsGrid";
            this.detailsGrid.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.detailsGrid.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.detailsGrid.Size = new System.Drawing.Size(623, 248);
            this.detailsGrid.TabIndex = 0;
            this.detailsGrid.TabStop = true;
            this.detailsGrid.ToolTipText = "";
            this.detailsGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.detailsGrid_DragDrop);
            this.detailsGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.detailsGrid_DragEnter);
            // 
            // exportSFD
            // 
            this.exportSFD.DefaultExt = "html";
            this.exportSFD.FileName = "output";
            this.exportSFD.Filter = "HTML files|*.html";
            this.exportSFD.Title = "Choose file to export too...";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.compareTSDB,
            this.exportTSDB,
            this.toolStripSeparator1,
            this.stickmodeTSB,
            this.optionsTSB,
            this.toolStripSeparator2,
            this.configTSL,
            this.custominisCB,
            this.addcustominiTSB,
            this.removecustominiTSB,
            this.toolStripSeparator3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(623, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // compareTSDB
            // 
            this.compareTSDB.Enabled = false;
            this.compareTSDB.Image = global::Comparer.Properties.Resources.comparers;
            this.compareTSDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.compareTSDB.Name = "compareTSDB";
            this.compareTSDB.Size = new System.Drawing.Size(79, 22);
            this.compareTSDB.Text = "&Compare";
            this.compareTSDB.ToolTipText = "External tool compare";
            // 
            // exportTSDB
            // 
            this.exportTSDB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVToolStripMenuItem1,
            this.hTMLToolStripMenuItem1,
            this.imageToolStripMenuItem1});
            this.exportTSDB.Enabled = false;
            this.exportTSDB.Image = global::Comparer.Properties.Resources.export;
            this.exportTSDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportTSDB.Name = "exportTSDB";
            this.exportTSDB.Size = new System.Drawing.Size(68, 22);
            this.exportTSDB.Text = "&Export";
            this.exportTSDB.ToolTipText = "Export details";
            // 
            // cSVToolStripMenuItem1
            // 
            this.cSVToolStripMenuItem1.Name = "cSVToolStripMenuItem1";
            this.cSVToolStripMenuItem1.Size = new System.Drawing.Size(104, 22);
            this.cSVToolStripMenuItem1.Text = "CSV";
            this.cSVToolStripMenuItem1.Click += new System.EventHandler(this.cSVToolStripMenuItem1_Click);
            // 
            // hTMLToolStripMenuItem1
            // 
            this.hTMLToolStripMenuItem1.Name = "hTMLToolStripMenuItem1";
            this.hTMLToolStripMenuItem1.Size = new System.Drawing.Size(104, 22);
            this.hTMLToolStripMenuItem1.Text = "HTML";
            this.hTMLToolStripMenuItem1.Click += new System.EventHandler(this.hTMLToolStripMenuItem1_Click);
            // 
            // imageToolStripMenuItem1
            // 
            this.imageToolStripMenuItem1.Name = "imageToolStripMenuItem1";
            this.imageToolStripMenuItem1.Size = new System.Drawing.Size(104, 22);
            this.imageToolStripMenuItem1.Text = "Image";
            this.imageToolStripMenuItem1.Click += new System.EventHandler(this.imageToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // stickmodeTSB
            // 
            this.stickmodeTSB.CheckOnClick = true;
            this.stickmodeTSB.Enabled = false;
            this.stickmodeTSB.Image = global::Comparer.Properties.Resources.cancel;
            this.stickmodeTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stickmodeTSB.Name = "stickmodeTSB";
            this.stickmodeTSB.Size = new System.Drawing.Size(78, 22);
            this.stickmodeTSB.Text = "&Stick mode";
            this.stickmodeTSB.ToolTipText = "Stick mode";
            this.stickmodeTSB.CheckStateChanged += new System.EventHandler(this.stickmodeTSB_CheckStateChanged);
            // 
            // optionsTSB
            // 
            this.optionsTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.optionsTSB.Image = global::Comparer.Properties.Resources.options;
            this.optionsTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsTSB.Name = "optionsTSB";
            this.optionsTSB.Size = new System.Drawing.Size(64, 22);
            this.optionsTSB.Text = "&Options";
            this.optionsTSB.ToolTipText = "Configure application";
            this.optionsTSB.Click += new System.EventHandler(this.optionsTSB_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // configTSL
            // 
            this.configTSL.Name = "configTSL";
            this.configTSL.Size = new System.Drawing.Size(42, 22);
            this.configTSL.Text = "Config:";
            // 
            // custominisCB
            // 
            this.custominisCB.Name = "custominisCB";
            this.custominisCB.Size = new System.Drawing.Size(121, 25);
            this.custominisCB.SelectedIndexChanged += new System.EventHandler(this.custominisCB_SelectedIndexChanged);
            this.custominisCB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.custominisCB_KeyDown);
            // 
            // addcustominiTSB
            // 
            this.addcustominiTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addcustominiTSB.Image = ((System.Drawing.Image)(resources.GetObject("addcustominiTSB.Image")));
            this.addcustominiTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addcustominiTSB.Name = "addcustominiTSB";
            this.addcustominiTSB.Size = new System.Drawing.Size(23, 22);
            this.addcustominiTSB.Text = "+";
            this.addcustominiTSB.Click += new System.EventHandler(this.addcustominiTSB_Click);
            // 
            // removecustominiTSB
            // 
            this.removecustominiTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.removecustominiTSB.Image = ((System.Drawing.Image)(resources.GetObject("removecustominiTSB.Image")));
            this.removecustominiTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removecustominiTSB.Name = "removecustominiTSB";
            this.removecustominiTSB.Size = new System.Drawing.Size(23, 22);
            this.removecustominiTSB.Text = "-";
            this.removecustominiTSB.Click += new System.EventHandler(this.removecustominiTSB_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 273);
            this.Controls.Add(this.detailsPanel);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Comparer";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.General_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
            this.detailsPanel.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
