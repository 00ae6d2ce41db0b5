/*
 * Collects fields whose name or culture-insensitive string value contains the search text,
 * upper-casing both sides so that the match ignores case.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Operations
{
    class BLFindFieldVisitor : Visitor
    {
        private readonly string _findString;
        public IList<INode> LstFindingFields { get; } = new List<INode>();

        public BLFindFieldVisitor(string findString)
        {
	        _findString = findString.ToUpperInvariant();
        }

        public override void VisitField(IField field)
        {
	        if (field.Name.ToUpperInvariant().Contains(_findString))
	        {
		        LstFindingFields.Add(field);
		        // A field that matches by name is added once and its value is not checked, so no
		        // field is listed twice.
		        return;
	        }

            if (!string.IsNullOrEmpty(field.StrValueCultureInsensitive) && field.StrValueCultureInsensitive.ToUpperInvariant().Contains(_findString))
            {
                LstFindingFields.Add(field);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LstFindingFields.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
