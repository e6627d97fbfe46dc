/*
 * Holds the program's settings in public fields and moves them to and from an INI file through
 * IniFile. The constructor binds the file. ReadGeneral fills the general, export and interface
 * fields and loads the language. The Read methods rebuild the lists of content plugins, WLX
 * plugins and comparers from numbered keys. The Save methods write the same fields back, deleting
 * a list's section first and renumbering its entries from 0. Paths are stored with %PLUG_PATH% and
 * %APP_PATH% placeholders, so ReadGeneral must set plugsdir before any list is read; SettElem
 * pairs a settings file path with the IniName stored in it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comparer
{
    /// <summary>
    /// Settings shared by whoever holds the instance: fields are public and are read and changed
    /// directly, then persisted by the Save methods.
    /// </summary>
    public class SettingsClass
    {
        /// <summary>
        /// Content plugins. The list object is replaced, not cleared, by ReadAllPlugins and by
        /// ReadPlugins when firstrun is false, so a reference taken earlier keeps the old entries.
        /// </summary>
        public List<Plug> plugins;
        public List<WLXPlug> wlxplugins;
        public List<Comparer> comparers;
        /// <summary>
        /// The settings file that every read and write below goes through; it is public, so other
        /// code can use the same file.
        /// </summary>
        public IniFile inifile;
        /// <summary>
        /// Language strings behind GetLangText; this class gives it a language file only in
        /// ReadGeneral, so GetLangText should come after ReadGeneral.
        /// </summary>
        private LangEngine _lang;

        /// <summary>
        /// Starting window size; ReadGeneral replaces both values on every path, and its fallback
        /// height is 400.
        /// </summary>
        public int sizeX = 600, sizeY = 350;
        /// <summary>
        /// True until the constructor finds the settings file on disk. It is set nowhere else here,
        /// so an instance made for a missing file keeps the first-run paths even after the Save
        /// methods write to that file.
        /// </summary>
        private bool firstrun = true;
        /// <summary>
        /// When true, SetSize and SetColumns write the default sizes instead of the values passed
        /// in.
        /// </summary>
        public bool resetsize = false;
        public bool closecmp = true;
        public bool alwaystop = true;
        public bool showempty = false;
        public bool showdifferent = false;
        public bool remembersize = false;
        /// <summary>
        /// Column widths stored under SizeLabel, SizeSingleColumn, SizeDoubleColumn1 and
        /// SizeDoubleColumn2.
        /// </summary>
        public int size_label = 150, size_scol = 150, size_dcol1 = 90, size_dcol2 = 90;
        public bool showthumbs = false;
        public bool showicons = false;
        public int thumbsheight = 134;
        public bool isenabled = true;
        /// <summary>
        /// Plugin folder, ending in a backslash as ReadGeneral builds it. PluginsToPlugPath and
        /// PlugPathToPlugins cut it at its last backslash, so the trailing backslash must stay for
        /// the whole folder name to be matched.
        /// </summary>
        public string plugsdir = "";
        public bool stickmode = false;
        public bool wordwrap = false;
        public int fieldsW = 90, fieldsH = 90;
        /// <summary>
        /// Output names and separator for export, stored in the Export section; both names default
        /// to output.
        /// </summary>
        public string outsname = "", outdname = "";
        public string sepchar = "";
        public bool surquotes = true;
        public bool imgshowhead = false;
        public int imgheadheight = 200;
        public int imgheadwidth = 400;
        public string imgfontname = "Microsoft Sans Serif";
        public int imgfontsize = 8;
        public string imgfontstyle = "Regular";
        /// <summary>
        /// Header text for exported images, stored and loaded verbatim; defaults are %fs and
        /// %f1s_%f2s.
        /// </summary>
        public string imgshead = "";
        public string imgdhead = "";
        /// <summary>
        /// Header colour. Only R, G and B are saved, so alpha does not survive a save and load.
        /// </summary>
        public System.Drawing.Color imgcolour = System.Drawing.Color.Black;
        public string langfile = "";
        public bool runassapp = false;
        /// <summary>
        /// Display name of this settings file, stored as IniName. The value "default" is replaced
        /// with the language's DefaultName text by SaveGeneral.
        /// </summary>
        public string ininame = "";
        public bool rememberlastini = false;
        /// <summary>
        /// Last used settings file, "$" when none; "$" is the same marker SettElem treats as the
        /// built-in defaults.
        /// </summary>
        public string lastinifile = "$";

        // Конструктор класса
        public SettingsClass(string filename)
        {
            // Existence is checked before IniFile is built, so the first-run state reflects the
            // disk only at construction time.
            if (System.IO.File.Exists(filename))
            {
                firstrun = false;
            }
            inifile = new IniFile(filename);
            plugins = new List<Plug>();
            wlxplugins = new List<WLXPlug>();
            comparers = new List<Comparer>();
            _lang = new LangEngine();
        }

        public void ReadGeneral()
        {
            // Fills every general, export and interface field and loads the language file. With no
            // settings file, most stored keys are ignored and fixed defaults are used.
            if (!firstrun)
            {
                // Начало чтения данных ini-файла
                this.remembersize = Int32ToBoolean(inifile.GetInt32("General", "RememberSize", 0));
                // Sizes are read only when RememberSize is positive. Otherwise they are reset, so
                // sizes left in the file are ignored once remembering is off.
                if (this.remembersize)
                {
                    this.sizeX = inifile.GetInt32("General", "SizeX", 600);
                    this.sizeY = inifile.GetInt32("General", "SizeY", 400);
                    this.size_label = inifile.GetInt32("General", "SizeLabel", 150);
                    this.size_scol = inifile.GetInt32("General", "SizeSingleColumn", 150);
                    this.size_dcol1 = inifile.GetInt32("General", "SizeDoubleColumn1", 90);
                    this.size_dcol2 = inifile.GetInt32("General", "SizeDoubleColumn2", 90);
                    this.fieldsW = inifile.GetInt32("General", "FieldsFormWidth", 300);
                    this.fieldsH = inifile.GetInt32("General", "FieldsFormHeight", 300);
                }
                else
                {
                    this.sizeX = 600;
                    this.sizeY = 400;
                    this.size_label = 150;
                    this.size_scol = 150;
                    this.size_dcol1 = 90;
                    this.size_dcol2 = 90;
                    this.fieldsW = 300;
                    this.fieldsH = 300;
                }
                // The flags below are stored as 1 or 0. Int32ToBoolean treats any positive number
                // as true, so 2 reads as true and -1 as false.
                this.closecmp = Int32ToBoolean(inifile.GetInt32("General", "ComparerClose", 1));
                this.alwaystop = Int32ToBoolean(inifile.GetInt32("General", "AlwaysOnTop", 1));
                this.showempty = Int32ToBoolean(inifile.GetInt32("General", "ShowEmpty", 0));
                this.showdifferent = Int32ToBoolean(inifile.GetInt32("General", "ShowDifferent", 0));
                this.showthumbs = Int32ToBoolean(inifile.GetInt32("General", "ShowThumbs", 0));
                this.showicons = Int32ToBoolean(inifile.GetInt32("General", "ShowIcons", 0));
                this.thumbsheight = inifile.GetInt32("General", "ThumbsHeight", 134);
                this.stickmode = Int32ToBoolean(inifile.GetInt32("General", "StickMode", 0));
                this.wordwrap = Int32ToBoolean(inifile.GetInt32("General", "WordWrap", 0));
                // LangFile defaults to "$". The name is appended to %APP_PATH%\langs\ and the
                // placeholder is expanded; for example, english.lng with the program at C:\Tools
                // gives C:\Tools\langs\english.lng.
                this.langfile = inifile.GetString("General", "LangFile", "$");
                string langpath = "%APP_PATH%\\langs\\" + this.langfile;
                langpath = AppPathToExe(langpath);
                _lang.LoadLanguage(langpath);

                // Чтение путей к плагинам
                string spath = inifile.GetString("General", "PlugsDir", "");
                // An empty PlugsDir means the plugins folder beside the executable. The path is
                // kept up to and including its last separator, so C:\Tools\Comparer.exe gives
                // C:\Tools\plugins\.
                if(spath.Equals(""))
                {
                    string plspath = Application.ExecutablePath;
                    plspath = plspath.Remove(plspath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                    this.plugsdir = plspath + "plugins\\";
                }
                else
                {
                    this.plugsdir = PlugPathToPlugins(spath);
                    this.plugsdir = AppPathToExe(spath);
                }

                // Параметры экспорта
                this.outsname = inifile.GetString("Export", "SingleOutName", "output");
                this.outdname = inifile.GetString("Export", "DoubleOutName", "output");
                this.surquotes = Int32ToBoolean(inifile.GetInt32("Export", "SurQuotes", 1));
                this.sepchar = inifile.GetString("Export", "Separator", ";");
                this.imgshowhead = Int32ToBoolean(inifile.GetInt32("Export", "ImgHeadShow", 0));
                this.imgheadheight = inifile.GetInt32("Export", "ImgHeadHeight", 200);
                this.imgheadwidth = inifile.GetInt32("Export", "ImgHeadWidth", 400);
                this.imgfontname = inifile.GetString("Export", "ImgHeadFontName", "Microsoft Sans Serif");
                this.imgfontsize = inifile.GetInt32("Export", "ImgHeadFontSize", 8);
                this.imgfontstyle = inifile.GetString("Export", "ImgHeadFontStyle", "Regular");
                this.imgshead = inifile.GetString("Export", "ImgHeadSingle", "%fs");
                this.imgdhead = inifile.GetString("Export", "ImgHeadDouble", "%f1s_%f2s");
                // The colour is stored as R,G,B, and only exactly three comma parts are parsed;
                // anything else gives black. A non-number makes int.Parse throw, a part outside 0
                // to 255 makes FromArgb throw, and neither is caught here.
                string str = inifile.GetString("Export", "ImgHeadColour", "0,0,0");
                string[] strs = str.Split(new char[] { ',' });
                if (strs.Length == 3)
                {
                    this.imgcolour = System.Drawing.Color.FromArgb(int.Parse(strs[0]), int.Parse(strs[1]), int.Parse(strs[2]));
                }
                else this.imgcolour = System.Drawing.Color.Black;
                this.runassapp = Int32ToBoolean(inifile.GetInt32("Export", "RunAssocApp", 0));

                // Параметры интерфейса
                this.ininame = inifile.GetString("General", "IniName", GetLangText("DefaultName"));
                this.rememberlastini = Int32ToBoolean(inifile.GetInt32("General", "RememberLastIni", 0));
                // SaveGeneral stores only a bare file name here, never a directory.
                this.lastinifile = inifile.GetString("General", "LastIniFile", "$");
                // Конец чтения данных ini-файла
            }
            else
            {
                // Чтение путей к плагинам
                string spath = Application.ExecutablePath;
                // No settings file: plugsdir is built as for an empty PlugsDir. Most fields take
                // fixed defaults, while the display and language keys are still requested from
                // IniFile with the same defaults as above.
                spath = spath.Remove(spath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                this.plugsdir = spath + "plugins\\";

                this.remembersize = false;
                this.sizeX = 600;
                this.sizeY = 400;
                this.size_label = 150;
                this.size_scol = 150;
                this.size_dcol1 = 90;
                this.size_dcol2 = 90;
                this.fieldsW = 300;
                this.fieldsH = 300;
                this.closecmp = true;
                this.alwaystop = true;
                this.showempty = false;
                this.showdifferent = Int32ToBoolean(inifile.GetInt32("General", "ShowDifferent", 0));
                this.showthumbs = Int32ToBoolean(inifile.GetInt32("General", "ShowThumbs", 0));
                this.showicons = Int32ToBoolean(inifile.GetInt32("General", "ShowIcons", 0));
                this.thumbsheight = inifile.GetInt32("General", "ThumbsHeight", 134);
                this.stickmode = Int32ToBoolean(inifile.GetInt32("General", "StickMode", 0));
                this.wordwrap = Int32ToBoolean(inifile.GetInt32("General", "WordWrap", 0));
                this.langfile = inifile.GetString("General", "LangFile", "$");
                string langpath = "%APP_PATH%\\langs\\" + this.langfile;
                langpath = AppPathToExe(langpath);
                _lang.LoadLanguage(langpath);

                // Параметры экспорта
                this.outsname = "output";
                this.outdname = "output";
                this.surquotes = true;
                this.sepchar = ";";
                this.imgshowhead = false;
                this.imgheadheight = 200;
                this.imgheadwidth = 400;
                this.imgfontname = "Microsoft Sans Serif";
                this.imgfontsize = 8;
                this.imgfontstyle = "Regular";
                this.imgshead = "%fs";
                this.imgdhead = "%f1s_%f2s";
                this.imgcolour = System.Drawing.Color.Black;
                this.runassapp = false;

                // Параметры интерфейса
                this.ininame = GetLangText("DefaultName");
                this.rememberlastini = false;
                this.lastinifile = "$";
            }
        }

        /// <summary>
        /// Any positive value is true; zero and negatives are false.
        /// </summary>
        private bool Int32ToBoolean(int value)
        {
            if (value > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Inverse of Int32ToBoolean for writing: true becomes 1 and false becomes 0.
        /// </summary>
        private int BooleanToInt32(bool value)
        {
            if (value)
                return 1;
            else
                return 0;
        }

        // Обновление списка плагинов
        public void ReadAllPlugins()
        {
            // Rebuilds the content plugins from keys Path0 to PathN-1 with matching Extensions and
            // Fields keys. Entries with an empty or missing path are skipped, so list positions
            // can differ from key numbers. Unlike the WLX and comparer readers, this method does
            // not check how many keys the section holds.
            int count = inifile.GetInt32("Plugins", "PluginsCount", 0);
            this.plugins = new List<Plug>();
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    string path = inifile.GetString("Plugins", "Path" + i.ToString(), "");
                    if (!path.Equals(""))
                    {
                        path = PlugPathToPlugins(path); // В путь добавляем патч к плагинам
                        path = AppPathToExe(path); // В путь добавляем пути к программе

                        string exts = inifile.GetString("Plugins", "Extensions" + i.ToString(), ""); // Получили расширения
                        // Fields defaults to "*" when the key is absent.
                        string fields = inifile.GetString("Plugins", "Fields" + i.ToString(), "*"); // Получили поля
                        plugins.Add(new Plug(path, exts, fields));
                    }
                }
            }
        }
        // Для WLX
        public void ReadAllWLXPlugins()
        {
            // Rebuilds all WLX plugins with no extension filter. Like ReadAllPlugins, it has no
            // firstrun check.
            int count = inifile.GetInt32("WLXPlugins", "PluginsCount", 0);
            this.wlxplugins = new List<WLXPlug>();
            // The section must hold one count key plus Path and Extensions for each entry; count 3
            // needs exactly 7 keys. Any other number, such as one stray key, leaves the list
            // empty.
            if (inifile.GetKeyNames("WLXPlugins").Length == (count * 2 + 1) && count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    string path = inifile.GetString("WLXPlugins", "Path" + i.ToString(), "");
                    if (!path.Equals(""))
                    {
                        path = PlugPathToPlugins(path);
                        path = AppPathToExe(path);

                        string exts = inifile.GetString("WLXPlugins", "Extensions" + i.ToString(), "");
                        wlxplugins.Add(new WLXPlug(path, exts));
                    }
                }
            }
        }

        // Обновление списка сравнений
        public void ReadAllComparers()
        {
            int count = inifile.GetInt32("Comparers", "CompCount", 0);
            this.comparers = new List<Comparer>();
            // The section must hold CompCount plus Path, Extensions and Params for each entry, so
            // count 2 needs 7 keys; otherwise no comparers are loaded.
            if (inifile.GetKeyNames("Comparers").Length == (count * 3 + 1) && count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    string path = inifile.GetString("Comparers", "Path" + i.ToString(), "");
                    if (!path.Equals(""))
                    {
                        path = PlugPathToPlugins(path); // В путь добавляем патч к плагинам
                        path = AppPathToExe(path); // В путь добавляем пути к программе

                        string exts = inifile.GetString("Comparers", "Extensions" + i.ToString(), ""); // Получили расширения
                        string param = inifile.GetString("Comparers", "Params" + i.ToString(), ""); // Получили аргументы
                        comparers.Add(new Comparer(path, exts, param));
                    }
                }
            }
        }

        // Обновление списка плагинов для конкретного расширения
        public void ReadPlugins(string extension)
        {
            // Keeps only the content plugins whose Extensions name this extension, which must
            // include its leading dot because "*" is prefixed: ".png" becomes "*.PNG" and matches
            // "*.jpg;*.png". On first run the method does nothing, and plugins keeps whatever it
            // held.
            if (!firstrun)
            {
                int count = inifile.GetInt32("Plugins", "PluginsCount", 0);
                plugins = new List<Plug>();
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        string path = inifile.GetString("Plugins", "Path" + i.ToString(), "");
                        if (!path.Equals(""))
                        {
                            string exts = inifile.GetString("Plugins", "Extensions" + i.ToString(), ""); // Получили расширения
                            // Matching is a case-insensitive test of whole entries, so "*.htm" does
                            // not match an entry "*.html", and "*.*" anywhere makes the plugin
                            // apply to every file.
                            if (Array.IndexOf(exts.ToUpper().Split(' ', ';', ','), "*" + extension.ToUpper()) >= 0 || exts.ToUpper().Contains("*.*")) // Нет смысла добавлять указанный плагин, если он не работает с указанным файлом
                            {
                                // Paths are expanded only for entries that pass the test, which
                                // looks at extensions alone.
                                path = PlugPathToPlugins(path); // В путь добавляем патч к плагинам
                                path = AppPathToExe(path); // В путь добавляем пути к программе

                                string fields = inifile.GetString("Plugins", "Fields" + i.ToString(), "*"); // Получили поля
                                plugins.Add(new Plug(path, exts, fields));
                            }
                        }
                    }
                }
            }
        }
        // Для WLX
        public void ReadWLXPlugins(string extension)
        {
            // Same filter as ReadPlugins for WLX plugins. Like ReadAllWLXPlugins, it yields an
            // empty list when the key count is not count*2+1.
            if (!firstrun)
            {
                int count = inifile.GetInt32("WLXPlugins", "PluginsCount", 0);
                wlxplugins = new List<WLXPlug>();
                if (inifile.GetKeyNames("WLXPlugins").Length == (count * 2 + 1) && count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        string path = inifile.GetString("WLXPlugins", "Path" + i.ToString(), "");
                        if (!path.Equals(""))
                        {
                            string exts = inifile.GetString("WLXPlugins", "Extensions" + i.ToString(), "");
                            // "*.*" is found with Contains, so it also counts when it is only part
                            // of a longer entry.
                            if (Array.IndexOf(exts.ToUpper().Split(' ', ';', ','), "*" + extension.ToUpper()) >= 0 || exts.ToUpper().Contains("*.*"))
                            {
                                path = PlugPathToPlugins(path);
                                path = AppPathToExe(path); // В путь добавляем пути к программе

                                wlxplugins.Add(new WLXPlug(path, exts));
                            }
                        }
                    }
                }
            }
        }

        // Обновление списка плагинов для двух расширений
        public void ReadPlugins(string extension, string extension2)
        {
            // Keeps the plugins usable for both files. Each entry is tested against the two
            // extensions separately, filling p1 and p2, and then the results are intersected by
            // path.
            if (!firstrun)
            {
                int count = inifile.GetInt32("Plugins", "PluginsCount", 0);
                plugins = new List<Plug>();
                if (count > 0)
                {
                    List<Plug> p1 = new List<Plug>();
                    List<Plug> p2 = new List<Plug>();
                    for (int i = 0; i < count; i++)
                    {
                        string path = inifile.GetString("Plugins", "Path" + i.ToString(), "");
                        if (!path.Equals(""))
                        {
                            path = PlugPathToPlugins(path); // В путь добавляем патч к плагинам
                            path = AppPathToExe(path); // В путь добавляем пути к программе

                            string fields = inifile.GetString("Plugins", "Fields" + i.ToString(), "*"); // Получили поля
                            string exts = inifile.GetString("Plugins", "Extensions" + i.ToString(), "");
                            if (Array.IndexOf(exts.ToUpper().Split(' ', ';', ','), "*" + extension.ToUpper()) >= 0 || exts.ToUpper().Contains("*.*"))
                            {
                                p1.Add(new Plug(path, exts, fields));
                            }

                            if (Array.IndexOf(exts.ToUpper().Split(' ', ';', ','), "*" + extension2.ToUpper()) >= 0 || exts.ToUpper().Contains("*.*"))
                            {
                                p2.Add(new Plug(path, exts, fields));
                            }
                        }
                    }

                    // p1 is walked in order, and an entry is kept when p2 has one with the same
                    // expanded path, compared case-sensitively; for example, p1 {A, B} and p2 {B,
                    // C} give {B}. The break adds a p1 entry at most once even if p2 holds its
                    // path twice, but two ini entries with the same path both appear.
                    for (int i1 = 0; i1 < p1.Count; i1++)
                    {
                        for (int i2 = 0; i2 < p2.Count; i2++)
                        {
                            if (p1[i1]._path.Equals(p2[i2]._path))
                            {
                                // A new Plug is built from the p1 entry's values rather than
                                // reusing that object.
                                plugins.Add(new Plug(p1[i1]._path, p1[i1]._exts, p1[i1]._fields));
                                break;
                            }
                        }
                    }
                }
            }
        }
        // Для WLX
        public void ReadWLXPlugins(string extension, string extension2)
        {
            if (!firstrun)
            {
                // Two-extension form for WLX plugins: the same intersection by path as the Plug
                // version, behind the same count*2+1 key check.
                int count = inifile.GetInt32("WLXPlugins", "PluginsCount", 0);
                wlxplugins = new List<WLXPlug>();
                if (inifile.GetKeyNames("WLXPlugins").Length == (count * 2 + 1) && count > 0)
                {
                    List<WLXPlug> p1 = new List<WLXPlug>();
                    List<WLXPlug> p2 = new List<WLXPlug>();
                    for (int i = 0; i < count; i++)
                    {
                        string path = inifile.GetString("WLXPlugins", "Path" + i.ToString(), "");
                        if (!path.Equals(""))
                        {
                            path = PlugPathToPlugins(path); // В путь добавляем патч к плагинам
                            path = AppPathToExe(path); // В путь добавляем пути к программе

                            string exts = inifile.GetString("WLXPlugins", "Extensions" + i.ToString(), "");
                            if (Array.IndexOf(exts.ToUpper().Split(' ', ';', ','), "*" + extension.ToUpper()) >= 0 || exts.ToUpper().Contains("*.*"))
                            {
                                p1.Add(new WLXPlug(path, exts));
                            }

                            if (Array.IndexOf(exts.ToUpper().Split(' ', ';', ','), "*" + extension2.ToUpper()) >= 0 || exts.ToUpper().Contains("*.*"))
                            {
                                p2.Add(new WLXPlug(path, exts));
                            }
                        }
                    }

                    for (int i1 = 0; i1 < p1.Count; i1++)
                    {
                        for (int i2 = 0; i2 < p2.Count; i2++)
                        {
                            if (p1[i1]._path.Equals(p2[i2]._path))
                            {
                                wlxplugins.Add(new WLXPlug(p1[i1]._path, p1[i1]._exts));
                                break;
                            }
                        }
                    }
                }
            }
        }

        // Обновление списка сравнений для двух расширений
        public void ReadComparers(string extension, string extension2)
        {
            if (!firstrun)
            {
                // Comparers that accept both extensions, behind the count*3+1 key check; the kept
                // entry takes its Params from p1.
                int count = inifile.GetInt32("Comparers", "CompCount", 0);
                comparers = new List<Comparer>();
                if (inifile.GetKeyNames("Comparers").Length == (count * 3 + 1) && count > 0)
                {
                    List<Comparer> p1 = new List<Comparer>();
                    List<Comparer> p2 = new List<Comparer>();
                    for (int i = 0; i < count; i++)
                    {
                        string path = inifile.GetString("Comparers", "Path" + i.ToString(), "");
                        if (!path.Equals(""))
                        {
                            path = PlugPathToPlugins(path); // В путь добавляем патч к плагинам
                            path = AppPathToExe(path); // В путь добавляем пути к программе

                            string exts = inifile.GetString("Comparers", "Extensions" + i.ToString(), "");
                            string param = inifile.GetString("Comparers", "Params" + i.ToString(), "");

                            if (Array.IndexOf(exts.ToUpper().Split(' ', ';', ','), "*" + extension.ToUpper()) >= 0 || exts.ToUpper().Contains("*.*"))
                            {
                                p1.Add(new Comparer(path, exts, param));
                            }

                            if (Array.IndexOf(exts.ToUpper().Split(' ', ';', ','), "*" + extension2.ToUpper()) >= 0 || exts.ToUpper().Contains("*.*"))
                            {
                                p2.Add(new Comparer(path, exts, param));
                            }
                        }
                    }

                    for (int i1 = 0; i1 < p1.Count; i1++)
                    {
                        for (int i2 = 0; i2 < p2.Count; i2++)
                        {
                            if (p1[i1]._path.Equals(p2[i2]._path))
                            {
                                comparers.Add(new Comparer(p1[i1]._path, p1[i1]._exts, p1[i1]._param));
                                break;
                            }
                        }
                    }
                }
            }
        }

        // Процедура запоминания размеров окна
        public void SetSize(int wid, int hei)
        {
            // Writes the window size straight to the file, not to sizeX and sizeY. With resetsize
            // set, the given size is dropped and 600 by 400 is stored. SaveGeneral also writes
            // SizeX and SizeY from the fields when remembersize is set, so whichever call runs
            // later wins.
            if (resetsize)
            {
                this.inifile.WriteValue("General", "SizeX", 600);
                this.inifile.WriteValue("General", "SizeY", 400);
            }
            else
            {
                this.inifile.WriteValue("General", "SizeX", wid);
                this.inifile.WriteValue("General", "SizeY", hei);
            }
        }

        // Процедура запоминания размеров колонок в таблице
        public void SetColumns(int lab, int scol, int dcol1, int dcol2)
        {
            // Same pattern for column widths: a reset writes 150, 150, 90 and 90.
            if (resetsize)
            {
                this.inifile.WriteValue("General", "SizeLabel", 150);
                this.inifile.WriteValue("General", "SizeSingleColumn", 150);
                this.inifile.WriteValue("General", "SizeDoubleColumn1", 90);
                this.inifile.WriteValue("General", "SizeDoubleColumn2", 90);
            }
            else
            {
                this.inifile.WriteValue("General", "SizeLabel", lab);
                this.inifile.WriteValue("General", "SizeSingleColumn", scol);
                this.inifile.WriteValue("General", "SizeDoubleColumn1", dcol1);
                this.inifile.WriteValue("General", "SizeDoubleColumn2", dcol2);
            }
        }

        // Сохранение настроек по умолчанию
        public void SaveGeneral()
        {
            // Size keys are written only while remembering is on. When it is off, older sizes stay
            // in the file, but ReadGeneral ignores them because RememberSize is written as 0
            // below.
            if (remembersize)
            {
                this.inifile.WriteValue("General", "SizeX", this.sizeX);
                this.inifile.WriteValue("General", "SizeY", this.sizeY);
                this.inifile.WriteValue("General", "SizeLabel", this.size_label);
                this.inifile.WriteValue("General", "SizeSingleColumn", this.size_scol);
                this.inifile.WriteValue("General", "SizeDoubleColumn1", this.size_dcol1);
                this.inifile.WriteValue("General", "SizeDoubleColumn2", this.size_dcol2);
                this.inifile.WriteValue("General", "FieldsFormWidth", this.fieldsW);
                this.inifile.WriteValue("General", "FieldsFormHeight", this.fieldsH);
            }
            this.inifile.WriteValue("General", "ComparerClose", BooleanToInt32(this.closecmp));
            this.inifile.WriteValue("General", "AlwaysOnTop", BooleanToInt32(this.alwaystop));
            this.inifile.WriteValue("General", "ShowEmpty", BooleanToInt32(this.showempty));
            this.inifile.WriteValue("General", "ShowDifferent", BooleanToInt32(this.showdifferent));
            this.inifile.WriteValue("General", "RememberSize", BooleanToInt32(this.remembersize));
            this.inifile.WriteValue("General", "ShowThumbs", BooleanToInt32(this.showthumbs));
            this.inifile.WriteValue("General", "ThumbsHeight", this.thumbsheight);
            this.inifile.WriteValue("General", "ShowIcons", BooleanToInt32(this.showicons));
            this.inifile.WriteValue("General", "StickMode", BooleanToInt32(this.stickmode));
            this.inifile.WriteValue("General", "WordWrap", BooleanToInt32(this.wordwrap));
            // plugsdir is saved with the executable's folder turned into %APP_PATH%; for example,
            // C:\Tools\plugins\ is stored as %APP_PATH%\plugins\, which ReadGeneral expands again
            // against wherever the program then runs.
            string spath = this.plugsdir;
            spath = PlugPathToPlugins(spath);
            spath = ExePathToAppPath(spath);
            this.inifile.WriteValue("General", "PlugsDir", spath);
            this.inifile.WriteValue("General", "LangFile", this.langfile);

            this.inifile.WriteValue("Export", "SingleOutName", this.outsname);
            this.inifile.WriteValue("Export", "DoubleOutName", this.outdname);
            this.inifile.WriteValue("Export", "SurQuotes", BooleanToInt32(this.surquotes));
            this.inifile.WriteValue("Export", "Separator", this.sepchar);
            this.inifile.WriteValue("Export", "ImgHeadShow", BooleanToInt32(this.imgshowhead));
            this.inifile.WriteValue("Export", "ImgHeadHeight", this.imgheadheight);
            this.inifile.WriteValue("Export", "ImgHeadWidth", this.imgheadwidth);
            this.inifile.WriteValue("Export", "ImgHeadFontName", this.imgfontname);
            this.inifile.WriteValue("Export", "ImgHeadFontSize", this.imgfontsize);
            this.inifile.WriteValue("Export", "ImgHeadFontStyle", this.imgfontstyle);
            this.inifile.WriteValue("Export", "ImgHeadSingle", this.imgshead);
            this.inifile.WriteValue("Export", "ImgHeadDouble", this.imgdhead);
            // For example, pure red is written as 255,0,0, the form ReadGeneral parses back.
            string colour = this.imgcolour.R.ToString() + "," + this.imgcolour.G.ToString() + "," + this.imgcolour.B.ToString();
            this.inifile.WriteValue("Export", "ImgHeadColour", colour);
            this.inifile.WriteValue("Export", "RunAssocApp", BooleanToInt32(this.runassapp));

            // Параметры интерфейса
            if (ininame.Equals("default"))
            {
                // The name "default", which SettElem gives the "$" entry, is not stored as is. The
                // language file is loaded again into a separate LangEngine from langs beside the
                // executable, and its DefaultName text is both written and kept in ininame.
                string langpath = Application.ExecutablePath;
                langpath = langpath.Substring(0, langpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                langpath = langpath + "langs\\" + langfile;
                LangEngine langEngine = new LangEngine();
                langEngine.LoadLanguage(langpath);
                ininame = langEngine.GetLangString("DefaultName");
            }
            this.inifile.WriteValue("General", "IniName", ininame);
            // Only the text after the last backslash is stored: C:\cfg\work.ini becomes work.ini,
            // and a name with no backslash is kept whole because LastIndexOf gives -1. When
            // remembering is off, both keys are deleted instead of being written as 0.
            if (rememberlastini)
            {
                this.inifile.WriteValue("General", "RememberLastIni", BooleanToInt32(this.rememberlastini));
                string fullpath = lastinifile;
                fullpath = fullpath.Substring(fullpath.LastIndexOf('\\') + 1);
                this.inifile.WriteValue("General", "LastIniFile", fullpath);
            }
            else
            {
                this.inifile.DeleteKey("General", "RememberLastIni");
                this.inifile.DeleteKey("General", "LastIniFile");
            }
        }

        // Сохраняет плагины
        public void SavePlugins()
        {
            // Deleting the section first drops keys beyond the new count left by a longer earlier
            // list. Entries are renumbered from 0 in list order.
            this.inifile.DeleteSection("Plugins");
            this.inifile.WriteValue("Plugins", "PluginsCount", this.plugins.Count);
            for (int i = 0; i < plugins.Count; i++)
            {
                string spath = plugins[i]._path;
                // The plugin folder is replaced before the executable's folder, the reverse of the
                // load order. A path under plugsdir is therefore stored as %PLUG_PATH% even when
                // plugsdir lies inside the program folder.
                spath = PluginsToPlugPath(spath);
                spath = ExePathToAppPath(spath);
                this.inifile.WriteValue("Plugins", "Path" + i.ToString(), spath);
                this.inifile.WriteValue("Plugins", "Extensions" + i.ToString(), plugins[i]._exts);
                this.inifile.WriteValue("Plugins", "Fields" + i.ToString(), plugins[i]._fields);
            }
        }
        public void SaveWLXPlugins()
        {
            // Deleting first also keeps the key count at exactly count*2+1, which every WLX reader
            // above requires before loading anything.
            this.inifile.DeleteSection("WLXPlugins");
            this.inifile.WriteValue("WLXPlugins", "PluginsCount", this.wlxplugins.Count);
            for (int i = 0; i < wlxplugins.Count; i++)
            {
                string spath = wlxplugins[i]._path;
                spath = PluginsToPlugPath(spath);
                spath = ExePathToAppPath(spath);
                this.inifile.WriteValue("WLXPlugins", "Path" + i.ToString(), spath);
                this.inifile.WriteValue("WLXPlugins", "Extensions" + i.ToString(), wlxplugins[i]._exts);
            }
        }
        // Сохраняет сравнения
        public void SaveComparers()
        {
            // Deleting first keeps the key count at count*3+1, which the comparer readers require.
            this.inifile.DeleteSection("Comparers");
            this.inifile.WriteValue("Comparers", "CompCount", this.comparers.Count);
            for (int i = 0; i < comparers.Count; i++)
            {
                string spath = comparers[i]._path;
                spath = PluginsToPlugPath(spath);
                spath = ExePathToAppPath(spath);
                this.inifile.WriteValue("Comparers", "Path" + i.ToString(), spath);
                this.inifile.WriteValue("Comparers", "Extensions" + i.ToString(), comparers[i]._exts);
                this.inifile.WriteValue("Comparers", "Params" + i.ToString(), comparers[i]._param);
            }
        }

        // Преобразует путь, заменяя текущий путь к программе на константу
        public string ExePathToAppPath(string path)
        {
            // The executable's folder, without its trailing separator, is replaced wherever it
            // occurs, with case-sensitive matching. For example, C:\Tools\x.dll becomes
            // %APP_PATH%\x.dll, but c:\tools\x.dll is left unchanged.
            string spath = Application.ExecutablePath;
            if (spath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) >= 0)
            {
                spath = spath.Remove(spath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            }
            path = path.Replace(spath, "%APP_PATH%");
            return path;
        }

        // Преобразует константу в путь к программе
        public string AppPathToExe(string path)
        {
            // Inverse of ExePathToAppPath; a path without the placeholder comes back unchanged.
            string spath = Application.ExecutablePath;
            if (spath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) >= 0)
            {
                spath = spath.Remove(spath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            }
            path = path.Replace("%APP_PATH%", spath);
            return path;
        }

        // Преобразует путь, заменяя путь к плагинам на константу
        public string PluginsToPlugPath(string path)
        {
            // plugsdir is cut at its last backslash, so C:\Tools\plugins\ gives C:\Tools\plugins,
            // and C:\Tools\plugins\a.wdx then becomes %PLUG_PATH%\a.wdx. Without a trailing
            // backslash, the last folder name is cut off instead.
            string spath = this.plugsdir;
            if (spath.LastIndexOf("\\") >= 0)
            {
                spath = spath.Remove(spath.LastIndexOf("\\"));
            }
            path = path.Replace(spath, "%PLUG_PATH%");
            return path;
        }

        // Преобразует константу в путь к плагинам
        public string PlugPathToPlugins(string path)
        {
            // Expands %PLUG_PATH% with the same cut of plugsdir, so it depends on plugsdir as
            // ReadGeneral set it.
            string spath = this.plugsdir;
            if (spath.LastIndexOf("\\") >= 0)
            {
                spath = spath.Remove(spath.LastIndexOf("\\"));
            }
            path = path.Replace("%PLUG_PATH%", spath);
            return path;
        }

        // Необходимо для установки языка
        public string GetLangText(string key)
        {
            // Looks up a key in the language loaded by ReadGeneral.
            return _lang.GetLangString(key);
        }
    }

    /// <summary>
    /// One selectable settings file: its path and the IniName stored in it.
    /// </summary>
    public class SettElem
    {
        public string _file;
        public string _name;

        /// <summary>
        /// Leaves both fields null; callers fill them directly.
        /// </summary>
        public SettElem()
        {
        }

        public SettElem(string filepath)
        {
            // "$" marks the built-in defaults: no file is opened and the name is "default", which
            // SaveGeneral later swaps for the language's DefaultName. Otherwise IniName is read
            // from the file, with <UNKNOWN> when it is absent.
            if (!filepath.Equals("$"))
            {
                IniFile ini = new IniFile(filepath);
                _file = filepath;
                _name = ini.GetString("General", "IniName", "<UNKNOWN>");
            }
            else
            {
                _file = "$";
                _name = "default";
            }
        }

        /// <summary>
        /// Returns the display name, so string conversion shows it rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }
}
