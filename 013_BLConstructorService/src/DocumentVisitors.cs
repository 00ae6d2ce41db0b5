namespace BL.Constructor.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;

    /// <summary>
    /// Collects the records of the document's top-level sets: the sets below the document root
    /// (a set document) or in the record of the configuration's root set ("Configs").
    /// </summary>
    internal class FindAllTopRecordsVisitor : Visitor
    {
        public List<IRecord> AllTopRecords { get; } = new List<IRecord>();

        public override void VisitRecord(IRecord record)
        {
            if (IsTopLevelSet(record.Parent as IRecSet))
            {
                this.AllTopRecords.Add(record);
            }
        }

        internal static bool IsTopLevelSet(IRecSet set)
        {
            INode holder = set?.Parent;
            return set != null && set.RecSetType != SetType.root && holder != null
                   && (holder.IsTheRootNode() || (holder.Parent as IRecSet)?.RecSetType == SetType.root);
        }
    }

    /// <summary>
    /// Finds whether a record set of the given name is visited; without recursion only a
    /// top-level set counts.
    /// </summary>
    internal class FindSameSetVisitor : Visitor
    {
        private readonly string setName;
        private readonly bool isRecursion;

        public FindSameSetVisitor(string setName, bool isRecursion)
        {
            this.setName = setName;
            this.isRecursion = isRecursion;
        }

        public bool Exist { get; private set; }

        public override void VisitRecSetHeader(IRecSet set)
        {
            if (set.Name == this.setName && (this.isRecursion || FindAllTopRecordsVisitor.IsTopLevelSet(set)))
            {
                this.Exist = true;
            }
        }
    }

    /// <summary>
    /// Fills every record set it comes to up to its maximum number of records; the records added
    /// are walked in turn, so their child sets are filled too.
    /// </summary>
    internal class CreateMaxConfigurationVisitor : Visitor
    {
        public override void VisitRecSetHeader(IRecSet set)
        {
            int missing = set.MaxNum - set.TotalNum;
            if (missing > 0)
            {
                set.AppendRecordsWiChildSet(missing);
            }
        }
    }
}
