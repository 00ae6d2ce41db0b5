/*
 * Connects the generic key set category to pre-shared keys stored in records. Stored identifiers
 * go into a PreSharedKeyPartialViewCache, and partial pre-shared key models come from the server.
 * A chosen key's alias is written into a new record. The column names depend on the record set's
 * product family and live in fields, so they are refreshed before every column access.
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
    internal class SetCategoryPreSharedKeyPartial : SetCategoryKey<PreSharedKeyPartial>
    {
        public SetCategoryPreSharedKeyPartial(IRecSet recSet) : base(recSet)
        {
        }

        private string _keyIdTag;
        private string _keyValueTag;

        /// <summary>
        /// ProductFamily.DMR_3 maps to the DMR3PSKDATA columns; any other family maps to the
        /// PSKDATA columns.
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
                // The ID column is read as a string for every record; an empty record set leaves
                // key_ids null for the cache.
                key_ids = RecSet.Select(record => record[_keyIdTag].StrValue()).ToList();
            }
            return new PreSharedKeyPartialViewCache(key_ids);
        }

        protected override List<PreSharedKeyPartial> GetKeyList(int count)
        {
            var serverKeys = ServerAccessor.GetInstance(true).ListMatrixKeysPartial(MatrixKeyType.PreSharedKey, 0, count);
            return serverKeys.Select(rc => ModelConverter.ToUiPartialModel(rc, true)).Cast<PreSharedKeyPartial>().ToList();
        }

        protected override void SetKeyInfoToFields(IRecord newRecord, PreSharedKeyPartial set)
        {
            // The tags are set up again here because this override may run without
            // CreateKeyViewCache having set the fields first.
            SetUpKeyTags(RecSet.ResideProductFamily);
            ((IStrField)newRecord[_keyIdTag]).Value = set.Alias;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.ErrorNoPSKKeyInPCR;
        }
    }
}
