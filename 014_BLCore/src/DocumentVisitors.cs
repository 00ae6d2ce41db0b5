using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.Utility;

namespace BL.Core
{
    /// <summary>
    /// Queues every field, record and record set for validation (a self check). With topToBottom
    /// a record or set is queued before its children, otherwise after them.
    /// </summary>
    internal class ValidateVisitor : Visitor
    {
        private readonly bool topToBottom;

        public ValidateVisitor(bool topToBottom)
        {
            this.topToBottom = topToBottom;
        }

        public override void VisitField(IField field) => Validate(field);

        public override void VisitRecordHeader(IRecord set)
        {
            if (topToBottom) Validate(set);
        }

        public override void VisitRecord(IRecord set)
        {
            if (!topToBottom) Validate(set);
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            if (topToBottom) Validate(set);
        }

        public override void VisitRecSet(IRecSet set)
        {
            if (!topToBottom) Validate(set);
        }

        private static void Validate(INode node)
        {
            BLNode blNode = node as BLNode;
            blNode.ConManager.WillValidCheck(blNode, blNode);
        }
    }

    /// <summary>
    /// Hands the document to every node below the one it starts at, the default records of the
    /// record sets included.
    /// </summary>
    internal class SetNodeDocumentVisitor : SameOperationVisitor
    {
        private readonly IBLDocument document;

        public SetNodeDocumentVisitor(IBLDocumentHelper documentHelper)
        {
            document = documentHelper as IBLDocument;
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            BLRecSet recSet = set as BLRecSet;
            recSet.SetDocument(document);
            recSet.defRecord?.AcceptStructureOnly(this);
        }

        protected override void SameOperation(INode node)
        {
            (node as BLNode).SetDocument(document);
        }
    }

    /// <summary>
    /// Clears what nodes learned while constraints ran (their dependencies), so a document that
    /// enters construct mode starts as before loading.
    /// </summary>
    internal class ResetToBeginLoadVisitor : SameOperationVisitor
    {
        protected override void SameOperation(INode node)
        {
            (node as BLNode).Reset2InitStatus();
        }
    }

    /// <summary>
    /// Sets every tiered-out field back to its default (virtual and radio specific fields keep
    /// their values).
    /// </summary>
    internal class ResetToDefaultVisitor : Visitor
    {
        public override void VisitField(IField field)
        {
            if (field.TieredOut && !field.IsVirtualOrRadioSpecific)
            {
                field.Reset(true);
            }
        }
    }

    /// <summary>
    /// Sets every field that its weak type tiers out back to its default.
    /// </summary>
    internal class ResetWeakTypeTieredOutFieldsVisitor : Visitor
    {
        public override void VisitField(IField field)
        {
            if (field.IsWeakTypeTieredOut)
            {
                field.Reset(true);
            }
        }
    }

    /// <summary>
    /// Collects the reference fields whose value names a record that is not loaded.
    /// </summary>
    internal class ReferRecordNotLoadedVisitor : Visitor
    {
        public IList<IRefField> LstUnloadSelRecordReferFields { get; } = new List<IRefField>();

        public override void VisitField(IField field)
        {
            BLRefField refField = field as BLRefField;
            if (refField != null && refField.IsCurValueSelRecordUnloadBefore)
            {
                LstUnloadSelRecordReferFields.Add(refField);
            }
        }
    }

    /// <summary>
    /// Maps each node to the nodes that are revalidated when it changes. With LaterReferOnly
    /// only the nodes that watch a record set's records are taken.
    /// </summary>
    internal class NodeDependsVisitor : SameOperationVisitor
    {
        public bool LaterReferOnly { get; set; }

        public IDictionary<INode, List<INode>> DepRefList { get; } = new Dictionary<INode, List<INode>>();

        protected override void SameOperation(INode node)
        {
            List<INode> deps = LaterReferOnly ? new List<INode>() : node.DependList;
            BLRecSet recSet = node as BLRecSet;
            if (recSet != null)
            {
                deps.AddRange(recSet.LatNodeDic.Keys.Where(item => !deps.Contains(item)));
            }
            if (deps.Count > 0)
            {
                DepRefList[node] = deps;
            }
        }
    }

    /// <summary>
    /// Gives the fields of new records their defaults, directly (no undo step, no constraint
    /// run). Fields named in the ignore list keep the values they were given; resetActions picks
    /// the fields: all of them, or only the virtual and radio specific ones, the fixed type
    /// field, and those out of range.
    /// </summary>
    internal class SetNewRecordDefaultValue : Visitor
    {
        private readonly IList<string> ignoreFieldList;
        private readonly AppendResetOperation resetActions;

