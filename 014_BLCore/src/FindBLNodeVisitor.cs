/*
 * Finds the first record set or field whose name equals the given name, checking set headers and
 * fields as the traversal reaches them. Once FoundNode is set, later matches are ignored, so a
 * duplicate name yields whichever node came first. FoundNode stays null when nothing matches.
 */
using BL.Core.Interface;

namespace BL.Core
{
    internal class FindBLNodeVisitor : Visitor
     {
         private readonly string _nodeName;
 
         public INode FoundNode { get; private set; }
 
         public FindBLNodeVisitor(string nodeName)
         {
             _nodeName = nodeName;
         }
 
         public override void VisitRecSetHeader(IRecSet set)
         {
             if (FoundNode != null)
                 return;
 
             if (set.Name != _nodeName)
                 return;
 
             FoundNode = set;
         }

        public override void VisitField(IField field)
        {
            if (FoundNode != null)
                return;

            if (field.Name != _nodeName)
                return;

            FoundNode = field;
        }

    }
}
