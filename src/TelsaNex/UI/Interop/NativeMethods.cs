/*
 * Declares the user32, gdi32 and kernel32 entry points, message numbers, flags and interop
 * structures that the extender and GDI wrapper code calls. Each layout matches its Win32
 * definition so it can be passed by ref or out. The constants are grouped by use: window and mouse
 * messages, scroll-bar messages and request codes, SCROLLINFO mask bits, UI-state flags, and
 * BitBlt and SetWindowPos flags. SCROLLINFO, SIF, UISF and Platform are declared beside the class.
 */
using System;
using System.Runtime.InteropServices;

namespace TelsaNex.UI.Interop
{
    /// <summary>
    /// The user32 and gdi32 functions, structures and constants the extenders, the GDI wrappers and
    /// NativeHelper call.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Window message numbers as Windows defines them. WM_REFLECT is the offset WinForms adds
        /// to a message it reflects back to the child that sent it.
        /// </summary>
        public const int WM_MOVE = 0x0003;
        public const int WM_SIZE = 0x0005;
        public const int WM_SETFOCUS = 0x0007;
        public const int WM_KILLFOCUS = 0x0008;
        public const int WM_ENABLE = 0x000A;
        public const int WM_PAINT = 0x000F;
        public const int WM_ERASEBKGND = 0x0014;
        public const int WM_NCDESTROY = 0x0082;
        public const int WM_TIMER = 0x0113;
        public const int WM_HSCROLL = 0x0114;
        public const int WM_VSCROLL = 0x0115;
        public const int WM_UPDATEUISTATE = 0x0128;
        public const int WM_QUERYUISTATE = 0x0129;
        public const int WM_CTLCOLOREDIT = 0x0133;
        public const int WM_CTLCOLORSTATIC = 0x0138;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_MOUSELEAVE = 0x02A3;
        public const int WM_PRINTCLIENT = 0x0318;
        public const int WM_REFLECT = 0x2000;

        /// <summary>
        /// Scroll-bar control messages that take a SCROLLINFO in lParam; fMask in that structure
        /// says which fields are read or written.
        /// </summary>
        public const int SBM_SETSCROLLINFO = 0x00E9;
        public const int SBM_GETSCROLLINFO = 0x00EA;

        /// <summary>
        /// Request codes carried in the low word of the WM_HSCROLL and WM_VSCROLL wParam. The
        /// vertical and horizontal names share values because both bars send the same codes; for
        /// example, SB_LINEUP and SB_LINELEFT are both 0.
        /// </summary>
        public const int SB_LINEUP = 0;
        public const int SB_LINELEFT = 0;
        public const int SB_LINEDOWN = 1;
        public const int SB_LINERIGHT = 1;
        public const int SB_PAGEUP = 2;
        public const int SB_PAGELEFT = 2;
        public const int SB_PAGEDOWN = 3;
        public const int SB_PAGERIGHT = 3;
        public const int SB_THUMBPOSITION = 4;
        /// <summary>
        /// SB_THUMBTRACK is sent repeatedly while the thumb is dragged, SB_THUMBPOSITION once when
        /// it is released, and SB_ENDSCROLL after any scroll action ends.
        /// </summary>
        public const int SB_THUMBTRACK = 5;
        public const int SB_ENDSCROLL = 8;

        /// <summary>
        /// SCROLLINFO.fMask bits, combined with OR; the same values also appear in the SIF enum
        /// below.
        /// </summary>
        public const uint SIF_RANGE = 0x0001;
        public const uint SIF_PAGE = 0x0002;
        public const uint SIF_POS = 0x0004;
        public const uint SIF_TRACKPOS = 0x0010;

        /// <summary>
        /// The WM_UPDATEUISTATE wParam carries the action (UIS_SET or UIS_CLEAR) in its low word
        /// and the UISF flags in its high word.
        /// </summary>
        public const int UIS_SET = 1;
        public const int UIS_CLEAR = 2;
        public const int UISF_HIDEACCEL = 2;
        /// <summary>
        /// GA_ROOT makes GetAncestor walk the parent chain up to the top-level window. TME_LEAVE
        /// asks TrackMouseEvent for a WM_MOUSELEAVE, and MK_LBUTTON is the left-button bit in the
        /// wParam of mouse messages.
        /// </summary>
        public const int GA_ROOT = 2;
        public const uint TME_LEAVE = 0x0002;
        public const int MK_LBUTTON = 0x0001;

        /// <summary>
        /// SRCCOPY makes BitBlt copy source pixels unchanged. The SWP flags combine so that
        /// SetWindowPos can apply a frame change without moving, sizing, reordering or activating
        /// the window.
        /// </summary>
        public const uint SRCCOPY = 0x00CC0020;
        public const uint SWP_FRAMECHANGED = 0x0020;
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
        public const uint SWP_NOZORDER = 0x0004;
        public const uint SWP_NOACTIVATE = 0x0010;

