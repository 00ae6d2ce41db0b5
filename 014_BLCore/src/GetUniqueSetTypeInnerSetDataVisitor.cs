/*
 * Keeps one record set per name. The first visited set with each name is appended to the caller's
 * list, and later sets with the same name are skipped. The Any check scans the whole list, so its
 * cost grows with the list's length.
 */
using BL.Core.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BL.Core
{
    /// <summary>
    /// 收集表类型为recSet
    /// </summary>
    internal class GetUniqueSetTypeInnerSetDataVisitor : Visitor
    {
        private readonly IList<IRecSet> _lstRecSet = null;

        internal GetUniqueSetTypeInnerSetDataVisitor(IList<IRecSet> recSetList)
        {
            this._lstRecSet = recSetList;
        }

        public override void VisitRecSet(IRecSet set)
        {
            if (!(_lstRecSet.Any(Item => Item.Name == set.Name)))
            {
                _lstRecSet.Add(set);
            }
        }
    }
}
