/*
 * Adds the name of each visited record set that holds at least one record to the caller's set.
 * Because the target is an ISet, a set type reached many times is recorded once.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Core
{
    /// <summary>
    /// 获得非空SET
    /// </summary>
    internal class GetAvailableSetNameVisitor : Visitor
    {
        private readonly ISet<string> _lstSetNames;

        internal GetAvailableSetNameVisitor(ISet<string> setNameList)
        {
            this._lstSetNames = setNameList;
        }

        public override void VisitRecSet(IRecSet set)
        {
            if (set.TotalNum != 0)
            {
                _lstSetNames.Add(set.Name);
            }
        }
    }
}
