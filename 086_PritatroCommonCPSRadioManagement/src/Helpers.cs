using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Infragistics.Controls.Menus;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Visual tree, data and window helpers of the tree drag and drop.
    /// </summary>
    internal static class Helpers
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TRANSPARENT = 0x20;

        /// <summary>
        /// The tree node under the point where the drag started, or null.
        /// </summary>
        public static UIElement GetDragItem(DragInfo dragInfo)
        {
            return GetNodeAt(dragInfo.VisualSource, dragInfo.DragStartPoint);
        }

        /// <summary>
        /// The tree node under the mouse on the drop target, or null. The position comes from the
        /// screen, since the mouse position WPF keeps is stale while a drag runs.
        /// </summary>
        public static UIElement GetTargetItem(DropInfo dropInfo)
        {
            UIElement target = dropInfo.VisualTarget;
            return target == null ? null : GetNodeAt(target, target.PointFromScreen(InterceptMouse.CurrentMouseLocation));
        }

        private static UIElement GetNodeAt(UIElement host, Point position)
        {
            return host == null ? null : GetVisualAncestor<XamDataTreeNodeControl>(host.InputHitTest(position) as DependencyObject);
        }

        public static bool IsMarkedAsSerializable(Type type)
        {
            return type.IsSerializable || Attribute.IsDefined(type, typeof(SerializableAttribute));
        }

        /// <summary>
        /// Whether the visual hit at the position lies inside an element of type T.
        /// </summary>
        public static bool HitTestOnType<T>(object sender, Point position) where T : DependencyObject
        {
            HitTestResult hit = sender is Visual visual ? VisualTreeHelper.HitTest(visual, position) : null;
            return hit != null && GetVisualAncestor<T>(hit.VisualHit) != null;
        }

        /// <summary>
        /// The dragged data in the given format, or null when the data holds none.
        /// </summary>
        public static object GetDragDataFromSysMemory(DragEventArgs e, string format)
        {
            return e.Data != null && e.Data.GetDataPresent(format) ? e.Data.GetData(format) : null;
        }

        private static T GetVisualAncestor<T>(DependencyObject d) where T : DependencyObject
        {
            while (d != null && !(d is T))
            {
                d = d is Visual ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d);
            }
            return (T)d;
        }

        /// <summary>
        /// The first element of type T below d, depth first, or null.
        /// </summary>
        public static T GetVisualDescendent<T>(DependencyObject d) where T : DependencyObject
        {
            for (int i = 0; d != null && i < VisualTreeHelper.GetChildrenCount(d); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(d, i);
                T found = child as T ?? GetVisualDescendent<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Lets mouse input pass through the window to what lies below it, once its handle exists.
        /// </summary>
        public static void SetWindowAsTransparent(Window window)
        {
            window.SourceInitialized += (s, e) =>
            {
                IntPtr hwnd = new WindowInteropHelper(window).Handle;
                UnsafeNativeMethods.SetWindowLong(hwnd, GWL_EXSTYLE, UnsafeNativeMethods.GetWindowLong(hwnd, GWL_EXSTYLE) | WS_EX_TRANSPARENT);
            };
        }

        /// <summary>
        /// A process-wide low-level mouse hook that reports left button releases anywhere on the
        /// screen, and the cursor's screen position.
        /// </summary>
        public static class InterceptMouse
        {
            private const int WH_MOUSE_LL = 14;
            private const int WM_LBUTTONUP = 0x0202;
            private static readonly UnsafeNativeMethods.LowLevelMouseProc proc = HookCallback;
            private static IntPtr hookId = IntPtr.Zero;

            public static event EventHandler MouseLeftButtonUp;

            public static Point CurrentMouseLocation
            {
                get
                {
                    UnsafeNativeMethods.GetCursorPos(out UnsafeNativeMethods.POINT p);
                    return new Point(p.X, p.Y);
                }
            }

            /// <summary>
            /// Installs the hook once; further calls keep the one already installed.
            /// </summary>
            public static void InstallMouseHook()
            {
                if (hookId == IntPtr.Zero)
                {
                    hookId = UnsafeNativeMethods.SetWindowsHookEx(WH_MOUSE_LL, proc, Marshal.GetHINSTANCE(typeof(InterceptMouse).Module), 0);
                }
            }

            public static void UninstallMouseHook()
            {
                if (hookId != IntPtr.Zero)
                {
                    UnsafeNativeMethods.UnhookWindowsHookEx(hookId);
                    hookId = IntPtr.Zero;
                }
            }

            private static IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
            {
                if (nCode >= 0 && wParam == (IntPtr)WM_LBUTTONUP)
                {
                    MouseLeftButtonUp?.Invoke(null, EventArgs.Empty);
                }
                return UnsafeNativeMethods.CallNextHookEx(hookId, nCode, wParam, lParam);
            }
        }
    }
}