        /// <summary>
        /// Same edge layout as RectangleX, with right and bottom exclusive; X and Y give the
        /// top-left corner.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public int X { get { return left; } }
            public int Y { get { return top; } }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        /// <summary>
        /// By default, bool marshals here as the 4-byte Win32 BOOL, which keeps every field at its
        /// native offset. SizeConst fixes the reserved block at 32 bytes so the structure has its
        /// native size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public bool fErase;
            public RECT rcPaint;
            public bool fRestore;
            public bool fIncUpdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }

        /// <summary>
        /// cbSize has to be set to the marshalled size before the call, as
        /// WinFormsExtenderControl.TrackMouseEvent does. dwHoverTime matters only for hover
        /// tracking.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TRACKMOUSEEVENT
        {
            public uint cbSize;
            public uint dwFlags;
            public IntPtr hwndTrack;
            public uint dwHoverTime;
        }

        /// <summary>
        /// LOGFONT is a class rather than a struct, so Font.ToLogFont can fill it and
        /// CreateFontIndirectW receives it by reference. ByValTStr with the Unicode character set
        /// makes lfFaceName an inline buffer of 32 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class LOGFONT
        {
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }

        /// <summary>
        /// The signature of a window procedure, for use with SetWindowLongW. A delegate passed
        /// there must stay referenced for as long as the window may call it, because the native
        /// function pointer does not keep the delegate from being collected.
        /// </summary>
        public delegate IntPtr WindowProcedure(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The Ptr forms exist as user32 exports only on 64-bit Windows, so 32-bit code has to use
        /// the plain forms; Platform.Is64Bit reports which case applies.
        /// </summary>
        [DllImport("user32")] public static extern IntPtr GetWindowLongW(IntPtr hWnd, int nIndex);
        [DllImport("user32")] public static extern IntPtr GetWindowLongPtrW(IntPtr hWnd, int nIndex);
        [DllImport("user32")] public static extern IntPtr GetClassLongW(IntPtr hWnd, int nIndex);
        [DllImport("user32")] public static extern IntPtr GetClassLongPtrW(IntPtr hWnd, int nIndex);
        [DllImport("user32")] public static extern IntPtr SetWindowLongPtrW(IntPtr hWnd, int nIndex, IntPtr value);
        [DllImport("user32")] public static extern IntPtr SetWindowLongW(IntPtr hWnd, int nIndex, IntPtr value);
        [DllImport("user32")] public static extern int SetWindowLongW(IntPtr hWnd, int nIndex, int value);
        [DllImport("user32")] public static extern IntPtr SetWindowLongW(IntPtr hWnd, int nIndex, WindowProcedure value);
        /// <summary>
        /// The three SendMessageW overloads let callers pass int or pointer-sized wParam and lParam
        /// without casting; all of them reach the same export.
        /// </summary>
        [DllImport("user32")] public static extern int SendMessageW(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("user32")] public static extern IntPtr SendMessageW(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32")] public static extern IntPtr SendMessageW(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
        [DllImport("user32")] public static extern int GetWindowTextLengthW(IntPtr hWnd);
        /// <summary>
        /// maxCount counts characters including the terminating null, so the buffer needs the
        /// GetWindowTextLengthW result plus one.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Unicode)] public static extern int GetWindowTextW(IntPtr hWnd, [Out] char[] text, int maxCount);
        [DllImport("user32")] public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);
        [DllImport("user32")] public static extern bool GetClientRect(IntPtr hWnd, ref RECT rect);
        /// <summary>
        /// With cPoints set to 2, the RECT is treated as two points and both corners are mapped
        /// into the coordinates of hWndTo.
        /// </summary>
        [DllImport("user32")] public static extern int MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, ref RECT rect, int cPoints);
        [DllImport("user32")] public static extern bool ClientToScreen(IntPtr hWnd, ref POINT point);
        [DllImport("user32")] public static extern bool ScreenToClient(IntPtr hWnd, ref POINT point);
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a load failed.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)] public static extern IntPtr LoadLibraryExW(string fileName, IntPtr hFile, uint flags);
        /// <summary>
        /// Every BeginPaint must be paired with EndPaint on the same PAINTSTRUCT, and every GetDC
        /// with ReleaseDC.
        /// </summary>
        [DllImport("user32")] public static extern IntPtr BeginPaint(IntPtr hWnd, out PAINTSTRUCT ps);
        [DllImport("user32")] public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT ps);
        [DllImport("user32")] public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32")] public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        /// <summary>
        /// Returns the region type and fills rect with the smallest rectangle around the visible
        /// clip, in logical coordinates.
        /// </summary>
        [DllImport("gdi32")] public static extern int GetClipBox(IntPtr hDC, out RECT rect);
        [DllImport("user32")] public static extern bool IsWindowVisible(IntPtr hWnd);
        [DllImport("user32")] public static extern bool IsWindowEnabled(IntPtr hWnd);
        [DllImport("user32")] public static extern IntPtr GetAncestor(IntPtr hWnd, int flags);
        [DllImport("user32")] public static extern IntPtr GetParent(IntPtr hWnd);
        /// <summary>
        /// Colours are COLORREF values in the form 0x00BBGGRR; both functions return the previous
        /// colour.
        /// </summary>
        [DllImport("gdi32")] public static extern uint SetBkColor(IntPtr hDC, uint color);
        [DllImport("gdi32")] public static extern uint SetTextColor(IntPtr hDC, uint color);
        /// <summary>
        /// Returns the timer id, or zero on failure. The timer then posts WM_TIMER to hWnd until
        /// KillTimer is called with the same id.
        /// </summary>
        [DllImport("user32")] public static extern UIntPtr SetTimer(IntPtr hWnd, UIntPtr nIDEvent, int uElapse, IntPtr lpTimerFunc);
        [DllImport("user32")] public static extern bool KillTimer(IntPtr hWnd, UIntPtr uIDEvent);
        [DllImport("user32")] public static extern IntPtr SetCapture(IntPtr hWnd);
        [DllImport("user32")] public static extern bool ReleaseCapture();
        [DllImport("user32")] public static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT tme);
        [DllImport("user32")] public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

        /// <summary>
        /// Off-screen drawing goes like this: a memory DC from CreateCompatibleDC receives a bitmap
        /// through SelectObject, and the previously selected object is selected back before
        /// DeleteDC and DeleteObject are called.
        /// </summary>
        [DllImport("gdi32")] public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
        [DllImport("gdi32")] public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int width, int height);
        [DllImport("gdi32")] public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
        [DllImport("gdi32")] public static extern bool DeleteDC(IntPtr hDC);
        [DllImport("gdi32")] public static extern bool DeleteObject(IntPtr hObject);
        /// <summary>
        /// Returns a font handle the caller frees with DeleteObject, as GDIFont.Dispose does.
        /// CreateSolidBrush likewise returns a brush that GDIBrush.Dispose frees.
        /// </summary>
        [DllImport("gdi32", CharSet = CharSet.Unicode)] public static extern IntPtr CreateFontIndirectW([In] LOGFONT logFont);
        [DllImport("gdi32")] public static extern IntPtr CreateSolidBrush(uint color);
        /// <summary>
        /// FillRect leaves out the right and bottom edges, matching RECT and RectangleX.
        /// </summary>
        [DllImport("user32")] public static extern int FillRect(IntPtr hDC, ref RECT rect, IntPtr hBrush);
        [DllImport("gdi32")] public static extern bool BitBlt(IntPtr hDC, int x, int y, int width, int height, IntPtr hSrcDC, int xSrc, int ySrc, uint rop);
        /// <summary>
        /// Passing a null region to SelectClipRgn removes the clip; IntersectClipRect narrows the
        /// current clip further, in logical coordinates.
        /// </summary>
        [DllImport("gdi32")] public static extern int SelectClipRgn(IntPtr hDC, IntPtr hRgn);
        [DllImport("gdi32")] public static extern int IntersectClipRect(IntPtr hDC, int left, int top, int right, int bottom);
        /// <summary>
        /// Moves the point where logical (0,0) lands on the device and returns the old origin so it
        /// can be put back.
        /// </summary>
        [DllImport("gdi32")] public static extern bool SetViewportOrgEx(IntPtr hDC, int x, int y, out POINT previous);
    }

    /// <summary>
    /// SCROLLINFO of SBM_SETSCROLLINFO and SBM_GETSCROLLINFO.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SCROLLINFO
    {
        /// <summary>
        /// cbSize must be the structure size, and fMask must hold the SIF bits in play. nPage is
        /// the visible span, so with nMin 0, nMax 100 and nPage 20 the position runs from 0 to 81.
        /// </summary>
        public uint cbSize;
        public uint fMask;
        public int nMin;
        public int nMax;
        public int nPage;
        public int nPos;
        /// <summary>
        /// nTrackPos is read only with SIF_TRACKPOS and holds the thumb position while it is being
        /// dragged.
        /// </summary>
        public int nTrackPos;
    }

    /// <summary>
    /// The same mask values as the SIF constants in NativeMethods, as a typed enum.
    /// </summary>
    internal enum SIF : uint
    {
        SIF_RANGE = 0x0001,
        SIF_PAGE = 0x0002,
        SIF_POS = 0x0004,
        SIF_TRACKPOS = 0x0010
    }

    /// <summary>
    /// WM_QUERYUISTATE bits: a set bit means the cue is hidden.
    /// </summary>
    internal static class UISF
    {
        /// <summary>
        /// UISF_HIDEFOCUS covers focus rectangles and UISF_HIDEACCEL covers keyboard mnemonic
        /// underlines.
        /// </summary>
        public const int UISF_HIDEFOCUS = 0x1;
        public const int UISF_HIDEACCEL = 0x2;
    }

    internal static class Platform
    {
        public static bool Is64Bit
        {
            // True when pointers are 8 bytes, meaning the process runs as 64-bit, whatever the
            // operating system is.
            get { return IntPtr.Size == 8; }
        }
    }
}
