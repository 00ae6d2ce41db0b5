using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR
{
    using System;

    using BL.Core.Interface;

    using Events;

    using global::RMCBLL.Interfaces;

    using Microsoft.Practices.Prism.Events;

    using Pritatro.Common.Communication.CommonUtil;

    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Implementation of <see cref="PreSharedKeyIdField{TKey}"/> for CPS.
    /// </summary>
    internal class CpsPreSharedKeyIdField : PreSharedKeyIdField<MatrixPreSharedKey>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CpsPreSharedKeyIdField"/> class.
        /// </summary>
        /// <param name="node">The IField associated with this PreSharedKeyIdField</param>
        /// <param name="lazyEventAggregator">The event aggregator</param>
        /// <param name="serverAccessor">The ServerAccessor to use</param>
        /// <param name="mainThreadDelegator">Delegator for main thread</param>
        public CpsPreSharedKeyIdField(IField node, Lazy<IEventAggregator> lazyEventAggregator, IServerAccessor serverAccessor, IMainThreadDelegator mainThreadDelegator)
            : base(node, lazyEventAggregator, serverAccessor, mainThreadDelegator)
        {
        }

        /// <summary>
        /// Keys are sorted by alias after fetching, so order holds only within the requested page.
        /// </summary>
        protected override global::System.Collections.Generic.IList<MatrixPreSharedKey> ListKeys(MatrixKeyType keyType, int startIndex, int count)
        {
            return _serverAccessor.ListMatrixKeys(keyType, startIndex, count, false).Cast<MatrixPreSharedKey>().OrderBy(k => k.Alias).ToList();
        }

        protected override void FillKeyValues(MatrixPreSharedKey key)
        {
            // The key value and ID fields sit in one of two sibling layouts; if neither exists the
            // cast gives null and the assignment throws.
            var valueField = (Node.GetSibling(PSKDATA_PSKDATA) ?? Node.GetSibling(DMR3PSKDATA_PSKDATA)) as IStrField;
            var keyIdField = (Node.GetSibling(PSKDATA_PSKID) ?? Node.GetSibling(DMR3PSKDATA_PSKID)) as IStrField;
            valueField.Value = key.Value;
            keyIdField.Value = key.Alias;
        }
    }
}
