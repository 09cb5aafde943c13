/*
 * Computes a screen zoom percentage once, when the class is first used, from the screen device
 * context's DPI values relative to a 96 baseline.
 */
using System;
using System.Runtime.InteropServices;

namespace WELTERIA.PRIVERIO.Authentication.WebView
{
    internal static class WindowsDpiHelper
    {
        public static int ZoomPercent { get; }

        static WindowsDpiHelper()
        {
            double dpiX, dpiY;
            IntPtr hdc = GetDC(IntPtr.Zero);
            // Without a device context, both values fall back to 96, which gives exactly 100
            // percent.
            if (hdc != IntPtr.Zero)
            {
                dpiX = GetDeviceCaps(hdc, 88);
                dpiY = GetDeviceCaps(hdc, 90);
                ReleaseDC(IntPtr.Zero, hdc);
            }
            else
            {
                dpiX = 96;
                dpiY = 96;
            }
            // The cast truncates: 144 gives 150, 120 gives 125, and 110 gives 114 (114.58
            // truncated).
            int zoomPercentX = (int)(100 * (dpiX / 96));
            int zoomPercentY = (int)(100 * (dpiY / 96));
            // The smaller of the two axes wins, so 144 by 120 yields 125.
            ZoomPercent = Math.Min(zoomPercentX, zoomPercentY);
        }

        [DllImport("User32.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, EntryPoint = "GetDC")]
        internal static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("User32.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, EntryPoint = "ReleaseDC")]
        internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("Gdi32.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, EntryPoint = "GetDeviceCaps")]
        internal static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [DllImport("User32.dll", ExactSpelling = true, EntryPoint = "IsProcessDPIAware")]
        internal static extern bool IsProcessDPIAware();
    }
}
