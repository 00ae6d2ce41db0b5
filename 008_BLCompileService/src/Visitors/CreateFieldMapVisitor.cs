/*
 * Maps each field name to the FullName of the set owning each record that holds it. One entry is
 * added per visited field, so a set with three records lists its name three times.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BL.Compile.Service.Visitors
{
    class CreateFieldMapVisitor : BL.Core.Interface.Visitor
    {
        public Dictionary<string, List<string>> FieldMapDict { get; } = new Dictionary<string, List<string>>();

        public override void VisitField(BL.Core.Interface.IField field)
        {
            if (!this.FieldMapDict.Keys.Contains(field.Name))
            {
                FieldMapDict[field.Name] = new List<string>();
            }

            FieldMapDict[field.Name].Add((field.Parent.Parent as BL.Core.Interface.IRecSet).FullName);
        }
    }
}
