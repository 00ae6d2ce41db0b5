using Pritatro.CommonCPS.ResourceRepository;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Base for the add-permission dialogs: holds the selected permission flags by key and
    /// validates the Entity field.
    /// </summary>
    public abstract class AddPermissionCommonModel : UIModelBase
    {
        /// <summary>
        /// Permission's hash map
        /// </summary>
        public Dictionary<string, bool> PermissionSelection { get; set; }

        /// <summary>
        /// Entity
        /// </summary>
        private string _entity;
        /// <summary>
        /// Gets and sets the model entity
        /// </summary>
        public string Entity
        {
            get
            {
                return _entity;
            }

            set
            {
                // Ordinal comparison, so a change in letter case alone counts as a change and
                // raises notification.
                if (!string.Equals(_entity, value, System.StringComparison.Ordinal))
                {
                    _entity = value;
                    RaisePropertyChanged("Entity");
                }
            }
        }

        /// <summary>
        /// The value of the entity's error prompt
        /// </summary>
        public string EntityError { get; set; }

        /// <summary>
        /// Custom index
        /// </summary>
        /// <param name="propertyName">
        /// The name of the property to test for errors
        /// </param>
        /// <returns>
        /// Error message
        /// </returns>
        public override string this[string propertyName]
        {
            get
            {
                if (propertyName == "Entity")
                {
                    // Only "Entity" is validated; every other property name reports no error.
                    if (!Validate(this.EntityError))
                    {
                        return Error;
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Clean all the errors about the properties in the model.
        /// </summary>
        public override void CleanErrors()
        {
            base.CleanErrors();
            // EntityError is reset here along with the base errors, so the next validation starts
            // from an empty prompt.
            this.EntityError = string.Empty;
        }
    }
}
