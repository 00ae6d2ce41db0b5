/*
 * Holds a named environment value with a resource key and a validation result. The name and value
 * call OnPropertyChanged when set.
 */
using System;
using HardwareInfo;

namespace BootstrapperApp.Model
{
    public class EnvironmentCapabilityItem : BaseModel
    {
        private string _itemName;
        private string _itemValue;

        public EnvironmentCapabilityItem(string itemName, string itemValue, string resourceId, Func<ValidationResult> validationFunc)
        {
            ItemName = itemName;
            ItemValue = itemValue;
            ResourceId = resourceId;
            // The validator runs only here, so later changes to ItemValue leave ValidationResult
            // as it was. A null validationFunc throws when it is invoked.
            ValidationResult = validationFunc.Invoke();
        }

        public string ItemName
        {
            get
            {
                return _itemName;
            }
            set
            {
                _itemName = value;
                OnPropertyChanged("ItemName");
            }
        }
        public string ItemValue
        {
            get
            {
                return _itemValue;
            }
            set
            {
                _itemValue = value;
                OnPropertyChanged("ItemValue");
            }
        }
        public string ResourceId { get; set; }
        public ValidationResult ValidationResult { get; set; }
    }
}
