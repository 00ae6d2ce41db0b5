using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Security.SamlCommonUtility.Models;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CustomizedConfirmationContext : ContextBase
    {
        /// <summary>
        /// Content and Title both start as the same confirmation string until a caller replaces
        /// them.
        /// </summary>
        private string _content = Resources.RMC_Confirmation;

        public string Content
        {
            get => _content;
            set
            {
                if (value != _content)
                {
                    _content = value;
                    RaisePropertyChanged(nameof(Content));
                }
            }
        }
        
        private string _title = Resources.RMC_Confirmation;

        public string Title
        {
            get => _title;
            set
            {
                if (value != _title)
                {
                    _title = value;
                    RaisePropertyChanged(nameof(Title));
                }
            }
        }

        private bool _showDontShowAgainOption;
        /// <summary>
        /// Gets or sets a flag indicating whether to show the don't show again
        /// option in the HMI or not. 
        /// </summary>
        public bool ShowDontShowAgainOption
        {
            get => _showDontShowAgainOption;
            set
            {
                if (value != _showDontShowAgainOption)
                {
                    _showDontShowAgainOption = value;
                    RaisePropertyChanged(nameof(ShowDontShowAgainOption));
                }
            }
        }

        /// <summary>
        /// Only meaningful when ShowDontShowAgainOption is true; the context just records the
        /// user's choice and does not store it anywhere.
        /// </summary>
        private bool _dontShowAgain;
        /// <summary>
        /// Gets or sets a flag indicating whether the confirmation will
        /// not be displayed again.
        /// </summary>
        public bool DontShowAgain
        {
            get => _dontShowAgain;
            set
            {
                if (value != _dontShowAgain)
                {
                    _dontShowAgain = value;
                    RaisePropertyChanged(nameof(DontShowAgain));
                }
            }
        }

        /// <summary>
        /// Starts false, so a dialog that is closed without an explicit confirm reads as declined.
        /// </summary>
        private bool _confirmed;

        /// <summary>
        /// Gets or sets a flag indicating whether confirmed or not.
        /// </summary>
        public bool Confirmed
        {
            get => _confirmed;
            set
            {
                if (value != _confirmed)
                {
                    _confirmed = value;
                    RaisePropertyChanged(nameof(Confirmed));
                }
            }
        }

        private UserOperationType _operation;

        /// <summary>
        /// Gets and sets the operation type.
        /// </summary>
        public UserOperationType Operation
        {
            get => _operation;
            set
            {
                if (value != _operation)
                {
                    _operation = value;
                    RaisePropertyChanged(nameof(Operation));
                }
            }
        }
    }
}
