using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Service.Helper;
using BL.Compile.Core.Ish;
using BL.Compile.Interface.CPVisitor;
using BL.Compile.Interface;

namespace BL.Compile.Service.CPVisitor
{
    /// <summary>
    /// This visitor will assign which record is synced ish
    /// </summary>
    internal class AssignSynedIshTypeVisitor : CPAVisitor
    {
        /// <summary>
        /// privatefield. the synedIsh type list
        /// </summary>
        private readonly List<int> synedIshTypeList;

        /// <summary>
        /// the codeplug instance
        /// </summary>
        private readonly Codeplug codeplug;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="codeplug"></param>
        /// <param name="synedIshTypes"></param>
        internal AssignSynedIshTypeVisitor(Codeplug codeplug, List<int> synedIshTypes)
        {
            this.synedIshTypeList = synedIshTypes;
            this.codeplug = codeplug;
        }

        /// <summary>
        /// Assign which record is synced ish
        /// </summary>
        /// <param name="blk">the block type</param>
        /// <param name="context">the context</param>
        /// <returns>system obj</returns>
        public override object VisitBlockType(ICPBlockType blk, object context)
        {
            // Only flags are set here, never cleared, so a block already marked as synced stays
            // marked.
            if (this.synedIshTypeList.Contains(blk.IshItemType))
            {
                blk.IsSynedRecord = true;
            }

            return context;
        }
    }
}
