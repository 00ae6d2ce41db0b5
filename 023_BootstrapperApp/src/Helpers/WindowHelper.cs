/*
 * Returns a WPF window's Win32 handle, creating the handle if the window has none yet.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

namespace BootstrapperApp.Helpers
{
    public static class WindowHelper
    {
        private static IntPtr WindowHandle;
        public static IntPtr GetHandleToWindow => WindowHandle;

        public static IntPtr GetWindowHandle(Window window)
        {
            IntPtr windowHandle = IntPtr.Zero;
            // Invoke runs on the window's thread and blocks until done; a null window gives
            // IntPtr.Zero.
            window?.Dispatcher.Invoke(() => 
            { 
                windowHandle = new WindowInteropHelper(window).EnsureHandle(); 
            });
            return windowHandle;
        }

    }
}
