namespace IxtaVik
{
    using System;
    using System.Runtime.InteropServices;
    /// <summary>
    /// P/Invoke wrappers and Win32 message and style constants for window handling.
    /// </summary>
    public class NativeWindowMethods
    {
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDC
        (
            string lpszDriver, // driver name
            string lpszDevice, // printer name
            string lpszOutput, // not used; should be NULL
            IntPtr lpInitData // optional printer data
        );

        // функция определяет,
        // находится ли заданная точка во внутренней области региона.
        [DllImport("gdi32.dll")]
        public static extern bool PtInRegion(
                                            IntPtr hrgn, // дескриптор региона
                                            int X, // координата точки по оси X
                                            int Y // координата точки по оси Y
        );
        [DllImport("user32.dll")]
        public static extern bool MoveWindow(
                                            IntPtr hWnd, // дескриптор окна
                                            int X,
                                            int Y,
                                            int nWidth,
                                            int nHeight,
                                            bool bRepaint
        );

        [DllImport("gdi32.dll")]
        public static extern UInt64 BitBlt(
                                        IntPtr hDestDC,
                                        int x,
                                        int y,
                                        int nWidth,
                                        int nHeight,
                                        IntPtr hSrcDC,
                                        int xSrc,
                                        int ySrc,
                                        int dwRop
        );

        [DllImport("User32.dll")]
        static extern int SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        

        /// <summary>
        /// -1 is the Win32 special handle that places a window above all non-topmost windows.
        /// </summary>
        public static IntPtr HWND_TOPMOST = new IntPtr(-1);

        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int WM_NCRBUTTONDOWN = 0xA4;
        public const int WM_RBUTTONDOWN = 0x204;
        public const int WM_LBUTTONDOWN = 0x201;        
        /// <summary>
        /// unchecked is needed because 0x80000000 does not fit in a signed int.
        /// </summary>
        public const int WS_POPUP = unchecked((Int32)0x80000000);
        public const int WS_OVERLAPPED = 0;

        public const int WS_CHILD = 0x40000000;
        public const int WS_CHILDWINDOW = 0x40000000;
        public const int WS_VISIBLE = 0x10000000;
        public const int WS_CLIPSIBLINGS = 0x4000000;
        public const int WS_CLIPCHILDREN = 0x2000000;
        public const int WS_MAXIMIZEBOX = 0x10000;
        public const int WS_SYSMENU = 0x0080000;
        public const int WS_CAPTION = 0xC00000;


        public const int WS_EX_LEFT = 0;
        public const int WS_EX_LTRREADING = 0;
        public const int WS_EX_RIGHTSCROLLBAR = 0;
        public const int WS_EX_COMPOSITED = 0x02000000;


        public const int WS_EX_NOACTIVATE = 0x08000000;
        public const int WS_EX_TOOLWINDOW = 0x00000080;
        public const int WS_EX_TOPMOST = 8;
        public const int WS_EX_CONTROLPARENT = 0x00010000;

        public const int WM_MOUSEACTIVATE = 0x0021;

        public const int MA_NOACTIVATE = 3;
        public const int SWP_NOACTIVATE = 0x0010;
        public const int SWP_NOSIZE = 0x0001;
        public const int SW_SHOWNA = 8;
        public const int WM_ACTIVATEAPP = 28;

        // CS_DBLCLKS allows the create window to receive double click events.
        public const int CS_DBLCLKS = 0x8;

        /// <summary>
        /// Creates the DC draw.
        /// </summary>
        /// <param name="lpszDriver">The lpsz driver.</param>
        /// <param name="lpszDevice">The lpsz device.</param>
        /// <param name="lpszOutput">The lpsz output.</param>
        /// <param name="lpInitData">The lp init data.</param>
        /// <returns></returns>
        public IntPtr CreateDcDraw(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData)
        {
            return CreateDC(lpszDriver, lpszDevice, lpszOutput, lpInitData);
        }
        /// <summary>
        /// Bits the BLT draw.
        /// </summary>
        /// <param name="hDescDC">The h desc DC.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="Width">Width of the image.</param>
        /// <param name="Height">Height of the image.</param>
        /// <param name="hSrcDC">The h SRC DC.</param>
        /// <param name="xSrc">The x SRC.</param>
        /// <param name="ySrc">The y SRC.</param>
        /// <param name="dwRop">The dw rop.</param>
        /// <returns></returns>
        public UInt64 BitBltDraw(IntPtr hDescDC, int x, int y, int Width, int Height, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop)
        {
            return BitBlt(hDescDC, x, y, Width, Height, hSrcDC, xSrc, ySrc, dwRop);
        }

        /// <summary>
        /// Генерирует lbuttondown событие
        /// </summary>
        /// <param name="handle"></param>
        public static void GenerateButtonClick(IntPtr handle)
        {
            NativeWindowMethods.SendMessage(handle, WM_LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
