namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A radio that references a template, offered with a check box (Option) when the template
    /// is saved as another one; InnerRadio is the radio itself.
    /// </summary>
    public class RadioOption : UIModelBase, ICopyable
    {
        private bool option;

        public string SerialNumber { get; set; }

        public RadioBase InnerRadio { get; set; }

        public bool Option
        {
            get
            {
                return option;
            }
            set
            {
                if (value != option)
                {
                    option = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Option");
                    }
                }
            }
        }

        /// <summary>
        /// Takes over the radio of another entry; the source must be a RadioOption. The user's
        /// choice (Option) is kept.
        /// </summary>
        public void CopyFrom(UIModelBase source)
        {
            var radioOption = (RadioOption)source;
            SerialNumber = radioOption.SerialNumber;
            InnerRadio = radioOption.InnerRadio;
            RaisePropertyChanged("SerialNumber");
            RaisePropertyChanged("InnerRadio");
        }
    }
}
