/*
 * Keeps a lazily built, static tree of UI groups made from the server's flat group list, and
 * offers adding, updating, deleting, lookup by id or slash path, full-path building, name
 * validation and import-time name checks. Every write goes through ServerAccessor and then sets
 * the shared cache to null, so the next read of GroupCache rebuilds the tree through
 * GetGroupsTree. Id and path lookups walk that tree from its root groups down through Children.
 * ValidateGroupName is the exception: it queries the server's list directly rather than the cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;
using ServerGroup = Pritatro.CommonCPS.Server.EntityModel.Group;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Provides access to GroupCache and GroupCacheOperation
    /// </summary>
    internal class GroupService : ServiceBase, IGroupService
    {
        /// <summary>
        /// Static, so every GroupService instance shares one tree; null means "rebuild on next
        /// read", which is why each write method resets it.
        /// </summary>
        private static ObservableCollection<Group> _groupCache;

        public GroupService(IServerAccessor serverAccessor) : base(serverAccessor)
        {
        }

        /// <summary>
        /// Reading this may call the server: when the cache is null, GetGroupsTree rebuilds it and
        /// stores the result through the setter.
        /// </summary>
        private ObservableCollection<Group> GroupCache
        {
            get
            {
                if (_groupCache == null)
                {
                    GetGroupsTree();
                }

                return _groupCache;
            }
            set
            {
                _groupCache = value;
            }
        }

        /// <summary>
        /// Each entry is tested as a substring of the name, and both the ASCII and the full-width
        /// form of each character are rejected.
        /// </summary>
        private readonly string[] _reservedChars = {
                                                       @"\", @"/", @":", @"*", "?", @"'", "\"", @"<", @">", @"|",
                                                       @"＼", @"／", @"：", @"＊", "？", @"＇", @"＂", @"＜", @"＞", @"｜"
                                                   };

        /// <summary>
        /// To Add Group
        /// </summary>
        /// <param name="parentGroupUuid">Parent Group Uuid</param>
        /// <returns>Added Group</returns>
        public Group AddGroup(Guid? parentGroupUuid)
        {
            // The group is converted before the cache is cleared; the returned object is not
            // linked into any tree, and its Parent carries only the parent id.
            var added = ConvertGroupToUiObject(ServerAccessor.AddGroup(parentGroupUuid));
            _groupCache = null;
            return added;
        }

        /// <summary>
        /// Get Group Name
        /// </summary>
        /// <param name="groupUuid">Group Uuid</param>
        /// <returns>Group Name</returns>
        public string GetGroupName(Guid groupUuid)
        {
            // FindGroup returns an empty Group with a null ID instead of null when nothing
            // matches, so the ID test decides between the name and an empty string.
            var group = FindGroup(groupUuid);
            if (group.ID != null)
            {
                return group.Name;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// To Remove Group
        /// </summary>
        /// <param name="groupUuid">Group Uuid</param>
        public void DeleteGroup(Guid groupUuid)
        {
            ServerAccessor.DeleteGroup(groupUuid);
            _groupCache = null;
        }

        /// <summary>
        /// To Get Radio Count
        /// </summary>
        /// <param name="groupUuid">Group Uuid</param>
        /// <param name="workMode">Work Mode</param>
        /// <param name="includeSubGroups">Include Sub groups </param>
        /// <returns>Radio Count</returns>
        public int GetRadioCount(Guid? groupUuid, WorkMode workMode, bool includeSubGroups = false)
        {
            // Counts come straight from the server; the cache is not consulted.
            return ServerAccessor.GetRadioCount(groupUuid, workMode, includeSubGroups);
        }

        /// <summary>
        /// To Update Group
        /// </summary>
        /// <param name="group">Group which needs to be Updated</param>
        /// <returns>Updated Group</returns>
        public byte[] UpdatedGroup(Group group)
        {
            // Whatever byte array the server returns is passed back unchanged, and the cache is
            // dropped so the next read reflects the update.
            var updated = ServerAccessor.UpdateGroup(ConvertGroupToServerObject(group));
            _groupCache = null;
            return updated;
        }

        /// <summary>
        /// To Validate Group
        /// </summary>
        /// <param name="group">Group</param>
        /// <param name="newName">New Name</param>
        /// <param name="err">Error</param>
        /// <returns>true or false</returns>
        public bool ValidateGroupName(Group group, string newName, out string err)
        {
            // A null group is reported with the empty-name message.
            if (group == null)
            {
                err = Resources.RMC_Group_EmptyNameError;
                return false;
            }

            if (!IsGroupNameFormatCorrect(newName.Trim(), out err))
            {
                return false;
            }

            // Checks siblings only: same ParentUuid, different Uuid. A root group has a null
            // parent id, so it is compared against the other roots. For example, renaming to
            // "Team" fails if a sibling is named "TEAM", because CompareGroupName ignores case.
            if (ServerAccessor.GetGroups().Any(g => g.Uuid != group.ID && g.ParentUuid == group.Parent.ID && CompareGroupName(newName.Trim(), g.Name)))
            {
                err = Resources.RMC_GroupExist_Error;
                return false;
            }

            return true;
        }

        /// <summary>
        /// To Get Groups List
        /// </summary>
        /// <returns>Groups List</returns>
        public ObservableCollection<Group> GetGroupsTree()
        {
            var result = ServerAccessor.GetGroups();

            var groups = new ObservableCollection<Group>();

            foreach (var group in result)
            {
                groups.Add(ConvertGroupToUiObject(group));
            }

            var rootGroups = new ObservableCollection<Group>();

            // Groups are keyed by ID so that each child can find its parent object in one step.
            var lookupGroups = groups.ToLookup(i => i.ID);

            foreach (var group in groups)
            {
                if (group.Parent.ID != null)
                {
                    // First() throws if the parent id is not among the groups returned by the
                    // server, so every parent must be present in the same list.
                    var parentGroup = lookupGroups[group.Parent.ID.Value].First();
                    parentGroup.Children.Add(group);
                    // Replaces the placeholder parent from ConvertGroupToUiObject, which holds
                    // only an ID, with the real object, so Parent chains can be walked upward.
                    group.Parent = parentGroup;
                }
                else
                {
                    rootGroups.Add(group);
                }
            }

            // Assigning through the property stores the new tree in the shared static cache.
            GroupCache = rootGroups;
            return rootGroups;
        }

        /// <summary>
        /// To Find Group
        /// </summary>
        /// <param name="guid">Guid</param>
        /// <returns>Group</returns>
        public Group FindGroup(Guid? guid)
        {
            return FindGroupInCollection(guid, GroupCache);
        }

        /// <summary>
        /// To Find Group
        /// </summary>
        /// <param name="guid">Guid</param>
        /// <returns>Group</returns>
        public Group FindGroup(string guid)
        {
            if (!string.IsNullOrEmpty(guid))
            {
                // new Guid throws a FormatException when the text is not a valid GUID.
                return FindGroupInCollection(new Guid(guid), GroupCache);
            }                

            // A null or empty string gives an empty Group, matching the not-found result.
            return new Group();
        }

        /// <summary>
        /// Use full path string to find group object
        /// </summary>
        /// <param name="groupPath">groupPath, such as a/b/c</param>
        public Group FindGroupByPath(string groupPath)
        {
            var group = new Group();

            // A path equal to the "None" resource text, compared in lower case, skips the walk and
            // returns an empty Group.
            if (!groupPath.ToLower(CultureInfo.CurrentCulture).Equals(Resources.Group_Field_None.ToLower(CultureInfo.CurrentCulture).Trim()))
            {
                // Each segment must match a name exactly, with case and spaces significant, one
                // level at a time. For "a/b/c", "a" is looked up among the roots, "b" among the
                // children of a, and "c" among the children of b.
                var groupNames = groupPath.Split('/');

                var levelGroups = GroupCache;
                foreach (var name in groupNames)
                {
                    group = levelGroups.FirstOrDefault(g => g.Name == name);
                    if (group == null)
                    {
                        // A missing level gives an empty Group rather than null.
                        return new Group();
                    }

                    levelGroups = group.Children;
                }
            }

            return group;
        }

        /// <summary>
        /// Builds the full path of a group, such as Parent Group1/Child Group1
        /// </summary>
        /// <returns>The group names from the root down to the group, joined by '/'</returns>
        public string GetGroupFullPath(Guid? groupId)
        {
            if (groupId == null)
            {
                return null;
            }

            var fullname = BuildGroupFullPath(groupId.Value);

            // Null means the id is not in the cached tree; the cache is dropped and rebuilt once,
            // and the second result, possibly still null, is returned.
            if (fullname == null)
            {
                _groupCache = null;
                return BuildGroupFullPath(groupId.Value);
            }

            return fullname;
        }

        public string CheckGroupNameBeforeImportingFromFile(string groupNameFromFile, Group currentGroup)
        {
            // Example: " /A / B/ " becomes "A/B".
            var groupName = TrimFirstAndLastSlashAndTrimAllGroupNames(groupNameFromFile);

            // When no name is given, the current group's full path is used, or an empty string if
            // the current group has no name.
            if (string.IsNullOrEmpty(groupName) || CommonBase.Utility.Utility.IsDeleteChar(groupName))
            {
                if (!string.IsNullOrEmpty(currentGroup?.Name))
                {
                    return GetGroupFullPath(currentGroup.ID);
                }

                return string.Empty;
            }

            // The "None" text means no group, which is reported as an empty string.
            if (groupName.ToLower(CultureInfo.CurrentCulture).Equals(Resources.Group_Field_None.ToLower(CultureInfo.CurrentCulture).Trim()))
            {
                return string.Empty;
            }

            // Each segment is checked by CheckNestedGroupStructure, which throws on the first bad
            // segment and otherwise returns the segments joined by '/'.
            var groupNames = groupName.Split('/');
            if (groupNames.Length != 0)
            {
                return CheckNestedGroupStructure(groupNames);
            }

            CheckGroupNameFormat(groupName);

            return groupName;
        }

        public bool CheckIfTheGroupIsParentOrAncestor(Group groupToCheck, Group possibleAncestor)
        {
            if (groupToCheck == null || possibleAncestor == null)
            {
                return false;
            }

            // The walk starts at groupToCheck itself, so a group counts as its own ancestor; it
            // depends on the Parent links set by GetGroupsTree.
            var group = groupToCheck;
            while (group != null)
            {
                if (group.ID == possibleAncestor.ID)
                {
                    return true;
                }

                group = group.Parent;
            }

            return false;
        }


        /// <summary>
        /// Depth-first search: each item is checked first, then its whole subtree, and the first
        /// match wins.
        /// </summary>
        private Group FindGroupInCollection(Guid? guid, IEnumerable<Group> collection)
        {
            // Return immediately if guid is empty.
            var group = new Group();
            if (UuidOP.IsNullOrEmpty(guid))
            {
                return group;
            }

            foreach (var item in collection)
            {
                if (item.ID == guid)
                {
                    return item;
                }

                // Children's results replace the empty default; a non-null ID means a match, and
                // the search stops.
                group = FindGroupInCollection(guid, item.Children);
                if (group.ID != null)
                {
                    break;
                }
            }

            return group;
        }

        private string BuildGroupFullPath(Guid groupId)
        {
            // Names are pushed from the root downward; Reverse then yields root-first order. For a
            // root "P" with child "C", the stack holds C over P, and the result is "P/C".
            var subPath = new Stack<string>();
            foreach (var group in GroupCache)
            {
                subPath.Push(group.Name);
                if (group.ID == groupId)
                {
                    return group.Name;
                }

                if (FindGroupPath(groupId, group.Children, subPath))
                {
                    return string.Join("/", subPath.Reverse());
                }

                // The target is not under this root, so its name is removed before the next root
                // is tried.
                subPath.Pop();
            }

            return null;
        }

        /// <summary>
        /// Cut out the '/' at either end  and trim group names and return a group name string
        /// </summary>
        /// <param name="groupName">full group parents and names</param>
        private string TrimFirstAndLastSlashAndTrimAllGroupNames(string groupName)
        {
            if (!string.IsNullOrEmpty(groupName))
            {
                // Trims the whole string, strips slashes at both ends, then trims each segment.
                // Empty segments such as the one in "A//B" are kept, and CheckNestedGroupStructure
                // later rejects them.
                return string.Join("/", groupName.Trim().Trim('/').Split('/').Select(n => n.Trim()));
            }               

            return groupName;
        }

        /// <summary>
        /// Checks run in order: empty, then longer than 128 characters, then reserved characters.
        /// Only the first failure's message is returned.
        /// </summary>
        private bool IsGroupNameFormatCorrect(string groupName, out string err)
        {
            err = string.Empty;
            if (string.IsNullOrEmpty(groupName))
            {
                err = Resources.RMC_Group_EmptyNameError;
                return false;
            }
            else if (groupName.Length > 128)
            {
                err = Resources.RMC_GroupNameLength_Error;
                return false;
            }

            foreach (var item in _reservedChars)
            {
                if (groupName.Contains(item))
                {
                    err = Resources.Error_InvalidGroupName;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Turns a format failure into a LegacyCommonException carrying the invalid-parameter code
        /// and the specific message.
        /// </summary>
        private void CheckGroupNameFormat(string groupName)
        {
            string err = null;

            if (!IsGroupNameFormatCorrect(groupName, out err))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(
                    Pritatro.Common.LegacyCustomException.CommonExceptionDataFactory.Create((
                        Pritatro.Common.LegacyCustomException.CommonErrorCode)RMServerErrors.ERR_INVALIDPARAMETER,
                    err));
            }
        }

        private string CheckNestedGroupStructure(string[] groupNames)
        {
            foreach (var groupName in groupNames)
            {
                // Blank segments are rejected here with the invalid-name message before the format
                // check runs.
                if (string.IsNullOrWhiteSpace(groupName) || CommonBase.Utility.Utility.IsDeleteChar(groupName))
                {
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(
                    Pritatro.Common.LegacyCustomException.CommonExceptionDataFactory.Create((
                        Pritatro.Common.LegacyCustomException.CommonErrorCode)RMServerErrors.ERR_INVALIDPARAMETER,
                    Resources.Error_InvalidGroupName));
                }

                CheckGroupNameFormat(groupName);
            }

            return string.Join("/", groupNames);
        }

        /// <summary>
        /// Checks the current level for the target before descending. Each name pushed for a branch
        /// that does not lead to the target is popped, so the stack always holds the path to the
        /// group being searched.
        /// </summary>
        private bool FindGroupPath(Guid targetGroupId, IEnumerable<Group> groups, Stack<string> pathSegments)
        {
            var matchingGroup = groups.FirstOrDefault(g => g.ID == targetGroupId);
            if (matchingGroup != null)
            {
                pathSegments.Push(matchingGroup.Name);
                return true;
            }

            // Groups without children are skipped, since they cannot lead to the target.
            foreach (var subGroup in groups.Where(g => g.Children != null && g.Children.Any()))
            {
                pathSegments.Push(subGroup.Name);
                if (FindGroupPath(targetGroupId, subGroup.Children, pathSegments))
                {
                    return true;
                }
                pathSegments.Pop();
            }

            return false;
        }

        /// <summary>
        /// Both names go through StringToDBC and are then compared upper-cased in the current
        /// culture; a blank name on either side never counts as a match.
        /// </summary>
        private bool CompareGroupName(string name1, string name2)
        {
            if (string.IsNullOrWhiteSpace(name1) || string.IsNullOrWhiteSpace(name2))
            {
                return false;
            }

            name1 = CommonBase.Utility.Utility.StringToDBC(name1);
            name2 = CommonBase.Utility.Utility.StringToDBC(name2);

            return name2.ToUpper(CultureInfo.CurrentCulture).Equals(name1.ToUpper(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Converts Group UI Model object which is used in UI to Group Server Model object which is used to talk with Server.
        /// </summary>
        /// <param name="group">Group UI object to be converted</param>
        /// <returns>Group Server object after conversion</returns>
        private ServerGroup ConvertGroupToServerObject(Group group)
        {
            // group.Parent must not be null, because its ID becomes ParentUuid.
            var resGroup = new ServerGroup
            {
                Name = group.Name,
                Timestamp = group.Timestamp,
                ParentUuid = group.Parent.ID
            };

            // A group without an ID keeps the default Uuid of the server object.
            if (@group.ID != null)
            {
                resGroup.Uuid = @group.ID.Value;
            }

            return resGroup;
        }

        /// <summary>
        /// Converts Group Server Model object which is server use to Group UI Model object which is used in UI.
        /// </summary>
        /// <param name="group">Group server object to be converted</param>
        /// <returns>Group UI object after conversion</returns>
        private Group ConvertGroupToUiObject(ServerGroup group)
        {
            // A null server group gives null; otherwise Parent receives only the parent id, and
            // GetGroupsTree later links it to the real parent object.
            if (group != null)
            {
                return new Group
                {
                    ID = group.Uuid,
                    Name = group.Name,
                    Timestamp = group.Timestamp,
                    Parent = {ID = group.ParentUuid}
                }; 
            }

            return null;
        }
    }
}
