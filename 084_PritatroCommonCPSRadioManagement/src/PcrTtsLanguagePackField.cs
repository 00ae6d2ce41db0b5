/*
 * Presents a text-to-speech language pack choice as a list field whose values come from the
 * package management service. The constructor builds the items (a NONE entry, one entry per PCR
 * package, and if needed an invalid entry for the stored value) and selects the one matching the
 * node's current string. Selecting an item writes its BL string value back to the node. The
 * validity of unselected items is recomputed on every read of Items from the voice control
 * priority in the top-level VoiceAnnouncement record: when it is not disabled, only packs in a
 * supported voice control language and NONE stay valid.
 */
using System.Collections.ObjectModel;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    ///     PcrTtsLanguagePackField is used to hold the TextToSpeech package field.
    /// </summary>
    class PcrTtsLanguagePackField : ListField
    {
        #region Member Fields
        /// <summary>
        /// Item list owned by this field; the constructor adds the NONE item first.
        /// </summary>
        private readonly ObservableCollection<ListFieldItem> _items;

        private ListFieldItem _selectItem;
        private const string noneBLValue = "NONE";
        #endregion

        #region Constructor
        /// <summary>
        ///     Constructor for PcrTtsLanguagePackField
        /// </summary>
        public PcrTtsLanguagePackField(IField node)
            : base(node)
        {
            _items = new ObservableCollection<ListFieldItem>();

            var packageManagementService = ServiceContainer.Instance.PackageManagementService;
            // Requests every PCR text-to-speech package summary in one page, from index 0 up to
            // int.MaxValue entries.
            var allTextToSpeechList = packageManagementService.GetPackageSummaries(0, int.MaxValue, PackageType.PCR_TEXT_TO_SPEECH_PACKAGE);
            var noneName = RFResourceRepository.RFResources.ResourceManager.GetString(noneBLValue);
            // NONE is shown under its localized resource name but stored as the literal NONE.
            var item = new ListFieldItem(noneName, noneBLValue, true, true, true);
            _items.Add(item);

            if (allTextToSpeechList.Any())
            {
                foreach (var package in allTextToSpeechList.OfType<PCRPackageSummary>())
                {
                    var packageBlValue = (package as PCRTextToSpeechSummary).PackageName;
                    var packageGuiName = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.GenerateTTSGUIName(packageBlValue);
                    item = new ListFieldItem(packageGuiName, packageBlValue, true, true, true);
                    _items.Add(item);
                }
            }

            // If the stored value matches no item, it is added under its generated name with
            // IsValid false so the current value still appears and can stay selected.
            var voicePack = (Node as IField).StrValue();
            item = _items.Where(rc => rc.BLStrValue == voicePack).FirstOrDefault();
            if (item == null)
            {
                var packageGuiName = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.GenerateTTSGUIName(voicePack);
                item = new ListFieldItem(packageGuiName, voicePack, true, false, true) { IsValid = false };
                _items.Add(item);
            }
            _selectItem = item;            
            CalculateValidityOfUnselectedItems();
        }
        #endregion

        #region Properties
        public override System.Collections.ObjectModel.ObservableCollection<ListFieldItem> Items
        {
            get
            {
                // Recomputed on each read so validity follows later changes to the voice control
                // priority.
                CalculateValidityOfUnselectedItems();
                return _items;
            }
        }

        public override bool IsReferField => false;

        protected override ListFieldItem SelectedItem
        {
            get
            {
                return _selectItem;
            }

            set
            {
                // Only a different item goes through DoModifyBlValue; reselecting the current item
                // does nothing.
                if (NeedSetSelectedItem(value))
                {
                    DoModifyBlValue(() => SetSelectedItem(value), false);
                }
            }
        }
        #endregion

        #region Functions
        protected override bool NeedSetSelectedItem(ListFieldItem value)
        {
            return value != _selectItem;
        }

        protected override bool SetSelectedItem(ListFieldItem value)
        {
            if (NeedSetSelectedItem(value))
            {
                _selectItem = value;
                // A null item clears the selection without changing the node.
                if (value != null)
                {
                    IStrField intNode = (IStrField)Node;
                    intNode.Value = value.BLStrValue;
                }
                // No SelectedItem notification is raised while the field is loading.
                if (!IsLoading)
                    this.RaisePropertyChanged("SelectedItem");
                return true;
            }
            return false;

        }
        protected override void UpdateItemsProperty()
        {
            // Re-syncs the selection from the node value; a value with no matching item leaves the
            // selection null.
            _selectItem = _items.Where(rc => rc.BLStrValue == (Node as IField).StrValue()).FirstOrDefault();
            UpdateSelectedItem(SelectedItem);
        }

        private void CalculateValidityOfUnselectedItems()
        {
            // If the VoiceAnnouncement record set or its RC_VOICECONTROLPRIORITY field is missing,
            // validity flags are left as they are; the selected item is never re-evaluated here.
            var voiceAnnouncement = Node.GetRecSetOfTopLevel("VoiceAnnouncement");
            if (voiceAnnouncement != null)
            {
                var voiceControlPriority = voiceAnnouncement[0]?.GetChildNotNull<IListField>("RC_VOICECONTROLPRIORITY");
                if (voiceControlPriority != null)
                {
                    if (voiceControlPriority.Value != global::TALVINOR.RadioFeatures.Consts.RC_VOICECONTROLPRIORITY_Lov.DISABLED.Key)
                        CalculateValidityOfUnselectedItemsNotDisabled();
                    else
                        CalculateValidityOfUnselectedItemsDisabled();
                }
            }
        }

        private void CalculateValidityOfUnselectedItemsNotDisabled()
        {
            var noneName = RFResourceRepository.RFResources.ResourceManager.GetString(noneBLValue);
            foreach (var item in _items)
            {
                if (item != _selectItem)
                {
                    // Validity is judged from the item's display name, so NONE is matched by its
                    // localized name.
                    item.IsValid = CommonUtility.PCRVoiceControl.PCRVoiceControlUtility.IsTTSPackInVoiceControlSupportedLanguage(item.Name)
                                   || item.Name == noneName;
                }
            }
        }

        private void CalculateValidityOfUnselectedItemsDisabled()
        {
            foreach (var item in _items)
            {
                if (item != _selectItem)
                {
                    item.IsValid = true;
                }
            }
        }
        #endregion
    }
}
