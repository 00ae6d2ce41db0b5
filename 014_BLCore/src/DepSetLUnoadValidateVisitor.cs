/*
 * Hands nodes to their constraint manager's WillValidCheck when any of the given set names appears
 * in their sensitive sets. Nodes with no sensitive sets, or with a validate status already true,
 * are passed over. The whole check is off when the document's constraint level is None.
 */
using BL.Core.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BL.Core
{
    internal class DepSetLUnoadValidateVisitor : SameOperationVisitor
    {
        private readonly IList<string> emSetNames = null;
        private readonly bool _checkDepSet = true;

        public DepSetLUnoadValidateVisitor(IList<string> checkSetName, IBLDocumentHelper doc)
        {
            this.emSetNames = checkSetName;
            if (doc.DocConstraintLevel == ConstraintLevel.None)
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

            if (dn.validateStatus == true)
            {
                return;
            }

            // One shared name is enough to match. For example, the names {A, B} match a node whose
            // sensitive sets are {B}.
            if (emSetNames
                .Where(emset => dn.SensitiveSet.Contains(emset))
                .Any() == false)
            {
                return;
            }

            ConstraintManager cm = dn.ConManager;

            // Nodes without a constraint manager are skipped silently.
            if (cm != null)
                cm.WillValidCheck(dn, null);
        }
    }
}
