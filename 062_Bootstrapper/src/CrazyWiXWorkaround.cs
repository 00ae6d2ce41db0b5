/*
 * Registers a window class whose procedure is the default window procedure, then creates one
 * window of that class and returns its handle. CreateDummyWindow fills a Wndclassex with the
 * module's instance handle and a function pointer for the static delegate. It registers that class
 * and passes the resulting atom to CreateWindowEx with zero styles and no parent.
 */
using System;
using System.Runtime.InteropServices;
namespace Bootstrapper
{
  class CrazyWiXWorkaround
  {
    /// <summary>
    /// The unchecked cast wraps 2147483648 to int.MinValue. It is passed for the window's position
    /// and size.
    /// </summary>
    public const int CsUseDefault = unchecked((int) 2147483648);
    public delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Holding the delegate in a static field keeps it from being garbage-collected while native
    /// code holds its function pointer.
    /// </summary>
    private static readonly CrazyWiXWorkaround.WndProc defaultWndProc = DefWindowProc;

    [DllImport("user32.dll", EntryPoint="RegisterClassEx", SetLastError=true)]
    public static extern ushort RegisterClassEx([In] ref CrazyWiXWorkaround.Wndclassex lpWndClass);

    [DllImport("user32.dll", EntryPoint="DefWindowProc")]
    public static extern IntPtr DefWindowProc(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam);

    [DllImport("user32.dll", EntryPoint="CreateWindowEx", SetLastError=true)]
    public static extern IntPtr CreateWindowEx(int dwExStyle, ushort regResult, string lpWindowName, uint dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);

    public IntPtr CreateDummyWindow()
    {
      Type t = GetType();
      var wndClassEx = new CrazyWiXWorkaround.Wndclassex
      {
        cbSize = Marshal.SizeOf(typeof(CrazyWiXWorkaround.Wndclassex)),
        hInstance = Marshal.GetHINSTANCE(t.Module),
        lpszClassName = "DummyWindow",
        lpfnWndProc = Marshal.GetFunctionPointerForDelegate<CrazyWiXWorkaround.WndProc>(defaultWndProc)
      };
      ushort atom = RegisterClassEx(ref wndClassEx);
      // The atom from RegisterClassEx is passed where a class name would go, which is why the
      // import declares that parameter as ushort.
      return CreateWindowEx(0, atom, "Setup Window", 0U, CrazyWiXWorkaround.CsUseDefault, CrazyWiXWorkaround.CsUseDefault, CrazyWiXWorkaround.CsUseDefault, CrazyWiXWorkaround.CsUseDefault, IntPtr.Zero, IntPtr.Zero, wndClassEx.hInstance, IntPtr.Zero);
    }

    /// <summary>
    /// Fields must stay in this order so the sequential layout matches the native structure; cbSize
    /// is computed from this layout with Marshal.SizeOf.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct Wndclassex
    {
      [MarshalAs(UnmanagedType.U4)]
      public int cbSize;
      [MarshalAs(UnmanagedType.U4)]
      public int style;
      public IntPtr lpfnWndProc;
      public int cbClsExtra;
      public int cbWndExtra;
      public IntPtr hInstance;
      public IntPtr hIcon;
      public IntPtr hCursor;
      public IntPtr hbrBackground;
      public string lpszMenuName;
      public string lpszClassName;
      public IntPtr hIconSm;
    }
  }
}
