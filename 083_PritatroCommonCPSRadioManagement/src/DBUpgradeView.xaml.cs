/*
 * A user control that, once loaded, ties its host window to the splash screen and temporarily
 * replaces the splash status text. On load it makes the splash window the Win32 owner of the host
 * window and saves the current splash status. It then shows a connecting message chosen by
 * RuntimeInfo.RadioCentral and starts watching the host window's visibility. When the host window
 * becomes hidden, the handler unsubscribes and restores the saved status. The nested NativeMethods
 * class wraps the user32 calls that set the owner handle in both 32-bit and 64-bit processes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Global;


namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for DBUpgradeView.xaml
    /// </summary>
    public partial class DBUpgradeView : UserControl
    {
        /// <summary>
        /// Host window found at load time. It is kept so the visibility handler can unsubscribe
        /// from the same window.
        /// </summary>
        Window currentWindow;
        /// <summary>
        /// Splash status captured on load and written back when the host window hides.
        /// </summary>
        private string oldSplashScreenStatusString = string.Empty;

        #region Constructors
        public DBUpgradeView()
        {
            InitializeComponent();
            Loaded += DBUpgradeView_Loaded;
        }
        #endregion

        #region Private Methods
        void DBUpgradeView_Loaded(object sender, RoutedEventArgs e)
        {
            SetSplashWindowAsOwnerWindow();
            // Captured before ShowStatus below overwrites it.
            oldSplashScreenStatusString = SplashScreenHelper.SplashScreen.LoadingInfo.Status;
            if (RuntimeInfo.RadioCentral)
            {
                SplashScreenHelper.ShowStatus(Pritatro.CommonCPS.ResourceRepository.Resources.RN_Loading_Connecting_DB_Components);
            }
            else
            {
                SplashScreenHelper.ShowStatus(Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Loading_Connecting_RM_DB_Components);
            }
            
            currentWindow = Window.GetWindow(this);
            currentWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(CurrentWindow_IsVisibleChanged);
        }
        
        void CurrentWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!((bool)e.NewValue))
            {
                // Removal works with a new delegate instance because delegates compare equal by
                // target and method. Unsubscribing here makes the restore run only once.
                currentWindow.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(CurrentWindow_IsVisibleChanged);
                SplashScreenHelper.ShowStatus(oldSplashScreenStatusString);
            }
        }

        /// <summary>
        /// Returns true only when the splash handle, the host window and its handle all exist.
        /// Otherwise ownership is left unchanged.
        /// </summary>
        private bool SetSplashWindowAsOwnerWindow()
        {
            IntPtr intPtrSplashScreen = SplashScreenHelper.SplashScreen.Hwnd;
            Window windowToBeOwned = Window.GetWindow(this);
            IntPtr intPtrWindow = NativeMethods.GetWindowHwnd(windowToBeOwned);
            if (intPtrWindow != IntPtr.Zero && intPtrSplashScreen != IntPtr.Zero && windowToBeOwned != null)
            {
                NativeMethods.SetOwnerWindowMultithread(windowToBeOwned, intPtrWindow, intPtrSplashScreen);
                return true;
            }
            return false;
        }
        #endregion
        
        #region NativeMethods class
        static class NativeMethods
        {
            /// <summary>
            /// Index passed to SetWindowLong that changes a top-level window's owner rather than
            /// its parent.
            /// </summary>
            const int GWL_HWNDPARENT = -8;

            [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
            private static extern int SetWindowLong32(HandleRef hWnd, int nIndex, int dwNewLong);
            [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
            private static extern IntPtr SetWindowLongPtr64(HandleRef hWnd, int nIndex, IntPtr dwNewLong);
            /// <summary>
            /// GetWindowHwnd returns the window handle of given window pointer
            /// </summary>
            /// <param name="w">Window</param>
            /// <returns>Window handle</returns>
            public static IntPtr GetWindowHwnd(Window w)
            {
                if (w == null)
                {
                    return IntPtr.Zero;
                }
                WindowInteropHelper helper = new WindowInteropHelper(w);
                // Creates the native handle if the window has not been shown yet, so the owner can
                // be set before the window appears.
                helper.EnsureHandle();
                return helper.Handle;
            }
            public static IntPtr SetWindowLongPtr(HandleRef hWnd, int nIndex, IntPtr dwNewLong)
            {
                // An 8-byte IntPtr means a 64-bit process, where SetWindowLongPtr exists. A 32-bit
                // user32 exports only SetWindowLong, so the value is narrowed to an int.
                if (IntPtr.Size == 8)
                {
                    return SetWindowLongPtr64(hWnd, nIndex, dwNewLong);
                }
                else
                {
                    return new IntPtr(SetWindowLong32(hWnd, nIndex, dwNewLong.ToInt32()));
                }
            }

            public static void SetOwnerWindowMultithread(Window windowOwned, IntPtr windowHandleOwned, IntPtr intPtrOwner)
            {
                if (windowHandleOwned != IntPtr.Zero && intPtrOwner != IntPtr.Zero)
                {
                    SetWindowLongPtr(new HandleRef(windowOwned, windowHandleOwned), GWL_HWNDPARENT, intPtrOwner);
                }
            }
        }
        #endregion
    }
}