        public SetNewRecordDefaultValue()
            : this(null, AppendResetOperation.ResetAllFields)
        {
        }

        public SetNewRecordDefaultValue(IList<string> ignoreFieldList)
            : this(ignoreFieldList, AppendResetOperation.ResetAllFields)
        {
        }

        public SetNewRecordDefaultValue(IList<string> ignoreFieldList, AppendResetOperation resetActions)
        {
            this.ignoreFieldList = ignoreFieldList;
            this.resetActions = resetActions;
        }

        public override void VisitField(IField field)
        {
            if (ignoreFieldList != null && ignoreFieldList.Contains(field.Name))
            {
                return;
            }
            IFieldHelper helper = field as IFieldHelper;
            if (Has(AppendResetOperation.ResetAllFields)
                || (Has(AppendResetOperation.ResetVirtualAndRadioField) && field.IsVirtualOrRadioSpecific)
                || (Has(AppendResetOperation.ResetFixTableTypeField) && field.RecSet.IsPerFixedTypeTable && field.Name == field.RecSet.FixedTypeTableFieldName)
                || (Has(AppendResetOperation.ResetOutOfRangeField) && !helper.CheckIfFieldValueInRange()))
            {
                ResetField(helper);
            }
        }

        private bool Has(AppendResetOperation action)
        {
            return (resetActions & action) == action;
        }

        internal static void ResetField(IFieldHelper field)
        {
            if (field.IsMVODynamic)
            {
                field.SetMVODefaultInternal(true);
                return;
            }
            field.ResetValueToDefaultInternal();
            (field as BLRefField)?.UpdateSelRecord();
        }
    }

    /// <summary>
    /// In the records just added, a reference field whose record cannot be selected (or whose
    /// index is invalid) gets its default, or no selection when the default is no better.
    /// </summary>
    internal class FixValue_InapplicableRefField_Visitor : Visitor
    {
        private readonly IList<string> ignoreFieldList;

        public FixValue_InapplicableRefField_Visitor(IList<string> ignoreFieldList, AppendResetOperation resetActions)
        {
            this.ignoreFieldList = ignoreFieldList;
        }

        public override void VisitField(IField field)
        {
            BLRefField refField = field as BLRefField;
            if (refField == null || (ignoreFieldList != null && ignoreFieldList.Contains(field.Name)))
            {
                return;
            }
            if (refField.isCurValueSelRecodUnAvailable || refField.IsCurValueIsInvalidIndex)
            {
                string originVal = refField.InternalValue;
                SetNewRecordDefaultValue.ResetField(refField);
                if (refField.InternalValue == originVal)
                {
                    refField.InternalValue = BlElementsConst.NoValidSelection.Key;
                    refField.UpdateSelRecord();
                }
            }
        }
    }

    /// <summary>
    /// For copied records: a key field whose value is out of range or held by another record of
    /// its set gets its default (a free key), and the last modified date is set back to its
    /// default. Only done when resetActions asks for it.
    /// </summary>
    internal class SetNewRecordKeyFieldValueForLocalCopy : Visitor
    {
        private readonly bool active;

        public SetNewRecordKeyFieldValueForLocalCopy(AppendResetOperation resetActions)
        {
            active = (resetActions & AppendResetOperation.ResetKeyFieldIfValOutOfRangeAndModifyDate) == AppendResetOperation.ResetKeyFieldIfValOutOfRangeAndModifyDate;
        }

        public override void VisitField(IField field)
        {
            if (!active)
            {
                return;
            }
            IFieldHelper helper = field as IFieldHelper;
            if (field.Name == SetCommonFieldConst.LastModifiedDate)
            {
                SetNewRecordDefaultValue.ResetField(helper);
            }
            else if (field.IsKeyField && (!helper.CheckIfFieldValueInRange() || IsHeldByOtherRecord(field)))
            {
                SetNewRecordDefaultValue.ResetField(helper);
            }
        }

        private static bool IsHeldByOtherRecord(IField field)
        {
            object value = (field as IFieldHelper).GetFieldInternalValue();
            IRecord record = field.Parent as IRecord;
            return field.RecSet.Any(other => other != record
                && Equals(((other as INodeSet)[field.Name] as IFieldHelper)?.GetFieldInternalValue(), value));
        }
    }
}
