using Pritatro.CommonCPS.Server.EntityModel;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Encapsulates a ADFS Radio Permission, for data binding in model window wpf.
    /// </summary>
    public class RadioPermission : EntityWrapper<Server.EntityModel.RadioPermission>
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public RadioPermission()
            : base(new Server.EntityModel.RadioPermission())
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entity">
        /// raw data object
        /// </param>
        public RadioPermission(Server.EntityModel.RadioPermission entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Delegate to Summary
        /// </summary>
        protected Pritatro.CommonCPS.Server.EntityModel.RadioPermission SummaryEntity
        {
            get
            {
                // Wrapper properties read and write the server entity directly, without copying
                // it.
                return base.Entity;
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
                // A null ID leaves the stored Uuid unchanged.
                if (value.HasValue)
                {
                    SummaryEntity.Uuid = value.Value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the Entity
        /// </summary>
        public string Entity
        {
            get
            {
                return SummaryEntity.Entity;
            }

            set
            {
                // This Entity property hides the base Entity object with the entity's string
                // field; SummaryEntity reaches the object through base.Entity.
                if (!string.Equals(SummaryEntity.Entity, value, System.StringComparison.Ordinal))
                {
                    SummaryEntity.Entity = value;
                    // While IsLoading is set the value changes but no notification is raised.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Entity");
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the serialNumber
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return SummaryEntity.SerialNumber;
            }

            set
            {
                // Ordinal comparison, so serial numbers that differ only in case count as
                // different.
                if (!string.Equals(SummaryEntity.SerialNumber, value, System.StringComparison.Ordinal))
                {
                    SummaryEntity.SerialNumber = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SerialNumber");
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
        public Pritatro.CommonCPS.Server.EntityModel.RadioPermission GetCloneOfEntity()
        {
            // The caller gets a separate copy, independent of this wrapper's entity.
            return (Pritatro.CommonCPS.Server.EntityModel.RadioPermission)this.SummaryEntity.Clone();
        }

        #endregion Methods
    }
}
