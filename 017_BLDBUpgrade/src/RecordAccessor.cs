/*
 * Wraps each record node of a loaded configuration tree in an accessor that lets upgrade logic
 * read, write and restructure records while recording what changed. A shared resolver context
 * creates and indexes these accessors by UUID. Each accessor resolves parents and children through
 * that index. Every write goes through find-or-create of the child node and ORs an update flag
 * into ResolveUpdateType only when something actually differs. Reference-field writes are also
 * logged per field name in DBResolverReferChange objects. Later, after the context has checked
 * child order, these yield the relationship updates for records whose references really moved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.DBUpgrade
{
    /// <summary>
    /// Tracks one reference field of one record, comparing the value it held when first touched
    /// with its current value.
    /// </summary>
    class DBResolverReferChange
    {
        private readonly string originalValue;
        public DBResolverReferChange(RecordAccessor hostRecord, DBRefField field)
        {
            HostRecord = hostRecord;
            Field = field;
            // This snapshot is taken when the change log entry is first created, before the write,
            // so later edits compare against the pre-edit value.
            originalValue = field.Value;
        }

        public RecordAccessor HostRecord { get; private set; }

        public DBRefField Field { get; private set; }

        public string ReferSetName { get; set; }

        /// <summary>
        /// Returns false when the value is unchanged, or when neither the old nor the new value is
        /// a unique record identifier, so switching between two plain values is not a relationship
        /// change. Any change to or from an identifier counts.
        /// </summary>
        public bool HasRelationshipChange()
        {
            if (originalValue == Field.Value)
            {
                return false;
            }

            if (!originalValue.IsUnqiueRecordIdentifier() && !Field.Value.IsUnqiueRecordIdentifier())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when there is no relationship change. Otherwise it maps this record to the
        /// new referred value under the logged set name. When the reference was cleared to a plain
        /// value, Child.UUID holds that plain value and RecordType is the null set name passed for
        /// non-references.
        /// </summary>
        public RelationshipMap BuildRelationShipChanges()
        {
            if (!HasRelationshipChange())
            {
                return null;
            }

            return new RelationshipMap
            {
                Parent = HostRecord.CreateRecordSummary(),
                Child = new RecordSummary
                {
                    UUID = Field.Value,
                    RecordType = this.ReferSetName,
                },
                RelationshipChange = RelationshipModifier.UpdateReference,
                RelationshipName = Field.Name,
                IsNeedCheckRelationShip = false,
            };
        }
    }



    /// <summary>
    /// A generic <see cref="IRecordAccessor"/> manager
    /// </summary>
    partial class RecordAccessor : IRecordAccessor
    {
        /// <summary>
        /// This is the tree position of the record. It is used for parent lookup, child lists and
        /// the order checks.
        /// </summary>
        private readonly DBNodeTreeNode hostTreeNode;
        private readonly Record record;
        /// <summary>
        /// An read only shortcut for the IResolverContext Object
        /// </summary>
        private readonly ResolverConext context;

        /// <summary>
        /// This holds the parent as it was when the accessor was built. It stays null for top
        /// records, and RemoveTopFromConfig relies on that.
        /// </summary>
        internal RecordSummary OriginParentSummary { get; private set; }

        /// <summary>
        /// The update type that marked in the resolver process
        /// </summary>
        internal UpdateType ResolveUpdateType { get; private set; }

        /// <summary>
        /// The flags accumulate with a bitwise OR and are never cleared here. For example, a record
        /// marked Modify and then Order keeps both bits.
        /// </summary>
        internal void SetUpdate(UpdateType updateType)
        {
            this.ResolveUpdateType |= updateType;
        }

        /// <summary>
        /// This is keyed by field name, so each reference field has exactly one change entry
        /// holding its value from the first write.
        /// </summary>
        private readonly Dictionary<string, DBResolverReferChange> referChangesLog = new Dictionary<string, DBResolverReferChange>();

        /// <summary>
        /// The constructor is called only from Create, which visits every record node of a tree.
        /// </summary>
        private RecordAccessor(DBNodeTreeNode node, UpdateType updateType, ResolverConext context)
        {
            this.hostTreeNode = node;
            this.record = node.InnerNode as Record;
            this.context = context;
            this.ResolveUpdateType = updateType;
            if (hostTreeNode.Parent != null)
            {
                // The starting position among the parent's children is kept so that
                // CheckOrderChange can later detect reordering.
                this.Index = hostTreeNode.Parent.Childs.IndexOf(hostTreeNode);
            }
            else
            {
                this.Index = 0;
            }

            this.InitOriginParentSummary();
        }

        /// <summary>
        /// This is also called again after a new child is attached, because a freshly created
        /// record has no parent when its accessor is built.
        /// </summary>
        private void InitOriginParentSummary()
        {
            var parent = hostTreeNode.GetParentRecord();
            if (parent == null)
            {
                return;
            }
            var parentRecord = parent.InnerNode as Record;
            OriginParentSummary = new RecordSummary()
            {
                UUID = parentRecord.UUID,
                RecordType = parent.SetName,
                Timestamp = parentRecord.Timestamp,
                Extention = parentRecord.Extention,
            };
        }

        /// <summary>
        /// The method walks the tree with FrontTraverse and wraps every record node. The first
        /// record visited becomes the key (root), and the value lists all records, the root
        /// included. If the tree holds no record, the key is null.
        /// </summary>
        internal static KeyValuePair<RecordAccessor, List<RecordAccessor>> Create(DBNodeTreeNode treeNode, UpdateType updateType, ResolverConext context)
        {
            RecordAccessor root = null;
            List<RecordAccessor> allRecords = new List<RecordAccessor>();
            treeNode.FrontTraverse((node) =>
            {
                if (node.IsRecord)
                {
                    RecordAccessor accessor = new RecordAccessor(node, updateType, context);
                    allRecords.Add(accessor);
                    if (root == null)
                    {
                        root = accessor;
                    }
                }
            });
            return new KeyValuePair<RecordAccessor, List<RecordAccessor>>(root, allRecords);
        }

        public string UUID
        {
            get
            {
                return record.UUID;
            }
        }

        public int Index { get; private set; }

        public int NewIndex { get; private set; }

        public string Name
        {
            get
            {
                return hostTreeNode.SetName;
            }
        }

        /// <summary>
        /// The parent is resolved through the context's UUID index rather than the tree directly.
        /// It returns null for top records, or when the parent is not registered in the context.
        /// </summary>
        public RecordAccessor Parent
        {
            get
            {
                DBNodeTreeNode parentRecordTreeNode = hostTreeNode.GetParentRecord();
                if (parentRecordTreeNode != null)
                {
                    return context.FindRecordByUUID(parentRecordTreeNode.GetRecordUUID()) as RecordAccessor;
                }
                return null;
            }
        }

        #region -------------Read Information from Record-------------------

        /// <summary>
        /// Only direct child nodes are inspected, so fields of nested records are not included.
        /// </summary>
        public List<string> GetFieldNamesList()
        {
            List<string> names = new List<string>();
            foreach (var node in this.hostTreeNode.Childs)
            {
                if (node.InnerNode is Field)
                {
                    names.Add(node.InnerNode.Name);
                }
            }
            return names;
        }

        public List<string> GetRefSetsList()
        {
            List<string> names = new List<string>();
            foreach (var node in this.hostTreeNode.Childs)
            {
                if (node.InnerNode is RefSet)
                {
                    names.Add(node.InnerNode.Name);
                }
            }
            return names;
        }

        /// <summary>
        /// This returns false both when no node has this name and when the named node is not a
        /// Field.
        /// </summary>
        public bool IsFieldExist(string fieldId)
        {
            return FindNode(fieldId) is Field;
        }

        public bool IsRecSetExist(string setName)
        {
            return FindNode(setName) is RefSet;
        }

        /// <summary>
        /// Unlike the Is...Exist checks, this throws when no child node has the given name.
        /// </summary>
        public Type GetNodeType(string fieldId)
        {
            DBNode node = FindNode(fieldId);
            if (node == null)
            {
                throw new LegacyCommonException(CommonErrorCode.DatabaseValueInNodeNotFound);
            }
            return node.GetType();
        }

        public string GetFieldValue(string fieldId)
        {
            return this.FindField<DBField>(fieldId).Value;
        }

        public bool GetFieldUseMvoDefault(string fieldId)
        {
            return this.FindField<DBField>(fieldId).UseMVODefault;
        }

        /// <summary>
        /// The invariant culture keeps parsing independent of the server locale; for example, "1,5"
        /// is not read as a decimal elsewhere either.
        /// </summary>
        public int GetFieldIntValue(string fieldId)
        {
            return int.Parse(this.GetFieldValue(fieldId), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// bool.Parse accepts "True"/"false" case-insensitively and throws on anything else; use
        /// TryGetFieldBoolValue to avoid that.
        /// </summary>
        public bool GetFieldBoolValue(string fieldId)
        {
            return bool.Parse(this.GetFieldValue(fieldId));
        }

        public bool TryGetFieldBoolValue(string fieldId, out bool result)
        {
            return bool.TryParse(this.GetFieldValue(fieldId), out result);
        }

        public decimal GetFieldDecimalValue(string fieldId)
        {
            return decimal.Parse(this.GetFieldValue(fieldId), CultureInfo.InvariantCulture);
        }
        #endregion
        #region -------------Update a record-------------------
        /// <summary>
        /// bool.ToString writes "True" or "False".
        /// </summary>
        public void UpdateFieldValue(string fieldId, bool value)
        {
            UpdateFieldValue(fieldId, value.ToString(CultureInfo.InvariantCulture));
        }

        public void UpdateFieldValue(string fieldId, int value)
        {
            UpdateFieldValue(fieldId, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The invariant culture writes 1.5m as "1.5" whatever the server locale.
        /// </summary>
        public void UpdateFieldValue(string fieldId, decimal value)
        {
            UpdateFieldValue(fieldId, value.ToString(CultureInfo.InvariantCulture));
        }

        public void UpdateFieldValue(string fieldId, string value)
        {
            UpdateFieldValueInternal<DBField>(fieldId, value);
        }

        private void UpdateFieldValueInternal<T>(string fieldId, string value) where T : Field, new()
        {
            bool isCreated;
            T field = this.FindOrCreateNode<T>(fieldId, out isCreated);
            UpdateFieldValue(field, value, isCreated);
        }

        /// <summary>
        /// Writing an equal value to an existing field is a no-op and does not mark the record. A
        /// newly created field is always marked Modify, even if the value matches its default.
        /// </summary>
        private void UpdateFieldValue(Field field, string value, bool isCreated)
        {
            if (isCreated || field.Value != value)
            {
                field.Value = value;
                this.SetUpdate(UpdateType.Modify);
            }
        }
        #endregion
        #region -------------Update fields with default flag-------------------
        public void UpdateField(string fieldId, string value, bool useMvoDefault)
        {
            this.UpdateFieldInternal<DBField>(fieldId, value, useMvoDefault);
        }

        private void UpdateFieldInternal<T>(string fieldId, string value, bool useMvoDefault) where T : Field, new()
        {
            bool isCreated;
            T field = this.FindOrCreateNode<T>(fieldId, out isCreated);
            UpdateField(field, value, useMvoDefault, isCreated);
        }

        /// <summary>
        /// Unlike UpdateFieldValue, this also treats a change of only the MVO default flag as a
        /// modification.
        /// </summary>
        private void UpdateField(Field field, string value, bool useMvoDefault, bool isCreated)
        {
            if (isCreated || field.Value != value || field.UseMVODefault != useMvoDefault)
            {
                field.Value = value;
                field.UseMVODefault = useMvoDefault;
                this.SetUpdate(UpdateType.Modify);
            }
        }
        #endregion
        #region -------------Update Refer Fields-------------------
        /// <summary>
        /// This returns null when the field holds a plain value rather than a record identifier. It
        /// also yields null if the referred UUID is not indexed in the context.
        /// </summary>
        public IRecordAccessor GetFieldReferRecord(string fieldId)
        {
            string referValue = this.FindField<DBRefField>(fieldId).Value;
            if (!referValue.IsUnqiueRecordIdentifier())
            {
                return null;
            }

            return context.FindRecordByUUID(referValue);
        }

        /// <summary>
        /// With a reference, the UUID and set name are written. Otherwise the Prepend text is
        /// written and the set name is cleared to null.
        /// </summary>
        public void UpdateFieldValue(string fieldId, ReferRecordInfo value)
        {
            if (value.HasRefer)
            {
                this.UpdateRefFieldValue(fieldId, value.UUID, value.ReferSetName);
            }
            else
            {
                this.UpdateRefFieldValue(fieldId, value.Prepend, null);
            }
        }

        /// <summary>
        /// This is the inverse of the ReferRecordInfo overload of UpdateFieldValue: an identifier
        /// value fills UUID and ReferSetName, and any other value goes to Prepend.
        /// </summary>
        public ReferRecordInfo GetFieldReferValue(string fieldId)
        {
            DBRefField fieldProperty = this.FindField<DBRefField>(fieldId);
            string value = fieldProperty.Value;

            ReferRecordInfo info = new ReferRecordInfo();
            if (value.IsUnqiueRecordIdentifier())
            {
                info.ReferSetName = fieldProperty.ReferSetName;
                info.UUID = value;
            }
            else
            {
                info.Prepend = value;
            }
            return info;
        }

        private void UpdateRefFieldValue(string fieldId, string value, string refSetName)
        {
            bool isCreated;
            DBRefField field = this.FindOrCreateNode<DBRefField>(fieldId, out isCreated);
            // The change log must be fetched before the value is written so that its snapshot
            // holds the old value. Reversing these steps would hide the change.
            GetReferChangeLog(field).ReferSetName = refSetName;
            field.ReferSetName = refSetName;
            UpdateFieldValue(field, value, isCreated);
        }

        private DBResolverReferChange GetReferChangeLog(DBRefField field)
        {
            if (referChangesLog.ContainsKey(field.Name))
            {
                return referChangesLog[field.Name];
            }
            DBResolverReferChange change = new DBResolverReferChange(this, field);
            referChangesLog.Add(field.Name, change);
            return change;
        }

        /// <summary>
        /// Only entries whose value moved to or from a record identifier are returned; unchanged or
        /// plain-to-plain edits are dropped.
        /// </summary>
        internal List<DBResolverReferChange> GetReferChanges()
        {
            return this.referChangesLog.Where(x => x.Value.HasRelationshipChange()).Select(y => y.Value).ToList();
        }
        #endregion
        #region --------------------Redirect child sets------------------------
        /// <summary>
        /// Each embedded tree node is mapped to its accessor by UUID. An entry is null if that UUID
        /// is not indexed in the context.
        /// </summary>
        public List<IRecordAccessor> GetEmbeddedSets(string setName)
        {
            var embeddedSetNodes = this.hostTreeNode.GetEmbeddedSets(setName);
            List<IRecordAccessor> embeddedSets = new List<IRecordAccessor>();
            foreach (var node in embeddedSetNodes)
            {
                var recordAccessor = this.context.FindRecordByUUID(node.GetRecordUUID());
                embeddedSets.Add(recordAccessor);
            }
            return embeddedSets;
        }

        /// <summary>
        /// The context refuses set names that are not listed in NewSetsCanCreate. The new child
        /// ends up flagged both Create and Add.
        /// </summary>
        public IRecordAccessor CreateNewChildRecord(string setName)
        {
            var childRecord = context.CreateNewRecord(setName);
            this.AddChildRecord(childRecord);
            (childRecord as RecordAccessor).InitOriginParentSummary();
            return childRecord;
        }

        /// <summary>
        /// This creates the RefSet named after the child's set if it is missing. It then appends
        /// the child node there and flags the child Add.
        /// </summary>
        public void AddChildRecord(IRecordAccessor childRecord)
        {
            bool isCreated;
            this.FindOrCreateNode<RefSet>(childRecord.Name, out isCreated);
            this.hostTreeNode.FindRefSetByName(childRecord.Name).AddChildRecord((childRecord as RecordAccessor).hostTreeNode);
            (childRecord as RecordAccessor).SetUpdate(UpdateType.Add);
        }

        /// <summary>
        /// Unlike AddChildRecord, this sets no update flag. Any change of position shows up only
        /// through CheckOrderChange.
        /// </summary>
        public void InsertChildRecord(IRecordAccessor childRecord, int index)
        {
            bool isCreated;
            this.FindOrCreateNode<RefSet>(childRecord.Name, out isCreated);
            this.hostTreeNode.FindRefSetByName(childRecord.Name).InsertChildRecord((childRecord as RecordAccessor).hostTreeNode, index);
        }

        /// <summary>
        /// The caller's comparison receives accessors looked up by UUID from the tree nodes being
        /// sorted.
        /// </summary>
        public void SortChildRecords(string setName, Comparison<IRecordAccessor> comparison)
        {
            this.hostTreeNode.SortEmbeddedSet(setName, (x, y) =>
            {
                var recordX = context.FindRecordByUUID(x.GetRecordUUID());
                var recordY = context.FindRecordByUUID(y.GetRecordUUID());
                return comparison(recordX, recordY);
            });
        }


        /// <summary>
        /// This throws when the child is not embedded under this record. The child is flagged
        /// Remove, not Delete.
        /// </summary>
        public void RemoveChildRecord(IRecordAccessor childRecord)
        {
            if (!hostTreeNode.RemoveChildRecord(childRecord.Name, childRecord.UUID))
            {
                throw new LegacyCommonException(CommonErrorCode.RecordIsNotEmbededUnderRecord);
            }
            (childRecord as RecordAccessor).SetUpdate(UpdateType.Remove);
        }

        /// <summary>
        /// Only a record with no original parent may be removed from the configuration. Only the
        /// Remove flag is set here; the tree is not changed.
        /// </summary>
        public void RemoveTopFromConfig()
        {
            if (this.OriginParentSummary != null)
            {
                throw new LegacyCommonException(CommonErrorCode.RemoveNoneTopRecordFromConfig);
            }
            this.SetUpdate(UpdateType.Remove);
        }

        public void AddTopInConfig()
        {
            this.hostTreeNode.ResetParent();
            this.SetUpdate(UpdateType.Add);
        }

        /// <summary>
        /// This detaches the record from its current parent, if any, and flags it Delete. A top
        /// record is only flagged.
        /// </summary>
        public void Delete()
        {
            var parent = this.Parent;
            if (parent != null)
            {
                parent.hostTreeNode.RemoveChildRecord(this.Name, this.UUID);
            }
            this.SetUpdate(UpdateType.Delete);
        }
        #endregion

        /// <summary>
        /// This compares the current position with the one captured at construction. For example, a
        /// child at index 2 that is sorted to index 0 gets the Order flag. Records without a tree
        /// parent keep NewIndex equal to Index.
        /// </summary>
        internal void CheckOrderChange()
        {
            if (this.hostTreeNode.Parent != null)
            {
                this.NewIndex = this.hostTreeNode.Parent.Childs.IndexOf(hostTreeNode);
                if (this.NewIndex != this.Index)
                {
                    this.SetUpdate(UpdateType.Order);
                }
            }
            else
            {
                this.NewIndex = this.Index;
            }
        }
        #region -------------Utilities ----------------
        /// <summary>
        /// This wraps the record in a new node named after its set name.
        /// </summary>
        internal DBNode CreateSelfDBNode()
        {
            DBNode node = new DBNode()
            {
                Name = this.Name,
            };
            node.AddChild(this.record);
            return node;
        }

        /// <summary>
        /// This returns null for a record with no resolvable parent.
        /// </summary>
        internal RecordSummary CreateParentRecordSummary()
        {
            var parentAccessor = this.Parent;
            if (parentAccessor == null)
            {
                return null;
            }
            return parentAccessor.CreateRecordSummary();
        }

        internal RecordSummary CreateRecordSummary()
        {
            return new RecordSummary()
            {
                UUID = this.UUID,
                RecordType = this.Name,
                Timestamp = record.Timestamp,
                Extention = record.Extention,
            };
        }

        private DBNode FindNode(string nodeName)
        {
            return this.hostTreeNode.FindChildByName(nodeName)?.InnerNode;
        }

        /// <summary>
        /// A missing node is created and reported through isCreated. An existing node of another
        /// type than T throws instead of being replaced.
        /// </summary>
        private T FindOrCreateNode<T>(string fieldId, out bool isCreated) where T : DBNode, new()
        {
            DBNode node = this.FindNode(fieldId);
            if (node == null)
            {
                isCreated = true;
                return this.hostTreeNode.CreateChild<T>(fieldId);
            }
            var result = node as T;
            if (result == null)
            {
                throw new LegacyCommonException(CommonErrorCode.DatabaseValueTypeIsDifferentInConfigAndDataModel);
            }
            isCreated = false;
            return result;
        }
        #endregion
    }
}
