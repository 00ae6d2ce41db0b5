namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR
{
    using global::RMCBLL.Interfaces;

    using System;
    using System.Linq;

    using BL.Core.Interface;

    using Events;

    using Microsoft.Practices.Prism.Events;

    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.Server.EntityModel;
    
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Implementation of <see cref="PreSharedKeyIdField{TKey}"/> for RM
    /// </summary>
    internal class RmPreSharedKeyIdField : PreSharedKeyIdField<MatrixPreSharedKeyPartial>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RmPreSharedKeyIdField"/> class.
        /// </summary>
        /// <param name="node">The IField associated with this PreSharedKeyIdField</param>
        /// <param name="lazyEventAggregator">The event aggregator</param>
        /// <param name="serverAccessor">The ServerAccessor to use</param>
        /// <param name="mainThreadDelegator">Delegator for main thread</param>
        public RmPreSharedKeyIdField(IField node, Lazy<IEventAggregator> lazyEventAggregator, IServerAccessor serverAccessor, IMainThreadDelegator mainThreadDelegator)
            : base(node, lazyEventAggregator, serverAccessor, mainThreadDelegator)
        {
        }

        /// <summary>
        /// Keys are sorted by alias after fetching, so order holds only within the requested page.
        /// </summary>
        protected override global::System.Collections.Generic.IList<MatrixPreSharedKeyPartial> ListKeys(MatrixKeyType keyType, int startIndex, int count)
        {
            return _serverAccessor.ListMatrixKeysPartial(keyType, startIndex, count).Cast<MatrixPreSharedKeyPartial>().OrderBy(k => k.Alias).ToList();
        }

        /// <summary>
        /// Only the key alias is written; unlike the CPS variant no key value is filled in.
        /// </summary>
        protected override void FillKeyValues(MatrixPreSharedKeyPartial key)
        {
            // The ID field sits in one of two sibling layouts; if neither exists the cast gives
            // null and the assignment throws.
            var keyIdField = (Node.GetSibling(PSKDATA_PSKID) ?? Node.GetSibling(DMR3PSKDATA_PSKID)) as IStrField;
            keyIdField.Value = key.Alias;
        }
    }
}
