/*
 * Serves as a PCR roam-list editor: a multi-selection master reference list over
 * SSP_CNVPERCOMP_Zone records joined through ZP_PERSIT. It puts a "Selected" choice at index 0 of
 * SelectedItems. It does this when the list is built and again after each base InitItems, so the
 * choice stays first across rebuilds. The choice is added only while the node is UI-visible.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using System.Collections.Generic;
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class PcrRoamListEdit : MultiSelectionList_MasterRefField
    {
        private const string KPrependChoiceSelected = "SELECTED";

        public PcrRoamListEdit(IRecSet recSet, bool isTelePort) : base(recSet, isTelePort, "SSP_CNVPERCOMP_Zone", "SSP_CNVPERCOMP", new List<string>() { "ZP_PERSIT" })
        {
            // The choice is added here as well as in InitItems, so it is present right after
            // construction.
            this.AddPrependChoice();
        }

        protected override void InitItems(bool isRefreshSelectedListOnly)
        {
            base.InitItems(isRefreshSelectedListOnly);
            // Runs after the base pass, so the insert lands at the front of the list just built.
            this.AddPrependChoice();
        }

        private void AddPrependChoice()
        {
            // A hidden node gets no extra choice.
            if (!this.Node.UIVisible)
            {
                return;
            }

            // isLoadingEvent is set only around the insert and cleared right after it.
            this.isLoadingEvent = true;
            var item = new ListFieldItem(
                        Resources.RMC_PCRScanListEdit_Selected,
                        KPrependChoiceSelected,
                        true,
                        true,
                        true);

            this.SelectedItems.Insert(0, item);
            this.isLoadingEvent = false;
        }
    }
}
