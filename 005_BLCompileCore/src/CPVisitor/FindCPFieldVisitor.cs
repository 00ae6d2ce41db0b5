/*
 * Walks CP fields and keeps the one whose FieldName equals the given name. With several matches
 * the last visited wins; with none, MatchedCPField stays null.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitor;

namespace BL.Compile.Core.CPVisitor
{
    internal class FindCPFieldVisitor : CPAVisitor
    {
        private readonly string _fieldName; 

        public ICPField MatchedCPField { get; set; }

        internal FindCPFieldVisitor(string fieldName)
        {
            _fieldName = fieldName; 
        }

        public override object VisitField(ICPField field, object context)
        {
            if(field.FieldName == _fieldName)
            {
                MatchedCPField = field;
            }
            return context; 
        }
    }
}
