/*
 * Builds a view cache of key UI models from the server's partial matrix-key listing: a private
 * provider fetches raw keys one page at a time and converts each to a partial UI model.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ViewCaches.PCRKey
{
    public class PartialKeyBaseViewCache<T> : ViewCache<T> where T : KeyBase
    {
        /// <summary>
        /// The filter may be left null; the key type is given to the provider at construction.
        /// </summary>
        public PartialKeyBaseViewCache(MatrixKeyType keyType, IFilter<T> filter = null) :
            base(new PartialKeyBaseViewProvider<T>(keyType), filter) { }

        private class PartialKeyBaseViewProvider<U> : AbstractKeyBaseViewProvider<U>
            where U : KeyBase
        {
            private readonly MatrixKeyType KeyType;

            public PartialKeyBaseViewProvider(MatrixKeyType keyType) : base(keyType)
            {
                KeyType = keyType;
            }

            public override IList<MatrixKey> ListKeys(MatrixKeyType keyType, int startIndex, int count)
            {
                // Uses the key type stored at construction, not the keyType argument, so the type
                // a cache lists cannot change after it is built.
                return ServerAccessor.GetInstance().ListMatrixKeysPartial(KeyType, startIndex, count);
            }

            public override KeyBase TransformToUiModel(MatrixKey rawData, bool setValidator = true)
            {
                // The setValidator argument is ignored, and false is always passed to the
                // converter.
                return ModelConverter.ToUiPartialModel(rawData, false);
            }
        }
    }
}
