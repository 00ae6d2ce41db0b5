/*
 * Manages security sets and keeps the document's PCR key data in step with the server and with
 * pre-shared key edits. At construction it subscribes to pre-shared key submissions and arranges
 * to unsubscribe when the record set is disposed. Initialize and Refresh fill the keys through a
 * cache. AddOneSet starts each new set's key fields and rolls the addition back if that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;
using RMCBLL.Interfaces;
using BL.Core.Interface;
using CommonBase;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Events.CPS;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategorySecurityNormal : SetCategorNormal
    {
        /// <summary>
        /// Holds the last key data filled by the server; UpdatePCRKeys writes it into the document
        /// on every call.
        /// </summary>
        PCRKeyData PCRKeysCache = null;
        private readonly Lazy<IEventAggregator> _lazyEventAggregator;
        private readonly IServerAccessor _serverAccessor;

        public SetCategorySecurityNormal(IRecSet recSet, Lazy<IEventAggregator> lazyEventAggregator,
            IServerAccessor serverAccessor)
            : base(recSet)
        {
            _lazyEventAggregator = lazyEventAggregator;
            _serverAccessor = serverAccessor;
            // The subscription is made only if the lazy aggregator yields a non-null value;
            // OnDisposed undoes it.
            _lazyEventAggregator.Value?.GetEvent<SelectCpsPreSharedKeySubmited>().Subscribe(OnPreSharedKeyEdited);
            RecSet.Disposed += OnDisposed;
        }

        private void OnDisposed()
        {
            _lazyEventAggregator.Value?.GetEvent<SelectCpsPreSharedKeySubmited>().Unsubscribe(OnPreSharedKeyEdited);
            // The handler detaches itself so a second Disposed raise does not run it again.
            RecSet.Disposed -= OnDisposed;
        }

        public void Initialize()
        {
            UpdatePCRKeys();
        }

        private void OnPreSharedKeyEdited(UIModels.CpsSelectPreSharedKeyContext context)
        {
            var featureOps = RMCBLLFactory.Get_FeatureOperations_SingleInstance();
            var pcrKeys = featureOps.LoadPCRKeysFromDocument(RecSet.Document);
            bool IsKeyChanged = false;
            // A key is updated only when its alias equals context.Id and its value differs; every
            // key matching that alias is updated, not just the first.
            if (pcrKeys != null && pcrKeys.PreSharedKeys != null && context != null)
            {
                foreach (MatrixPreSharedKey key in pcrKeys.PreSharedKeys)
                {
                    if (key.Alias == context.Id && context.SelectedValue != key.Value)
                    {
                        IsKeyChanged = true;
                        key.Value = context.SelectedValue;
                    }
                }
            }
            // The document is written back, flagged as modified, and the refresh event published
            // only if at least one value actually changed.
            if (IsKeyChanged)
            {
                featureOps.UpdatePCRKeysInDocument(RecSet.Document, pcrKeys);
                RecSet.Document.SetModifyFlag();
                _lazyEventAggregator.Value?.GetEvent<ForceUpdatePathSectionsRequestedEvent>().Publish(null);
            }
        }

        public override void Refresh(bool refreshSets = false)
        {
            // The keys are refreshed before the base refresh, so the base sees up-to-date key
            // data.
            UpdatePCRKeys();
            base.Refresh(refreshSets);
        }

        public void UpdatePCRKeys()
        {
            if (RecSet != null && RecSet.Document != null)
            {
                var featureOps = RMCBLLFactory.Get_FeatureOperations_SingleInstance();
                var loadPCRKeys = featureOps.LoadPCRKeysFromDocument(RecSet.Document);
                // A server fill happens only when IsKeysCached reports the cache out of step with
                // the loaded keys; otherwise the cached data is reused.
                if (!CommonUtility.PcrKeyCommonUtil.IsKeysCached(PCRKeysCache, loadPCRKeys))
                {
                    loadPCRKeys.AreDefaultKeyValues = true;
                    PCRKeysCache = _serverAccessor.FillPcrKeyData(loadPCRKeys);
                }
                // This runs whether or not the cache was refilled, so the document always receives
                // the cached key data.
                featureOps.UpdatePCRKeysInDocument(RecSet.Document, PCRKeysCache);
            }
        }

        public override void AddOneSet(AddSetsContext context = null)
        {
            var lastActiveSet = ActiveSet;
            base.AddOneSet(context);
            try
            {
                // Key fields of the newly added set are filled through the shared static helper on
                // SetCategorySecurityTelePort.
                SetCategorySecurityTelePort.InitKeyFieldValue(ActiveSet);
            }
            catch
            {
                //try to remove the added Set if failed to init default key value.
                RemoveSet(new List<Set> { ActiveSet });
                Refresh();
                // After the refresh, the earlier active set is found again by ID among the
                // reloaded Sets.
                ActiveSet = Sets.FirstOrDefault(rc => rc.ID == lastActiveSet.ID);
                throw;
            }
        }

        public override bool CanPreAddMultipleSets()
        {
            return false;
        }
    }
}
