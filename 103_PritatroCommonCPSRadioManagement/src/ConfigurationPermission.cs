using Pritatro.CommonCPS.Server.EntityModel;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Encapsulates a ADFS Configuration Permission, for data binding in model window wpf.
    /// </summary>
    public class ConfigurationPermission : EntityWrapper<Server.EntityModel.ConfigurationPermission>
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ConfigurationPermission()
            : base(new Server.EntityModel.ConfigurationPermission())
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entity">
        /// raw data object
        /// </param>
        public ConfigurationPermission(Server.EntityModel.ConfigurationPermission entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Delegate to Summary
        /// </summary>
        protected Pritatro.CommonCPS.Server.EntityModel.ConfigurationPermission SummaryEntity
        {
            get
            {
                // All properties read and write straight through to the wrapped server entity, so
                // edits change that entity in place.
                return Entity;
            }
        }

        /// <summary>
        /// Gets and sets the ID of the permission
        /// </summary>
        public override Guid? ID
        {
            get
            {
                return SummaryEntity.Uuid;
            }

            set
            {
                // A null ID is ignored, so an existing Uuid can't be cleared through this
                // property.
                if (value.HasValue)
                {
                    SummaryEntity.Uuid = value.Value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the role
        /// </summary>
        public string Role
        {
            get
            {
                return SummaryEntity.Role;
            }

            set
            {
                // Ordinal comparison, so a change in case alone updates the entity.
                if (!string.Equals(SummaryEntity.Role, value, System.StringComparison.Ordinal))
                {
                    SummaryEntity.Role = value;
                    // Notification is held back while IsLoading is set, so bulk population raises
                    // no change events; the entity is still updated.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Role");
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the config's name
        /// </summary>
        public string ConfigurationName
        {
            get
            {
                return SummaryEntity.ConfigurationName;
            }

            set
            {
                // Uses object.Equals here instead of string.Equals with Ordinal, but the result is
                // the same ordinal, case-sensitive match.
                if (!Equals(SummaryEntity.ConfigurationName, value))
                {
                    SummaryEntity.ConfigurationName = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("ConfigurationName");
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the permission
        /// </summary>
        public string Permission
        {
            get
            {
                return SummaryEntity.Permission;
            }

            set
            {
                if (!string.Equals(SummaryEntity.Permission, value, StringComparison.Ordinal))
                {
                    SummaryEntity.Permission = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Permission");
                    }
                }
            }
        }

        #region Methods

        /// <summary>
        /// return a copy of the object
        /// </summary>
        /// <returns>CloneOfEntity</returns>
        public Pritatro.CommonCPS.Server.EntityModel.ConfigurationPermission GetCloneOfEntity()
        {
            // Returns a detached entity, so edits to the copy don't reach this wrapper.
            return (Pritatro.CommonCPS.Server.EntityModel.ConfigurationPermission)this.SummaryEntity.Clone();
        }

        #endregion Methods
    }
}
