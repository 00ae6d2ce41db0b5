using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// A reference to a global set: a pool reference outside teleport mode too.
    /// </summary>
    internal class GlobalPoolRefField : PoolRefField
    {
        public GlobalPoolRefField(IRefField field)
            : base(field)
        {
        }
    }

    /// <summary>
    /// A reference whose choices are shown by the set reached through a chain of reference fields
    /// of the referred record (a zone item by its personality, ZP_PERSIT).
    /// </summary>
    internal class ChainNormalRefField : NormalRefField
    {
        private readonly List<string> displayReferFieldChain;

        public ChainNormalRefField(IRefField field, string chainField)
            : this(field, new List<string> { chainField })
        {
        }

        public ChainNormalRefField(IRefField field, List<string> displayReferFieldChain)
            : base(field)
        {
            this.displayReferFieldChain = displayReferFieldChain;
        }

        protected override string BuildSetValueStr(IRecord originalRecord)
        {
            return ChainRefFieldNames.Of(originalRecord, this.displayReferFieldChain);
        }

        protected override string BuildSetValueStr(RecordSummary setSummary)
        {
            return ChainRefFieldNames.Of(setSummary, this.displayReferFieldChain);
        }
    }

    /// <summary>
    /// The pool (teleport) form of ChainNormalRefField.
    /// </summary>
    internal class ChainPoolRefField : PoolRefField
    {
        private readonly List<string> displayReferFieldChain;

        public ChainPoolRefField(IRefField field, string chainField)
            : this(field, new List<string> { chainField })
        {
        }

        public ChainPoolRefField(IRefField field, List<string> displayReferFieldChain)
            : base(field)
        {
            this.displayReferFieldChain = displayReferFieldChain;
        }

        protected override string BuildSetValueStr(IRecord originalRecord)
        {
            return ChainRefFieldNames.Of(originalRecord, this.displayReferFieldChain);
        }

        protected override string BuildSetValueStr(RecordSummary setSummary)
        {
            return ChainRefFieldNames.Of(setSummary, this.displayReferFieldChain);
        }
    }

    internal static class ChainRefFieldNames
    {
        /// <summary>
        /// The display name through the chain; the missing-set text when nothing is found.
        /// </summary>
        public static string Of(IRecord record, List<string> chain)
        {
            string name = record == null ? null : record.GetDisplayName(chain);
            return string.IsNullOrEmpty(name) ? ConfigEditorConst.SetMiss : name;
        }

        public static string Of(RecordSummary setSummary, List<string> chain)
        {
            string name = setSummary == null ? null : setSummary.ToUiModel().GetDisplayName(chain);
            return string.IsNullOrEmpty(name) ? ConfigEditorConst.SetMiss : name;
        }
    }
}
