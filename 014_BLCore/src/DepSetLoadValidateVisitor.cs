/*
 * Hands each traversed node to its constraint manager's WillValidCheck when the node's sensitive
 * sets include any name in the given dependency set. The check is off when the record set's
 * document has constraint level None. Unlike DepSetLUnoadValidateVisitor, this visitor does not
 * skip nodes whose validate status is already true.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Core
{
    internal class DepSetLoadValidateVisitor : SameOperationVisitor
    {
        private readonly ISet<string> _lstDepSet = null;
        private readonly bool _checkDepSet = true;

        public DepSetLoadValidateVisitor(IRecSet recSet, ISet<string> depSetList)
        {
            this._lstDepSet = depSetList;
            if (recSet.DocumentInternal.DocConstraintLevel == ConstraintLevel.None)
                _checkDepSet = false;
        }

        protected override void SameOperation(INode node)
        {
            if (_checkDepSet) CheckIfNeedToValidate(node);
        }

        private void CheckIfNeedToValidate(INode node)
        {
            BLNode dn = node as BLNode;

            if (dn.SensitiveSet == null)
    			return;

            bool found = false;
            // The loop stops at the first match. An empty dependency set matches nothing, so no
            // node is checked.
            foreach (string s in this._lstDepSet)
            {
                if (dn.SensitiveSet.Contains(s))
                {
                    found = true;
                    break;
                }
            }

            if (!found)
    			return;

            ConstraintManager cm = dn.ConManager;

            if (cm != null)
                cm.WillValidCheck(dn, null);
        }
    }
}
