/*
 * Binds the generic key set category to enhanced privacy keys kept in MNISENHPRI columns. Integer
 * key IDs already in the records feed a PrivacyKeyPartialViewCache, partial enhanced-privacy key
 * models are fetched from the server, and a picked key's numeric ID and alias are written into a
 * new record.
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
    internal class SetCategoryMNISEnhancedPrivacyKeysPartial : SetCategoryKey<PrivacyKeyPartial>
    {
        public SetCategoryMNISEnhancedPrivacyKeysPartial(IRecSet recSet) : base(recSet)
        {
        }

        protected override ViewCache<PrivacyKeyPartial> CreateKeyViewCache()
        {
            List<int> key_ids = null;
            if (RecSet.TotalNum > 0)
            {
                // The column is cast to IIntegerField, so it must hold an integer field or the
                // cast throws; an empty record set passes null to the cache.
                key_ids = RecSet.Select(record => ((IIntegerField)record["MNISENHPRI_PKEYID"]).Value).ToList();
            }
            return new PrivacyKeyPartialViewCache(key_ids);
        }

        protected override List<PrivacyKeyPartial> GetKeyList(int count)
        {
            var serverKeys = ServerAccessor.GetInstance(true).ListMatrixKeysPartial(MatrixKeyType.EnhancedPrivacyKeys, 0, count);
            // Each server entry becomes a UI partial model, and Cast throws InvalidCastException
            // if a converted item is not a PrivacyKeyPartial.
            return serverKeys.Select(rc => ModelConverter.ToUiPartialModel(rc, true)).Cast<PrivacyKeyPartial>().ToList();
        }

        /// <summary>
        /// Both the numeric ID and the alias are stored, so the record carries the identifier that
        /// CreateKeyViewCache reads back.
        /// </summary>
        protected override void SetKeyInfoToFields(IRecord newRecord, PrivacyKeyPartial set)
        {
            ((IIntegerField)newRecord["MNISENHPRI_PKEYID"]).Value = set.KeyID;
            ((IStrField)newRecord["MNISENHPRI_PKEYALIAS"]).Value = set.Alias;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.ErrorNoPrivacyKeyInPCR;
        }
    }
}
