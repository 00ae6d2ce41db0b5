/*
 * Lazy accessor around the PhoneSystem top-level record for a given node. The record is looked up
 * on first use and cached in _phoneSystem. PreCallEnabled reports whether the BRPC_DPPPRECFGEN
 * field on that record is enabled.
 */
using System;
using BL.Core.Interface;
using JetBrains.Annotations;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.PhoneSystem.Assist
{
    internal class PhoneSystemFields : IPhoneSystemFields
    {
        [NotNull] private readonly INode _self;

        [CanBeNull]
        private IRecord _phoneSystem;

        /// <summary>
        /// The ?? keeps a cached non-null record; a null lookup result is not cached and is retried
        /// on the next access.
        /// </summary>
        private IRecord PhoneSystem => _phoneSystem = _phoneSystem ?? _self.GetFirstRecordOfTopLevel("PhoneSystem");

        public PhoneSystemFields([NotNull] INode self)
        {
            // A null node is rejected up front, because every record lookup goes through it.
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.ArgumentNullException, "self");
        }

        public bool PreCallEnabled()
        {
            return PhoneSystem.GetChildNotNull<IBoolField>(BRPC_DPPPRECFGEN.ItemName).IsBoolFieldEnabled();
        }
    }
}
