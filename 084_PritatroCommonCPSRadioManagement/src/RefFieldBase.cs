using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Base for list fields whose value refers to another record set. The item list is built lazily
    /// on first read of Items, and concrete types fill it through Init, BuildRecordChoice and the
    /// prepend helpers.
    /// </summary>
    public abstract class RefFieldBase : ListField
    {
        /// <summary>
        /// selected item
        /// </summary>
        protected ListFieldItem selectItem;

        /// <summary>
        /// list items
        /// </summary>
        private ObservableCollection<ListFieldItem> items;

        /// <summary>
        /// whether the parent set is referred
        /// </summary>
        private bool isReferParentSet;

        /// <summary>
        /// lock for items creation
        /// </summary>
        private readonly object padLock = new object();

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="field">ref node</param>
        protected RefFieldBase(IRefField field)
            : base(field)
        {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~RefFieldBase()
        {
            // Runs from the finalizer with disposing false, so the item list is dropped no matter
            // how the object is released.
            this.Dispose(false);
        }

        /// <summary>
        /// We set value when selecting an item in list
        /// </summary>
        /// <param name="set">user selected set</param>
        public abstract void SelectSet(Set set);

        /// <summary>
        /// Init
        /// </summary>
        protected abstract void Init();

        /// <summary>
        /// Triggered when selet item changed
        /// </summary>
        protected abstract void OnSelectItemChanged();

        /// <summary>
        /// Create a list item for a record
        /// </summary>
        /// <param name="record">record</param>
        /// <returns>list item</returns>
        protected abstract ListFieldItem BuildRecordChoice(IRecord record);

        /// <summary>
        /// Unload
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Nulling the collection makes a later read of Items build a new list and call Init
            // again.
            if (items != null)
            {
                for (int i = 0; i < this.items.Count; i++)
                {
                    ListFieldItem item = this.items[i];
                    // This clears only the local copy; the collection still holds the item until
                    // the collection itself is dropped below.
                    item = null;
                }

                this.items = null;
            }
        }

        /// <summary>
        /// We could make a distinguish of ListField by IsReferField
        /// </summary>
        protected IRefField RefField
        {
            get
            {
                return (IRefField)this.Node;
            }
        }

        /// <summary>
        /// get items list
        /// </summary>
        public override ObservableCollection<ListFieldItem> Items
        {
            get
            {
                // The lock makes sure only one caller creates the collection and runs Init, so two
                // first readers on different threads cannot fill it twice.
                lock (this.padLock)
                {
                    if (this.items == null)
                    {
                        // The field is assigned before Init runs, because Init adds to this.Items;
                        // assigning it afterwards would send Init back into this branch.
                        this.items = new ObservableCollection<ListFieldItem>();
                        this.Init();
                    }
                }

                return this.items;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it's reffield
        /// </summary>
        public override bool IsReferField
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the parent sets are referred
        /// </summary>
        public override bool IsReferParentSet
        {
            get
            {
                return this.isReferParentSet;
            }

            set
            {
                if (value != this.isReferParentSet)
                {
                    this.isReferParentSet = value;
                    // The visible-field dictionary depends on this flag, so bindings to it are
                    // told to refresh whenever the flag changes.
                    this.RaisePropertyChanged("ReferSetCategorysPreloadFieldNames");
                }
            }
        }

        /// <summary>
        /// Gets visible fields for referred sets
        /// </summary>
        public override Dictionary<PreloadSetInfo, List<PreloadFieldInfo>>
            ReferSetCategorysPreloadFieldNames
        {
            get
            {
                List<string> lstRefDisplaySets = null;
                #region get SetTypes
                // In parent mode only embedded record types count, each mapped to its parent set
                // type once. Types that are not embedded, and embedded types with no parent name,
                // add nothing, so the list can end up empty.
                if (IsReferParentSet)
                {
                    lstRefDisplaySets = new List<string>();
                    var lstCan = this.RefField.AvaiRefSetTypeLst.ToList();
                    foreach (var ref_set in lstCan)
                    {
                        if (ConfigEditorUtility.IsBLEmbeddedRecord(ref_set))
                        {
                            string parentSetType = ConfigEditorUtility.GetParentSetTypeName(ref_set);
                            if (!string.IsNullOrEmpty(parentSetType) && !lstRefDisplaySets.Contains(parentSetType))
                            {
                                lstRefDisplaySets.Add(parentSetType);
                            }
                        }
                    }
                }
                else
                {
                    // On GUI, do not show the sub Sets
                    lstRefDisplaySets = this.GetReferredDisplaySetType();
                }
                #endregion
                Dictionary<PreloadSetInfo,
                            List<PreloadFieldInfo>> result =
                           new Dictionary<PreloadSetInfo, List<PreloadFieldInfo>>();
                foreach (string setType in lstRefDisplaySets)
                {
                    // The list is changed in place below, so each set type gets its own list from
                    // the handler.
                    List<PreloadFieldInfo> visibleFields =
                        PreloadFieldsHandler.GetPreloadVisibleFields(
                        setType);
                    #region Remove corresponding fields which are belonged to the tied out sets, in order that 
                    //these fields can not be displyed
                    if( this.Node != null && 
                        this.Node.RecSet != null && 
                        ConfigEditorUtility.GetTopLevelSet(this) != null && 
                        !ConfigEditorUtility.GetTopLevelSet(this).TelePortMode)
                    {
                        // Tied-out fields are removed only when a top-level set exists and is not
                        // in teleport mode. In teleport mode every visible field stays.
                        for (int num = 0; num < visibleFields.Count; num++)
                        {
                            if (ConfigEditorUtility.IsFieldTiedOut(this.Node.RecSet, visibleFields[num].FieldName, setType))
                            {
                                visibleFields.Remove(visibleFields[num]);
                                // After a removal the next field moves into the current index, so
                                // the counter steps back to check that slot again. For example,
                                // removing index 2 of 5 means index 2 is checked once more.
                                num--;
                            }
                        }

                    }

                    #endregion
                    string setDispName = PacResourceFactory.Instance().GetStringByResourceID(setType, null);
                    // Add throws on a duplicate key. This holds only if the set-type list has no
                    // repeats and PreloadSetInfo compares equal for the same type.
                    result.Add(
                        new PreloadSetInfo(setType, setDispName), visibleFields);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets flag indicates whether the refed set names shall be displayed
        /// </summary>
        public override bool IsShowReferSetsSetName
        {
            get
            {
                // This set-type selection must stay the same as in
                // ReferSetCategorysPreloadFieldNames, so that the name flag matches the sets being
                // shown.
                List<string> lstRefDisplaySets = null;
                #region get SetTypes
                if (this.IsReferParentSet)
                {
                    lstRefDisplaySets = new List<string>();
                    var lstCan = this.RefField.AvaiRefSetTypeLst.ToList();
                    foreach (var ref_set in lstCan)
                    {
                        if (ConfigEditorUtility.IsBLEmbeddedRecord(ref_set))
                        {
                            string parentSetType = ConfigEditorUtility.GetParentSetTypeName(ref_set);
                            if (!string.IsNullOrEmpty(parentSetType) && !lstRefDisplaySets.Contains(parentSetType))
                            {
                                lstRefDisplaySets.Add(parentSetType);
                            }
                        }
                    }
                }
                else
                {
                    // On GUI, do not show the sub Sets
                    lstRefDisplaySets = this.GetReferredDisplaySetType();
                }
                #endregion
                // Set names are shown only if every referred set type allows it. With an empty
                // list the result is true.
                foreach (string setType in lstRefDisplaySets)
                {
                    if (!RfGuiPathHandler.IsShowingEmbeddedSetName(setType))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Converts the <see cref="Set"/> object as display text.
        /// </summary>
        /// <param name="set">the Set object to be converted</param>
        /// <returns>a display text in string.</returns>
        public override string GetReferredDisplaySetName(Set set)
        {
            return ConfigEditorUtility.GetDisplayName(set, null);
        }

        /// <summary>
        /// Gets referred Set Types from RefField
        /// </summary>
        /// <returns>a list contains referred set types</returns>
        public virtual List<string> GetReferredDisplaySetType()
        {
            return this.RefField.AvaiRefSetTypeLst.ToList();
        }

        /// <summary>
        /// Gets the index of the selected item within the collection.
        /// </summary>
        /// <returns>The select item in list index.</returns>
        protected int GetCurrentSelecteItemIndex()
        {
            if (this.SelectedItem == null)
            {
                return -1;
            }

            // Reading Items here can trigger the lazy build and Init. The result is -1 when the
            // selected item is not in the list.
            return this.Items.IndexOf(this.SelectedItem);
        }

        /// <summary>
        /// Create ListFieldItem with prepend items
        /// </summary>
        protected void BuildPrependListChoice()
        {
            // Prepend items are validated only when the field is BL-applicable. Otherwise every
            // fixed choice is marked valid.
            bool result = this.BlApplicable;
            foreach (KeyValuePair<int, ValueChoiceInfo> prependItem in this.RefField.PrependKeyValueList)
            {
                string keyValue = prependItem.Value.Name;
                string displayNameValue = PacResourceFactory.Instance().GetStringByResourceID(keyValue, null);

                bool isValid = !result || this.RefField.ValidatePrependItem(keyValue);
                bool visibility = prependItem.Value.Visibility;
                ListFieldItem addItem = new ListFieldItem(displayNameValue, keyValue, isValid, visibility, true, false, "", false);
                // Items go in the order the prepend list gives, ahead of any record choices that
                // Init adds afterwards.
                this.Items.Add(addItem);
            }
        }

        /// <summary>
        /// Gets the text of one unloaded set from the referred document.
        /// </summary>
        /// <param name="Uuid">the identity of the set</param>
        /// <returns>the text to be displayed.</returns>
        private string BuildUnloadedSetInforFromServer(string Uuid)
        {
            try
            {
                // new Guid throws on malformed text, and the server call can fail. Both cases land
                // in the catch and show as empty text instead of throwing.
                RecordSummary setSummary = ServerAccessor.GetInstance(true, false).GetSetSummary(new Guid(Uuid));

                return this.BuildSetValueStr(setSummary);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(
                    ex, LoggingLevel.Fatal);
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the text of one unloaded set from the referred document.
        /// </summary>
        /// <param name="doc">the referred document</param>
        /// <param name="uuid">the identity of the set</param>
        /// <returns>the text to be displayed.</returns>
        protected string BuildUnloadedSetInfor(IBLDocument doc, string uuid)
        {
            if (doc != null)
            {
                // The record is looked up in the loaded document first. The server is asked only
                // when there is no document or the record is not in it.
                IRecord rec = ConfigEditorServiceFactory.Instance.GetBLRecordByUUID(doc, uuid);

                if (rec != null)
                {
                    return this.BuildSetValueStr(rec);
                }
            }

            return this.BuildUnloadedSetInforFromServer(uuid);
        }

        /// <summary>
        /// Gets the Set object according to a BL record. And the Set object is used to display in the ListControl.
        /// </summary>
        /// <param name="originalRecord">the BL record to be converted</param>
        /// <param name="displaySet">a set for display</param>
        /// <returns>the converted Set object.</returns>
        protected virtual Set BuildAvailableSetInfor(IRecord originalRecord, out Set displaySet)
        {
            Set set = this.ConvertToSet(originalRecord);
            // The name is overwritten after conversion so that subclasses can supply display text
            // through BuildSetNameStr.
            set.Name = this.BuildSetNameStr(originalRecord);
            displaySet = set;

            return set;
        }

/// <summary>
/// Gets the Set object according to a <see cref="RecordSummary"/> summary. And the Set object is used to display in
/// the ListControl.
/// </summary>
/// <param name="setSummary">the <see cref="RecordSummary"/> summary to be converted</param>
/// <returns>the converted Set object.</returns>

        protected virtual Set BuildAvailableSetInfor(RecordSummary setSummary)
        {
            Set set = ConfigEditorUtility.ToUiModel(setSummary);
            set.Name = this.BuildSetNameStr(setSummary);

            return set;
        }

        /// <summary>
        /// Gets the name string of a record summary. The name string used in the ListControl for display.
        /// Sub classes can override this method to provide user friendly text.
        /// </summary>
        /// <param name="setSummary">the record summary to be converted</param>
        /// <returns>the name string of the record.</returns>
        protected virtual string BuildSetNameStr(RecordSummary setSummary)
        {
            // A null summary shows the missing-set marker instead of throwing.
            string str = ConfigEditorConst.SetMiss;
            if (null != setSummary)
            {
                str = setSummary.SetName;
            }

            return str;
        }

        /// <summary>
        /// Gets the name string of a BL record. The name string used in the ListControl for display.
        /// Usually, there will be a BL field called "SET_SetName", whose value is the display text of the record.
        /// Sub classes can override this method to provide user friendly text.
        /// </summary>
        /// <param name="record">the BL record to be converted</param>
        /// <returns>the name string of the record.</returns>
        protected virtual string BuildSetNameStr(IRecord record)
        {
            // The record must be an INodeSet with a set-name field, otherwise the cast or the
            // indexer fails.
            return ((INodeSet)record)[ConfigEditorConst.SetName].StrValue();
        }

        /// <summary>
        /// Extract set value
        /// </summary>
        /// <param name="setSummary">RecordSummary</param>
        /// <returns>Set name</returns>
        protected virtual string BuildSetValueStr(RecordSummary setSummary)
        {
            string str = ConfigEditorConst.SetMiss;
            if (null != setSummary)
            {
                str = setSummary.SetName;
            }

            return str;
        }

        /// <summary>
        /// Extract set value
        /// </summary>
        /// <param name="originalRecord">original record</param>
        /// <returns>Set name</returns>
        protected virtual string BuildSetValueStr(IRecord originalRecord)
        {
            return ((INodeSet)originalRecord)[ConfigEditorConst.SetName].StrValue();
        }

        /// <summary>
        /// Convert to Set
        /// </summary>
        /// <param name="record">record to convert</param>
        /// <returns>Set</returns>
        protected Set ConvertToSet(IRecord record)
        {
            Set set = ConfigEditorUtility.ConvertToSet(record);
            // Availability is checked only when the field is BL-applicable. Otherwise every record
            // counts as valid.
            set.IsValid = !this.BlApplicable || this.RefField.ValidateAvailableRecord(record);

            return set;
        }

        /// <summary>
        /// Get prepend value index value for scalable with prepend.
        /// </summary>
        /// <param name="refField">refField</param>
        /// <returns>prepend value index</returns>
        protected int GetPrependValueIndex(IRefField refField)
        {
            // Returns -1 when the current value is not one of the prepend keys.
            return refField.PrependKeys.IndexOf(refField.Value);
        }

        /// <summary>
        /// Paste value from clipboard
        /// </summary>
        /// <param name="xmlElement">paste xmlElement</param>
        /// <param name="pasteSetContext">pasteSetContext</param>
        /// <returns>paste Result</returns>
        protected override PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext)
        {
            // This reads the first attribute of the pasted element, so an element with no
            // attributes throws here.
            string resValue = xmlElement.FirstAttribute.Value;

            // Skip paste for the fixed network equipment reference
            if (resValue != null && "TrkSysFixedNetworkEquipment_42165".Equals(resValue))
            {
                return PasteResult.Skip;
            }

            // remember action after set value, because value set maybe later than what we think
            return this.SetPasteValueWithAction(xmlElement, pasteSetContext.PasteContext, this.Init);
        }
    }
}
