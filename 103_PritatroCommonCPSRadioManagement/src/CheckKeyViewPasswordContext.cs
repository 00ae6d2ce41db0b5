/*
 * Carries the state of a key-view password check: the typed password, a three-state validity
 * result and the archive identifier, each raising a change notification only on a real change,
 * plus a cancel flag that raises none.
 */
using System;
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CheckKeyViewPasswordContext : ContextBase
    {
        private string keyViewPassword;
        /// <summary>
        /// Three-state: it stays null until a result is assigned, which is distinct from an
        /// explicit false.
        /// </summary>
        private bool? isKeyViewPasswordValid;
        private Guid archiveId;

        public CheckKeyViewPasswordContext()
            : base()
        {
            // Set explicitly to false, the same as the default, so every new context starts out
            // not cancelled.
            this.IsCancelled = false;
        }

        public bool IsCancelled
        {
            get;
            set;
        }

        public string KeyViewPassword
        {
            get { return this.keyViewPassword; }
            set
            {
                if (value != this.keyViewPassword)
                {
                    this.keyViewPassword = value;
                    this.RaisePropertyChanged("KeyViewPassword");
                }
            }
        }

        public bool? IsKeyViewPasswordValid
        {
            get { return this.isKeyViewPasswordValid; }
            set
            {
                if (value != this.isKeyViewPasswordValid)
                {
                    this.isKeyViewPasswordValid = value;
                    this.RaisePropertyChanged("IsKeyViewPasswordValid");
                }
            }
        }

        public Guid ArchiveId
        {
            get { return this.archiveId; }
            set
            {
                if (value != this.archiveId)
                {
                    this.archiveId = value;
                    this.RaisePropertyChanged("ArchiveId");
                }
            }
        }
    }
}
