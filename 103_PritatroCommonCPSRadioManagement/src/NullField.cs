/*
 * Stands in as a field that shows nothing and accepts nothing, while still offering the boolean,
 * list, numeric and string edit members so code written against those interfaces can use it. Every
 * getter returns a fixed value, and every setter, Increase, Decrease and RefreshChoices do
 * nothing, so writes are silently dropped. It reports itself hidden, not editable, not applicable
 * and not pasteable.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Collections.ObjectModel;
    using System.Collections.Generic;

    public class NullField : FieldBase, IBoolEdit, IFieldEdit, IListEdit, INumericEdit, IStringEdit
    {
        /// <summary>
        /// Stays empty, since nothing in this class adds to it.
        /// </summary>
        public ObservableCollection<ListFieldItem> Items { get; } = new ObservableCollection<ListFieldItem>();

        public NullField()
            : base(null)
        {
        }

        public override bool IsVisible
        {
            get
            {
                return false;
            }
        }

        public override bool IsEditable
        {
            get
            {
                return false;
            }
        }

        public override bool IsApplicable
        {
            get
            {
                return false;
            }
        }

        public bool IsChecked
        {
            get
            {
                return true;
            }   // this is the default value for checked state

            set
            {
                // ReadOnly
            }
        }

        public int SelectedIndex
        {
            get
            {
                // Minus one means no item is selected, which matches the empty Items list.
                return -1;
            }
            
            set
            {
                // ReadOnly
            }
        }

        public bool SortedDefaultValue
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        public bool IsReferField
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The numeric range is fixed at 0 to 2 in steps of 1, while Value stays 0.
        /// </summary>
        public decimal Max
        {
            get
            {
                return 2;
            }
        }

        public decimal Min
        {
            get
            {
                return 0;
            }
        }

        public decimal[][] RangeSection
        {
            get
            {
                // Returns null rather than an empty array, so callers reading sections must handle
                // null.
                return null;
            }
        }

        public decimal Step
        {
            get
            {
                return 1;
            }
        }

        public decimal Value
        {
            get
            {
                return 0;
            }

            set
            {
                // ReadOnly
            }
        }

        public IList<KeyValuePair<decimal, string>> CustomValueChoiceMap
        {
            get
            {
                // A new empty list is built on each read, so anything added to the returned list
                // is lost.
                return new List<KeyValuePair<decimal, string>>();
            }
        }

        public string Text
        {
            get
            {
                return string.Empty;
            }

            set
            {
                // ReadOnly
            }
        }

        public int MaxLength
        {
            get
            {
                // The length limit is 1000 even though Text is always empty and cannot be set.
                return 1000;
            }
        }

        public override bool IsPasteable
        {
            get
            {
                return false;
            }
        }

        public void RefreshChoices(bool isSortRequired)
        {
        }

        public void Increase()
        {
            // ReadOnly
        }

        public void Decrease()
        {
            // ReadOnly
        }

        public override string ToString()
        {
            // Returns an empty string so the field shows as blank text.
            return string.Empty;
        }
    }
}
