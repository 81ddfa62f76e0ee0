/*
 * Exposes kernel32's LoadLibrary, GetProcAddress and FreeLibrary, so a native DLL can be loaded at
 * runtime, its exports resolved to function pointers, and the module released afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace mosaiceditor
{
    public static class Win32Api
    {
        const string KERNEL32 = "kernel32";

        [DllImport(KERNEL32)]
        public static extern System.IntPtr LoadLibrary(string lpLibFileName);

        [DllImport(KERNEL32)]
        public static extern bool FreeLibrary(System.IntPtr hLibModule);

        /// <summary>
        /// GetProcAddress only accepts ANSI export names, which is why this import uses
        /// CharSet.Ansi.
        /// </summary>
        [DllImport(KERNEL32, CharSet = CharSet.Ansi)]
        public static extern System.IntPtr GetProcAddress(System.IntPtr hModule, string lpProcName);
    }
}
