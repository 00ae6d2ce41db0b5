/*
 * Active constraint state, which runs node checks deferred through the manager's queue or at once.
 * Each check stores the node and trigger pair in the manager's current slot, brackets ValidCheck
 * with BeginValidate and EndValidate, and logs any failure. The failure is rethrown only when the
 * document is in test mode.
 */
using System;
using System.Collections.Generic;

using Pritatro.Common.LegacyCustomException;
using BL.Utility;

namespace BL.Core
{
    [Serializable]
    public class ConEnableState : AbstractConState
    {

        public ConEnableState(ConstraintManager cm)
            : base(cm)
        {
        }

        public override void Suspend()
        {
            // Queued pairs stay in the manager. Requests made while suspended are not queued,
            // because the suspended state inherits the no-op WillValidCheck.
            cm.SetState(new ConSuspendState(cm));
        }

        public override void WillValidCheck(BLNode node, BLNode tigger)
        {
            // Deferred: the pair waits in the manager's queue until CheckConstraints drains it.
            cm.Enqueue(node, tigger);
        }

        public override void ValidCheckImmediate(BLNode node, BLNode tigger)
        {
            cm.curValidNodePair = new KeyValuePair<BLNode, BLNode>(node, tigger);
            CheckCurrentNode();
        }

        public override bool IsPendingChecking()
        {
            if (!cm.IsConsEmpty())
            {
                return true;
            }
            return false;
        }

        public override void CheckConstraints()
        {
            bool haveConstraint = false;
            // Emptiness is re-tested after each drain, so pairs that ValidCheck enqueues while
            // draining are processed in the same call.
            while (!cm.IsConsEmpty())
            {
                haveConstraint = true;
                while (!cm.IsConsEmpty())
                {
                    cm.curValidNodePair = cm.Dequeue();
                    CheckCurrentNode();
                }
            }
            // The trim happens only when at least one pair ran, so an empty queue on entry skips
            // it.
            if (haveConstraint) cm.TrimExcessCapacity();
        }

        private void CheckCurrentNode()
        {
            BLNode nodeTobeCheck = cm.curValidNodePair.Key;
            // A null node is rejected before BeginValidate, so no EndValidate runs for it and
            // curValidNodePair keeps its value.
            if (nodeTobeCheck == null)
            {
                throw new LegacyCommonException(CommonErrorCode.BLNodeAccess_SerNotAvailable, "Document error");
            }
            try
            {
                cm.BeginValidate(nodeTobeCheck);

                nodeTobeCheck.ValidCheck();
            }
            catch (Exception e)
            {
                string errorStr = FormattableString.Invariant($"BC2014, Validate error for {nodeTobeCheck.FullPath}. {e.Message}");

                LegacyCommonException newException = new LegacyCommonException(CommonErrorCode.Constraint_Invokation_Error, errorStr, e);
                BlLogManager.GetLogger("Core_Logger").Error(newException);

                // Outside test mode the failure is only logged, and CheckConstraints moves on to
                // the next pair.
                if (nodeTobeCheck.Document.IsTestMode)
                {
                    throw newException;
                }
            }
            finally
            {
                // This runs even when ValidCheck throws, so the manager's validation bracket is
                // closed and the current pair is reset.
                cm.EndValidate();//when restore the value, the process could be interuppted by exception
                cm.curValidNodePair = ConstraintManager.NullValidNodePair;
            }
        }
    }
}
