/*
 * Adapts the generic key set category to pre-shared keys stored in a record set. It reads the
 * stored key identifiers into a PreSharedKeyPartialViewCache, pulls partial pre-shared key models
 * from the server, and writes a chosen key's alias into a new record. The column names are kept in
 * instance fields that depend on the record set's product family, so each override that touches a
 * column first calls SetUpKeyTags.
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
    internal class SetCategoryDMR3PreSharedKeyPartial : SetCategoryKey<PreSharedKeyPartial>
    {
        public SetCategoryDMR3PreSharedKeyPartial(IRecSet recSet) : base(recSet)
        {
        }

        private string _keyIdTag;
        private string _keyValueTag;

        /// <summary>
        /// Only ProductFamily.DMR_3 selects the DMR3-prefixed column pair; every other family value
        /// falls to the plain PSKDATA pair.
        /// </summary>
        private void SetUpKeyTags(ProductFamily productFamily)
        {
            if (productFamily == ProductFamily.DMR_3)
            {
                _keyIdTag = "DMR3PSKDATA_PSKID";
                _keyValueTag = "DMR3PSKDATA_PSKDATA";
            }
            else
            {
                _keyIdTag = "PSKDATA_PSKID";
                _keyValueTag = "PSKDATA_PSKDATA";
            }
        }

        protected override ViewCache<PreSharedKeyPartial> CreateKeyViewCache()
        {
            SetUpKeyTags(RecSet.ResideProductFamily);
            List<string> key_ids = null;
            if (RecSet.TotalNum > 0)
            {
                // Each record contributes its key-id column read as a string; with TotalNum at 0
                // the view cache receives null, not an empty list.
                key_ids = RecSet.Select(record => record[_keyIdTag].StrValue()).ToList();
            }
            return new PreSharedKeyPartialViewCache(key_ids);
        }

        protected override List<PreSharedKeyPartial> GetKeyList(int count)
        {
            var serverKeys = ServerAccessor.GetInstance(true).ListMatrixKeysPartial(MatrixKeyType.PreSharedKey, 0, count);
            return serverKeys.Select(rc => ModelConverter.ToUiPartialModel(rc, true)).Cast<PreSharedKeyPartial>().ToList();
        }

        /// <summary>
        /// The key-id column holds the key's alias, matching the string identifiers that
        /// CreateKeyViewCache reads back from the same column.
        /// </summary>
        protected override void SetKeyInfoToFields(IRecord newRecord, PreSharedKeyPartial set)
        {
            SetUpKeyTags(RecSet.ResideProductFamily);
            ((IStrField)newRecord[_keyIdTag]).Value = set.Alias;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.ErrorNoPSKKeyInPCR;
        }
    }
}
