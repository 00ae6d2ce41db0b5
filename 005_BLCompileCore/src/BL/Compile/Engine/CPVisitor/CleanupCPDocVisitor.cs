/*
 * Prunes a CP document as it is visited. Unmarked records are removed from each block type unless
 * the block's IsSynedRecord flag is set, and unmarked list entries are removed from each record.
 * The base visitor runs only after that pruning.
 */
using System;
using System.Collections.Generic;

using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitor;




namespace BL.Compile.Engine.CPVisitor
{
    /// <summary>
    /// 清除CP文档中非映射的blktype
    /// </summary>
    internal class CleanupCPDocVisitor : CPAVisitor
    {
        #region blktype records listentry visit


        public override object VisitBlockType(ICPBlockType blk, object context)
        {
            //删除非映射的CPRecord
            List<int> indexList = new List<int>();
            foreach (var item in blk)
            {
                // A block with IsSynedRecord set keeps all of its records, marked or not.
                if (item.Marked == false && !blk.IsSynedRecord)
                {
                    indexList.Add(item.Index);
                    Loger.Debug("Delete non-mapped CP Record: " + item.FullName);
                }
            }
            // Indices are collected first and deleted afterwards, not while the foreach enumerates
            // the block. The highest index goes first, so if a deletion shifts later items, no
            // index still waiting is affected.
            indexList.Sort();
            indexList.Reverse();
            indexList.ForEach(s => { blk.DelCPRecord(s); });
            
            // Pruning is done before the base call, so the base visitor's traversal starts from
            // the reduced block.
            return base.VisitBlockType(blk, context);
        }

        public override object BeginVisitRecord(ICPRecord record, object context)
        {
            //删除非映射的CPListEntry
            List<int> indexList = new List<int>();
            foreach (var item in record.CPListEntries)
            {
                if (item.Marked == false)
                {
                    indexList.Add(item.Index);
                    Loger.Debug("Delete non-mapped CP List Entry: " + item.FullName);
                }
            }
            // Same order as for records: the entries are collected first, then removed from the
            // highest index down.
            indexList.Sort();
            indexList.Reverse();
            indexList.ForEach(s => { record.DelListEntry(s); });

            return base.BeginVisitRecord(record, context);
        }


        #endregion


    }
}
