/*
 * Collects into BLFields every field whose Name appears in the list given to the constructor,
 * adding it each time VisitField runs for it. BLFields is never cleared, so a reused instance
 * keeps earlier matches and repeats.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Constructor.Interface
{
    public class FindSpecifiedFieldsVisitor : Visitor
    {
        public List<IField> BLFields { get; } = new List<IField>();
        private readonly List<string> _fieldNameLst;
         
        public FindSpecifiedFieldsVisitor(List<string> fieldNameLst)
        {
            _fieldNameLst = fieldNameLst;
        }

        public override void VisitField(IField field)
        {
            // List<string>.Contains compares names with ordinal, case-sensitive equality and scans
            // the whole list for every field. A null list throws here on the first field visited.
            if (_fieldNameLst.Contains(field.Name))
            {
                BLFields.Add(field);
            }

        }
    }
}
