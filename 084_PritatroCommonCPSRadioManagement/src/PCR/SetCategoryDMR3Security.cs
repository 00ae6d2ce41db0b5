/*
 * Two DMR 3.0 security set categories that protect key setup when sets are added. The normal
 * category keeps PCR key data cached in memory, reloading it from the record document on
 * construction and on each Refresh and writing it back. After a set is added, both categories
 * initialise key info in its pre-shared key collection fields. On failure they restore the
 * previous active set and rethrow, and the normal one also removes the new set. Both refuse adding
 * several sets at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using BL.Core;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag;
using Pritatro.CommonCPS.Server.EntityModel;


namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR
{
    internal class SetCategoryDMR3SecurityNormal : SetCategorNormal
    {
        //DMR 3.0 Support begin
        /// <summary>
        /// Cache the current key settings. They're read from record tree once and stored in the memory.
        /// </summary>
        PCRKeyData PCRKeysCache;
        public SetCategoryDMR3SecurityNormal(IRecSet recSet)
            : base(recSet)
        {
            UpdatePCRKeys();
        }
        public override void Refresh(bool refreshSets = false)
        {
            // Keys are brought up to date before base.Refresh runs.
            UpdatePCRKeys();
            base.Refresh(refreshSets);
        }
        public void UpdatePCRKeys()
        {
            if (RecSet != null && RecSet.Document != null)
            {
                PCRKeyData pcrKeysFromDoc = RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance().LoadPCRKeysFromDocument(RecSet.Document);
                // The server is asked to fill key data only when IsKeysCached reports the
                // document's keys as not already cached; the cache is then written back to the
                // document either way.
                if (!CommonUtility.PcrKeyCommonUtil.IsKeysCached(PCRKeysCache, pcrKeysFromDoc))
                {
                    PCRKeysCache = ServerAccessor.GetInstance(true).FillPcrKeyData(pcrKeysFromDoc);
                }
                RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance().UpdatePCRKeysInDocument(RecSet.Document, PCRKeysCache);
            }
        }

        public override void AddOneSet(AddSetsContext context = null)
        {
            // Kept so the rollback below can reselect the same set by ID.
            var oldActiveSet = ActiveSet;
            base.AddOneSet(context);
            try
            {
                SetCategoryDMR3SecurityTelePort.InitKeyFieldValue(ActiveSet);
            }
            catch (Exception)
            {
                // Rollback: the new set is removed before refreshing, then the old active set is
                // found again by ID, giving null if none matches.
                RemoveSet(new List<Set> { ActiveSet });
                Refresh(refreshSets: false);
                ActiveSet = Sets.FirstOrDefault(rc => rc.ID == oldActiveSet.ID);

                throw;
            }
        }

        /// <summary>
        /// Because key field value need to keep unique, so can't support batch PreAddSet which cause multi keys added at same time.
        /// </summary>
        /// <returns></returns>
        public override Boolean CanPreAddMultipleSets()
        {
            return false;
        }
    }

    internal class SetCategoryDMR3SecurityTelePort : SetCategoryTelePortTop
    {
        public override void AddOneSet(AddSetsContext context = null)
        {
            var oldActiveSet = ActiveSet;
            base.AddOneSet(context);
            try
            {
                InitKeyFieldValue(this.ActiveSet);
            }
            catch (Exception)
            {
                // Only the active selection is restored before rethrowing.
                ActiveSet = oldActiveSet;
                throw;
            }
        }

        /// <summary>
        /// Because key field value need to keep unique, so can't support batch PreAddSet which cause multi keys added at same time.
        /// </summary>
        /// <returns></returns>
        public override Boolean CanPreAddMultipleSets()
        {
            return false;
        }

        /// <summary>
        /// Static and also called by the normal category after it adds a set.
        /// </summary>
        internal static void InitKeyFieldValue(Set set)
        {
            foreach (FieldBase field in set.Fields)
            {
                CollectionField collectionField = field as CollectionField;
                // Only collection fields whose category is a pre-shared key partial category get
                // their key info initialised.
                if (collectionField != null && collectionField.SetCategory is SetCategoryDMR3PreSharedKeyPartial)
                {
                    (collectionField.SetCategory as SetCategoryDMR3PreSharedKeyPartial).InitKeyInfo();
                }
            }
            // The whole set is notified once after the loop, even if no field matched.
            set.NotifyWholeSetRefresh();
        }
    }
}
