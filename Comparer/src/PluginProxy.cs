/*
 * Wraps the native library "wdx_proxy.dll", through which WDX content plugins are queried. Each
 * call resolves its export by name with GetProcAddress and turns the result into a delegate. Calls
 * must come in this order: Load stores the module handle, InitializePlugins registers a
 * '?'-separated list of plugin files, the query methods follow, and Free releases the library.
 * Query methods take a zero-based plugin number that indexes the registered list for the INI name,
 * and they pass that number plus one to the proxy.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Comparer
{
    class PluginProxy
    {
        #region Define DLL function signature
        // Pointer to the DLL function to be called
        private IntPtr pDll = IntPtr.Zero;
        // Pointer to the Address of the function to be called
        private IntPtr pAddressOfFunctionToCall = IntPtr.Zero;
        private const int MAX_PATH = 1024;
        private List<string> plugsnames;
        private bool DEBUGM = false;


        public PluginProxy()
        {
        }//Constructor

        /// <summary>
        /// This proc will create the plugins DLL. It is required by the
        /// plugins interface so must be called before you call any other
        /// plugins procedures.
        /// </summary>
        /// <remarks></remarks>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate void T_CREATE_DLL(int pluginNumber);
        /// <summary>
        /// Only this signature is marked Cdecl with ANSI strings; the other delegates use the
        /// marshaller's default convention.
        /// </summary>
        private T_CREATE_DLL dll_proc_createDLL;

        private delegate bool T_LOAD_WDX(int pluginToLoad, StringBuilder defIni);
        private T_LOAD_WDX dll_proc_loadWDX;

        private delegate string T_GET_FIELD_LIST(int pluginToCheck);
        private T_GET_FIELD_LIST dll_func_getFieldList;

        /// <summary>
        /// Both string arguments are marshalled as ANSI (LPStr) strings.
        /// </summary>
        private delegate string T_GET_WDX_INFO(int pluginToUse, [MarshalAs(UnmanagedType.LPStr)] string fileToCheck, [MarshalAs(UnmanagedType.LPStr)] string fieldName);
        private T_GET_WDX_INFO dll_func_GetWdxInfo;

        private delegate void T_FREE_WDX(int pluginToUse);
        private T_FREE_WDX dll_proc_FreeWdx;

        private delegate void T_CLEAN_DLL(int pluginToUse);
        private T_CLEAN_DLL dll_proc_cleanDLL;
        private delegate int T_SETPLUGINPATH(string listOfPath);
        private T_SETPLUGINPATH dll_set_pluginpath;

        private delegate string T_GET_FIELD_LIST_TYPE(int pluginToCheck);
        private T_GET_FIELD_LIST_TYPE getFieldsTypes;


        #endregion Define DLL function signature

        #region DLL Func Declarations
        private delegate string T_GET_WDX_INFO_EXTENDED(int pluginToUse, [MarshalAs(UnmanagedType.LPStr)] string fileToCheck, int fieldIndex, int unitIndex);
        private T_GET_WDX_INFO_EXTENDED dll_func_GetWdxInfoExt;

        private delegate string T_GET_DETECT(int pluginToLoad);
        private T_GET_DETECT getDetect;

        #endregion DLL Func Declarations
        #region Proxy Funcs
        private delegate void T_SETDEBUG(bool wantedState);
        #endregion
        #region My Functions

        /// <summary>
        /// Call this function to let the DLL proxy to open the plugin dll into memmory.
        /// </summary>
        /// <remarks></remarks>
        public IntPtr Load()
        {
            try
            {
                // The handle is kept in pDll, which every other method uses to look up exports.
                pDll = NativeMethods.LoadLibrary("wdx_proxy.dll");
                return pDll;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Call this function to let the DLL proxy to release the plugins dll.
        /// </summary>
        /// <remarks></remarks>
        public bool Free()
        {
            try
            {
                // After this succeeds, delegates fetched earlier point into an unloaded module and
                // must not be called.
                return NativeMethods.FreeLibrary(pDll);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Numeric values 0 to 9 match the type codes returned by the proxy's getFieldListType,
        /// which GetFields compares against.
        /// </summary>
        public enum Fields
        {
            ft_nomorefields,
            ft_numeric_32,
            ft_numeric_64,
            ft_numeric_floating,
            ft_date,
            ft_time,
            ft_boolean,
            ft_multiplechoice,
            ft_string,
            ft_fulltext
        } // Fields

        public bool InitializePlugins(string plugpath)
        {
            plugsnames = new List<string>();
            // Each '?'-separated piece becomes one entry, and its position is the zero-based
            // plugin number. For example "a.wdx?b.wdx" yields two entries, so createDll receives
            // 2.
            string[] pluginFilenames = plugpath.Split('?');//nazwy plików WDX

            foreach (string pluginFilename in pluginFilenames)
                plugsnames.Add(pluginFilename);

            if (this.pDll != IntPtr.Zero)
            {
                this.dll_proc_createDLL = (T_CREATE_DLL)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "createDll"), typeof(T_CREATE_DLL));
                if (dll_proc_createDLL != null)
                {
                    // createDll is told the plugin count before SetPluginList receives the unsplit
                    // list. True is returned only when both exports were called.
                    dll_proc_createDLL(plugsnames.Count);

                    dll_set_pluginpath = (T_SETPLUGINPATH)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "SetPluginList"), typeof(T_SETPLUGINPATH));
                    if (this.dll_set_pluginpath != null)
                    {
                        dll_set_pluginpath(plugpath);
                        return true;
                    }
                }
            }
            return false;
        }

        public string GetDetect(int plugnr)
        {
            string _tempS = "";

            dll_proc_loadWDX = (T_LOAD_WDX)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "loadWDX"), typeof(T_LOAD_WDX));
            if (dll_proc_loadWDX != null)
            {
                // The INI name derived from the plugin file is placed in a 256-character buffer
                // and passed to loadWDX.
                StringBuilder _ini = new StringBuilder(string.Empty);
                _ini.Capacity = 256;
                _ini.Append(GetIniName(plugnr));
                // The proxy numbers plugins from 1, hence the +1 on every call.
                dll_proc_loadWDX(plugnr + 1, _ini);//inicjalizowanie plug-inu

                this.getDetect = (T_GET_DETECT)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "getDetect"), typeof(T_GET_DETECT));
                if (getDetect != null)
                {
                    _tempS = getDetect(plugnr + 1);
                }

                this.dll_proc_FreeWdx = (T_FREE_WDX)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "freeWdx"), typeof(T_FREE_WDX));
                if (this.dll_proc_FreeWdx != null)
                {
                    // The plugin is released with -1 once its detect string has been read.
                    dll_proc_FreeWdx(-1);
                }
            }
            return _tempS;
        }//GetDetect

        public string GetFields(int plugnr)
        {
            String _tempS = "";

            dll_proc_loadWDX = (T_LOAD_WDX)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "loadWDX"), typeof(T_LOAD_WDX));
            if (dll_proc_loadWDX != null)
            {
                StringBuilder _ini = new StringBuilder(string.Empty);
                _ini.Capacity = 256;
                _ini.Append(GetIniName(plugnr));
                dll_proc_loadWDX(plugnr + 1, _ini);//inicjalizowanie plug-inu

                this.dll_func_getFieldList = (T_GET_FIELD_LIST)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "getFieldList"), typeof(T_GET_FIELD_LIST));
                if (this.dll_func_getFieldList != null)
                {
                    string fieldstxt = this.dll_func_getFieldList(plugnr + 1);
                    string[] _fieldsAll;
                    string[] _fieldsTypes;
                    // Names and type codes are parallel lists: the i-th type code belongs to the
                    // i-th name.
                    _fieldsAll = fieldstxt.Split(';');

                    this.getFieldsTypes = (T_GET_FIELD_LIST_TYPE)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "getFieldListType"), typeof(T_GET_FIELD_LIST_TYPE));
                    string typestxt = "";
                    if (this.getFieldsTypes != null)
                    {
                        typestxt = this.getFieldsTypes(plugnr + 1);

                        _fieldsTypes = typestxt.Split(';');
                        int fieldtype;
                        for (int i = 0; i < _fieldsAll.Length; i++)
                        {
                            // An empty type code becomes -1, which the range test below rejects.
                            if (_fieldsTypes[i] != "")
                            {
                                fieldtype = int.Parse(_fieldsTypes[i]);//sprawdzamy czy ma właściwy typ danych
                            }//if
                            else
                            {
                                fieldtype = -1;
                            }//else

                            // Only codes strictly between ft_nomorefields (0) and ft_fulltext (9)
                            // are kept, i.e. 1 to 8. For example, names "Size;Text;Title" with
                            // types "2;9;8" give "Size;Title" after the trailing ';' is trimmed.
                            if (fieldtype > (int)Fields.ft_nomorefields && fieldtype < (int)Fields.ft_fulltext)
                                _tempS += _fieldsAll[i] + ";";
                        }//for

                        _tempS = _tempS.TrimEnd(';');
                    }//if getter!=null
                }//if null
            }//if WDXnull

            return _tempS;

        }//GetFields

        public string GetValue(int nr, string file, int plugnr)
        {
            string _tempS = "";
            this.dll_func_GetWdxInfoExt = (T_GET_WDX_INFO_EXTENDED)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "getWdxInfoExtended"), typeof(T_GET_WDX_INFO_EXTENDED));
            if (this.dll_func_GetWdxInfoExt != null)
            {
                // The field index and the plugin number both become one-based, and unit 0 is
                // requested. Unlike the other queries, this method does not call loadWDX.
                _tempS = this.dll_func_GetWdxInfoExt(plugnr + 1, file, nr + 1, 0);
                Debug.WriteLine(nr.ToString() + " : " + _tempS);
            }
            return _tempS;
        }//GetValue

        public string GetValueStr(string name, string file, int plugnr)
        {
            string _tempS = "";

            // Debug mode in the proxy is switched on before each named query.
            T_SETDEBUG setDeb = (T_SETDEBUG)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "setDEBUG"), typeof(T_SETDEBUG));
            if (setDeb != null)
            {
                setDeb(true);
            }

            this.dll_proc_loadWDX = (T_LOAD_WDX)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "loadWDX"), typeof(T_LOAD_WDX));
            if (dll_proc_loadWDX != null)
            {
                StringBuilder _ini = new StringBuilder(string.Empty);
                _ini.Capacity = 256;
                _ini.Append(GetIniName(plugnr));
                dll_proc_loadWDX(plugnr + 1, _ini);//inicjalizowanie plug-inu

                this.dll_func_GetWdxInfo = (T_GET_WDX_INFO)Marshal.GetDelegateForFunctionPointer(NativeMethods.GetProcAddress(pDll, "getWdxInfo"), typeof(T_GET_WDX_INFO));
                if (this.dll_func_GetWdxInfo != null)
                {
                    // Looks the field up by its name rather than by its index.
                    _tempS = this.dll_func_GetWdxInfo(plugnr + 1, file, name);
                    Debug.WriteLine(name+" : "+_tempS);
                }
            }

            return _tempS;
        }//GetValueStr

        #endregion
        #region Helper Functions
        private string GetIniName(int plugnr)
        {
            // Needs InitializePlugins to have filled plugsnames, and plugnr must be inside that
            // list. The part after the last dot is replaced, so "C:\p\foo.wdx" becomes
            // "C:\p\foo.ini". A name without a dot makes Substring throw
            // ArgumentOutOfRangeException.
            string _tempS = plugsnames[plugnr];
            _tempS = _tempS.Substring(0,_tempS.LastIndexOf('.'));
            _tempS += ".ini";
            return _tempS; 
        }

        private string CorrectTimeNumber(int nr)
        {
            // Pads non-negative single digits with a leading zero: 7 gives "07", 12 gives "12" and
            // -3 gives "-3".
            if (nr >= 10 || nr < 0)
                return nr.ToString();
            else
                return "0" + nr.ToString();

        }//CorrectTimeNumber

        public static object RawDeserialize(byte[] rawData, int position, Type anyType)
        {
            // Copies Marshal.SizeOf(anyType) bytes from position into an unmanaged buffer and
            // reads the structure back from there. For PlugDate that is three UInt16 fields, 6
            // bytes. Null is returned when the structure is larger than the whole array.
            int rawsize = Marshal.SizeOf(anyType);
            if (rawsize > rawData.Length)
                return null;
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.Copy(rawData, position, buffer, rawsize);
            object retobj = Marshal.PtrToStructure(buffer, anyType);
            // The unmanaged buffer is freed only after PtrToStructure has copied the data into a
            // managed object.
            Marshal.FreeHGlobal(buffer);
            return retobj;
        }//RawDeserialize
        #endregion Helper Functions

        /// <summary>
        /// Three 16-bit fields in sequential layout, 6 bytes, readable with RawDeserialize;
        /// PlugTime below has the same shape.
        /// </summary>
        public struct PlugDate
        {
            public UInt16 wYear;
            public UInt16 wMonth;
            public UInt16 wDay;
        }

        public struct PlugTime
        {
            public UInt16 wHour;
            public UInt16 wMinute;
            public UInt16 wSecond;
        }

        private string CorrectText(string text)
        {
            string _tempS = "";
            // Returns the text up to the first NUL character, so "ab\0cd" becomes "ab".
            for (int i = 0; i < text.Length; i++)
            {
                if (!text[i].Equals('\0'))
                    _tempS += text[i];
                else
                    break;
            }//for
            return _tempS;
        }//CorrectText
    }//PluginProxy
}//namespace
