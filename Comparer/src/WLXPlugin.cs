/*
 * Loads a plugin DLL and calls two of its exports, ListGetPreviewBitmap and ListGetDetectString,
 * by looking them up by name and binding them to delegates. Load must run first, because it stores
 * the module handle that GetPreview and GetDetect check. Until that handle is non-zero they return
 * null and "". Each call looks its export up again into the shared pAddressOfFunctionToCall field.
 * Free releases the module stored by the last Load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
namespace Comparer
{
    class WLXPlugin
    {
        #region private members
        /// <summary>
        /// Size in bytes of the buffer handed to ListGetDetectString.
        /// </summary>
        private const int MAX_PATH = 256;
        private IntPtr pDll;
        private IntPtr pAddressOfFunctionToCall;
        #endregion

        #region delegate functions
        /// <summary>
        /// This delegate has no calling-convention attribute, so it uses the platform default,
        /// stdcall, as ListGetPreviewBitmap below does.
        /// </summary>
        private delegate void ListGetDetectString([MarshalAs(UnmanagedType.LPArray)] byte[] detstr, int maxlen);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate IntPtr ListGetPreviewBitmap(string FileToLoad, int width, int height, char[] contentbuf, int contentbuflen);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        #endregion

        #region public properties and methods
        /// <summary>
        /// LoadLibrary reports failure by returning zero rather than throwing, so callers must test
        /// the result. A thread abort during the call is cancelled with ResetAbort, and the method
        /// then returns zero.
        /// </summary>
        public IntPtr Load(string dllToLoad)
        {
            try
            {
                pDll = NativeMethods.LoadLibrary(dllToLoad);
                return pDll;

            }
            catch (System.Threading.ThreadAbortException)
            {
                System.Threading.Thread.ResetAbort();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
            return IntPtr.Zero;            
        }

        /// <summary>
        /// Releases the module from the last Load. With no module loaded the handle is zero, and
        /// FreeLibrary returns false.
        /// </summary>
        public bool Free()
        {
            try
            {
                bool retval = NativeMethods.FreeLibrary(pDll);
                return retval;
            }
            catch (System.Threading.ThreadAbortException)
            {
                System.Threading.Thread.ResetAbort();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
            return false;
        }

        public System.Drawing.Bitmap GetPreview(string filetoload, int wid, int hei)
        {
            System.Drawing.Bitmap bit;
            if(pDll != IntPtr.Zero)
            {                
                pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "ListGetPreviewBitmap");
                if(pAddressOfFunctionToCall != IntPtr.Zero)
                {
                    try
                    {
                        ListGetPreviewBitmap getprev =
                            (ListGetPreviewBitmap)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall,
                                                                                        typeof(ListGetPreviewBitmap));
                        System.IO.FileInfo fi = new System.IO.FileInfo(filetoload);
                        int fsize = 0;
                        // At most the first 8192 units of the file are passed to the plugin: a
                        // 20000-byte file gives 8192, and a 100-byte file gives 100. The count
                        // comes from bytes, but the buffer holds chars decoded by StreamReader, so
                        // ReadBlock may fill fewer.
                        if(fi.Length>8192)
                        {
                            fsize = 8192;
                        }
                        else
                        {
                            fsize = (int)fi.Length;
                        }
                        
                            char[] content = new char[fsize];
                        
                        // If reading fails, a message is shown and the zeroed buffer is still
                        // passed on, so the plugin is called either way.
                        try
                            {
                                System.IO.StreamReader str = new System.IO.StreamReader(filetoload);                          
                                str.ReadBlock(content, 0, fsize);                            
                                str.Close();
                            }
                            catch (Exception)
                            {
                                System.Windows.Forms.MessageBox.Show("Can't read file!");
                            }
                        
                        // The plugin's bitmap is copied, then deleted.
                        IntPtr hbitmap = getprev(filetoload, wid, hei, content, fsize);
                        bit = System.Drawing.Bitmap.FromHbitmap(hbitmap);
                        DeleteObject(hbitmap);
                        return bit;
                    }
                    catch(Exception)
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the plugin's detect string decoded with the system default code page, or "" when
        /// no module is loaded or the export is missing.
        /// </summary>
        public string GetDetect()
        {            
            if (pDll != IntPtr.Zero)
            {
                pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "ListGetDetectString");
                if (pAddressOfFunctionToCall != IntPtr.Zero)
                {
                    ListGetDetectString getstr =
                        (ListGetDetectString)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall,
                                                                                         typeof(ListGetDetectString));
                    byte[] detstr = new byte[MAX_PATH];                        
                        // Zeroing the first byte makes the result "" if the plugin writes nothing.
                        detstr[0] = 0;
                        getstr(detstr, MAX_PATH);

                        // Only the bytes before the terminating zero are decoded.
                        int detectlen = Array.IndexOf(detstr, (byte)0);
                        string detectstr = System.Text.Encoding.Default.GetString(detstr, 0, detectlen < 0 ? MAX_PATH : detectlen);
                        return detectstr;
                }
            }
            return "";
        }
        #endregion
        /// <summary>
        /// Copies rawsize bytes starting at position into unmanaged memory and reads them back as
        /// an instance of anyType. For example, an 8-byte struct at position 4 takes bytes 4 to 11.
        /// It returns null when the type is larger than the whole array.
        /// </summary>
        public static object RawDeserialize(byte[] rawData, int position, Type anyType)
        {
            int rawsize = Marshal.SizeOf(anyType);
            if (rawsize > rawData.Length) return null;
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.Copy(rawData, position, buffer, rawsize);
            object retobj = Marshal.PtrToStructure(buffer, anyType);
            Marshal.FreeHGlobal(buffer);
            return retobj;
        }
    }
}
