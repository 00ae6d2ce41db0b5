/*
 * Finds properties of the sets and records around a node by passing a fresh visitor to the node's
 * AcceptFromLeaf2Top walk and returning the visitor's Result once the walk ends. Each visitor is
 * created and disposed inside a single helper call, so no state carries over between queries. The
 * top-set and top-record visitors overwrite Result on every match, so the last match visited is
 * the one returned. The tiered-out visitor only ever sets its Result to true.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Utility;
using BL.Core.Interface;

namespace BL.Core
{
    public static class PropertyUtility
    {
        public static IRecSet GetTopRecSet(INode node)
        {
            using (var visitor = new TopSetPropertyVisitor())
            {
                node.AcceptFromLeaf2Top(visitor);
                return visitor.Result;
            }
        }

        public static IRecord GetTopRecord(INode node)
        {
            using (var visitor = new TopRecordPropertyVisitor())
            {
                node.AcceptFromLeaf2Top(visitor);
                return visitor.Result;
            }
        }

        public static bool GetTieredOutPropertyFromRecSet(INode node)
        {
            using (TieredOutPropertyVisitor visitor = new TieredOutPropertyVisitor())
            {
                node.AcceptFromLeaf2Top(visitor);
                return visitor.Result;
            }
        }

        public static bool GetPackPBAPropertyFromRecSet(INode node)
        {
            using (PackPBAUsedPropertyVisitor visitor = new PackPBAUsedPropertyVisitor())
            {
                node.AcceptFromLeaf2Top(visitor);
                return visitor.Result;
            }
        }

        public static bool GetStaticPackPBAPropertyFromRecSet(INode node)
        {
            using (StaticPackPBAUsedPropertyVisitor visitor = new StaticPackPBAUsedPropertyVisitor())
            {
                node.AcceptFromLeaf2Top(visitor);
                return visitor.Result;
            }
        }
    }
    /// <summary>
    /// Keeps the last visited set that is not an add set; Result stays null if no set qualifies.
    /// </summary>
    class TopSetPropertyVisitor : Visitor
    {
        public IRecSet Result { get; private set; }

        public TopSetPropertyVisitor()
        {
        }

        public override void VisitRecSet(IRecSet set)
        {
            if (   set != null 
                && set.RecSetType != SetType.BLAddSet)
            {
                Result = set;
            }
        }
    }

    class TopRecordPropertyVisitor : Visitor
    {
        public IRecord Result { get; private set; }

        public TopRecordPropertyVisitor()
        {
        }

        /// <summary>
        /// Skips records that have no parent or whose parent set is an add set; a later qualifying
        /// record replaces an earlier one.
        /// </summary>
        public override void VisitRecord(IRecord set)
        {
            if (   set != null 
                && set.Parent != null
                && (set.Parent as IRecSet).RecSetType != SetType.BLAddSet)
            {
                Result = set;
            }
        }
    }

    /// <summary>
    /// Result starts false and is never reset, so one tiered-out set or record anywhere in the walk
    /// makes it true.
    /// </summary>
    class TieredOutPropertyVisitor : Visitor
    {        
        public bool Result { get; private set; }

        public TieredOutPropertyVisitor()
        {
        }

        public override void VisitRecSet(IRecSet set)
        {
            // Delete sets are ignored even when tiered out; records get no such filter.
            if (set.RecSetType == SetType.BLDeleteSet)
            {
                return;
            }

            if (set.TieredOut)
            {
                Result = true;
            }
        }

        public override void VisitRecord(IRecord set)
        {
            if (set.TieredOut)
            {
                Result = true;
            }
        }
    }
}
