namespace Pritatro.CommonCPS.RadioManagement.Common
{
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using Pritatro.CommonCPS.RadioManagement.Events;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Microsoft.Practices.Prism.ViewModel;
    using System.ComponentModel;
    using Pritatro.CommonCPS.ResourceRepository;


    /// <summary>
    /// This class represents the view for entering the archive password
    /// </summary>
    [Export]
    public partial class ArchivePasswordView
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ArchivePasswordView()
        {
            InitializeComponent();
            // OK starts disabled until the context reports a non-empty password.
            btnOK.IsEnabled = false;
            Loaded += ArchivePasswordView_Loaded;
        }

        #endregion

        /// <summary>
        /// The handler is attached here rather than in the constructor because DataContext is only
        /// set once the view is loaded; loading twice attaches it twice.
        /// </summary>
        private void ArchivePasswordView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ViewModel.ArchivePasswordContext.PropertyChanged += ArchivePasswordContext_PropertyChanged;
        }

        private void ArchivePasswordContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(ArchivePasswordContext.ArchivePassword))
                return;

            if (!(sender is ArchivePasswordContext archivePasswordContext))
                return;

            // An empty or null password disables OK and sets a message; the view model clears that
            // message on any other property change.
            btnOK.IsEnabled = !string.IsNullOrEmpty(archivePasswordContext.ArchivePassword);
            if (string.IsNullOrEmpty(archivePasswordContext.ArchivePassword))
            {
                archivePasswordContext.ExceptionMessage = Pritatro.CommonCPS.ResourceRepository.Resources.PasswordCantBeEmpty;
            }
        }

        #region Methods

        private ArchivePasswordViewModel ViewModel => DataContext as ArchivePasswordViewModel;

        /// <summary>
        /// OK button click event to verify the password and close the window once the archive can be opened.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void BtnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A null view model leaves the status null, so decryption is never attempted.
            var archivePasswordVerificationStatus = ViewModel?.PreparePasswordHash();

            if (archivePasswordVerificationStatus == ArchiveOpenStatus.PasswordMatching)
            {
                ViewModel?.VerifyDecryptionIsPossibleCommand.Execute();
            }

            // The popup only closes when the status has reached OpeningArchive; a missing view
            // model counts as an error and keeps it open.
            if ((ViewModel?.ArchivePasswordContext.Status ?? ArchiveOpenStatus.ArchivePasswordError) != ArchiveOpenStatus.OpeningArchive)
                return;

            ViewModel?.CloseCommand.Execute();
        }

        /// <summary>
        /// Cancel button click event to cancel opening the protected archive.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void BtnPasswordCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Cancel marks the archive to be ignored and closes through the view model.
            ViewModel?.ArchivePasswordCanceledCommand.Execute();
        }

        #endregion
    }
}
