using System.ComponentModel.Composition;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// View model for the ArchiveProtectionReminderView.
    /// </summary>
    [Export]
    public class ArchiveProtectionReminderViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// Carries the user's answer back to the caller through ShouldContinue.
        /// </summary>
        public ArchiveProtectionReminderContext ArchiveProtectionReminderContext { get; set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchiveProtectionReminderViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="commandHandler">The command handler.</param>
        /// <param name="archiveProtectionReminderContext">The archive protection reminder context.</param>
        [ImportingConstructor]
        public ArchiveProtectionReminderViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, ArchiveProtectionReminderContext archiveProtectionReminderContext)
            : base(eventAggregator, commandHandler)
        {
            ArchiveProtectionReminderContext = archiveProtectionReminderContext;
            ProceedWithSaveCommand = new DelegateCommand(ProceedWithSave);
            CancelSaveCommand = new DelegateCommand(CancelSave);
            ArchiveProtectionReminderContext.PropertyChanged += ArchiveProtectionReminderContext_PropertyChanged;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the proceed with save command.
        /// </summary>
        /// <value>The proceed with save command.</value>
        public DelegateCommand ProceedWithSaveCommand { get; set; }

        /// <summary>
        /// Gets or sets the cancel save command.
        /// </summary>
        /// <value>The cancel save command.</value>
        public DelegateCommand CancelSaveCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Proceeds the with save.
        /// </summary>
        private void ProceedWithSave()
        {
            // ShouldContinue is set before closing so the caller reads the answer once the popup
            // has closed.
            ArchiveProtectionReminderContext.ShouldContinue = true;
            CloseCommand.Execute();
        }

        private void CancelSave()
        {
            ArchiveProtectionReminderContext.ShouldContinue = false;
            CloseCommand.Execute();
        }

        /// <summary>
        /// Handles the PropertyChanged event of the ArchiveProtectionReminderContext
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ArchiveProtectionReminderContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignoring the message's own change avoids clearing it again and re-entering this
            // handler.
            if (e.PropertyName == nameof(ArchiveProtectionReminderContext.ExceptionMessage))
            {
                return;
            }

            ArchiveProtectionReminderContext.ExceptionMessage = string.Empty;
            // Lets the proceed button update its enabled state whenever any other context property
            // changes.
            ProceedWithSaveCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
