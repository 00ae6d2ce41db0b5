/*
 * Fills a configuration record set with keys held on the server, one record per key.
 * SetCategoryKey<T> drives adding: PreAddOneSet builds a context with a view cache of candidate
 * keys and an empty selection, CanAddOneSet checks that the selection fits in the record set, and
 * AddOneSet appends one record per selected key and fills it through SetKeyInfoToFields.
 * InitKeyInfo instead overwrites the existing records with the server's first keys, in order, and
 * fails if the server has fewer keys than there are records. Five subclasses bind this to OTAP,
 * enhanced privacy and AES keys, differing in key model, server key type and field names, and in
 * whether the key value is copied as well as the id and alias.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Subclasses supply the error code, the candidate view cache, the server fetch and the field
    /// mapping; adding several sets and adding copies are switched off here.
    /// </summary>
    internal abstract class SetCategoryKey<T> : SetCategorNormal where T : KeyBase
    {
        protected abstract Pritatro.Common.LegacyCustomException.CommonErrorCode GetNoKeyErrorCode();

        protected abstract ViewCache<T> CreateKeyViewCache();

        protected abstract List<T> GetKeyList(int count);

        protected abstract void SetKeyInfoToFields(BL.Core.Interface.IRecord newRecord, T set);

        protected SetCategoryKey(BL.Core.Interface.IRecSet recSet) : base(recSet)
        {

        }

        /// <summary>
        /// The caller fills SelectedKeys with the chosen keys, and AddOneSet and CanAddOneSet then
        /// expect this same context type back.
        /// </summary>
        public override AddSetsContext PreAddOneSet()
        {
            var keyViewCache = CreateKeyViewCache();

            var context = new AddKeyContext<T>
            {
                KeyCollection = keyViewCache,
                SelectedKeys = new ObservableCollection<T>(),
            };
            return context;
        }

        public override void AddOneSet(AddSetsContext context = null)
        {
            // The cast throws if the context is not an AddKeyContext<T>, including the default
            // null.
            var addCtx = (AddKeyContext<T>)context;

            RecSet.Document.SetModifyFlag();

            foreach (var @set in addCtx.SelectedKeys)
            {
                RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(RecSet);
                // The record just added is read from the last position, TotalNum - 1.
                BL.Core.Interface.IRecord newRecord = RecSet[RecSet.TotalNum - 1];

                SetKeyInfoToFields(newRecord, set);
            }

            // Names the new records by their count, then refreshes Sets so that the last one, the
            // newest, becomes active.
            InitAddedSetName(RecSet, addCtx.SelectedKeys.Count);
            Refresh();
            ActiveSet = Sets.Last();
        }

        public override bool CanAddOneSet(AddSetsContext context)
        {
            if (!base.CanAddOneSet(context))
            {
                return false;
            }

            // With no context, before keys are chosen, adding is refused only for force-load
            // record set types outside TelePortMode.
            if (context == null)
            {
                if (!TelePortMode && RecSet != null)
                {
                    if (ConfigEditorUtility.IsForceLoadType(RecSet.RecSetNatureType))
                    {
                        return false;
                    }
                }
                return true;
            }
            var addCtx = (AddKeyContext<T>)context;
            // Needs at least one key and a total within MaxNum: with TotalNum 3 and MaxNum 5, two
            // selected keys give 5 and are allowed, while three give 6 and are refused.
            return addCtx.SelectedKeys.Any()
                && !(addCtx.SelectedKeys.Count + RecSet.TotalNum > RecSet.MaxNum);
        }

        public override bool CanPreAddMultipleSets()
        {
            return false;
        }

        public override bool CanPreAddOneSetCopies(Set set)
        {
            return false;
        }

        public override bool CanAddOneSetCopies(AddSetCopiesContext context)
        {
            return false;
        }

        /// <summary>
        /// Asks the server for exactly TotalNum keys and pairs them by position, so record i gets
        /// key i. An empty record set returns at once without calling the server.
        /// </summary>
        public void InitKeyInfo()
        {
            if (RecSet.TotalNum == 0)
            {
                return;
            }

            var localKeys = GetKeyList(RecSet.TotalNum);
            // The count is checked before the loop, so when there are too few keys the exception
            // is thrown before any record is changed.
            if (localKeys.Count < RecSet.TotalNum)
            {
                var errorCode = GetNoKeyErrorCode();
                throw new LegacyCommonException(errorCode, "No Key existing in the Server");
            }
            for (int i = 0; i < RecSet.TotalNum; i++)
            {
                var rec = RecSet[i];
                SetKeyInfoToFields(rec, localKeys[i]);
            }
        }
    }

    internal class SetCategoryOTAPAuthenticationKeyPartial : SetCategoryKey<OTAPKeyPartial>
    {
        public SetCategoryOTAPAuthenticationKeyPartial(BL.Core.Interface.IRecSet recSet) : base(recSet)
        {

        }

        protected override ViewCache<OTAPKeyPartial> CreateKeyViewCache()
        {
            // usedIds stays null for an empty record set; otherwise it holds the key ids already
            // stored in the records and is passed to the view cache.
            List<int> usedIds = null;

            if (RecSet.TotalNum > 0)
            {
                usedIds = RecSet.Select(record => ((BL.Core.Interface.IIntegerField)record["OC_OTAPAUTHKEYID"]).Value).ToList();
            }

            var keyViewCache = new OTAPKeyPartialViewCache(usedIds);
            return keyViewCache;
        }

        protected override List<OTAPKeyPartial> GetKeyList(int count)
        {
            // Takes the first count OTAP keys from offset 0 as partial models; each cast throws if
            // the converter returns another type.
            var localKeys = ServerAccessor.GetInstance().ListMatrixKeysPartial(Server.CommonDBConstants.MatrixKeyType.OTAP_KEY, 0, count);

            return localKeys.Select(rc => (OTAPKeyPartial)ModelConverter.ToUiPartialModel(rc)).ToList();
        }

        /// <summary>
        /// Only the id and alias are written; the alias goes to the same field that OTAPKeyIdField
        /// sets next to the key id.
        /// </summary>
        protected override void SetKeyInfoToFields(BL.Core.Interface.IRecord newRecord, OTAPKeyPartial set)
        {
            ((BL.Core.Interface.IIntegerField)newRecord["OC_OTAPAUTHKEYID"]).Value = set.KeyID;
            ((BL.Core.Interface.IStrField)newRecord["OC_OTAPCTMKYALS"]).Value = set.Alias;
        } 

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.NoOtapKeyExsitingInServer;
        }
    }

    internal class SetCategoryEnhancedPrivacyKeysPartial : SetCategoryKey<PrivacyKeyPartial>
    {
        public SetCategoryEnhancedPrivacyKeysPartial(BL.Core.Interface.IRecSet recSet) : base(recSet)
        {

        }

        protected override ViewCache<PrivacyKeyPartial> CreateKeyViewCache()
        {
            List<int> usedIds = null;

            if (RecSet.TotalNum > 0)
            {
                usedIds = RecSet.Select(record => ((BL.Core.Interface.IIntegerField)record["ENHPRI_PKEYID"]).Value).ToList();
            }

            var keyViewCache = new PrivacyKeyPartialViewCache(usedIds);
            return keyViewCache;
        }

        protected override List<PrivacyKeyPartial> GetKeyList(int count)
        {
            // Takes the first count enhanced privacy keys as partial models, so the records get no
            // key value.
            var localKeys = ServerAccessor.GetInstance().ListMatrixKeysPartial(Server.CommonDBConstants.MatrixKeyType.ENHANCED_PRIVACY_KEY, 0, count);

            return localKeys.Select(rc => (PrivacyKeyPartial)ModelConverter.ToUiPartialModel(rc)).ToList();
        }

        /// <summary>
        /// Writes only the id and alias, leaving ENHPRI_PKEY as it is.
        /// </summary>
        protected override void SetKeyInfoToFields(BL.Core.Interface.IRecord newRecord, PrivacyKeyPartial set)
        {
            ((BL.Core.Interface.IIntegerField)newRecord["ENHPRI_PKEYID"]).Value = set.KeyID;
            ((BL.Core.Interface.IStrField)newRecord["ENHPRI_PKEYALIAS"]).Value = set.Alias;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.NoEnhPrKeyExsitingInServer;
        }
    }

    /// <summary>
    /// Uses the same fields and error code as the partial enhanced privacy category, but with full
    /// key models that carry the key value.
    /// </summary>
    internal class SetCategoryEnhancedPrivacyKeys : SetCategoryKey<PrivacyKey>
    {
        public SetCategoryEnhancedPrivacyKeys(BL.Core.Interface.IRecSet recSet) : base(recSet)
        {

        }

        protected override ViewCache<PrivacyKey> CreateKeyViewCache()
        {
            List<int> usedIds = null;

            if (RecSet.TotalNum > 0)
            {
                usedIds = RecSet.Select(record => ((BL.Core.Interface.IIntegerField)record["ENHPRI_PKEYID"]).Value).ToList();
            }

            var keyViewCache = new LocalService.PrivacyKeyViewCache(usedIds);
            return keyViewCache;
        }

        protected override List<PrivacyKey> GetKeyList(int count)
        {
            // ListMatrixKeys returns full key records, which ModelConverter.ToUiModel turns into
            // PrivacyKey with its KeyValue.
            var localKeys = ServerAccessor.GetInstance().ListMatrixKeys(Server.CommonDBConstants.MatrixKeyType.ENHANCED_PRIVACY_KEY, 0, count, false);

            return localKeys.Select(rc => (PrivacyKey)ModelConverter.ToUiModel(rc)).ToList();
        }

        /// <summary>
        /// Unlike the partial variant, also writes the key value into ENHPRI_PKEY.
        /// </summary>
        protected override void SetKeyInfoToFields(BL.Core.Interface.IRecord newRecord, PrivacyKey set)
        {
            ((BL.Core.Interface.IIntegerField)newRecord["ENHPRI_PKEYID"]).Value = set.KeyID;
            ((BL.Core.Interface.IStrField)newRecord["ENHPRI_PKEYALIAS"]).Value = set.Alias;
            ((BL.Core.Interface.IStrField)newRecord["ENHPRI_PKEY"]).Value = set.KeyValue;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.NoEnhPrKeyExsitingInServer;
        }
    }

    internal class SetCategoryAESKeysPartial : SetCategoryKey<SymmetricKeyPartial>
    {
        public SetCategoryAESKeysPartial(BL.Core.Interface.IRecSet recSet) : base(recSet)
        {

        }

        protected override ViewCache<SymmetricKeyPartial> CreateKeyViewCache()
        {
            List<int> usedIds = null;

            if (RecSet.TotalNum > 0)
            {
                usedIds = RecSet.Select(record => ((BL.Core.Interface.IIntegerField)record["AESPRI_PKEYID"]).Value).ToList();
            }

            var keyViewCache = new SymmetricKeyPartialViewCache(usedIds);
            return keyViewCache;
        }

        protected override List<SymmetricKeyPartial> GetKeyList(int count)
        {
            // Takes the first count AES keys as partial models, so only the id and alias reach the
            // records.
            var localKeys = ServerAccessor.GetInstance().ListMatrixKeysPartial(Server.CommonDBConstants.MatrixKeyType.ADVANCED_ENCRYPTION_KEY, 0, count);

            return localKeys.Select(rc => (SymmetricKeyPartial)ModelConverter.ToUiPartialModel(rc)).ToList();
        }

        /// <summary>
        /// Leaves AESPRI_PKEY as it is, since partial keys carry no key value.
        /// </summary>
        protected override void SetKeyInfoToFields(BL.Core.Interface.IRecord newRecord, SymmetricKeyPartial set)
        {
            ((BL.Core.Interface.IIntegerField)newRecord["AESPRI_PKEYID"]).Value = set.KeyID;
            ((BL.Core.Interface.IStrField)newRecord["AESPRI_PKEYALIAS"]).Value = set.Alias;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.NoAESKeyExsitingInServer;
        }
    }

    internal class SetCategoryAESKeys : SetCategoryKey<SymmetricKey>
    {
        public SetCategoryAESKeys(BL.Core.Interface.IRecSet recSet) : base(recSet)
        {

        }

        protected override ViewCache<SymmetricKey> CreateKeyViewCache()
        {
            List<int> usedIds = null;

            if (RecSet.TotalNum > 0)
            {
                usedIds = RecSet.Select(record => ((BL.Core.Interface.IIntegerField)record["AESPRI_PKEYID"]).Value).ToList();
            }

            var keyViewCache = new SymmetricKeyViewCache(usedIds);
            return keyViewCache;
        }

        protected override List<SymmetricKey> GetKeyList(int count)
        {
            // Full AES key records, converted so each SymmetricKey has its KeyValue.
            var localKeys = ServerAccessor.GetInstance().ListMatrixKeys(Server.CommonDBConstants.MatrixKeyType.ADVANCED_ENCRYPTION_KEY, 0, count, false);

            return localKeys.Select(rc => (SymmetricKey)ModelConverter.ToUiModel(rc)).ToList();
        }

        /// <summary>
        /// Writes id, alias and key value, the three AES fields that the partial variant fills only
        /// in part.
        /// </summary>
        protected override void SetKeyInfoToFields(BL.Core.Interface.IRecord newRecord, SymmetricKey set)
        {
            ((BL.Core.Interface.IIntegerField)newRecord["AESPRI_PKEYID"]).Value = set.KeyID;
            ((BL.Core.Interface.IStrField)newRecord["AESPRI_PKEYALIAS"]).Value = set.Alias;
            ((BL.Core.Interface.IStrField)newRecord["AESPRI_PKEY"]).Value = set.KeyValue;
        }

        protected override CommonErrorCode GetNoKeyErrorCode()
        {
            return CommonErrorCode.NoAESKeyExsitingInServer;
        }
    }
}
