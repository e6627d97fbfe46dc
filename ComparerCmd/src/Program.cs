/*
 * Prints a file's general properties and the field values that content plugins report for it,
 * either to the console or into an output.html page next to the executable. Main turns the
 * arguments into static flags for HTML output, config path, plugin-directory scan and debug.
 * ProcessFile then loads the settings, and GetSingleFileInfo drives the rest: general info first,
 * then the plugins configured for the file's extension, optionally joined by every .wdx found
 * under the plugins directory. All methods share static state. setc must exist before any plugin
 * lookup, and twhtml is opened by GenerateHTMLHead and closed at the end of GetSingleFileInfo, so
 * every HTML row has to be written between those two points.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security;
using Comparer;

namespace ComparerCmd
{
	class Program
	{
        /// <summary>
        /// Created anew by each ProcessFile call and read afterwards by GetSingleFileInfo and
        /// CreatePluginsInfo.
        /// </summary>
        static SettingsClass setc;
		/// <summary>
		/// Set by the -h switch and checked by every output method to choose between console lines
		/// and HTML rows.
		/// </summary>
		static bool givehtml = false;
		/// <summary>
		/// Starts as the executable's full path. Main cuts it down to the executable's directory,
		/// uses that for the CSS and HTML paths, and then points it at comparer.ini there; a -c
		/// switch parsed later replaces it.
		/// </summary>
		static string myini = Assembly.GetExecutingAssembly().Location;
		static string mycss;
		static string myhtml;
        /// <summary>
        /// Used only by GenerateCSS and closed there.
        /// </summary>
        static TextWriter tw;
        /// <summary>
        /// Open only between GenerateHTMLHead and the end of GetSingleFileInfo.
        /// </summary>
        static TextWriter twhtml;
        /// <summary>
        /// Working copy of the arguments. CheckParam removes each recognised switch, so whatever is
        /// left is taken as the file name.
        /// </summary>
        static List<string> lista = new List<string>();
        static string firstfile = "";
        /// <summary>
        /// Set by -a; makes GetSingleFileInfo add every .wdx file found under the plugins
        /// directory.
        /// </summary>
        static bool scandirs = false;
        static List<string> listwdx;
        /// <summary>
        /// Set by -d; makes CreatePluginsInfo also report plugins that returned no values and the
        /// case of no plugins at all.
        /// </summary>
        static bool debugmode = false;
		
		[STAThread]
		static void Main(string[] args)
		{
			// Keeps the trailing separator, e.g. "/app/ComparerCmd.exe" gives "/app/", so bare
			// file names can be appended directly.
			myini = myini.Remove(myini.LastIndexOf(Path.DirectorySeparatorChar)+1);
			mycss = myini + "output.css";
			myhtml = myini + "output.html";
			myini = myini + "comparer.ini";

            if(args.Length > 0)
            {
                // With a single argument only -ver is treated as a switch; anything else,
                // including "-h", is taken as the file name.
                if(args.Length == 1)
                {
                    if(args[0].ToUpper().Equals("-VER"))
                        ShowVerInfo();
                    else
                    {
                        firstfile = args[0];
                        ProcessFile(firstfile);
                    }
                }
                else
                {
                    for(int i = 0; i < args.Length; i++)
                        lista.Add(args[i]);

                    // Each call consumes only the first occurrence of its switch. For -c the entry
                    // after the switch is consumed too, as the config path, which must be in place
                    // before ProcessFile creates the settings.
                    givehtml = CheckParam(ref lista,"-h");
                    CheckParam(ref lista,"-c");
                    CheckParam(ref lista,"-a");
                    CheckParam(ref lista,"-d");

                    // Exactly one leftover entry is processed as the file. Two or more leftovers
                    // produce no output, and none shows the usage text.
                    if(lista.Count > 0)
                    {
                        if(lista.Count == 1)
                        {
                            firstfile = lista[0];
                            ProcessFile(firstfile);
                        }
                    }
                    else
                        PrintInfo();
                }
            }
            else
				PrintInfo();			
		}

        static void ShowVerInfo()
        {
            Assembly ad = Assembly.GetExecutingAssembly();
            Console.WriteLine("");
            Console.WriteLine("--ComparerCmd info--");
            Console.WriteLine("");
            Console.WriteLine("Version: " + ad.GetName().Version.ToString());
            object[] attributes = ad.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (attributes.Length == 1)
                Console.WriteLine("Title:\t" + ((AssemblyTitleAttribute)attributes[0]).Title);
            attributes = ad.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            if (attributes.Length == 1)
                Console.WriteLine("Description:\t" + ((AssemblyDescriptionAttribute)attributes[0]).Description);
            attributes = ad.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            if (attributes.Length == 1)         
                Console.WriteLine("Company:\t" + ((AssemblyCompanyAttribute)attributes[0]).Company);
            attributes = ad.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (attributes.Length == 1)
                Console.WriteLine("Product:\t" + ((AssemblyProductAttribute)attributes[0]).Product);
            attributes = ad.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attributes.Length == 1)
                Console.WriteLine("Copyright:\t" + ((AssemblyCopyrightAttribute)attributes[0]).Copyright);
            Console.WriteLine("Special thanks:\tHelper7731 (for a work with wdx_proxy.dll)");
        }

        /// <summary>
        /// Settings are read here, after argument parsing, so the path given with -c is the one
        /// opened; if that file does not exist, SettingsClass falls back to defaults.
        /// </summary>
        static void ProcessFile(string filename)
        {
            setc = new SettingsClass(myini);
            setc.ReadGeneral();
            GetSingleFileInfo(filename);
        }
	
        private static void GetSingleFileInfo(string filename)
		{
            // The page head is written before the existence check, so a missing file still yields
            // a complete page containing an error row.
            if (givehtml)
            {
                GenerateCSS();
                GenerateHTMLHead(filename);   
            }

            if(!File.Exists(filename))
            {
                if(givehtml)
                {
                    twhtml.WriteLine("<tr>\r\n<th class=\"nofile\" colspan=\"2\">File does not exist!</th>\r\n</tr>");
                    twhtml.WriteLine("</table>\r\n</div>\r\n");
                    // An empty result, from either a missing or an empty footer.html, leaves the
                    // footer out. Otherwise %f becomes the file-name part and %p the directory
                    // part, both HTML-escaped.
                    string footer = GetFromFile("footer.html");
                    if(!footer.Equals(""))
                    {
                        footer = footer.Replace("%f",HtmlText(GetFilePath(filename)));
                        footer = footer.Replace("%p",HtmlText(GetPath(filename)));
                        twhtml.WriteLine(footer);
                    }
                    twhtml.WriteLine("</body>\r\n</html>");
                    twhtml.Close();
                }
                else
                    Console.WriteLine("File \"" + filename + "\" does not exist!");
                
            }
            else
            {
                CreateGeneralInfo(filename);
                // Keeps the dot, so "a.txt" gives ".txt", which ReadPlugins matches as "*.txt"; a
                // name with no extension gives "", matched as "*".
                string extension = Path.GetExtension(filename);
                // Replaces setc.plugins with the configured plugins whose extension list matches
                // this file.
                setc.ReadPlugins(extension);
                // Scanned plugins are added after ReadPlugins, so configured entries keep their
                // own field filters. Each new entry gets "*.*" as its extensions and "*;" as its
                // fields, so it applies to any file and returns all of its fields.
                if(scandirs)
                {
                    listwdx = new List<string>();
                    SearchPlugins(setc.plugsdir,ref listwdx);
                    for(int i = 0; i < listwdx.Count; i++)
                    {
                        // Duplicates are detected by full path, ignoring case.
                        if(!WDXExist(listwdx[i],setc.plugins))
                        {
                            setc.plugins.Add(new Plug(listwdx[i],"*.*","*;"));
                        }
                    }
                }
                CreatePluginsInfo(filename);
                if(givehtml)
                {
                    twhtml.WriteLine("</table>\r\n</div>\r\n");
                    string footer = GetFromFile("footer.html");
                    if(!footer.Equals(""))
                    {
                        footer = footer.Replace("%f",HtmlText(GetFilePath(filename)));
                        footer = footer.Replace("%p",HtmlText(GetPath(filename)));
                        twhtml.WriteLine(footer);
                    }
                    twhtml.WriteLine("</body>\r\n</html>");
                    // Closing the writer flushes the page to output.html.
                    twhtml.Close();
                }
            }
		}

        /// <summary>
        /// Writes the same properties in both modes. The console shows the size as "&lt;n&gt; b"
        /// and the HTML as "&lt;n&gt;b".
        /// </summary>
        static void CreateGeneralInfo(string firstFile)
        {
            if(!givehtml)
            {
                Console.WriteLine("");
                Assembly ad = Assembly.GetExecutingAssembly();
                Console.WriteLine("ComparerCmd " + ad.GetName().Version.ToString());
                Console.WriteLine("");
                FileInfo info = new FileInfo(firstFile);
                Console.WriteLine("========================================");
                Console.WriteLine("General");
                Console.WriteLine("========================================");
                Console.WriteLine("Name:\t" + info.Name);
                Console.WriteLine("Path:\t" + info.DirectoryName);
                Console.WriteLine("Size:\t" + info.Length.ToString() + " b");
                Console.WriteLine("Attributes:\t" + info.Attributes.ToString());
                Console.WriteLine("Created:\t" + info.CreationTime.ToString());
                Console.WriteLine("Last Access:\t" + info.LastAccessTime.ToString());
                Console.WriteLine("Last Write:\t" + info.LastWriteTime.ToString());
                Console.WriteLine("========================================");
                Console.WriteLine("");
            }
            else
            {
                FileInfo info = new FileInfo(firstFile);
                Assembly ad = Assembly.GetExecutingAssembly();

                twhtml.WriteLine("<tr>\r\n<th colspan=\"2\">General</th>\r\n</tr>");
                twhtml.WriteLine("<tr><td>Name</td><td>" + HtmlText(info.Name) + "</td></tr>");
                twhtml.WriteLine("<tr><td>Path</td><td>" + HtmlText(info.DirectoryName) + "</td></tr>");
                twhtml.WriteLine("<tr><td>Size</td><td>" + info.Length.ToString() + "b</td></tr>");
                twhtml.WriteLine("<tr><td>Attributes</td><td>" + info.Attributes.ToString() + "</td></tr>");
                twhtml.WriteLine("<tr><td>Created</td><td>" + info.CreationTime.ToString() + "</td></tr>");
                twhtml.WriteLine("<tr><td>Last Access</td><td>" + info.LastAccessTime.ToString() + "</td></tr>");
                twhtml.WriteLine("<tr><td>Last Write</td><td>" + info.LastWriteTime.ToString() + "</td></tr>");
            }  
        }

        /// <summary>
        /// Loads the proxy once and initialises all plugins in a single call, passing their paths
        /// joined by '?', e.g. "a.wdx?b.wdx". The index i later passed to GetFields and GetValueStr
        /// is the position in that joined list, so setc.plugins must keep the same order until Free
        /// is called.
        /// </summary>
        static void CreatePluginsInfo(string firstFile)
        {
            if(setc.plugins.Count > 0)
            {
                PluginProxy wdxproxy = new PluginProxy();
                wdxproxy.Load();
                string pluginsarg = "";

                for(int i = 0; i < setc.plugins.Count; i++)
                    pluginsarg = pluginsarg + setc.plugins[i]._path + "?";
                // Removes the separator left after the last path.
                pluginsarg = pluginsarg.TrimEnd('?');

                wdxproxy.InitializePlugins(pluginsarg);

                for(int i = 0; i < setc.plugins.Count; i++)
                {
                    string value = "";
                    string filter;

                    List<FieldInfo> list = new List<FieldInfo>();
                    // The proxy returns field names separated by ';'. A field's position j in this
                    // array is the number the Fields filter refers to.
                    string[] fields = wdxproxy.GetFields(i).Split(';');
                    for(int j = 0; j < fields.Length; j++)
                    {
                        filter = setc.plugins[i]._fields;
                        // A "*" anywhere in the filter selects every field. Otherwise the index
                        // must appear between semicolons: ";0;3;" selects fields 0 and 3, while
                        // "0;3;" selects only field 3 because 0 has no leading semicolon.
                        if(filter.Contains("*") || filter.Contains(";" + j.ToString() + ";"))
                        {
                            value = wdxproxy.GetValueStr(fields[j],firstFile,i);
                            // Trailing NUL characters are removed so that a NUL-padded empty value
                            // compares equal to "" and is skipped.
                            value = value.TrimEnd(Convert.ToChar(0));
                            if(!value.Equals(""))
                                list.Add(new FieldInfo(fields[j],value));
                        }
                    }

                    // A plugin with no non-empty values is reported only in debug mode; otherwise
                    // it is left out silently.
                    if(list.Count == 0)
                    {
                        if(debugmode)
                        {
                            if(!givehtml)
                            {
                                Console.WriteLine("========================================");
                                Console.WriteLine("Plugin:\t" + setc.plugins[i]._name + "<NO FIELDS>");
                                Console.WriteLine("----------------------------------------");           
                                Console.WriteLine("");
                            }
                            else
                                twhtml.WriteLine("<tr>\r\n<th class=\"nofields\" colspan=\"2\">" + HtmlText(setc.plugins[i]._name) + " &lt;NO FIELDS&gt;</th>\r\n</tr>");
                        }
                    }
                    else
                    {
                        if(!givehtml)
                        {
                            Console.WriteLine("========================================");
                            Console.WriteLine("Plugin:\t" + setc.plugins[i]._name);
                            Console.WriteLine("----------------------------------------");
                            for(int j = 0; j < list.Count; j++)
                                Console.WriteLine(list[j]._fname + ":\t" + list[j]._fvalue);
                            Console.WriteLine("========================================");
                            Console.WriteLine("");
                        }
                        else
                        {
                            twhtml.WriteLine("<tr>\r\n<th colspan=\"2\">" + HtmlText(setc.plugins[i]._name) + "</th>\r\n</tr>");
                            for(int j = 0; j < list.Count; j++)
                                twhtml.WriteLine("<tr><td>" + HtmlText(list[j]._fname) + "</td><td>" + HtmlText(list[j]._fvalue) + "</td></tr>");
                        }
                    }
                }
                wdxproxy.Free();
            }
            else
            {
                if(debugmode)
                {
                    if(!givehtml)
                        Console.WriteLine("<NO PLUGINS>");
                    else
                        twhtml.WriteLine("<tr>\r\n<th colspan=\"2\">&lt;NO PLUGINS&gt;</th>\r\n</tr>");
                }
            }
        }

        /// <summary>
        /// Writes the stylesheet only when output.css is missing, so an existing file, edited or
        /// not, is kept as it is.
        /// </summary>
        static void GenerateCSS()
        {   
            if(!File.Exists(mycss))
            {
                tw = new StreamWriter(mycss);
                tw.WriteLine("body\r\n{\r\nbackground-color: White;\r\nmargin: 0;\r\npadding: 0;text-align: center;\r\n}");
                tw.WriteLine("#main\r\n{\r\ntop: 0;\r\nright: 0;\r\nbottom: 0;\r\nleft: 0;\r\nwidth: 50%;\r\nmargin: auto;\r\n}");
                tw.WriteLine("h1\r\n{\r\nfont-weight:bold;\r\nfont-size:x-large;\r\ncolor: rgb(62,196,228);\r\n}");
                tw.WriteLine(".tablemain\r\n{\r\ntext-align:left;\r\nfont-size: small;\r\ncolor:Black;\r\nbackground:rgb(239,239,239);");
                tw.WriteLine("border: solid 1px rgb(62,196,228);\r\nempty-cells:show;\r\nborder-spacing:0px;\r\nborder-collapse:collapse;\r\n}");
                tw.WriteLine("th\r\n{\r\ntext-align:left;\r\nfont-weight:bold;\r\ncolor:Black;\r\nbackground: rgb(185,232,244);");
                tw.WriteLine("border: solid 1px rgb(62,196,228);\r\npadding: 2px 2px 2px 2px;\r\n}");
                tw.WriteLine("td\r\n{\r\nborder: solid 1px rgb(62, 196, 228);\r\npadding: 5px 5px 5px 5px;\r\n}");
                tw.WriteLine(".nofile\r\n{\r\nborder: solid 1px rgb(255,0,0);\r\npadding: 5px 5px 5px 5px;");
                tw.WriteLine("background:rgb(255,255,0);\r\ncolor:Black;\r\ntext-align:center;\r\n}");
                tw.WriteLine(".nofields\r\n{\r\nborder: solid 1px rgb(62, 196, 228);\r\npadding: 5px 5px 5px 5px;\r\n}");
                tw.Close();
            }
        }

        /// <summary>
        /// Always recreates output.html, links the stylesheet by relative name from the same
        /// directory, and leaves the div and table open; GetSingleFileInfo writes the rows and
        /// closes them.
        /// </summary>
        static void GenerateHTMLHead(string filename)
        {
            if(File.Exists(myhtml))
                File.Delete(myhtml);
            twhtml = new StreamWriter(myhtml);
            twhtml.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
            twhtml.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"en\" lang=\"en\">");
            twhtml.WriteLine("<head>");
            twhtml.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
            twhtml.WriteLine("<meta name=\"keywords\" content=\"ComparerCmd,velvilia,\" />");
            twhtml.WriteLine("<meta name=\"description\" content=\"ComparerCmd - file's properties information.\" />");
            twhtml.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"output.css\" />");
            twhtml.WriteLine("<title>ComparerCmd - " + HtmlText(filename) + "</title>");
            twhtml.WriteLine("</head>\r\n<body>\r\n<div id=\"main\">");
            // If header.html is missing or empty, a plain heading with the escaped file name is
            // written. Otherwise its %f and %p placeholders are replaced the same way as in the
            // footer.
            string header = GetFromFile("header.html");
            if(header.Equals(""))
                twhtml.WriteLine("<h1>" + HtmlText(filename) + "</h1>");
            else
            {
                header = header.Replace("%f",HtmlText(GetFilePath(filename)));
                header = header.Replace("%p",HtmlText(GetPath(filename)));
                twhtml.WriteLine(header);
            }
            twhtml.WriteLine("<table class=\"tablemain\" width=\"100%\">");  
        }

        /// <summary>
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with XML entities; null
        /// becomes an empty string.
        /// </summary>
        private static string HtmlText(string text)
        {
            return text == null ? "" : SecurityElement.Escape(text);
        }

        /// <summary>
        /// Keeps everything up to and including the last separator, e.g. "/a/b.txt" gives
        /// "/a/"; a name without a separator gives "".
        /// </summary>
        private static string GetPath(string filename)
        {
            filename = filename.Substring(0,filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            return filename;
        }

        /// <summary>
        /// Returns the part after the last separator, e.g. "/a/b.txt" gives "b.txt"; with no
        /// separator the whole name is returned.
        /// </summary>
        private static string GetFilePath(string filename)
        {
            filename = filename.Substring(filename.LastIndexOf(Path.DirectorySeparatorChar) + 1,filename.Length - filename.LastIndexOf(Path.DirectorySeparatorChar) - 1);
            return filename;
        }

        /// <summary>
        /// Reads from the executable's directory, not the current directory, and rejoins the lines
        /// with "\r\n". It returns "" both for a missing file and for an empty one, and callers
        /// treat "" as absent.
        /// </summary>
        static string GetFromFile(string extfile)
        {
            string everything = "";
            string source = Assembly.GetExecutingAssembly().Location;
            source = source.Remove(source.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            source = source + extfile;

            if(File.Exists(source))
            {
                TextReader tr = new StreamReader(source);
                string line;
                while((line = tr.ReadLine()) != null)
                    everything = everything + line + "\r\n";
                tr.Close();
            }

            return everything;
        }

        /// <summary>
        /// Compares ignoring case and handles only the first matching entry, setting the static
        /// flag for that switch and removing the entry from the list.
        /// </summary>
        static bool CheckParam(ref List<string> lista, string par)
        {
            for(int i = 0; i < lista.Count; i++)
            {
                if(lista[i].ToUpper().Equals(par.ToUpper()))
                {
                    if(par.ToUpper().Equals("-H"))
                    {
                        givehtml = true;
                        lista.RemoveAt(i);
                        return true;
                    }
                    else if(par.ToUpper().Equals("-C"))
                    {
                        // If -c is the last entry, it is removed and false is returned, so myini
                        // keeps the default path next to the executable.
                        if(i+1 < lista.Count)
                        {
                            myini = lista[i+1];
                            lista.RemoveAt(i+1);
                            lista.RemoveAt(i);
                            return true;
                        }
                        else
                        {
                            lista.RemoveAt(i);
                            return false;
                        }
                    }
                    else if(par.ToUpper().Equals("-A"))
                    {
                        scandirs = true;
                        lista.RemoveAt(i);
                        return true;
                    }
                    else if(par.ToUpper().Equals("-D"))
                    {
                        debugmode = true;
                        lista.RemoveAt(i);
                        return true;
                    }

                    // A switch name other than the four above returns true and leaves the entry in
                    // the list.
                    return true;
                }
            }
            return false;
        }

        static void PrintInfo()
        {
            Console.WriteLine("Too less parameters!");
            Console.WriteLine("");
            Console.WriteLine("For file info use:");
            Console.WriteLine("");
            Console.WriteLine("\tcomparercmd.exe file");
            Console.WriteLine("");
            Console.WriteLine("where \"file\" is the name of your file.");
            Console.WriteLine("");
            Console.WriteLine("To see version info use:");
            Console.WriteLine("");
            Console.WriteLine("\tcomparercmd.exe -ver");
            Console.WriteLine("");
            Console.WriteLine("Parameters:");
            Console.WriteLine("");
            Console.WriteLine("-h\t- prints out HTML info file");
            Console.WriteLine("-c %C\t- uses config file specified by \"%C\" parameter");
            Console.WriteLine("-a\t- scans plugins dir automatically");
            Console.WriteLine("-d\t- shows additional info about empty plugins");
            Console.WriteLine("");
            Console.WriteLine("NOTES:");
            Console.WriteLine("");
            Console.WriteLine("If \"header.html\" file exist in ComparerCmd.exe directory, its content will be placed above table in generated HTML file");
            Console.WriteLine("");
            Console.WriteLine("If \"footer.html\" file exist in ComparerCmd.exe directory, its content will be placed below table in generated HTML file");
        }

        /// <summary>
        /// Walks the tree depth-first, adding full paths of *.wdx files in each directory before
        /// descending into its subdirectories. A directory that does not exist adds nothing.
        /// </summary>
        static void SearchPlugins(string sciezka, ref List<string> listwdx)
        {
            if(Directory.Exists(sciezka))
            {
                DirectoryInfo work = new DirectoryInfo(sciezka);
                FileInfo[] wdxfiles = work.GetFiles("*.wdx");
                foreach (FileInfo elem in wdxfiles)
                    listwdx.Add(elem.FullName);
                DirectoryInfo[] dirs = work.GetDirectories();
                foreach(DirectoryInfo elem in dirs)
                    SearchPlugins(elem.FullName,ref listwdx);
            }
        }

        /// <summary>
        /// Compares full paths after upper-casing both, so "C:\P\A.WDX" matches "c:\p\a.wdx".
        /// </summary>
        static bool WDXExist(string elem, List<Plug> lista)
        {
            for(int i = 0; i < lista.Count; i++)
            {
                if(lista[i]._path.ToUpper().Equals(elem.ToUpper()))
                    return true;
            }
            return false;
        }
	}
}
