/*
 * Holds the data passed to and from an archive password prompt: the typed password, a password
 * hash as bytes, an open status and a store identifier. Each constructor fills at most one of
 * these, and StoreId can be set only through the Guid constructor.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ArchivePasswordContext : ContextBase
    {
        #region Private fields
        string _archivePassword;
        byte[] _archivePasswordHashByte;
        #endregion

        #region Public properties

        public string ArchivePassword
        {
            get { return _archivePassword; }
            set
            {
                if (value != _archivePassword)
                {
                    _archivePassword = value;

                }

                RaisePropertyChanged("ArchivePassword");
            }
        }
        public byte[] ArchivePasswordHashByte
        {
            get { return _archivePasswordHashByte; }
            set
            {
                // The comparison is by array reference, so assigning a new array with identical
                // bytes still counts as a change and raises the notification.
                if (value != _archivePasswordHashByte)
                {
                    _archivePasswordHashByte = value;
                    RaisePropertyChanged("ArchivePasswordHashByte");
                }
            }
        }

        public ArchiveOpenStatus Status { get; set; }

        /// <summary>
        /// Set only by the Guid constructor; the other two constructors leave it as Guid.Empty.
        /// </summary>
        public Guid StoreId { get; private set; }
        #endregion

        #region Constructors

        public ArchivePasswordContext() { }

        public ArchivePasswordContext(string archivePassword)
        {
            ArchivePassword = archivePassword;
        }

        public ArchivePasswordContext(Guid storeId)
        {
            StoreId = storeId;
        }
        #endregion
    }
}
