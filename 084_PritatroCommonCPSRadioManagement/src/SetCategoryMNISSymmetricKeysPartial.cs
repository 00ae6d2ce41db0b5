/*
 * Binds the generic key set category to symmetric keys stored in MNISSYM columns. Integer key IDs
 * already in the records build a SymmetricKeyPartialViewCache, partial symmetric key models are
 * fetched from the server, and a selected key's ID and alias fill a new record's two columns.
 */
using Pritatro.CommonCPS.RadioManagement.LocalService;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategoryMNISSymmetricKeysPartial : SetCategoryKey<SymmetricKeyPartial>
    {
        public SetCategoryMNISSymmetricKeysPartial(IRecSet recSet) : base(recSet)
        {
        }

        protected override ViewCache.ViewCache<SymmetricKeyPartial> CreateKeyViewCache()
        {
            List<int> key_ids = null;
            if (RecSet.TotalNum > 0)
            {
                // Each record's MNISSYM_PKEYID is read through an IIntegerField cast; when
                // TotalNum is 0 the cache is built from null rather than an empty list.
                key_ids = RecSet.Select(record => ((IIntegerField)record["MNISSYM_PKEYID"]).Value).ToList();
            }
            return new SymmetricKeyPartialViewCache(key_ids);
        }

        protected override List<SymmetricKeyPartial> GetKeyList(int count)
        {
            var serverKeys = ServerAccessor.GetInstance(true).ListMatrixKeysPartial(MatrixKeyType.Symmetric, 0, count);
            // The converted models are cast to SymmetricKeyPartial, and Cast throws if the
            // converter returns any other type.
            return serverKeys.Select(rc => ModelConverter.ToUiPartialModel(rc, true)).Cast<SymmetricKeyPartial>().ToList();
        }

        /// <summary>
        /// The ID column written here is the same one CreateKeyViewCache reads, which keeps stored
        /// records and the cache keyed alike.
        /// </summary>
        protected override void SetKeyInfoToFields(IRecord newRecord, SymmetricKeyPartial set)
        {
            ((IIntegerField)newRecord["MNISSYM_PKEYID"]).Value = set.KeyID;
            ((IStrField)newRecord["MNISSYM_PKEYALIAS"]).Value = set.Alias;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.ErrorNoSymmetricKeyInPCR;
        }
    }
}
