using System.Collections.Generic;
using System.Linq;
using BL.Constructor.Interface;
using BL.Core.Interface;

namespace BL.Constructor.ModelTiering
{
    /// <summary>
    /// Applies a model tiering to each record set (before its records) and each field visited.
    /// </summary>
    public class ApplyMVOPropertyVisitor : Visitor
    {
        private readonly IModelTiering _mtf;

        public ApplyMVOPropertyVisitor(IModelTiering mtf)
        {
            _mtf = mtf;
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            _mtf.ProcessRecordset(set);
        }

        public override void VisitField(IField field)
        {
            _mtf.ProcessField(field);
        }
    }

    /// <summary>
    /// Applies the original radio's model tiering to the record sets its family treats specially.
    /// </summary>
    public class ApplyOrignalMVOForSpecialSetVisitor : Visitor
    {
        private readonly IModelTiering _mtf;

        public ApplyOrignalMVOForSpecialSetVisitor(IModelTiering mtf)
        {
            _mtf = mtf;
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            _mtf.ProcessSpecailRecordset(set);
        }
    }

    /// <summary>
    /// Tiers the document like ApplyMVOPropertyVisitor and then appends the records a record set
    /// lacks to reach the minimum the tiering gave it (record sets tiered out get none).
    /// </summary>
    public class FillMissedRecordsByMVOVisitor : ApplyMVOPropertyVisitor
    {
        /// <summary>
        /// The action is the one the tiering was created for.
        /// </summary>
        public FillMissedRecordsByMVOVisitor(IModelTiering mtf, ActionTypes actionType) : base(mtf)
        {
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            base.VisitRecSetHeader(set);
            if (set.TieredOut || set.FullName.Contains("%d"))
            {
                return;
            }

            while (set.TotalNum < set.MinNum)
            {
                set.AppendRecordWoChildSet().CreateRel = CreateRelationship.REL_CAUSE_REMOVE;
            }
        }
    }

    /// <summary>
    /// Collects the records that are not packed: those tiered out or in a tiered out record set.
    /// A record under one already collected is left out, since it goes with it.
    /// </summary>
    public class FindNoNeed2PackRecordsVisitor : Visitor
    {
        public List<IRecord> Records { get; } = new List<IRecord>();

        // The records of Records, for the ancestor lookups.
        private readonly HashSet<IRecord> collected = new HashSet<IRecord>();

        public override void VisitRecordHeader(IRecord record)
        {
            if ((record.TieredOut || (record.RecSet != null && record.RecSet.TieredOut)) && !IsUnderCollected(record))
            {
                Records.Add(record);
                collected.Add(record);
            }
        }

        private bool IsUnderCollected(INode node)
        {
            for (var parent = node.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is IRecord parentRecord && collected.Contains(parentRecord))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Fixes up the top records that the tiering appended: reference fields whose value is no
    /// longer available go back to their default.
    /// </summary>
    public class ApplyNewTopRecordVisitor : Visitor
    {
        public override void VisitRecordHeader(IRecord record)
        {
            if (record.CreateRel == CreateRelationship.REL_CAUSE_REMOVE && ((INodeInternal)record).TopRecord == record)
            {
                record.DocumentInternal.ResetReferFieldToDefaultIfValueUnkonw(record);
            }
        }
    }

    /// <summary>
    /// Lists the record sets visited.
    /// </summary>
    public class ListAllRecsetsVisitor : Visitor
    {
        public List<IRecSet> Res { get; } = new List<IRecSet>();

        public override void VisitRecSetHeader(IRecSet set)
        {
            Res.Add(set);
        }
    }

    /// <summary>
    /// Gives each field visited the defaults it may take under the FPS options.
    /// </summary>
    public class SetFieldPossibleFPSDefaultValueVisitor : Visitor
    {
        private readonly IModelTiering _mtf;

        public SetFieldPossibleFPSDefaultValueVisitor(IModelTiering mtf)
        {
            _mtf = mtf;
        }

        public override void VisitField(IField field)
        {
            _mtf.SetPossibleFPSDefaultValue(field);
        }
    }
}
