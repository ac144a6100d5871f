/*
 * Turns closing into hiding for windows opened through Show, and makes maximized windows fit the
 * monitor's work area. Show attaches a SourceInitialized handler, which adds a window-procedure
 * hook to the window's HwndSource. That hook rewrites WM_GETMINMAXINFO so a maximized window
 * covers only the work area of the nearest monitor. Close removes the handlers and the hook before
 * it really closes the window. Because of this, windows meant to be disposed must go through Close
 * rather than the user's close button.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    public static class WindowHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        private enum MonitorFromWindowFlags
        {
            MONITOR_DEFAULTTONEAREST = 2,
        }


        private struct POINT
        {
            public int x;
            public int y;
        }

        private struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        class MONITORINFO
        {
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));
            public RECT rcMonitor;
            public RECT rcWork;
            public int dwFlags;
        }

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool GetMonitorInfo(IntPtr hMonitor, MONITORINFO lpmi);


        /// <summary>
        /// Subscribes and then shows, activates and un-minimizes the window. A null window is
        /// ignored.
        /// </summary>
        public static void Show(Window window)
        {
            if (window == null)
                return;

            lock (window)
            {
                // Each handler is removed before it is added, so calling Show repeatedly never
                // attaches it twice.
                window.SourceInitialized -= OnSourceInitialized;
                window.SourceInitialized += OnSourceInitialized;
                window.Closing -= OnWindowOnClosing;
                window.Closing += OnWindowOnClosing;
                window.ShowActivated = true;
                window.Show();
                window.Activate();
                if (window.WindowState == WindowState.Minimized)
                {
                    window.WindowState = WindowState.Normal;
                }
            }
        }

        /// <summary>
        /// The first close attempt after Show is cancelled and the window is hidden instead. The
        /// handler then removes itself, so a second attempt closes the window for real unless Show
        /// runs again.
        /// </summary>
        static void OnWindowOnClosing(object s, CancelEventArgs ea)
        {
            var window = s as Window;
            if (window == null)
                return;

            ea.Cancel = true;
            window.Hide();
            window.Closing -= OnWindowOnClosing;
        }

        /// <summary>
        /// Handlers are detached before window.Close, so the Closing handler cannot cancel this
        /// close. The hook is removed only if the window still has an HwndSource.
        /// </summary>
        public static void Close(Window window)
        {
            if (window == null)
                return;

            lock (window)
            {
                window.SourceInitialized -= OnSourceInitialized;
                window.Closing -= OnWindowOnClosing;

                var windowHandel = new WindowInteropHelper(window).Handle;
                var source = HwndSource.FromHwnd(windowHandel);
                if (source != null)
                    source.RemoveHook(WindowProc);

                window.Close();
            }
        }

        static void OnSourceInitialized(object s, EventArgs ea)
        {
            var window = s as Window;
            if (window == null)
                return;

            var windowHandel = new WindowInteropHelper(window).Handle;
            HwndSource source = HwndSource.FromHwnd(windowHandel);
            if (source == null)
                return;

            source.AddHook(WindowProc);
        }

        /// <summary>
        /// Only WM_GETMINMAXINFO is marked as handled; every other message passes through, and the
        /// return value is always zero.
        /// </summary>
        static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x0024:/* WM_GETMINMAXINFO */
                    WmGetMinMaxInfo(hwnd, lParam);
                    handled = true;
                    break;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// The max-size structure is read from lParam, changed, and written back to the same
        /// memory.
        /// </summary>
        static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            var mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

            // Adjust the maximized size and position to fit the work area of the correct monitor
            var monitor = MonitorFromWindow(hwnd, (int)MonitorFromWindowFlags.MONITOR_DEFAULTTONEAREST);
            if (monitor != IntPtr.Zero)
            {

                var monitorInfo = new MONITORINFO();
                GetMonitorInfo(monitor, monitorInfo);
                var rcWorkArea = monitorInfo.rcWork;
                var rcMonitorArea = monitorInfo.rcMonitor;
                // Position is the work area's offset within the monitor, and size is the work
                // area's extent. With a 1920x1080 monitor and a 60-pixel taskbar on the left,
                // rcWork.Left is 60, so the window maximizes at x 60 with a width of 1860.
                mmi.ptMaxPosition.x = Math.Abs(rcWorkArea.Left - rcMonitorArea.Left);
                mmi.ptMaxPosition.y = Math.Abs(rcWorkArea.Top - rcMonitorArea.Top);
                mmi.ptMaxSize.x = Math.Abs(rcWorkArea.Right - rcWorkArea.Left);
                mmi.ptMaxSize.y = Math.Abs(rcWorkArea.Bottom - rcWorkArea.Top);
            }
            Marshal.StructureToPtr(mmi, lParam, true);
        }
    }
}
