/*
 * Groups the full names of all visited fields under their short name. A short name used in several
 * records therefore lists each occurrence in visit order.
 */
using BL.Core.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BL.Core
{
    internal class FieldPathMapVisitor : Visitor
    {
        public Dictionary<string, List<string>> FieldPathMap { get; } = new Dictionary<string, List<string>>();

        public override void VisitField(IField field)
        {
            if (!FieldPathMap.Keys.Contains(field.Name))
                FieldPathMap[field.Name] = new List<string>();
            FieldPathMap[field.Name].Add(field.FullName);
        }
    }
}
