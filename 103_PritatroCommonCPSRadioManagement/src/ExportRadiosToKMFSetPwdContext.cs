/*
 * Holds the password and its confirmation as SecureString values, plus a SubmitSuccess flag.
 * Unlike the other contexts, its setters raise change notifications without checking IsLoading.
 */
using System.Security;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ExportRadiosToKMFSetPwdContext : ContextBase
    {
        #region Private Fields
        private SecureString kmfPassword;
        private SecureString kmfConfirmedPassword;

        private bool submitSuccess;
        #endregion

        #region Public Properties
        public SecureString KMFPassword
        {
            get => kmfPassword;
            set
            {
                // The != check compares SecureString instances, not their contents, so a new
                // instance with the same characters still raises a notification.
                if (value != kmfPassword)
                {
                    kmfPassword = value;
                    RaisePropertyChanged(nameof(KMFPassword));
                }
            }
        }

        public SecureString KMFConfirmedPassword
        {
            get => kmfConfirmedPassword;
            set
            {
                if (value != kmfConfirmedPassword)
                {
                    kmfConfirmedPassword = value;
                    RaisePropertyChanged(nameof(KMFConfirmedPassword));
                }
            }
        }

        public bool SubmitSuccess
        {
            get { return submitSuccess; }
            set
            {
                // Raises SubmitSuccess only when the flag actually flips.
                if (value != submitSuccess)
                {
                    submitSuccess = value;
                    RaisePropertyChanged(nameof(SubmitSuccess));
                }
            }
        }
        #endregion
    }
}
