/*
 * Ties the generic key set category to full RAS keys. Aliases stored in RASDATA_RASALIAS build a
 * RasKeyViewCache, complete key models are listed from the server under
 * MatrixKeyType.RSAMatrixKey, and a chosen key's alias and key value are both written into a new
 * record.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategoryRASKey : SetCategoryKey<RASKey>
    {
        public SetCategoryRASKey(IRecSet recSet) : base(recSet)
        {
        }

        protected override ViewCache<RASKey> CreateKeyViewCache()
        {
            List<string> key_ids = null;
            if (RecSet.TotalNum > 0)
            {
                // The alias column serves as the identifier here; when TotalNum is 0 the cache
                // gets null rather than an empty list.
                key_ids = RecSet.Select(record => record["RASDATA_RASALIAS"].StrValue()).ToList();
            }
            return new RasKeyViewCache(key_ids);
        }

        protected override List<RASKey> GetKeyList(int count)
        {
            var serverKeys = ServerAccessor.GetInstance(true).ListMatrixKeys(MatrixKeyType.RSAMatrixKey, 0, count);
            // Full models come from ListMatrixKeys and ToUiModel, not the partial calls, so each
            // RASKey carries a KeyValue to store.
            return serverKeys.Select(rc => ModelConverter.ToUiModel(rc, true)).Cast<RASKey>().ToList();
        }

        /// <summary>
        /// Both the alias and the key value go into the record, so the stored key is complete
        /// without another server lookup.
        /// </summary>
        protected override void SetKeyInfoToFields(IRecord newRecord, RASKey set)
        {
            ((IStrField)newRecord["RASDATA_RASALIAS"]).Value = set.Alias;
            ((IStrField)newRecord["RASDATA_RASKEY"]).Value = set.KeyValue;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.ErrorNoRasKeyInPCR;
        }
    }
}
