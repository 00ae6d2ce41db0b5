/*
 * Manages the MNIS security category and keeps the document's PCR key data current. UpdatePCRKeys
 * runs at construction and before each refresh. It loads the keys from the document and asks the
 * server to fill them only when the cached copy no longer matches. It then writes the cache back
 * into the document. AddOneSet initializes the new set's key fields and, if that throws, removes
 * the new set and restores the previous selection.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using RMCBLL;
using Pritatro.CommonCPS.Server.EntityModel;
using CommonUtility;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategoryMNISSecurityNormal : SetCategorNormal
    {
        /// <summary>
        /// Holds the last server-filled key data, so unchanged documents skip the server round
        /// trip.
        /// </summary>
        private PCRKeyData PCRKeysCache;
        public SetCategoryMNISSecurityNormal(IRecSet recSet) :
            base(recSet)
        {
            this.UpdatePCRKeys();
        }

        public override void Refresh(bool refreshSets = false)
        {
            this.UpdatePCRKeys();
            // Keys are updated before the base refresh, so the rebuilt sets read current key data.
            base.Refresh(refreshSets);
        }

        public void UpdatePCRKeys()
        {
            // With no record set or document there is nothing to load, and the cache stays as it
            // was.
            if (this.RecSet != null && this.RecSet.Document != null)
            {
                PCRKeyData newPCRKeyData = RMCBLLFactory.Get_FeatureOperations_SingleInstance().LoadPCRKeysFromDocument(this.RecSet.Document);
                
                if (!PcrKeyCommonUtil.IsKeysCached(this.PCRKeysCache, newPCRKeyData))
                {
                    this.PCRKeysCache = ServerAccessor.GetInstance().FillPcrKeyData(newPCRKeyData);
                }

                // Runs on every update, even when the cache was reused, so the document always
                // ends with the cached key data.
                RMCBLLFactory.Get_FeatureOperations_SingleInstance().UpdatePCRKeysInDocument(this.RecSet.Document, this.PCRKeysCache);
            }
        }

        public override void AddOneSet(AddSetsContext context = null)
        {
            // Saved before the add, because base.AddOneSet makes the new set active.
            Set tempActiveSet = this.ActiveSet;

            base.AddOneSet(context);

            try
            {
                SetCategoryMNISSecurityTelePort.InitKeyFieldValue(this.ActiveSet);
            }
            catch
            {
                // On failure the half-initialized set is removed, the category is refreshed, and
                // the previously active set is found again by ID among the rebuilt sets before the
                // exception is rethrown.
                this.RemoveSet(new List<Set>() { this.ActiveSet });
                this.Refresh(false);
                this.ActiveSet = this.Sets.FirstOrDefault(rc => rc.ID == tempActiveSet.ID);
                throw;
            }
        }

        public override bool CanPreAddMultipleSets()
        {
            return false;
        }
    }
}
