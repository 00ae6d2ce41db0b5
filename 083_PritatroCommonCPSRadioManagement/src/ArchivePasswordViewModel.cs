    using System;
    using System.ComponentModel.Composition;
    using Pritatro.CommonCPS.ResourceRepository;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Pritatro.CommonCPS.RadioManagement.Command;
    using Pritatro.CommonCPS.RadioManagement.Events;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.Infrastructure;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.Server.EntityModel;
    using System.ComponentModel;
    using Pritatro.Common.CustomException;
    using System.Security.Cryptography;
    namespace Pritatro.CommonCPS.RadioManagement.Common
    {
        /// <summary>
        /// This class represents the viewmodel related to the InputArchivePassword view.
        /// </summary>
        [Export]
        public class ArchivePasswordViewModel : PopoupViewModelBase
        {
            #region Private Members

            /// <summary>
            /// Holds the command handler object
            /// </summary>
            private IArchivePasswordICommandImplementation ArchivePasswordCommandHandler => CommandHandler;

            /// <summary>
            /// Initializes a new instance of the <see cref="ArchivePasswordViewModel" /> class.
            /// </summary>
            [ImportingConstructor]
            public ArchivePasswordViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, ArchivePasswordContext archivePasswordContext)
            : base(eventAggregator, commandHandler)
            {
                ArchivePasswordContext = archivePasswordContext;
                ArchivePasswordCanceledCommand = new DelegateCommand(ArchivePasswordCanceled);
                VerifyDecryptionIsPossibleCommand = new DelegateCommand(VerifyDecryptionIsPossible);
                ArchivePasswordContext.PropertyChanged += ArchivePasswordContext_PropertyChanged;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Gets or sets the archive password context.
            /// </summary>
            /// <value>The archive password context.</value>
            public ArchivePasswordContext ArchivePasswordContext { get; set; }

            /// <summary>
            /// Gets or sets the archive password canceled command
            /// </summary>
            /// <value>Archive password canceled command</value>
            public DelegateCommand ArchivePasswordCanceledCommand { get; set; }

            /// <summary>
            /// Gets or sets the Verify DecryptionIsPossible command
            /// </summary>
            /// <value>Verify DecryptionIsPossible command</value>
            public DelegateCommand VerifyDecryptionIsPossibleCommand { get; set; }

            #endregion

            #region methods

            /// <summary>
            /// Prepares given password's hash to determine matching with the expected password value
            /// e.g. Compares input "Password" with archive file's "ExpectedPasswordHash"
            /// </summary>
            internal ArchiveOpenStatus PreparePasswordHash()
            {
                try
                {
                    // The command handler fills in the context's Status; the value is read back
                    // after it runs.
                    ArchivePasswordCommandHandler.PreparePasswordHashCommand.Execute(new object[] { ArchivePasswordContext });
                    return ArchivePasswordContext.Status;
                }
                catch (Exception commonException)
                {
                    // Any failure during hashing counts as a wrong password: the message is set
                    // and the status forced to ArchivePasswordError.
                    ArchivePasswordContext.ExceptionMessage = Resources.InvalidArchivePassword;
                    ExceptionHandler.Receive(commonException, true, false, null);
                    return ArchivePasswordContext.Status = ArchiveOpenStatus.ArchivePasswordError;
                }
            }

            /// <summary>
            /// Cancels Decryption of given Archive
            /// </summary>
            private void ArchivePasswordCanceled()
            {
                try
                {
                    // The status is set before closing so the code waiting on the dialog sees
                    // IgnoreArchiveFile rather than an earlier value.
                    ArchivePasswordContext.Status = ArchiveOpenStatus.IgnoreArchiveFile;
                    CloseCommand.Execute();
                }
                catch (Exception commonException)
                {
                    ExceptionHandler.Receive(commonException, true, false, null);
                }
            }

            /// <summary>
            /// Check possibility to Decrypt of given Archive
            /// </summary>
            private void VerifyDecryptionIsPossible()
            {
                try
                {
                    // On success the handler sets the status; the view closes only when it becomes
                    // OpeningArchive.
                    ArchivePasswordCommandHandler.VerifyDecryptionIsPossibleCommand.Execute(new object[] { ArchivePasswordContext });
                }
                catch (Exception commonException)
                {
                    // The message and status are set after reporting, so the view sees
                    // ArchivePasswordError and keeps the dialog open.
                    ExceptionHandler.Receive(commonException, true, false, null);
                    ArchivePasswordContext.ExceptionMessage = Resources.ErrorOccuredDuringDecryption;
                    ArchivePasswordContext.Status = ArchiveOpenStatus.ArchivePasswordError;
                }
            }

            /// <summary>
            /// Handles the PropertyChanged event of the ArchivePasswordContext
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
            private void ArchivePasswordContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Skipping changes to the message itself stops this handler from clearing the
                // message it has just been given and from calling itself again.
                if (e.PropertyName == nameof(ArchivePasswordContext.ExceptionMessage))
                {
                    return;
                }

                // Any other change, such as typing, clears the previous error text.
                ArchivePasswordContext.ExceptionMessage = string.Empty;
            }

            #endregion Methods
        }
    }
