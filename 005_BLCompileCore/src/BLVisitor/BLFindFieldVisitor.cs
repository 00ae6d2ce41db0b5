/*
 * Walks a BL document tree and sets Found when any field's name equals the search string; once set
 * it stays true, so a single match is enough.
 */
using BL.Core.Interface;

namespace BL.Compile.Core.BLVisitor
{
    internal class BLFindFieldVisitor : Visitor
    {
        private readonly string findString;

        public bool Found { get; private set; }

        public BLFindFieldVisitor(string _findStr)
        {
            findString = _findStr;
        }
        public override void VisitField(IField field)
        {
            if(field.Name == findString)
            {
                Found = true; 
            }
        }
    }
}
