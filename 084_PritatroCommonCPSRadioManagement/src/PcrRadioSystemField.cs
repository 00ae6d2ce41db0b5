/*
 * Shows the controller ids of the PCR radio systems that belong to the system record three levels
 * above this node, as fetched from the server accessor. The items are built once, in the
 * constructor, and the item whose value matches the node's current string value is preselected.
 * Choosing an item through SelectedItem goes through DoModifyBlValue. SetSelectedItem then writes
 * the chosen id as an integer both into this node and into its sibling "Server_ID" field.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using BL.Core;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement 
{
    class PcrRadioSystemField : ListField
    {
        readonly ObservableCollection<ListFieldItem> _items;
        ListFieldItem _selectItem;

        public PcrRadioSystemField(IField node) : base(node)
        {
            _items = new ObservableCollection<ListFieldItem>();


            // The node's great-grandparent is cast to BLRecord, and its UUID string must parse as
            // a Guid, or construction fails.
            var systemUuid = new Guid(((BLRecord)node.Parent.Parent.Parent).UUID);
            var pcrRadioSystemSummarys = ServerAccessor.GetInstance().GetPCRRadioSystemByDMR3System(systemUuid);
            if (pcrRadioSystemSummarys.Any())
            {
                foreach (var pcrRadioSystemSummary in pcrRadioSystemSummarys)
                {
                    var serverId = pcrRadioSystemSummary.ControllerId;
                    // Value and display text are both the controller id, so controller id 7
                    // becomes an item with value "7" and text "7".
                    var item = new ListFieldItem(serverId.ToString(), serverId.ToString(), true, true);
                    _items.Add(item);
                }
            }
            var BLStrValue = Node.StrValue();
            // If the node value matches no item, for example when the server returns no systems,
            // the selection stays null.
            var selectItem = _items.Where(rc => rc.BLStrValue == BLStrValue).FirstOrDefault();

            _selectItem = selectItem;

        }

        public override ObservableCollection<ListFieldItem> Items
        {
            get { return _items; }
        }

        public override bool IsReferField
        {
            get
            {
                return false;
            }
        }

        protected override ListFieldItem SelectedItem
        {
            get { return _selectItem; }
            set
            {
                // The comparison is by reference, so re-assigning the current item does nothing.
                if (NeedSetSelectedItem(value))
                {
                    DoModifyBlValue(() => SetSelectedItem(value));
                }
            }
        }

        protected override bool NeedSetSelectedItem(ListFieldItem value)
        {
            return value != _selectItem;
        }

        protected override bool SetSelectedItem(ListFieldItem value)
        {
            if (NeedSetSelectedItem(value))
            {
                _selectItem = value;
                // Setting the selection to null only clears it, and the node values are left as
                // they were.
                if (null != value)
                {
                    var CurrentNode = (IIntegerField)Node;
                    // The item value is the controller id text, parsed back to an int. The same
                    // number is stored here and in Server_ID, so the two fields end up equal.
                    CurrentNode.Value = Convert.ToInt32(value.BLStrValue, CultureInfo.CurrentCulture);

                    IField uuidField = Node.GetSibling("Server_ID") as IField;
                    var uuidNode = (IIntegerField)uuidField;
                    uuidNode.Value = Convert.ToInt32(value.BLStrValue, CultureInfo.CurrentCulture);
                }
                // No change notification is raised while the field is loading.
                if (!this.IsLoading) { RaisePropertyChanged("SelectedItem"); }
                return true;
            }
            return false;
        }

        protected override void UpdateItemsProperty()
        {
            base.UpdateSelectedItem(SelectedItem);

        }
    }
}
