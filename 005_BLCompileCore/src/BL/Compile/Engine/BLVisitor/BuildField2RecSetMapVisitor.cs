/*
 * Collects, as fields are visited, a map from each field name to the recsets that hold it. Names
 * are not unique, so each key keeps a list, and a recset is added once per visited field.
 */
using System.Collections.Generic;
using System.Linq;

using BL.Core.Interface;

namespace BL.Compile.Engine.BLVisitor
{
    internal class BuildField2RecSetMapVisitor : Visitor
    {
        /// <summary>
        /// 构建field到recset映射关系，用于辅助查找recset
        /// </summary>
        public Dictionary<string, List<IRecSet>> Field2RecsetMap { get; } = new Dictionary<string, List<IRecSet>>();

        public override void VisitField(IField field)
        {
            // The field's grandparent is taken as its recset; if that object is not an IRecSet,
            // null is added to the list.
            AddField(field.Name, field.Parent.Parent as IRecSet);
        }

        private void AddField(string name, IRecSet recset)
        {
            if (!Field2RecsetMap.Keys.Contains(name))
            {
                Field2RecsetMap[name] = new List<IRecSet>();
            }
            Field2RecsetMap[name].Add(recset);
        }
     }
}
