/*
 * Each concrete class fixes one server key type and wraps the used key numbers or aliases it
 * receives in a filter, then hands both to a generic base cache. The partial caches rely on
 * PartialKeyBaseViewCache for loading. FullKeyViewCache instead gives its ViewCache base a private
 * provider. That provider asks ServerAccessor for a window of raw MatrixKey records of the type
 * and turns each one into a UI model through ModelConverter. OTAP keys have only a partial cache
 * here.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.LocalService.ViewCaches.PCRKey;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    // The key lists the key set categories offer to add: the keys of one type on the server,
    // without the ones the record set already uses (by key number, or by alias for RAS and
    // pre-shared keys). The partial caches load light keys, the others whole keys.

    public class OTAPKeyPartialViewCache : PartialKeyBaseViewCache<OTAPKeyPartial>
    {
        /// <summary>
        /// usedIds holds the key numbers to leave out of the list. The FilterByKeyId is built once,
        /// in this constructor, from the list passed in.
        /// </summary>
        public OTAPKeyPartialViewCache(IList<int> usedIds)
            : base(MatrixKeyType.OTAP, new FilterByKeyId<OTAPKeyPartial>(usedIds)) { }
    }

    public class PrivacyKeyPartialViewCache : PartialKeyBaseViewCache<PrivacyKeyPartial>
    {
        public PrivacyKeyPartialViewCache(IList<int> usedIds)
            : base(MatrixKeyType.Privacy, new FilterByKeyId<PrivacyKeyPartial>(usedIds)) { }
    }

    public class SymmetricKeyPartialViewCache : PartialKeyBaseViewCache<SymmetricKeyPartial>
    {
        public SymmetricKeyPartialViewCache(IList<int> usedIds)
            : base(MatrixKeyType.Symmetric, new FilterByKeyId<SymmetricKeyPartial>(usedIds)) { }
    }

    public class RasKeyPartialViewCache : PartialKeyBaseViewCache<RASKeyPartial>
    {
        /// <summary>
        /// Aliases are strings, so this cache takes an IList&lt;string&gt; and a FilterByAlias
        /// instead of key numbers.
        /// </summary>
        public RasKeyPartialViewCache(IList<string> usedAliases)
            : base(MatrixKeyType.RAS, new FilterByAlias<RASKeyPartial>(usedAliases)) { }
    }

    public class PreSharedKeyPartialViewCache : PartialKeyBaseViewCache<PreSharedKeyPartial>
    {
        public PreSharedKeyPartialViewCache(IList<string> usedAliases)
            : base(MatrixKeyType.PreShared, new FilterByAlias<PreSharedKeyPartial>(usedAliases)) { }
    }

    public class PrivacyKeyViewCache : FullKeyViewCache<PrivacyKey>
    {
        public PrivacyKeyViewCache(IList<int> usedIds)
            : base(MatrixKeyType.Privacy, new FilterByKeyId<PrivacyKey>(usedIds)) { }
    }

    public class SymmetricKeyViewCache : FullKeyViewCache<SymmetricKey>
    {
        public SymmetricKeyViewCache(IList<int> usedIds)
            : base(MatrixKeyType.Symmetric, new FilterByKeyId<SymmetricKey>(usedIds)) { }
    }

    public class RasKeyViewCache : FullKeyViewCache<RASKey>
    {
        public RasKeyViewCache(IList<string> usedAliases)
            : base(MatrixKeyType.RAS, new FilterByAlias<RASKey>(usedAliases)) { }
    }

    /// <summary>
    /// Caches whole keys of one type, page by page.
    /// </summary>
    public class FullKeyViewCache<T> : ViewCache<T> where T : KeyBase
    {
        /// <summary>
        /// Each cache gets its own provider bound to keyType. The filter goes to ViewCache
        /// unchanged, so what is offered is the provider's keys minus what the filter rejects.
        /// </summary>
        public FullKeyViewCache(MatrixKeyType keyType, IFilter<T> filter)
            : base(new FullKeyViewProvider(keyType), filter) { }

        /// <summary>
        /// This provider is nested and private, so only FullKeyViewCache can create it. The
        /// light-key caches use other providers.
        /// </summary>
        private class FullKeyViewProvider : AbstractKeyBaseViewProvider<T>
        {
            public FullKeyViewProvider(MatrixKeyType keyType) : base(keyType) { }

            /// <summary>
            /// The paging window is passed straight to the server on every call and nothing is kept
            /// here. Each page therefore costs one server request.
            /// </summary>
            public override IList<MatrixKey> ListKeys(MatrixKeyType keyType, int startIndex, int count)
            {
                return ServerAccessor.GetInstance().ListMatrixKeys(keyType, startIndex, count);
            }

            /// <summary>
            /// setValidator is forwarded unchanged, so callers that leave it out get models with
            /// validators set. The result is typed KeyBase, not T.
            /// </summary>
            public override KeyBase TransformToUiModel(MatrixKey rawData, bool setValidator = true)
            {
                return ModelConverter.ToUiModel(rawData, setValidator);
            }
        }
    }
}
