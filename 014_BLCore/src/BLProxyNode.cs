/*
 * Represents one field name across every record of an associated recordset, so that a validate-all
 * constraint can run over all of those fields at once. The node is built from shared constant data
 * and attached to a recordset through AssociateSet. ValidateConsExternal then collects the nodes
 * from that set and hands them to DoValidateAll, which calls the constraint and writes each result
 * back as the node's validate status. It has no children of its own: lookups return false or null,
 * or throw for GetChildNotNull.
 */
namespace BL.Core
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Core.Interface;
    using BL.Utility;

    /// <summary>
    /// Proxy Node on who blnode has no rights.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class BLProxyNode : BLNode
    {
        /// <summary>
        /// Always reports itself as valid for the UI; nothing in this class changes it.
        /// </summary>
        public override bool UIValid { get; } = true;

        [DataMember]
        private IRecSet associateSet;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="constData"></param>
        public BLProxyNode(BLNodeConstData constData)
            : base(constData.Name)
        {
            // constData must not be null, since its Name is read for the base constructor before
            // this assignment.
            this._blNodeInternal = constData;
        }

        /// <summary>
        /// Associate recordset
        /// </summary>
        public IRecSet AssociateSet
        {
            get { return this.associateSet; }
            set
            {
                this.associateSet = value;
                // The recordset also becomes the parent, so the proxy sits under the set it
                // validates.
                this.Parent = this.associateSet;
            }
        }

        /// <summary>
        /// RecordSet extends node, so it should do callback itself
        /// </summary>
        /// <returns></returns>
        public override bool ValidateConsExternal(INode self)
        {
            IDictionary<INode, Boolean> result = new Dictionary<INode, Boolean>();
            if (this.ConValidAll == null)
            {
                // Only the validate-all constraint is handled here; without one the call fails
                // rather than doing nothing.
                throw new LegacyCommonException(CommonErrorCode.ConstraintInvalidAllInExternalNodeError, "do not need proxy fields if valid All");
            }
            else
            {
                // For the name "Record" the records themselves are the nodes; otherwise each
                // record's child with this name is used. Every entry starts as true, and
                // Dictionary.Add throws if the same node is added twice.
                if (Name == "Record")
                {
                    foreach (IRecord r in this.associateSet)
                    {
                        result.Add(r, true);
                    }
                }
                else
                {
                    foreach (IRecord r in this.associateSet)
                    {
                        INode node = r.GetNode(this.Name);
                        result.Add(node, true);
                    }
                }
                DoValidateAll(result);
            }

            // True is returned whatever the outcome, because DoValidateAll only logs its failures
            // outside test mode.
            return true;
        }

        /// <summary>
        /// Do validate ALL for proxy nodes
        /// </summary>
        protected void DoValidateAll(IDictionary<INode, Boolean> result)
        {
            try
            {
                Object o = null;
                // The dictionary is the constraint's only argument, and its values after the call
                // are the per-node results applied by the loop below.
                if (this.CallConstraint<object>(this.ConValidAll, "ValidAll", ref o, new Object[] { result }, ConstraintLevel.Recordset))
                {
                    foreach (INode node in result.Keys)
                    {
                        BLNode field = node as BLNode;
                        Boolean origStatus = field.validateStatus;
                        field.validateStatus = result[node]; // It maybe ok before-Callback, after-Callback can not resolve the problem
                        field.RecordValidMessage(origStatus, false);
                    }
                }
            }
            catch (Exception fe)
            {
                String message = FormattableString.Invariant($"BC2031, Validate All error for {this.associateSet.FullName}:{this.Name}.");
                LegacyCommonException ex = new LegacyCommonException(CommonErrorCode.ConstraintValidateAllError, message, fe);
                BlLogManager.GetLogger("Core_Logger").Error(ex);
                // Outside test mode the error is only logged, and validation carries on as if it
                // had finished.
                if (this.Document.IsTestMode)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Children under the node
        /// </summary>
        public override INode[] Children { get; }

        /// <summary>
        /// Check if node exist or not
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override bool IsExistingChild(String name)
        {
            return false;
        }

        /// <summary>
        /// Get child node
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override INode GetChild(String name)
        {
            return null;
        }

        /// <summary>
        /// Get child node
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override TNode GetChildNotNull<TNode>(String name)
        {
            throw new InvalidOperationException(name);
        }
    }
}
