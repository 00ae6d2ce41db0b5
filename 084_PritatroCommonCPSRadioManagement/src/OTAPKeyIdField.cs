/*
 * Presents the server's OTAP keys as a drop-down list for one configuration field and writes the
 * chosen key back into the record. The constructor fetches the OTAP keys once, sorts them by id,
 * and builds one list item per key in that order, so an item's index in _items is also its key's
 * index in _keyList. Setting SelectedItem runs SetSelectedItem inside DoModifyBlValue, which
 * writes the key id to the bound field and the alias to a sibling field. UpdateItemsProperty works
 * out the selection again from the field's current string value.
 */
using System;
using System.Globalization;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class OTAPKeyIdField : ListField
    {
        /// <summary>
        /// Kept in the same order as _keyList, because SetSelectedItem finds a selected item's key
        /// by its index here.
        /// </summary>
        private readonly ObservableCollection<ListFieldItem> _items;
        private ListFieldItem _selectItem;
        private readonly IList<MatrixOtapKeyPartial> _keyList;

        public OTAPKeyIdField(BL.Core.Interface.IField node) : base(node)
        {
            _items = new ObservableCollection<ListFieldItem>();

            // The range 0 to int.MaxValue asks for every OTAP key, and sorting by Id fixes the
            // order in which the items are listed.
            _keyList = ServerAccessor.GetInstance().ListMatrixKeysPartial(Server.CommonDBConstants.MatrixKeyType.OTAP_KEY, 0, int.MaxValue).Cast<MatrixOtapKeyPartial>().OrderBy(k => k.Id).ToList();
            foreach (var rc in _keyList)
            {
                // Both the display text and the stored value are the key id in invariant-culture
                // digits, so the matches on BLStrValue below compare plain id strings.
                ListFieldItem item = new ListFieldItem(rc.Id.ToString(CultureInfo.InvariantCulture), rc.Id.ToString(CultureInfo.InvariantCulture), true, true, true, false, "");
                _items.Add(item);
            }

            // If the field's current value matches no key id, FirstOrDefault leaves the selection
            // null.
            _selectItem = _items.Where(rc => rc.BLStrValue == node.StrValue()).FirstOrDefault();
        }

        public override ObservableCollection<ListFieldItem> Items
        {
            get
            {
                return _items;
            }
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
            get
            {
                return _selectItem;
            }
            set
            {
                if (NeedSetSelectedItem(value))
                {
                    DoModifyBlValue(() =>
                    {
                        SetSelectedItem(value);
                    });
                }
            }
        }

        protected override bool NeedSetSelectedItem(ListFieldItem value)
        {
            return value != _selectItem;
        }

        /// <summary>
        /// Returns false with no change when the value is already selected. A null value clears the
        /// selection but leaves the record's id and alias fields as they were.
        /// </summary>
        protected override bool SetSelectedItem(ListFieldItem value)
        {
            if (NeedSetSelectedItem(value))
            {
                _selectItem = value;
                if (value != null)
                {
                    int index = _items.IndexOf(_selectItem);
                    OTAPKeyPartial tmpKey = (OTAPKeyPartial)ModelConverter.ToUiPartialModel(_keyList[index]);

                    BL.Core.Interface.IField authKeyField = Node as BL.Core.Interface.IField;
                    BL.Core.Interface.IField authKeyAliasField = Node.GetSibling("OC_OTAPCTMKYALS") as BL.Core.Interface.IField;
                    ((BL.Core.Interface.IIntegerField)authKeyField).Value = (int)tmpKey.KeyID;
                    ((BL.Core.Interface.IStrField)authKeyAliasField).Value = tmpKey.Alias;
                }
                // While loading, the change notification for SelectedItem is not raised.
                if (!IsLoading)
                {
                    RaisePropertyChanged("SelectedItem");
                }
                return true;
            }
            return false;
        }

        protected override void UpdateItemsProperty()
        {
            // The selection is taken again from the node's value, so it follows changes made to
            // the field outside this list.
            this._selectItem = _items.Where(rc => rc.BLStrValue == (Node as BL.Core.Interface.IField).StrValue()).FirstOrDefault();
            UpdateSelectedItem(this.SelectedItem);
        }
    }
}
