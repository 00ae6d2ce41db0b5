/*
 * Searches a document's tree for fields that match a text through BLFindFieldVisitor, stores a
 * copy of the matches in FoundNodes and passes the visitor's own list to the completion callback.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Operations
{
    class OpFindFields : AbsBLOperations
    {
        private readonly string _findString;
        private readonly IBLDocument _doc;
        public IList<INode> FoundNodes { get; set; }

        public OpFindFields(IBLDocument doc, string findStr)
        {
            _findString = findStr;
            _doc = doc;
        }

        public override void Execute()
        {
			if (string.IsNullOrEmpty(_findString))
			{
				return;
			}

			using (BLFindFieldVisitor visitor = new BLFindFieldVisitor(_findString))
			{
				_doc.Root.Accept(visitor);
				// The list is copied because disposing the visitor clears its own list, and that
				// clears the list the callback received as well.
				FoundNodes = new List<INode>(visitor.LstFindingFields);
				OnOperationCompleted(visitor.LstFindingFields);
			}
        }

        public override bool CanExecute()
        {
            return base.CanExecute();
        }
    }
}
