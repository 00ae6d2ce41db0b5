using System.Collections.ObjectModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A radio group as the client shows it (the groups view, MoveDeviceContext.Groups): a node of
    /// the group tree that GroupService builds from the server's flat list.
    /// </summary>
    public class Group : UIModelBase
    {
        private Group parent;

        public string Name { get; set; }

        public byte[] Timestamp { get; set; }

        /// <summary>
        /// Made on first read, so that a new group's parent can be given its ID alone; a top
        /// group's parent has no ID.
        /// </summary>
        public Group Parent
        {
            get { return this.parent ?? (this.parent = new Group()); }
            set { this.parent = value; }
        }

        public ObservableCollection<Group> Children { get; } = new ObservableCollection<Group>();

        /// <summary>
        /// The group and the timestamp it had when read, for the server's check of stale data.
        /// </summary>
        public ValidatedField AsValidatedField()
        {
            return new ValidatedField(this.ID.GetValueOrDefault(), ValidateFieldType.Group, this.Timestamp);
        }
    }
}
