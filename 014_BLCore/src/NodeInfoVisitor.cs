/*
 * Indexes visited fields, records and record sets by their Name in one dictionary. A field and a
 * set that share a name land in the same list, so despite its name FieldPathMap holds node objects
 * of all three kinds. VisitNode lets a caller add a single node without running a traversal.
 */
using BL.Core.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BL.Core
{
    public class NodeInfoVisitor : Visitor
    {
        public Dictionary<string, List<INode>> FieldPathMap { get; } = new Dictionary<string, List<INode>>();

        /// <summary>
        /// The three checks are independent ifs, so a node implementing several of these interfaces
        /// is added once for each interface it matches.
        /// </summary>
        public void VisitNode(INode node)
        {
            if (node is IField)
            {
                VisitField(node as IField);
            }
            if (node is IRecord)
            {
                VisitRecord(node as IRecord);
            }
            if (node is IRecSet)
            {
                VisitRecSet(node as IRecSet);
            }
        }

        public override void VisitField(IField field)
        {
            if (!FieldPathMap.Keys.Contains(field.Name))
                FieldPathMap[field.Name] = new List<INode>();
            FieldPathMap[field.Name].Add(field);
        }

        public override void VisitRecord(IRecord set)
        {
            if (!FieldPathMap.Keys.Contains(set.Name))
                FieldPathMap[set.Name] = new List<INode>();
            FieldPathMap[set.Name].Add(set);
        }

        public override void VisitRecSet(IRecSet set)
        {
            if (!FieldPathMap.Keys.Contains(set.Name))
                FieldPathMap[set.Name] = new List<INode>();
            FieldPathMap[set.Name].Add(set);
        }
    }
}
