/*
 * Fetches the icon the Windows shell shows for a file and returns it as a managed bitmap.
 * ReturnIcon calls SHGetFileInfo, wraps the returned icon handle, copies it into a Bitmap and then
 * releases the handle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;

namespace Comparer
{
    public class Iconizer
    {
        /// <summary>
        /// Mirrors the native SHFILEINFO layout. The two strings are fixed-size inline buffers of
        /// 260 and 80 characters, so the size passed to the call matches the native struct.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_LARGEICON = 0x0;       // 32x32
        private const uint SHGFI_SMALLICON = 0x1;       // 16x16

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public static System.Drawing.Bitmap ReturnIcon(string FileName)
        {
            var shinfo = new SHFILEINFO();
            var info = new FileInfo(FileName);
            var ext = info.Extension;
            if (String.IsNullOrEmpty(ext))
            {
                if ((info.Attributes & FileAttributes.Directory)!=0) // Folders
                    ext = "5EEB255733234c4dBECF9A128E896A1E";
                else // Files without extensions.
                    ext = "F9EB930C78D2477c80A51945D505E9C4";
            }
            else
            {
                if (ext.Equals(".exe",StringComparison.InvariantCultureIgnoreCase)
                    ||ext.Equals(".lnk",StringComparison.InvariantCultureIgnoreCase))
                {
                    ext = info.Name;
                }                    
            }

            // With only SHGFI_ICON set, the shell returns its large icon, because the large-icon
            // flag is zero. The return value is not checked; success is judged by the handle
            // below.
            var hImg = Iconizer.SHGetFileInfo(FileName, 0, 
                ref shinfo, (uint)Marshal.SizeOf(shinfo),
                Iconizer.SHGFI_ICON);

            Icon icon; 
            try
            {
                // A zero handle from a failed lookup makes FromHandle throw ArgumentException. It
                // is rethrown with the file name and with the original as the inner exception.
                icon = Icon.FromHandle(shinfo.hIcon);
            }
            catch (ArgumentException e)
            {
                throw new ArgumentException(
                    string.Format("File \"{0}\" doesn not exist!", FileName),e);
            }            
            
            // The bitmap is a copy, so the shell's icon is destroyed.
            Bitmap bitmap = icon.ToBitmap();
            icon.Dispose();
            DestroyIcon(shinfo.hIcon);
            return bitmap;
        }
    }
}
