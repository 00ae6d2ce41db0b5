/*
 * Shows a non-reference list field as an observable list of display items, each tied to one choice
 * of the underlying IListField through BLStrValue. The constructor seeds the list with one item
 * for the current value. RefreshChoices then either rebuilds the list, when the number of choices
 * differs, or updates validity and visibility in place, and after that applies the sort mode. The
 * selected item is never stored: it is found each time by matching BLField.StrValue(), and
 * selecting an item writes its value back to the field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    class NormalListField : ListField
    {
        /// <summary>
        /// The same collection instance is always returned by Items, so it is changed in place with
        /// Clear, Add and Move and never replaced.
        /// </summary>
        private readonly ObservableCollection<ListFieldItem> items;
        /// <summary>
        /// Records the order currently applied, so Sort does work only when the requested mode
        /// differs from it.
        /// </summary>
        private bool _sorted;
        /// <summary>
        /// Stored and returned only; nothing in this class reads it.
        /// </summary>
        private bool _sortedDefaultValue;

        public NormalListField(IListField field) : base(field)
        {
            items = new ObservableCollection<ListFieldItem>();
            InitSelectItem();
        }

        public override ObservableCollection<ListFieldItem> Items
        {
            get { return items; }
        }

        public override bool IsReferField
        {
            get { return false; }
        }

        public override bool SortedDefaultValue
        {
            get
            {
                return _sortedDefaultValue;
            }
            set
            {
                _sortedDefaultValue = value;
             }
        }
        
        /// <summary>
        /// The getter works out the selection from BLField each time. The setter makes a change
        /// only when the value differs, and does so inside DoModifyBlValue.
        /// </summary>
        protected override ListFieldItem SelectedItem
        {
            get
            {
                return GetSelectedItem();
            }
            set
            {
                if (NeedSetSelectedItem(value))
                {
                    DoModifyBlValue(() => SetSelectedItem(value));
                }
            }
        }

        /// <summary>
        /// A change is needed only when the item's value differs from the field's current string
        /// value; null never needs one.
        /// </summary>
        protected override bool NeedSetSelectedItem(ListFieldItem value)
        {
            if (value != null)
            {
                ListFieldItem res = value;
                return res.BLStrValue != BLField.StrValue();
            }
            return false;
        }

        /// <summary>
        /// An invisible item is handed to SelectInVisableItem with the current item, while a
        /// visible one writes its value straight into the field. The SelectedItemChanged hook then
        /// runs, and the change notification is raised only when not loading.
        /// </summary>
        protected override bool SetSelectedItem(ListFieldItem value)
        {
            if (NeedSetSelectedItem(value))
            {
                if (!value.IsVisible)
                {
                    ListFieldItem tempoSelectedItem = GetSelectedItem();
                    SelectInVisableItem(tempoSelectedItem, tempoSelectedItem, value);
                }
                else
                {
                    BLField.Value = value.BLStrValue;
                }
                SelectedItemChanged();
                if (!IsLoading)
                {
                    RaisePropertyChanged("SelectedItem");
                }
                return true;
            }
            return false;
        }
        
        protected IListField BLField
        {
            get { return Node as IListField; }
        }
        
        /// <summary>
        /// Say the field has 5 choices while the list holds only the seeded item: the counts
        /// differ, so the list is fully rebuilt. With equal counts each item is refreshed in place
        /// instead. Sort runs on both paths.
        /// </summary>
        public override void RefreshChoices(bool isSortRequired)
        {
            IList<ValueChoiceInfo> allChoices = BLField.AllChoices;
            IList<string> validChoices = BLField.ValidChoices;
            if (items.Count != allChoices.Count)
            {
                BuildAllItems(allChoices, validChoices);
            }
            else
            {
                bool blAppl = BlApplicable;
                // The loop goes over a copy because reading SelectedItem can add an item to items
                // through GetSelectedItem.
                foreach (var item in items.ToList())
                {
                    var choiceValue = item.BLStrValue;
                    if (SelectedItem != item)
                    {
                        // Validity is left alone for the selected item. Any other item is valid
                        // when the BL check does not apply, or when its value is among the valid
                        // choices.
                        item.IsValid = !blAppl || validChoices.FirstOrDefault(T => T == choiceValue) != null;
                    }
                    // An item whose value matches no choice stays visible.
                    bool visibility = true;
                    for (int i = 0; i < allChoices.Count; i++)
                    {
                        if (allChoices[i].Name == choiceValue)
                        {
                            visibility = allChoices[i].Visibility;
                            break;
                        }
                    }
                    item.IsVisible = visibility;
                }
            }
            Sort(isSortRequired, allChoices);
        }

        /// <summary>
        /// An empty hook here, called after a selection has been written, so that derived fields
        /// can react to it.
        /// </summary>
        protected virtual void SelectedItemChanged()
        {
            
        }

        protected override void UpdateItemsProperty()
        {
            UpdateSelectedItem(SelectedItem);
        }

        /// <summary>
        /// Builds an item for the field's current value. Its text comes from the resource lookup,
        /// its validity from BlUIValid and its visibility from the field's UIVisible, and it is
        /// appended to the list.
        /// </summary>
        private void InitSelectItem()
        {
            string strValue = BLField.Value;
            string displayName = PacResourceFactory.Instance().GetStringByResourceID(strValue);
            bool validFlag = BlUIValid;
            bool visibility = field.UIVisible;
            ListFieldItem item = new ListFieldItem(displayName, strValue, validFlag, visibility, true);
            items.Add(item);
        }

        /// <summary>
        /// The list is cleared and one item is made per choice, in the field's choice order. Each
        /// item's text is looked up by the choice name, and the resulting selection is then
        /// reported through UpdateSelectedItem.
        /// </summary>
        private void BuildAllItems(IList<ValueChoiceInfo> blChoices, IList<string> validChoices)
        {
            if (items.Count != blChoices.Count)
            {
                bool blAppl = BlApplicable;
                items.Clear();
                for (int i = 0; i < blChoices.Count; i++ )
                {
                    bool validFlag = !blAppl || validChoices.FirstOrDefault(T => T == blChoices[i].Name) != null;
                    bool visibility = blChoices[i].Visibility;
                    string strId = blChoices[i].Name;
                    string displayName = PacResourceFactory.Instance().GetStringByResourceID(blChoices[i].Name);
                    ListFieldItem item = new ListFieldItem(displayName, strId, validFlag, visibility, true);
                    items.Add(item);
                }
                UpdateSelectedItem(GetSelectedItem());
            }
        }

        /// <summary>
        /// If no item matches the field's value, an item for the current value is appended and the
        /// list is scanned again. That second scan returns the match or null, so this getter can
        /// grow the list.
        /// </summary>
        private ListFieldItem GetSelectedItem()
        {
            string selectedValue = BLField.StrValue();

            var res = items.Where(li => li.BLStrValue == selectedValue).FirstOrDefault();
            if (res == null)
            {
                InitSelectItem();
            }
            else
            {
                return res;
            }

            foreach (var item in items)
            {
                if (item.BLStrValue == selectedValue)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The sorted branch sorts a copy of the list by display name and then moves each item to
        /// position i. After step i, positions 0 to i hold the first i+1 sorted items.
        /// </summary>
        private void Sort(bool isSort, IList<ValueChoiceInfo> allChoices = null)
        {
            if (isSort != _sorted)
            {
                _sorted = isSort;
                if (_sorted)
                {
                    List<ListFieldItem> sortedItems = items.ToList();
                    AlphanumComparator comparer = new AlphanumComparator();
                    sortedItems.Sort((x, y) =>
                        {
                            return comparer.Compare(x.Name, y.Name);
                        });
                    for (int i = 0; i < sortedItems.Count; i++)
                    {
                        items.Move(items.IndexOf(sortedItems[i]), i);
                    }
                }
                else
                {
                    if (allChoices == null)
                    {
                        allChoices = BLField.AllChoices;
                    }
                    // The unsorted branch puts the list back in the field's choice order: for each
                    // choice index i, the item with that value is moved to position i. AllChoices
                    // is fetched from the field when the caller passed none.
                    for (int i = 0; i < allChoices.Count; i++)
                    {
                        string choiceName = allChoices[i].Name;
                        int j;
                        for (j = 0; j < items.Count; j++)
                        {
                            if (items[j].BLStrValue == choiceName)
                            {
                                break;
                            }
                        }
                        items.Move(j, i);
                    }
                }
            }
        }

        /// <summary>
        /// A non-generic comparer: any argument that is not a string becomes null before
        /// CompareAlphanum is called.
        /// </summary>
        class AlphanumComparator : System.Collections.IComparer
        {
            public int Compare(Object x, Object y)
            {
                string s1 = x as string;
                string s2 = y as string;
                return ToolsUtility.CompareAlphanum(s1, s2);
            }
        }


       

    }
}
