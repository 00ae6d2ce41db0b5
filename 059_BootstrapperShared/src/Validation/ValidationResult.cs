using System.ComponentModel;
using System.Runtime.CompilerServices;
using Enums = Bootstrapper.Shared.Enums;

namespace Bootstrapper.Shared.Validation
{
    /// <summary>
    /// Represents the result of a validation operation.
    /// </summary>
    public class ValidationResult : INotifyPropertyChanged
    {
        /// <summary>
        /// Only Message raises change notifications; Status and MessageId are set once by the
        /// factory methods and never notify.
        /// </summary>
        private string? _message;

        public Enums.ValidationStatus Status { get; set; }

        /// <summary>
        /// Setting Message raises PropertyChanged even when the new value equals the old one.
        /// </summary>
        public string? Message
        {
            get => _message;
            set
            {
                _message = value;
                OnPropertyChanged();
            }
        }

        public string? MessageId { get; set; }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationResult"/> class.
        /// </summary>
        private ValidationResult() { }

        /// <summary>
        /// Creates a successful validation result.
        /// </summary>
        /// <returns>A <see cref="ValidationResult"/> representing a successful validation.</returns>
        public static ValidationResult Success()
        {
            // Success results carry no MessageId, so consumers must not expect a localized id when
            // Status is Passed.
            return new ValidationResult { Status = Enums.ValidationStatus.Passed };
        }

        /// <summary>
        /// Creates a failed validation result with the specified message.
        /// </summary>
        /// <param name="messageId">The localized string id that identifies the failure message.</param>
        /// <returns>A <see cref="ValidationResult"/> representing a failed validation.</returns>
        public static ValidationResult Failed(string messageId)
        {
            // The id is stored as given, not resolved to text; Message stays null until a caller
            // fills it from the localized resources.
            return new ValidationResult { Status = Enums.ValidationStatus.Failed, MessageId = messageId };
        }

        /// <summary>
        /// Creates a validation result indicating success with a warning.
        /// </summary>
        /// <param name="messageId">The warning message localized string id.</param>
        /// <returns>A <see cref="ValidationResult"/> representing a validation with warning.</returns>
        public static ValidationResult Warning(string messageId)
        {
            // A warning still counts as passing, so a caller that blocks only on Failed lets this
            // result through.
            return new ValidationResult { Status = Enums.ValidationStatus.PassedWithWarning, MessageId = messageId };
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without an
        /// argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
