using System.Collections.Generic;
using BL.Compile.Interface.CPVisitor;

namespace BL.Compile.Interface.CPVisitors
{
    /// <summary>
    /// Collects every block type whose default record, or that record's default list entry, has a
    /// field of the given name.
    /// </summary>
    public class FindCPBlockTypeDescriptorVisitor : CPAVisitor
    {
        #region Properties and Data Member to Store Result
        
        private readonly string _fieldName;

        public List<CPRecordDescriptor> CPRecordDescriptorList { get; set; }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="fieldName"></param>
        public FindCPBlockTypeDescriptorVisitor(string fieldName)
        {
            _fieldName = fieldName;
            // Starts empty, so callers can read the list even when no block type matches.
            CPRecordDescriptorList = new List<CPRecordDescriptor>();
        }

        #endregion

        #region ICPVisitor Overriden Methods

        /// <summary>
        /// Visit a block type
        /// </summary>
        /// <param name="blk"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override object VisitBlockType(ICPBlockType blk, object context)
        {
            CPRecordDescriptor desc = new CPRecordDescriptor() { BlockType = blk };

            ICPField field = blk.DefaultRecord[_fieldName];
            if (field == null)
            {
                // Consulted only when the record lacks the field. IsListEntry is set before
                // knowing whether the list entry has it, but a miss there adds nothing.
                field = blk.DefaultRecord.DefaultListEntry[_fieldName];
                desc.IsListEntry = true;
            }

            if (field != null)
            {
                //To avoid adding same Current Block Type again when the Visitor Pattern 
                // is called multiple times, eventhough the descriptor were in the list.
                AddDescriptor(desc);
            }

            return context;
        }

        #endregion

        #region Private Methods

            /// <summary>
            /// Add a descriptor to the descriptor list
            /// </summary>
            /// <param name="cprd"></param>
            private void AddDescriptor(CPRecordDescriptor cprd)
            {
                // Matching is by block type name, so visiting the same block type again leaves the
                // list unchanged.
                if (CPRecordDescriptorList.Find(s => s.BlockType.Name == cprd.BlockType.Name) == null)
                {
                    CPRecordDescriptorList.Add(cprd);
                }
            }
        #endregion
    }
}
