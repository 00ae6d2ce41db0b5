/*
 * Ties the generic key set category to RAS keys in partial form. Stored aliases from
 * RASDATA_RASALIAS build a RasKeyPartialViewCache. Partial key models are listed from the server
 * under MatrixKeyType.RSAMatrixKey, and a chosen key contributes only its alias to a new record.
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
    internal class SetCategoryRASKeyPartial : SetCategoryKey<RASKeyPartial>
    {
        public SetCategoryRASKeyPartial(IRecSet recSet) : base(recSet)
        {
        }

        protected override ViewCache<RASKeyPartial> CreateKeyViewCache()
        {
            List<string> key_ids = null;
            if (RecSet.TotalNum > 0)
            {
                // Aliases stand in as the key identifiers; a record set with no entries hands null
                // to the cache.
                key_ids = RecSet.Select(record => record["RASDATA_RASALIAS"].StrValue()).ToList();
            }
            return new RasKeyPartialViewCache(key_ids);
        }

        protected override List<RASKeyPartial> GetKeyList(int count)
        {
            var serverKeys = ServerAccessor.GetInstance(true).ListMatrixKeysPartial(MatrixKeyType.RSAMatrixKey, 0, count);
            // Partial models are requested and converted, and Cast throws if a converted item is
            // not a RASKeyPartial.
            return serverKeys.Select(rc => ModelConverter.ToUiPartialModel(rc, true)).Cast<RASKeyPartial>().ToList();
        }

        /// <summary>
        /// Only the alias column is written, since the partial model is used here without its key
        /// value.
        /// </summary>
        protected override void SetKeyInfoToFields(IRecord newRecord, RASKeyPartial set)
        {
            ((IStrField)newRecord["RASDATA_RASALIAS"]).Value = set.Alias;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.ErrorNoRasKeyInPCR;
        }
    }
}
