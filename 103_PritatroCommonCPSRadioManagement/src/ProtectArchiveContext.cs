/*
 * Holds the state of a dialog that protects an archive with a password: the stored hash of the
 * current password, the archive identifier, the chosen mode, and three inputs for the current, new
 * and confirmed new password. Whether the archive counts as protected depends only on a hash being
 * present. The constructor fixes the archive identifier for the context's lifetime and, when no
 * hash is given, starts in new-password mode.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System;
    using Global;

    public class ProtectArchiveContext : ContextBase
    {
        #region Fields

        PasswordModel _currentPassword;
        PasswordModel _confirmNewPassword;
        PasswordModel _newPassword;

        byte[] _currentPasswordHash;

        Guid _archiveId;

        #endregion Fields

        #region Properties

        public bool IsArchiveProtected
        {
            // Any non-null array counts, including an empty one.
            get { return CurrentPasswordHash != null; }
        }

        public ProtectArchiveMode ProtectArchiveMode { get; set; }

        public PasswordModel CurrentPassword
        {
            get { return _currentPassword; }

            set
            {
                if (value != _currentPassword)
                {
                    _currentPassword = value;

                    RaisePropertyChanged("CurrentPassword");
                }
            }
        }

        public PasswordModel ConfirmNewPassword
        {
            get { return _confirmNewPassword; }
            set
            {
                if (value != _confirmNewPassword)
                {
                    _confirmNewPassword = value;

                    RaisePropertyChanged("ConfirmNewPassword");
                }
            }
        }

        public PasswordModel NewPassword
        {
            get { return _newPassword; }

            set
            {
                if (value != _newPassword)
                {
                    _newPassword = value;

                    RaisePropertyChanged("NewPassword");
                }
            }
        }

        public byte[] CurrentPasswordHash
        {
            get { return _currentPasswordHash; }

            set
            {
                // Compared by array reference, so a new array with the same bytes still raises the
                // notification.
                if (value != _currentPasswordHash)
                {
                    _currentPasswordHash = value;

                    RaisePropertyChanged("CurrentPasswordHash");
                }
            }
        }

        public Guid ArchiveId
        {
            get
            {
                return _archiveId;
            }
        }

        #endregion Properties

        #region Constructor

        public ProtectArchiveContext(byte[] passwordHash, Guid archiveId)
        {
            // When a hash is given, the mode is left at its default value.
            if (passwordHash != null)
            {
                this.CurrentPasswordHash = passwordHash;
            }
            else
            {
                this.ProtectArchiveMode = ProtectArchiveMode.NewPassword;
            }

            // Only the current-password input uses CurrentArchivePasswordModel, which attaches the
            // password model validator. The two new-password inputs use ArchivePasswordModel's
            // parameterless constructor.
            this.CurrentPassword = new CurrentArchivePasswordModel();
            this.ConfirmNewPassword = new ArchivePasswordModel();
            this.NewPassword = new ArchivePasswordModel();

            // Written to the field directly because ArchiveId has no setter.
            this._archiveId = archiveId;
        }

        #endregion Constructor
    }
}
