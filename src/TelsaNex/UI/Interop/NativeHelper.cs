/*
 * Wraps Win32 calls and message-parameter arithmetic in static helpers. LoadLibrary picks an
 * embedded native DLL that matches the process bitness, has SaveManifestResource extract it to a
 * per-user cache folder, and loads it from there. The window-long helpers choose the Ptr or the
 * 32-bit entry point by IntPtr.Size. The word helpers split and build packed message parameters.
 * The coordinate helpers read window rectangles or map points through user32 and convert between
 * RECT/POINT and the TelsaNex.Drawing types; no call keeps state between calls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using TelsaNex.Drawing;
using Point = TelsaNex.Drawing.PointX;
using Rectangle = TelsaNex.Drawing.RectangleX;

namespace TelsaNex.UI.Interop
{
    internal sealed class NativeHelper
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public NativeHelper()
        { 
        }

        /// <summary>
        /// Makes the named library available and loads it, throwing if either step fails. Example:
        /// fileName "engine.dll" and modulePath @"\Native" in a 64-bit process give the resource
        /// suffix "enginex64.dll" and the file ...\TelsaNex\Native\x64\engine.dll under local
        /// application data. modulePath is appended as is, so it must carry its own leading
        /// separator.
        /// </summary>
        public static void LoadLibrary(string fileName, string modulePath)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\TelsaNex" + modulePath;

            // The resource name drops the extension and appends a bitness suffix with its own
            // .dll, so both builds can be embedded side by side.
            string resourceName = System.IO.Path.GetFileNameWithoutExtension(fileName);

            if (Platform.Is64Bit == true)
            {
                resourceName += "x64.dll";
                path += @"\x64\";
            }
            else
            {
                resourceName += "x86.dll";
                path += @"\x86\";
            }


            // CreateDirectory also creates any missing parent folders, so the whole chain under
            // local application data is built here.
            if (System.IO.Directory.Exists(path) == false)
                System.IO.Directory.CreateDirectory(path);

            string fullFileName = path + fileName;

            // An existing file is reused without being compared to the embedded copy; extraction
            // happens only when the file is missing.
            if (System.IO.File.Exists(fullFileName) == false)
            {
                if (SaveManifestResource(resourceName, fullFileName) == false)
                    throw new Exception(string.Format("Unable to load {0} resource", fileName));
            }

            // The full path pins the exact cached file that gets mapped; no flags are passed.
            if (NativeMethods.LoadLibraryExW(fullFileName, System.IntPtr.Zero, 0) == IntPtr.Zero)
                throw new Exception(string.Format("Unable to load {0} library", fileName));
        }

        /// <summary>
        /// Writes every manifest resource whose name ends with resourceName (case-insensitive) to
        /// fileName; each match overwrites the previous one because FileMode.Create truncates. The
        /// result is whether fileName exists afterwards. It is true for a file that was already
        /// there even when no resource matched, and false when nothing matched and no file existed.
        /// </summary>
        public static bool SaveManifestResource(string resourceName, string fileName)
        {
            string[] manifestResourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();

            for (int count = 0; count < manifestResourceNames.Length; count++)
            {
                // Suffix matching is needed because manifest resource names carry the assembly's
                // namespace and folder prefix.
                if (manifestResourceNames[count].EndsWith(resourceName, StringComparison.OrdinalIgnoreCase) == false)
                    continue;

                try
                {
                    using (System.IO.Stream inStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResourceNames[count]))
                    {
                        byte[] resourceData = new byte[inStream.Length];

                        // read the embedded library
                        inStream.Read(resourceData, 0, (int)inStream.Length);

                        using (System.IO.FileStream outStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            // save the contents
                            outStream.Write(resourceData, 0, resourceData.Length);
                            outStream.Flush();
                        }
                    }
                }
                catch
                {
                    // a part-written library is no library
                    System.IO.File.Delete(fileName);
                }
            }

            return (System.IO.File.Exists(fileName));
        }

        /// <summary>
        /// Reads a window value at pointer width. In a 64-bit process (IntPtr.Size 8)
        /// GetWindowLongPtrW is called; 32-bit user32 has no such export, so 32-bit processes use
        /// GetWindowLongW.
        /// </summary>
        public static IntPtr GetWindowLongPtr(IntPtr hWnd, int nIndex)
        {
            if (IntPtr.Size == 8)
                return NativeMethods.GetWindowLongPtrW(hWnd, nIndex);
            else
                return NativeMethods.GetWindowLongW(hWnd, nIndex);
        }

        /// <summary>
        /// Same bitness switch as GetWindowLongPtr, but the result is narrowed to its low 32 bits.
        /// Use it only for values such as styles that fit in an int.
        /// </summary>
        public static int GetWindowLongInt(IntPtr hWnd, int nIndex)
        {
            if (IntPtr.Size == 8)
                return (int)NativeMethods.GetWindowLongPtrW(hWnd, nIndex).ToInt64();
            else
                return NativeMethods.GetWindowLongW(hWnd, nIndex).ToInt32();
        }

        /// <summary>
        /// Returns the low 32 bits as unsigned, so style flags with the top bit set come back as
        /// large positive numbers instead of negative ones.
        /// </summary>
        public static uint GetWindowLongUInt(IntPtr hWnd, int nIndex)
        {
            if (IntPtr.Size == 8)
                return (uint)NativeMethods.GetWindowLongPtrW(hWnd, nIndex).ToInt64();
            else
                return (uint)NativeMethods.GetWindowLongW(hWnd, nIndex).ToInt32();
        }

        /// <summary>
        /// Class-value counterpart of GetWindowLongInt, with the same bitness switch and narrowing.
        /// </summary>
        public static int GetClassLongInt(IntPtr hWnd, int nIndex)
        {
            if (IntPtr.Size == 8)
                return (int)NativeMethods.GetClassLongPtrW(hWnd, nIndex).ToInt64();
            else
                return NativeMethods.GetClassLongW(hWnd, nIndex).ToInt32();
        }

        /// <summary>
        /// Writes a pointer-sized value; on 32-bit the IntPtr overload of SetWindowLongW is used.
        /// </summary>
        public static void SetWindowLong(IntPtr hWnd, int nIndex, IntPtr value)
        {
            if (IntPtr.Size == 8)
                NativeMethods.SetWindowLongPtrW(hWnd, nIndex, value);
            else
                NativeMethods.SetWindowLongW(hWnd, nIndex, value);
        }

        /// <summary>
        /// new IntPtr(value) sign-extends a negative int on 64-bit, so -1 is stored as all ones,
        /// the same as the 32-bit write.
        /// </summary>
        public static void SetWindowLong(IntPtr hWnd, int nIndex, int value)
        {
            if (IntPtr.Size == 8)
                NativeMethods.SetWindowLongPtrW(hWnd, nIndex, new IntPtr(value));
            else
                NativeMethods.SetWindowLongW(hWnd, nIndex, value);
        }

        /// <summary>
        /// Installs a window procedure. On 64-bit the delegate becomes a native function pointer
        /// here; on 32-bit the delegate overload lets the marshaler convert it. In both cases the
        /// pointer stays valid only while the delegate is alive, so the caller must hold a
        /// reference for as long as the procedure is installed.
        /// </summary>
        public static void SetWindowLong(IntPtr hWnd, int nIndex, NativeMethods.WindowProcedure value)
        {
            if (IntPtr.Size == 8)
                NativeMethods.SetWindowLongPtrW(hWnd, nIndex, Marshal.GetFunctionPointerForDelegate(value));
            else
                NativeMethods.SetWindowLongW(hWnd, nIndex, value);
        }

        /// <summary>
        /// Converts the WPARAM and LPARAM values received in the WM_NCMOUSEMOVE message into screen or client coordinates.
        /// </summary>
        /// <param name="wParam"></param>
        /// <returns></returns>
        public static Point MAKEPOINTS(System.IntPtr wParam)
        {
            // Each half is cast through short and so is sign-extended. For example, lParam
            // 0x0005FFFE gives X = -2 and Y = 5, so points left of or above the window stay
            // negative.
            return new Point(unchecked((int)(short)(long)(wParam)), unchecked((int)(short)((long)(wParam) >> 16)));
        }

        /// <summary>
        /// Inverse of MAKEPOINTS: (-2, 5) packs to 0xFFFE + 0x50000 = 0x0005FFFE. The value is
        /// built as an int, so a negative Y makes the whole parameter negative, and it is
        /// sign-extended into a 64-bit IntPtr.
        /// </summary>
        public static System.IntPtr MAKEINTPTR(Point point)
        {
            // MAKELPARAM macro
            return new System.IntPtr((point.X & 0xffff) + unchecked((int)(((long)point.Y << 16) & 0xffff0000)));
        }

        /// <summary>
        /// Same packing as the Point overload: lowWord 10 and hiWord 3 give 0x0003000A.
        /// </summary>
        public static System.IntPtr MAKEINTPTR(int lowWord, int hiWord)
        {
            return new System.IntPtr((lowWord & 0xffff) + unchecked((int)(((long)hiWord << 16) & 0xffff0000)));
        }

        /// <summary>
        /// Keeps only the low 32 bits of a pointer-sized parameter, such as the timer IDs and
        /// key-state flags carried in wParam.
        /// </summary>
        public static int TOINT32(System.IntPtr wParam)
        {
            return (int)(wParam.ToInt64() & 0xFFFFFFFFL);
        }

        /// <summary>
        /// The low word is sign-extended: 0x0005FFFE gives -2, while 0x1234 gives 4660.
        /// </summary>
        public static int LOWORD(System.IntPtr wParam)
        {
            return unchecked((int)(short)((long)(wParam) & 0xFFFF));
        }

        /// <summary>
        /// Takes bits 16 to 31 only, sign-extended: 0x0005FFFE gives 5. Bits above 31 of a 64-bit
        /// value are ignored.
        /// </summary>
        public static int HIWORD(System.IntPtr wParam)
        {
            return unchecked((int)(short)(((long)(wParam) >> 16) & 0xFFFF));
        }

        public static Rectangle ToRectangle(NativeMethods.RECT rect)
        {
            // The four RECT fields are passed in left, top, right, bottom order; FromRectangle
            // reads them back in the same order.
            return new Rectangle(rect.left, rect.top, rect.right, rect.bottom);
        }

        public static NativeMethods.RECT FromRectangle(Rectangle rect)
        {
            return new NativeMethods.RECT(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        public static bool IsFocusCueVisible(IntPtr handle)
        {
            // WM_QUERYUISTATE returns the window's UISF flags; the cue counts as visible while its
            // hide flag is clear.
            int state = NativeMethods.SendMessageW(handle, NativeMethods.WM_QUERYUISTATE, 0, 0);

            return ((state & UISF.UISF_HIDEFOCUS) == 0);
        }

        public static bool IsKeyboardCueVisible(IntPtr handle)
        {
            int state = NativeMethods.SendMessageW(handle, NativeMethods.WM_QUERYUISTATE, 0, 0);

            return ((state & UISF.UISF_HIDEACCEL) == 0);
        }

        /// <summary>
        /// Reads the text in two calls: first the length, then the text into a buffer one char
        /// longer to hold the terminating null, which new string(cText, 0, len) drops. A zero or
        /// failed length returns an empty string without the second call.
        /// </summary>
        public static string GetWindowText(IntPtr hWnd)
        {
            string text = "";

            int len = NativeMethods.GetWindowTextLengthW(hWnd);

            if (len > 0)
            {
                char[] cText = new char[len + 1];

                NativeMethods.GetWindowTextW(hWnd, cText, (len + 1));

                text = new string(cText, 0, len);
            }

            return text;
        }

        /// <summary>
        /// The DeviceToLogical methods convert device-dependent coordinates to logical coordinates.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="source"></param>
        public static void DeviceToLogical(IntPtr hWnd, ref Rectangle source)
        {
            // GetWindowRect gives the whole window, non-client area included, in screen
            // coordinates. Offsetting by its corner makes the rectangle relative to the window's
            // top-left.
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect(hWnd, ref rc);

            source.Offset(-rc.X, -rc.Y);
        }

        /// <summary>
        /// The DeviceToLogical methods convert device-dependent coordinates to logical coordinates.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="source"></param>
        public static void DeviceToLogical(IntPtr hWnd, ref NativeMethods.RECT source)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect(hWnd, ref rc);

            // All four edges move by the window origin, so width and height stay the same.
            source.left -= rc.X;
            source.top -= rc.Y;

            source.right -= rc.X;
            source.bottom -= rc.Y;
        }

        /// <summary>
        /// The DeviceToLogical methods convert device-dependent coordinates to logical coordinates.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Point DeviceToLogical(IntPtr hWnd, Point source)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect(hWnd, ref rc);

            // Example: for a window at screen (100, 50), the point (130, 70) becomes (30, 20).
            return new Point(source.X - rc.left, source.Y - rc.top);
        }

        /// <summary>
        /// The DeviceToLogical methods convert device-dependent coordinates to logical coordinates.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Point DeviceToLogical(IntPtr hWnd, NativeMethods.POINT source)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect(hWnd, ref rc);

            return new Point(source.X - rc.left, source.Y - rc.top);
        }

        public static Point DeviceToLogical(IntPtr hWnd, IntPtr lParam)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect(hWnd, ref rc);

            // Both halves are sign-extended, as in MAKEPOINTS; a 64-bit lParam is not cut to an int.
            Point pt = MAKEPOINTS(lParam);

            return new Point(pt.X - rc.left, pt.Y - rc.top);
        }

        /// <summary>
        /// The LogicalToDevice methods convert logical coordinates to device-dependent coordinates.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Point LogicalToDevice(IntPtr hWnd, Point source)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect(hWnd, ref rc);

            // Inverse of DeviceToLogical: adds the window's screen corner back, so (30, 20) in a
            // window at (100, 50) becomes (130, 70).
            return new Point(source.X + rc.left, source.Y + rc.top);
        }

        /// <summary>
        /// The LogicalToDevice methods convert logical coordinates to device-dependent coordinates.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Rectangle LogicalToDevice(IntPtr hWnd, Rectangle source)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect(hWnd, ref rc);

            return new Rectangle(source.Left + rc.X, source.Top + rc.Y, source.Right + rc.X, source.Bottom + rc.Y);
        }

        /// <summary>
        /// The ClientToScreen method converts the client coordinates of a specified point
        /// to screen coordinates.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Point ClientToScreen(IntPtr hWnd, Point source)
        {
            // Copies into a POINT because the Win32 call updates its argument in place.
            NativeMethods.POINT pt = new NativeMethods.POINT(source.X, source.Y);
            NativeMethods.ClientToScreen(hWnd, ref pt);

            return new Point(pt.X, pt.Y);
        }

        public static Point ClientToScreen(IntPtr hWnd, NativeMethods.POINT source)
        {
            // source is a by-value copy, so the caller's POINT is left unchanged.
            NativeMethods.ClientToScreen(hWnd, ref source);

            return new Point(source.X, source.Y);
        }

        public static Point ScreenToClient(IntPtr hWnd, Point source)
        {
            NativeMethods.POINT pt = new NativeMethods.POINT(source.X, source.Y);
            NativeMethods.ScreenToClient(hWnd, ref pt);

            return new Point(pt.X, pt.Y);
        }

        public static Point ScreenToClient(IntPtr hWnd, NativeMethods.POINT source)
        {
            // As with ClientToScreen, only the local copy of source is converted.
            NativeMethods.ScreenToClient(hWnd, ref source);

            return new Point(source.X, source.Y);
        }

        public static Rectangle GetWindowBounds(IntPtr hWnd)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect(hWnd, ref rc);

            // Returns the window's screen edges, unlike GetWindowRect below, which keeps only the
            // size.
            return new Rectangle(rc.left, rc.top, rc.right, rc.bottom);
        }

        public static Rectangle GetWindowRect(IntPtr hWnd)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect(hWnd, ref rc);

            // Only width and height are passed on. A window at (100, 50, 400, 250) gives 300 by
            // 200.
            return new Rectangle(rc.right - rc.left, rc.bottom - rc.top);
        }

        public static Rectangle GetClientBounds(IntPtr hWnd)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetClientRect(hWnd, ref rc);
            // GetClientRect reports (0, 0, width, height). Mapping both corners (count 2) to the
            // desktop (zero handle) turns them into screen coordinates. Example: a 300 by 200
            // client area whose origin is at screen (108, 80) becomes (108, 80, 408, 280).
            NativeMethods.MapWindowPoints(hWnd, System.IntPtr.Zero, ref rc, 2);

            return new Rectangle(rc.left, rc.top, rc.right, rc.bottom);
        }

        public static Rectangle GetClientRect(IntPtr hWnd)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetClientRect(hWnd, ref rc);

            // Win32 GetClientRect always reports zero left and top, so right and bottom are the
            // client width and height.
            return new Rectangle(rc.left, rc.top, rc.right, rc.bottom);
        }
    }
}
