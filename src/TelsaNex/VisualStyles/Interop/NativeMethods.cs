/*
 * Declares the kernel32, user32 and gdi32 calls used to read a visual style file: load it as a
 * data-only module, find and lock its resources, read profile-format sections, and load and
 * inspect bitmaps. SetLastError is on for every call, so a failure can be read with
 * Marshal.GetLastWin32Error right after it.
 */
using System;
using System.Runtime.InteropServices;

namespace TelsaNex.VisualStyles.Interop
{
    /// <summary>
    /// The Windows API functions the visual style reader calls: resources, profile sections and
    /// bitmaps. On Mono under Linux TelsaNex.dll.config maps these libraries to stubs/win32.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// LOAD_LIBRARY_AS_DATAFILE maps the file for resource access without running any of its
        /// code; the module still has to be freed with FreeLibrary.
        /// </summary>
        internal const uint LOAD_LIBRARY_AS_DATAFILE = 0x00000002;
        internal const uint IMAGE_BITMAP             = 0;
        internal const uint LR_CREATEDIBSECTION      = 0x00002000;

        /// <summary>
        /// The layout of the GDI BITMAP that GetObjectW fills. bmBits is set only for a DIB
        /// section, which is what LR_CREATEDIBSECTION asks LoadImageW to create.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct BITMAP
        {
            public int    bmType;
            public int    bmWidth;
            public int    bmHeight;
            public int    bmWidthBytes;
            public ushort bmPlanes;
            public ushort bmBitsPixel;
            public IntPtr bmBits;
        }

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr LoadLibraryExW(string fileName, IntPtr file, uint flags);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool FreeLibrary(IntPtr module);

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr FindResourceW(IntPtr module, string name, string type);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern IntPtr LoadResource(IntPtr module, IntPtr resource);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern int SizeofResource(IntPtr module, IntPtr resource);

        /// <summary>
        /// The pointer from LockResource stays valid while the module is loaded, and SizeofResource
        /// gives its length in bytes.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        internal static extern IntPtr LockResource(IntPtr data);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool FreeResource(IntPtr data);

        /// <summary>
        /// The buffer receives key=value strings separated by nulls and ended by a double null. The
        /// return value is the number of characters copied, not counting the final null.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern int GetPrivateProfileSectionW(string section, [Out] char[] buffer, int size, string fileName);

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern int GetPrivateProfileSectionNamesW([Out] char[] buffer, int size, string fileName);

        [DllImport("user32", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr LoadImageW(IntPtr instance, string name, uint type, int cx, int cy, uint flags);

        [DllImport("gdi32", SetLastError = true)]
        internal static extern int GetObjectW(IntPtr handle, int size, ref BITMAP bitmap);

        [DllImport("gdi32", SetLastError = true)]
        internal static extern bool DeleteObject(IntPtr handle);
    }
}
