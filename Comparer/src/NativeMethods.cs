/*
 * Declares kernel32 calls to load a DLL, find an exported function by name and unload it;
 * WLXPlugin uses them for plugins.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Comparer
{
    static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
