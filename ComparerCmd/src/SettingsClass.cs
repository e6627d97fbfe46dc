/*
 * Holds the settings read from an INI-style config file: general flags, the plugins directory and
 * the list of content plugins. The constructor only records whether the file exists. ReadGeneral
 * must run before ReadPlugins or ReadAllPlugins, because those expand plugin paths using plugsdir,
 * which ReadGeneral fills. Plugin paths may contain %PLUG_PATH% and %APP_PATH%, which are expanded
 * to the plugins directory and the executable's directory; PluginsToPlugPath and ExePathToAppPath
 * perform the reverse replacement.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using Comparer;

namespace ComparerCmd
{
	internal class SettingsClass
	{
        public bool showempty = false;
        public bool showdifferent = false;
        public List<Plug> plugins;
        /// <summary>
        /// True when the config file did not exist at construction time; every read method then
        /// skips the file and keeps its defaults.
        /// </summary>
        public bool firstrun = true;
        public string plugsdir = "";
        private IniFile inifile;

        public SettingsClass(string filename)
        {
            if(File.Exists(filename))
                firstrun = false;
            inifile = new IniFile(filename);
            plugins = new List<Plug>();
        }

        /// <summary>
        /// Values below 1 are false, e.g. 0 and -1; 1, 2 and above are true.
        /// </summary>
        private bool Int32ToBoolean(int value)
        {
            if (value < 1)
                return false;
            else
                return true;
        }

        private int BooleanToInt32(bool value)
        {
            if (value)
                return 1;
            else
                return 0;
        }    

        public void ReadGeneral()
        {
            if(!firstrun)
            {
                showempty = Int32ToBoolean(inifile.GetInt32("General","ShowEmpty",0));
                showdifferent = Int32ToBoolean(inifile.GetInt32("General","ShowDifferent",0));
                string work = inifile.GetString("General","PlugsDir","");

                // An empty or missing PlugsDir falls back to a "plugins\" folder inside the
                // executable's directory, with the trailing backslash kept.
                if(work.Equals(""))
                {
                    work = Assembly.GetExecutingAssembly().Location;
                    work = work.Remove(work.LastIndexOf(Path.DirectorySeparatorChar)+1);
                    plugsdir = work + "plugins\\";
                }
                else
                {
                    plugsdir = PlugPathToPlugins(work);
                    // The stored directory is the configured value with %APP_PATH% replaced by the
                    // executable's directory, which has no trailing separator.
                    plugsdir = AppPathToExe(work);
                }
            }
            else
            {
                string work = Assembly.GetExecutingAssembly().Location;
                work = work.Remove(work.LastIndexOf(Path.DirectorySeparatorChar)+1);
                plugsdir = work + "plugins\\";
            }
        }

        public void ReadAllPlugins()
        {
            plugins = new List<Plug>();
            int pcount = inifile.GetInt32("Plugins","PluginsCount",0);
            // Plugins are read only when the section holds exactly PluginsCount plus three keys
            // (Extensions, Path, Fields) per plugin; e.g. a count of 3 needs 10 keys, otherwise the
            // list stays empty.
            if(inifile.GetKeyNames("Plugins").Length == (pcount*3 + 1) && pcount > 0)
            {
                for(int i = 0; i < pcount; i++)
                {
                    string exts = inifile.GetString("Plugins","Extensions" + i.ToString(),"");
                    string path = inifile.GetString("Plugins","Path" + i.ToString(),"");
                    string path2 = Assembly.GetExecutingAssembly().Location;
                    // Cut before the last separator, so "%APP_PATH%\x.wdx" expands to a single
                    // separator between the parts.
                    path2 = path2.Remove(path2.LastIndexOf(Path.DirectorySeparatorChar));
                    path = PlugPathToPlugins(path);
                    path = path.Replace("%APP_PATH%",path2);
                    // A missing Fields key defaults to "*", which CreatePluginsInfo reads as all
                    // fields.
                    string fields = inifile.GetString("Plugins","Fields" + i.ToString(),"*");
                    plugins.Add(new Plug(path,exts,fields));
                }
            }
        }

        public void ReadPlugins(string extension)
        {
            // When firstrun is true, the list stays as it was, which is the empty list from the
            // constructor unless another method replaced it.
            if(!firstrun)
            {
                int pcount = inifile.GetInt32("Plugins","PluginsCount",0);
                // Rebuilt on every call, so only plugins matching the latest extension remain.
                plugins = new List<Plug>();
                if(pcount > 0)
                {
                    for(int i = 0; i < pcount; i++)
                    {
                        string exts = inifile.GetString("Plugins","Extensions" + i.ToString(),"");
                        // Whole entries match, so extension ".c" does not match an entry listing "*.cpp".
                        if(Array.IndexOf(exts.ToUpper().Split(' ', ';', ','), "*" + extension.ToUpper()) >= 0 || exts.ToUpper().Contains("*.*"))
                        {
                            string path = inifile.GetString("Plugins","Path" + i.ToString(),"");
                            // Entries without a Path are skipped, although their extensions
                            // matched.
                            if(!path.Equals(""))
                            {
                                string path2 = Assembly.GetExecutingAssembly().Location;
                                path2 = path2.Remove(path2.LastIndexOf(Path.DirectorySeparatorChar));
                                path = PlugPathToPlugins(path);
                                path = path.Replace("%APP_PATH%",path2);
                                string fields = inifile.GetString("Plugins","Fields" + i.ToString(),"*");
                                plugins.Add(new Plug(path,exts,fields));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the executable's directory, without its trailing separator, by %APP_PATH%, e.g.
        /// "C:\app\p\x.wdx" becomes "%APP_PATH%\p\x.wdx".
        /// </summary>
        public string ExePathToAppPath(string path)
        {
            string appdir = Assembly.GetExecutingAssembly().Location;
            if(appdir.LastIndexOf(Path.DirectorySeparatorChar) >= 0)
                appdir = appdir.Remove(appdir.LastIndexOf(Path.DirectorySeparatorChar));
            path = path.Replace(appdir,"%APP_PATH%");
            return path;
        }

        public string AppPathToExe(string path)
        {
            string appdir = Assembly.GetExecutingAssembly().Location;
            if(appdir.LastIndexOf(Path.DirectorySeparatorChar) >= 0)
                appdir = appdir.Remove(appdir.LastIndexOf(Path.DirectorySeparatorChar));
            path = path.Replace("%APP_PATH%",appdir);
            return path;
        }

        public string PluginsToPlugPath(string path)
        {
            string plugdir = plugsdir;
            // Cuts plugsdir at its last backslash, e.g. "C:\app\plugins\" gives "C:\app\plugins".
            // Paths below it then become "%PLUG_PATH%\x.wdx".
            if(plugdir.LastIndexOf("\\") >= 0)
                plugdir = plugdir.Remove(plugdir.LastIndexOf("\\"));
            path = path.Replace(plugdir,"%PLUG_PATH%");
            return path;
        }

        /// <summary>
        /// Uses the same backslash cut as PluginsToPlugPath, so with the default plugsdir
        /// "%PLUG_PATH%\x.wdx" expands to "&lt;exe dir&gt;plugins\x.wdx". When plugsdir is still
        /// "", the placeholder is replaced by an empty string.
        /// </summary>
        public string PlugPathToPlugins(string path)
        {
            string plugdir = plugsdir;
            if(plugdir.LastIndexOf("\\") >= 0)
                plugdir = plugdir.Remove(plugdir.LastIndexOf("\\"));
            path = path.Replace("%PLUG_PATH%",plugdir);
            return path;
        }
	}
}
