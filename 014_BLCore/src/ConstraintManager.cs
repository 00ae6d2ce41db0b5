/*
 * Schedules and runs constraint validation for document nodes. ConstraintManager hands each
 * request to a swappable state object, which starts as the disabled state and is replaced through
 * SetState, so the same call such as WillValidCheck is run, queued or handled otherwise depending
 * on that state. Pending checks are (node, trigger) pairs held in NormalNodeQueue, which hands out
 * self-validations before trigger-driven ones and turns away pairs that are already being
 * validated or already queued. LastConsManager keeps a stack of the constraint methods now
 * running, rejects a nested constraint call unless the method kind allows it, and exposes the
 * details of the top method. The isChecking flag guards CheckConstraints and ValidCheckImmediate
 * against re-entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Pritatro.Common.LegacyCustomException;
using @CPS = Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Utility;
using BL.Core.Interface.Enums;

namespace BL.Core
{
    /// <summary>
    /// This class is the entry point for constraint manager.
    /// </summary>
    [DataContractAttribute(IsReference = true)]
    [Serializable]
    public class ConstraintManager
    {
        /// <summary>
        /// Only the state is a data member of this class; the queue, the re-entry flag and the
        /// counter are not.
        /// </summary>
        [DataMember]
        private AbstractConState state;

        /// <summary>
        /// True while CheckConstraints or ValidCheckImmediate is inside the state call; both reset
        /// it in a finally.
        /// </summary>
        private bool isChecking;
        /// <summary>
        /// Counter raised by DisableDepReg and lowered by EnableDepReg only while a constraint or
        /// valid handler is running; EndValidate puts it back to zero.
        /// </summary>
        private int disableDepReg;

        internal ValidationMode ConsValidationMode;

        /// <summary>
        /// The pair with both members null marks that nothing is being validated, because
        /// IsConstraintRunning tests only the key.
        /// </summary>
        internal static readonly KeyValuePair<BLNode, BLNode> NullValidNodePair = new KeyValuePair<BLNode, BLNode>(null, null);
        /// <summary>
        /// A non-null key marks a running valid handler, which lets DisableDepReg and EnableDepReg
        /// count even when no constraint pair is set.
        /// </summary>
        public KeyValuePair<NodeEventDelegate, INode> curValidHandler; 
        [DataMember]
        internal LastConsManager lastConsManager = new LastConsManager();

        internal ConsMethodInfo LastConsMethodInfo { get { return lastConsManager.LastConsMethodInfo; } }

        internal bool FlagConsLogicAccessMVODefaultFields
        {
            get
            {
                return lastConsManager.GetFlagForAccessMVODefaultField();
            }
            set
            {
                lastConsManager.SetFlagForAccessMVODefaultField(value);
            }
        }
        /// <summary>
        /// Created on first access and then reused.
        /// </summary>
        public IConsChecking ConsChecking
        {
            get
            {
                if (_consChecking == null)
                {
                    _consChecking = new ConsChecking();
                }
                return _consChecking;
            }
        }

        private IConsChecking _consChecking;

        internal BLNode checkNode { get { return lastConsManager.LastCheckNode; } }

        internal string LastConsMethodInfoCheckProperty
        {
            get
            {
                return lastConsManager.LastConsMethodInfoCheckProperty;
            }
        }

        /// <summary>
        /// The key is the node being validated and the value is its trigger; holding
        /// NullValidNodePair means idle.
        /// </summary>
        public KeyValuePair<BLNode, BLNode> curValidNodePair = NullValidNodePair;
        private NormalNodeQueue _normalNodeQueue;
        /// <summary>
        /// Created on first access, so every queue operation below goes through this getter.
        /// </summary>
        public NormalNodeQueue normalNodeQueue
        {
            get
            {
                if (_normalNodeQueue == null)
                {
                    _normalNodeQueue = new NormalNodeQueue();
                }
                return _normalNodeQueue;
            }
        }

        public ConstraintManager()
        {
            // A new manager starts disabled; Enable or another state change must run before checks
            // happen.
            this.state = new ConDisableState(this);
        }

        public void WillValidCheck(BLNode node, BLNode tigger)
        {
            // Requests that are already running or queued are dropped here, before the state sees
            // them.
            if (ShouldValidCheck(node, tigger))
            {
                state.WillValidCheck(node, tigger);
            }
        }

        public void ValidCheckImmediate(BLNode node, BLNode tigger)
        {
            // A nested immediate check is an error: the flag is cleared first and a
            // ConstraintError is thrown, while the outer call's finally clears the flag again.
            if (this.isChecking)
            {
                this.isChecking = false;
                throw new LegacyCommonException(BLErrorCodes.ConstraintError, "ValidCheckImmediate");
            }
            try
            {
                this.isChecking = true;
                this.state.ValidCheckImmediate(node, tigger);
            }
            finally
            {
                this.isChecking = false;
            }
        }

        public bool IsConstraintRunning
        {
            get
            {
                return CurrentObj != null;
            }
        }

        public BL.Core.Interface.INode CurTriggerNode
        {
            get
            {
                if (IsConstraintRunning)
                {
                    return curValidNodePair.Value;
                }
                return null;
            }
        }

        public bool IsSelfValidating
        {
            get
            {
                // Self-validation means the node is its own trigger, and it counts only while a
                // pair is set.
                return IsConstraintRunning && curValidNodePair.Key == curValidNodePair.Value;
            }
        }
        private bool IsValidHandlerRunning
        {
            get
            {
                return (curValidHandler.Key) != null;
            }
        }

        public BLNode CurrentObj
        {
            get { return curValidNodePair.Key; }
        }

        public void Disable()
        {
            this.state.Disable();
        }

        public void Enable()
        {
            this.state.Enable();
        }

        public void Suspend()
        {
            state.Suspend();
        }

        public bool IsSuspended
        {
            get
            {
                // Suspension is known only from the type of the current state object.
                return state is ConSuspendState;
            }
        }

        public void Resume()
        {
            state.Resume();
        }

        public bool IsPendingChecking()
        {
            return this.state.IsPendingChecking();
        }

        /// <summary>
        /// A nested call returns silently rather than throwing. The flag is reset in a finally,
        /// so it is cleared even if the state throws.
        /// </summary>
        public void CheckConstraints()
        {
            if (this.isChecking)
                return;
            try
            {
                this.isChecking = true;
                this.state.CheckConstraints();
            }
            finally
            {
                this.isChecking = false;
            }
        }

        public bool IsDisableDepReg
        {
            get
            {
                // True only when the top constraint entry was pushed for "ActiveValueSetter" and
                // its method lists trigger names; with an empty stack the property is null and the
                // result is false.
                if ((this.LastConsMethodInfoCheckProperty == "ActiveValueSetter")
                    && (this.LastConsMethodInfo.TriggerNames != null))
                {
                    return true;
                }
                return false;
            }
        }

        public void DisableDepReg()
        {
            // Outside a running constraint or valid handler the call does nothing, so the counter
            // moves only during validation.
            if (IsConstraintRunning || IsValidHandlerRunning)
            {
                disableDepReg++;
                return;
            }
        }

        public void EnableDepReg()
        {
            if (IsConstraintRunning || IsValidHandlerRunning)
            {
                disableDepReg--;
                return;
            }
        }

        internal void TrimExcessCapacity()
        {
            this.normalNodeQueue.TrimExcessCapacity();
        }


        private void ResetDisableDepReg()
        {
            this.disableDepReg = 0;
        }

        internal void Enqueue(BLNode node, BLNode tigger)
        {
            normalNodeQueue.Enqueue(node, tigger);
        }

        internal KeyValuePair<BLNode, BLNode> Dequeue()
        {
            return normalNodeQueue.Dequeue();
        }

        internal void BeginValidate(BLNode currentObj)
        {

        }

        internal void EndValidate()
        {
            // The counter is reset only when the top constraint entry matches the IsDisableDepReg
            // rule; otherwise it keeps its value.
            if (this.IsDisableDepReg)
            {
                this.ResetDisableDepReg();
                return;
            }
        }

        internal bool IsConsEmpty()
        {
            return this.normalNodeQueue.IsEmpty();
        }

        internal void Clear()
        {
            this.normalNodeQueue.Clear();
        }

        private bool ShouldValidCheck(BLNode node, BLNode tigger)
        {
            // When nothing is validating and the manager is not suspended, every request goes to
            // the state. Otherwise the queue decides, and it turns away a pair that matches the
            // one now validating or is already queued.
            if (!IsConstraintRunning && !IsSuspended)
                return true;
            return this.normalNodeQueue.IsCheckingOrInQueue(node, tigger, this.curValidNodePair);
        }

        internal void SetState(AbstractConState state)
        {
            this.state = state;
        }
    }

    /// <summary>
    /// Error codes sent with LegacyCommonException from the constraint and change-log code.
    /// </summary>
    internal static class BLErrorCodes
    {
        internal const CommonErrorCode ConstraintError = (CommonErrorCode)100800;
        internal const CommonErrorCode DuplicateRecordError = (CommonErrorCode)100907;
    }

    /// <summary>
    /// One entry of the running-constraint stack: the node checked, the property name and method
    /// that started the check, and a flag that starts false on each push.
    /// </summary>
    [DataContractAttribute(IsReference = true)]
    internal class LastConsData
    {
        [DataMember]
        internal string LastConsMethodInfoCheckProperty = string.Empty;

        [DataMember]
        internal ConsMethodInfo LastConsMethodInfo;

        [DataMember]
        internal BLNode checkNode;

        [DataMember]
        internal bool bAccessMVODefault;
    }

    [Serializable]
    [DataContractAttribute(IsReference = true)]
    internal class LastConsManager
    {
        /// <summary>
        /// Top of the stack is the constraint now executing; all of the Last* accessors read it
        /// through Peek.
        /// </summary>
        [DataMember]
        internal System.Collections.Concurrent.ConcurrentStack<LastConsData> Stack = new System.Collections.Concurrent.ConcurrentStack<LastConsData>();

        /// <summary>
        /// Once set it stays true until Pop empties the stack, so one permitted push lets later
        /// pushes nest on top of it.
        /// </summary>
        internal bool AllowMultipileCons = false;

        internal void Push(BLNode checkNode, String consProperty, ConsMethodInfo conMethod)
        {
            // The lock covers only Push; the check of the count and the push itself happen as one
            // step under it.
            lock (Stack)
            {
                // Nesting is allowed for a "Valid" check whose method is enabled in the ALL
                // program mode, and for the five property names listed in the next branch.
                if ((conMethod != null) && (conMethod.EnabledInProgram == ProgramModes.ALL)
                    && (consProperty == "Valid"))
                {
                    AllowMultipileCons = true;
                }
                else if ((consProperty == "NewTopSetExtesion") || (consProperty == "NewFixupTopRecordExtension")
                    || (consProperty == "NewFixupTopSetExtension") || (consProperty == "RefeSetTypeList")
                    || (consProperty == "ActiveValueSetter"))
                {
                    AllowMultipileCons = true;
                }

                // Any other push onto a non-empty stack means one constraint called another, so a
                // ConstraintError is thrown and nothing is pushed.
                if (!AllowMultipileCons && (Stack.Count > 0))
                {
                    throw new LegacyCommonException(BLErrorCodes.ConstraintError, "Cons call cons");
                }
                LastConsData item = new LastConsData() { checkNode = checkNode, LastConsMethodInfoCheckProperty = consProperty, LastConsMethodInfo = conMethod, bAccessMVODefault = false };
                Stack.Push(item);
            }
        }
        internal void Pop()
        {
            LastConsData r;
            // TryPop on an empty stack returns false with no error, so an extra Pop is harmless.
            Stack.TryPop(out r);
            if (Stack.Count == 0)
            {
                AllowMultipileCons = false;
            }
        }

        /// <summary>
        /// These Peek-based getters return null when no constraint is on the stack.
        /// </summary>
        internal BLNode LastCheckNode { get { return Peek()?.checkNode; } }

        internal ConsMethodInfo LastConsMethodInfo
        {
            get
            {
                return Peek()?.LastConsMethodInfo;
            }
        }
        internal bool GetFlagForAccessMVODefaultField()
        {
            var peek = Peek();

            if (peek != null)
            {
                return peek.bAccessMVODefault;
            }
            else
            {
                // Reading or writing the MVO default flag needs a running constraint; with an
                // empty stack both accessors throw a ConstraintError.
                throw new LegacyCommonException(BLErrorCodes.ConstraintError, "document Error that no last Cons data");
            }
        }

        internal void SetFlagForAccessMVODefaultField(bool value)
        {
            var peek = Peek();

            if (peek != null)
            {
                peek.bAccessMVODefault = value;
                return;
            }
            else
            {
                throw new LegacyCommonException(BLErrorCodes.ConstraintError, "document Error that no last Cons data");
            }
        }
        internal String LastConsMethodInfoCheckProperty
        {
            get
            {
                return Peek()?.LastConsMethodInfoCheckProperty;
            }
        }

        private LastConsData Peek()
        {
            LastConsData data;
            if (Stack.TryPeek(out data))
            {
                return data;
            }
            return null;
        }
    }

    /// <summary>
    /// Cons methods may need to be bypassed in different context
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ConstraintMethodAttribute : Attribute
    {
        public ConstraintMethodAttribute(String flag)
        {
            try
            {
                // Enum.Parse throws for a name that is not a member of MethodFlagType, so only
                // "None" or "OverWrite" builds the attribute; the catch rethrows the same
                // exception.
                this.Flag = (MethodFlagType)Enum.Parse(typeof(MethodFlagType), flag);
            }
            catch
            {
                throw;
            }
        }

        internal MethodFlagType Flag
        {
            get;
            private set;
        }

        internal enum MethodFlagType
        {
            None,
            OverWrite
        }
    }

    /// <summary>
    /// This class represents the constraint manger checking state is suspended
    /// </summary>
    [Serializable]
    internal class ConSuspendState : AbstractConState
    {
        public ConSuspendState(ConstraintManager cm)
            : base(cm)
        {
        }

        public override void Resume()
        {
            cm.SetState(new ConEnableState(cm));
        }

        public override void WillValidCheck(BLNode node, BLNode tigger)
        {
            cm.Enqueue(node, tigger);
        }
    }

    [Serializable]
    public class NormalNodeQueue
    {
        /// <summary>
        /// Two ordered lists: self-validating pairs and trigger-driven pairs. Dequeue drains the
        /// self list first.
        /// </summary>
        private readonly LinkedList<KeyValuePair<BLNode, BLNode>> triggerValidList = new LinkedList<KeyValuePair<BLNode, BLNode>>();
        private readonly LinkedList<KeyValuePair<BLNode, BLNode>> selfVlidList = new LinkedList<KeyValuePair<BLNode, BLNode>>();
        /// <summary>
        /// Maps each queued node to the triggers it is queued with, one entry per Enqueue and
        /// duplicates kept; IsEmpty and the duplicate test read only this index.
        /// </summary>
        private Dictionary<BLNode, List<BLNode>> queueIdx = new Dictionary<BLNode, List<BLNode>>();

        public void Enqueue(BLNode node, BLNode tigger)
        {
            // Record sets go to the front of their list and other nodes to the back, so a newly
            // queued record set runs before nodes queued earlier in the same list.
            if (IsSelfValidating(node, tigger))
            {
                if ((node as BLRecSet) != null)
                {
                    selfVlidList.AddFirst(new KeyValuePair<BLNode, BLNode>(node, tigger));
                }
                else
                {
                    selfVlidList.AddLast(new KeyValuePair<BLNode, BLNode>(node, tigger));
                }
            }
            else if ((node as BLRecSet) != null) // add to avoid trimming last selected initial portion
            {
                triggerValidList.AddFirst(new KeyValuePair<BLNode, BLNode>(node, tigger));
            }
            else
            {
                triggerValidList.AddLast(new KeyValuePair<BLNode, BLNode>(node, tigger));
            }

            if (!queueIdx.ContainsKey(node))
            {
                queueIdx.Add(node, new List<BLNode>());
            }
            queueIdx[node].Add(tigger);
        }

        /// <summary>
        /// There must be at least one entry: when both lists are empty, triggerValidList.First is
        /// null and reading its Value throws, so callers check IsConsEmpty first.
        /// </summary>
        public KeyValuePair<BLNode, BLNode> Dequeue()
        {
            KeyValuePair<BLNode, BLNode> result;
            if (selfVlidList.First != null)
            {
                result = selfVlidList.First.Value;
                selfVlidList.RemoveFirst();
            }
            else
            {
                result = triggerValidList.First.Value;
                triggerValidList.RemoveFirst();
            }

            var list = queueIdx[result.Key];
            // With node A queued under triggers [B, C], dequeuing (A, B) leaves [C]; dequeuing the
            // last trigger removes A from the index.
            if (list.Count == 1)
            {
                queueIdx.Remove(result.Key);
            }
            else
            {
                list.Remove(result.Value);
            }

            return result;
        }

        public bool IsEmpty()
        {
            return queueIdx.Count == 0;
        }

        public void Clear()
        {
            selfVlidList.Clear();
            triggerValidList.Clear();
            queueIdx.Clear();
        }

        public void TrimExcessCapacity()
        {
            // Only the index is replaced with a new empty dictionary, dropping the capacity it has
            // grown; the two lists are left as they are.
            this.queueIdx = new Dictionary<BLNode, List<BLNode>>();
        }

        public bool IsCheckingOrInQueue(BLNode node, BLNode tigger, KeyValuePair<BLNode, BLNode> curValidNodePair)
        {
            KeyValuePair<BLNode, BLNode> newPair = new KeyValuePair<BLNode, BLNode>(node, tigger);
            // A pair for the node now validating is turned away when it is of the same kind, both
            // self-validating or both trigger-driven; (A, B) arriving while (A, A) runs passes on
            // to the queue test.
            if ((node == curValidNodePair.Key)
                && !IsDifferentValidating(newPair, curValidNodePair))
            {
                return false;
            }

            if (queueIdx.ContainsKey(node))
            {
                List<BLNode> triggerList = queueIdx[node];
                // For a queued node that is trigger-sensitive, only a new trigger is accepted:
                // with A queued under [B], (A, C) returns true and (A, B) returns false. A node
                // that is not trigger-sensitive is never queued twice.
                if (node.TriggerSensitive)
                {
                    if (queueIdx.ContainsKey(node) && triggerList.Any(item => item == tigger))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsDifferentValidating(KeyValuePair<BLNode, BLNode> existPair, KeyValuePair<BLNode, BLNode> newPair)
        {
            bool existingIsSelfValidating = IsSelfValidating(existPair.Key, existPair.Value);
            bool newIsSelfValidating = IsSelfValidating(newPair.Key, newPair.Value);

            return existingIsSelfValidating != newIsSelfValidating;
        }

        private static bool IsSelfValidating(BLNode node, BLNode tigger)
        {
            return node == tigger;
        }
    }
}
