using Pritatro.CommonCPS.Server.EntityModel;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Encapsulates a ADFS RmWide Permission, for data binding in model window wpf.
    /// </summary>
    public class RmWidePermission : EntityWrapper<Server.EntityModel.RmWidePermission>
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public RmWidePermission()
            : base(new Server.EntityModel.RmWidePermission())
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entity">
        /// raw data object
        /// </param>
        public RmWidePermission(Server.EntityModel.RmWidePermission entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Delegate to Summary
        /// </summary>
        protected Server.EntityModel.RmWidePermission SummaryEntity
        {
            get
            {
                // This goes through base.Entity because this class defines its own string Entity
                // property.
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
                if (!string.Equals(SummaryEntity.Entity, value, System.StringComparison.Ordinal))
                {
                    SummaryEntity.Entity = value;
                    if (!IsLoading)
                    {
                        // No notification while loading; the entity is updated anyway.
                        RaisePropertyChanged("Entity");
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the resource
        /// </summary>
        public string Resource
        {
            get
            {
                return SummaryEntity.Resource;
            }

            set
            {
                if (!string.Equals(SummaryEntity.Resource, value, System.StringComparison.Ordinal))
                {
                    SummaryEntity.Resource = value;
                    // Suppressed during loading like the other setters.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Resource");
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

        /// <summary>
        /// return a copy of the object
        /// </summary>
        /// <returns>CloneOfEntity</returns>
        public Server.EntityModel.RmWidePermission GetCloneOfEntity()
        {
            // Returns a separate copy, so changes to it don't reach this wrapper.
            return (Server.EntityModel.RmWidePermission)this.SummaryEntity.Clone();
        }
    }
}
