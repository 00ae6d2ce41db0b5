using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A radio option (MVO) as the option dialog lists it: its tag and resource id, whether it
    /// is active, editable and visible, the texts shown, and its child options.
    /// </summary>
    public class Option : UIModelBase
    {
        private bool isActive;

        public Option(string optionTag, string resourceID)
        {
            OptionTag = optionTag;
            ResourceID = resourceID;
        }

        public string OptionTag { get; set; }

        public string ResourceID { get; set; }

        public bool Editable { get; set; }

        public bool Visible { get; set; }

        public string DisplayStatus { get; set; }

        public string DisplayName { get; set; }

        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                if (value != isActive)
                {
                    isActive = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("IsActive");
                    }
                }
            }
        }

        public ObservableCollection<Option> ChildrenOptions { get; } = new ObservableCollection<Option>();
    }
}
