/*
 * Dialog bound to a Prism Confirmation: the Yes button sets Confirmed to true, the other button
 * sets it to false, and both close the window. On load, the title-bar system menu is removed.
 */
using System;
using System.Windows;
using System.Windows.Interop;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMYesNoCancelWindow : Window
    {
        #region Constants
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;
        #endregion Constants

        public RMYesNoCancelWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DataContext must be a Confirmation, or this cast throws an InvalidCastException.
        /// </summary>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            ((Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation)this.DataContext).Confirmed = true;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            IntPtr hwnd = new WindowInteropHelper((Window)this).Handle;
            // Reads the current style and clears only the WS_SYSMENU bit, which removes the
            // title-bar menu and close button and keeps every other style bit.
            UnsafeNativeMethods.SetWindowLong(hwnd, GWL_STYLE, UnsafeNativeMethods.GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
        }
        private void RMButton_Click(object sender, RoutedEventArgs e)
        {
            ((Microsoft.Practices.Prism.Interactivity.InteractionRequest.Confirmation)this.DataContext).Confirmed = false;
            Close();
        }

    }
}
