/*
 * Finds every reference field whose stored internal value equals the given record UUID, that is,
 * every field pointing at that record, in traversal order. An empty Result means nothing in the
 * traversed tree refers to the record.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Core
{
    internal class RecordReferVisitor : SameOperationVisitor
    {        
        private readonly string _foundUUID;
        public IList<IRefField> Result { get; } = new List<IRefField>();
        internal RecordReferVisitor(string recordUUID)
        {
            this._foundUUID = recordUUID;
        }

        protected override void SameOperation(INode node)
        {
            if (node is IRefField
                && (node as BLRefField).InternalValue == this._foundUUID)
            {
                Result.Add(node as IRefField);
            }
        }
    }
}
