using BL.Core.Interface;
using Microsoft.Practices.Prism.ViewModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// One choice of a list field: the text shown (Name) and the value written to the field
    /// (BLStrValue), with its validity, visibility and applicability, which the fields update as
    /// the configuration changes. BLStrFieldType carries the type of a reference choice.
    /// </summary>
    public class ListFieldItem : NotificationObject
    {
        private string name;
        private string blStrValue;
        private bool isValid;
        private bool isVisible;
        private bool isApplicable;

        public ListFieldItem(string name)
            : this(name, name)
        {
        }

        public ListFieldItem(string name, string blStrValue, bool isValid = true, bool isVisible = true, bool isApplicable = true, bool isDirty = false, string blStrFieldType = "", bool isCaption = false, bool needMarkup = true)
        {
            NeedMarkup = needMarkup;
            this.name = name;
            this.blStrValue = blStrValue;
            this.isValid = isValid;
            this.isVisible = isVisible;
            this.isApplicable = isApplicable;
            IsDirty = isDirty;
            BLStrFieldType = blStrFieldType;
            IsCaption = isCaption;
        }

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; RaisePropertyChanged("Name"); } }
        }

        public string BLStrValue
        {
            get { return blStrValue; }
            set { if (blStrValue != value) { blStrValue = value; RaisePropertyChanged("BLStrValue"); } }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { if (isValid != value) { isValid = value; RaisePropertyChanged("IsValid"); } }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; RaisePropertyChanged("IsVisible"); } }
        }

        public bool IsApplicable
        {
            get { return isApplicable; }
            set { if (isApplicable != value) { isApplicable = value; RaisePropertyChanged("IsApplicable"); } }
        }

        public bool IsDirty { get; set; }

        public string BLStrFieldType { get; set; }

        public bool IsCaption { get; set; }

        /// <summary>
        /// False for a choice shown as it is, without the marks views give the other items.
        /// </summary>
        public bool NeedMarkup { get; }

        /// <summary>
        /// The node the item stands for (the reference field of a member list), when it has one.
        /// </summary>
        public INode Node { get; set; }

        /// <summary>
        /// An item that cannot be moved out of a selected list.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// The set a set list's item stands for: its value is the set's UUID.
        /// </summary>
        public string SelectedSetUuid
        {
            get { return BLStrValue; }
        }

        /// <summary>
        /// Name and value together, so a refresh can tell whether an item is still offered.
        /// </summary>
        public string UniqueNameForRefresh
        {
            get { return Name + "|" + BLStrValue; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
