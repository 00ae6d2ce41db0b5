/*
 * Keeps the first field, in traversal order, whose name equals the given name. Later matches are
 * ignored, and FoundField stays null if none is met.
 */
using BL.Core.Interface;


namespace BL.Compile.Service.BLVisitors
{
    internal class FindFieldVisitor : Visitor
    {
        private readonly string fieldName;

        public IField FoundField { get; set; }

        internal FindFieldVisitor(string fldName)
        {
            fieldName = fldName;
        }

        public override void VisitField(IField field)
        {
            if (this.FoundField == null && field.Name == this.fieldName)
            {
                this.FoundField = field;
            }
        }
    }
}
