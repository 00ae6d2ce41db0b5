/*
 * Wraps a server shareable set permission entity for binding, passing role, permission, set name
 * and set category straight through to the entity with change notification. Every setter compares
 * ordinally and writes the entity, then raises a notification only when the value changed and the
 * wrapper is not loading, so bulk population stays silent.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Encapsulates an ADFS ShareableSet Permission, for data binding in model window wpf.
    /// </summary>
    public class ShareableSetPermission : EntityWrapper<Server.EntityModel.ShareableSetPermission>
    {
        public ShareableSetPermission() : base(new Server.EntityModel.ShareableSetPermission())
        {
        }

        public ShareableSetPermission(Server.EntityModel.ShareableSetPermission entity) : base(entity)
        {
        }

        /// <summary>
        /// Typed view of the wrapped entity; all properties below read and write through it.
        /// </summary>
        protected Server.EntityModel.ShareableSetPermission SummaryEntity
        { get { return Entity; } }

        // Gets and sets the ID to which the shareable set permission is associated
        public override Guid? ID
        {
            get { return SummaryEntity.Uuid; }
            // A null ID is ignored, leaving the existing Uuid in place.
            set { if (value.HasValue) SummaryEntity.Uuid = value.Value; }
        }

        public string Role
        {
            get { return SummaryEntity.Role; }
            set
            {
                // Ordinal comparison treats "Admin" and "admin" as different, so a change in
                // letter case alone is written and announced.
                if (!string.Equals(SummaryEntity.Role, value, System.StringComparison.Ordinal))
                {
                    SummaryEntity.Role = value;
                    // While IsLoading is set, the entity is still updated but no PropertyChanged
                    // event fires.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Role");
                    }
                }
            }
        }

        public string Permission
        {
            get { return SummaryEntity.Permission; }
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

        public string SetName
        {
            get { return SummaryEntity.SetName; }
            set
            {
                if (!string.Equals(SummaryEntity.SetName, value, StringComparison.Ordinal))
                {
                    SummaryEntity.SetName = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SetName");
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same compare, write and notify-unless-loading steps as Role.
        /// </summary>
        public string SetCategory
        {
            get { return SummaryEntity.SetCategory; }
            set
            {
                if (!string.Equals(SummaryEntity.SetCategory, value, StringComparison.Ordinal))
                {
                    SummaryEntity.SetCategory = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SetCategory");
                    }
                }
            }
        }

        // return a copy of the object
        public Server.EntityModel.ShareableSetPermission GetCloneOfEntity()
        {
            // Returns the entity's Clone result cast back to the server type, for callers that
            // need the entity apart from this wrapper.
            return (Server.EntityModel.ShareableSetPermission)SummaryEntity.Clone();
        }
    }
}
