/*
 * Code-behind for a user control that decides which groups of archive password fields are visible,
 * using state held in the view model's ProtectArchiveContext. When the control loads, it shows
 * either the fields for an unprotected archive or, for a protected one, the choice between
 * changing and removing the password. Checking either radio button writes the chosen mode into the
 * context and clears the password values that mode does not use. SetControlGroupsState then
 * derives visibility from that mode. The view model arrives through a MEF import and is stored as
 * DataContext, so the markup bindings see the same object.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for ArchiveProtectionToolView.xaml
    /// </summary>
    public partial class ArchiveProtectionToolView : UserControl
    {
        
        public ArchiveProtectionToolView()
        {
            InitializeComponent();
            // Setup waits for Loaded because the imported ViewModel is assigned after
            // construction, and reading it in the constructor would return null.
            Loaded += SetArchiveProtectionToolMode_Loaded;
        }

        
        [Import]
        public ArchiveProtectionToolViewModel ViewModel
        {
            // The as cast returns null when DataContext holds any other type.
            get { return DataContext as ArchiveProtectionToolViewModel; }
            set { DataContext = value; }
        }

        private void SetArchiveProtectionToolMode_Loaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel.ProtectArchiveContext.IsArchiveProtected)
            {
                SetStateToChangePasswordMode();
            }
            else
            {
                msiNotProtectedArchiveFields.Visibility = Visibility.Visible;
                msiProtectedArchiveFields.Visibility = Visibility.Collapsed;
                // For an unprotected archive the immutability error bar is shown; the
                // change-password starting state hides it.
                msiErrorBarArchivePasswordImmutability.Visibility = Visibility.Visible;
            }
        }

        private void SetStateToChangePasswordMode()
        {
            msiNotProtectedArchiveFields.Visibility = Visibility.Collapsed;
            msiProtectedArchiveFields.Visibility = Visibility.Visible;
            // Both radios start unchecked, so neither option's fields appear until the user picks
            // one.
            msiChangeArchivePasswordRadio.IsChecked = false;
            msiRemoveArchivePasswordRadio.IsChecked = false;
            msiChangeArchivePasswordFields.Visibility = Visibility.Collapsed;
            msiRemoveArchivePasswordFields.Visibility = Visibility.Collapsed;
            msiErrorBarArchivePasswordImmutability.Visibility = Visibility.Collapsed;
        }

        private void ChangeArchivePassword_Checked(object sender, RoutedEventArgs e)
        {
            ViewModel.ProtectArchiveContext.ProtectArchiveMode = ProtectArchiveMode.ChangeArchivePassword;
            // Only the current password is cleared here, so any new password already typed is
            // kept.
            ViewModel.ProtectArchiveContext.CurrentPassword.PasswordValue = string.Empty;
            SetControlGroupsState();
        }

        private void RemoveArchivePassword_Checked(object sender, RoutedEventArgs e)
        {
            ViewModel.ProtectArchiveContext.ProtectArchiveMode = ProtectArchiveMode.RemoveArchivePassword;
            ViewModel.ProtectArchiveContext.CurrentPassword.PasswordValue = string.Empty;
            // Removal needs no new password, so both new-password values are wiped as well.
            ViewModel.ProtectArchiveContext.ConfirmNewPassword.PasswordValue = string.Empty;
            ViewModel.ProtectArchiveContext.NewPassword.PasswordValue = string.Empty;
            SetControlGroupsState();
        }

        private void SetControlGroupsState()
        {
            // Any mode other than ChangeArchivePassword, including RemoveArchivePassword, takes
            // the else branch.
            if (ViewModel.ProtectArchiveContext.ProtectArchiveMode == ProtectArchiveMode.ChangeArchivePassword)
            {
                msiChangeArchivePasswordFields.Visibility = Visibility.Visible;
                msiRemoveArchivePasswordFields.Visibility = Visibility.Collapsed;
                msiErrorBarArchivePasswordImmutability.Visibility = Visibility.Visible;
            }
            else
            {
                msiChangeArchivePasswordFields.Visibility = Visibility.Collapsed;
                msiRemoveArchivePasswordFields.Visibility = Visibility.Visible;
                msiErrorBarArchivePasswordImmutability.Visibility = Visibility.Collapsed;
            }            
        }
    }
}
