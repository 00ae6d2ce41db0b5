using Enums = Bootstrapper.Shared.Enums;
using System.Xml.Serialization;
using Bootstrapper.Shared.Validation;

namespace Bootstrapper.Shared.Models
{
    /// <summary>
    /// Represents an environment capability item together with its validation result.
    /// </summary>
    public class EnvironmentCapabilityItem : BaseModel
    {
        private string? _itemName;
        private string? _itemValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentCapabilityItem"/> class.
        /// </summary>
        /// <param name="itemName">The item name.</param>
        /// <param name="itemValue">The item value.</param>
        /// <param name="resourceId">The resource identifier.</param>
        /// <param name="validationFunc">The validation predicate.</param>
        public EnvironmentCapabilityItem(string itemName, string itemValue, string resourceId, Func<ValidationResult> validationFunc)
        {
            // The name and value setters raise PropertyChanged during construction, but no handler
            // is attached yet, so those events go nowhere.
            ItemName = itemName;
            ItemValue = itemValue;
            ResourceId = resourceId;
            // Validation runs once, here in the constructor; changing ItemName or ItemValue later
            // does not re-run it.
            ValidationResult = validationFunc();
        }

        public string? ItemName
        {
            get => _itemName;
            set
            {
                _itemName = value;
                OnPropertyChanged();
            }
        }

        public string? ItemValue
        {
            get => _itemValue;
            set
            {
                _itemValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ValidationResult and ResourceId do not notify, so replacing either one after binding
        /// will not refresh the UI.
        /// </summary>
        public string? ResourceId { get; set; }

        public ValidationResult? ValidationResult { get; set; }
    }
}
