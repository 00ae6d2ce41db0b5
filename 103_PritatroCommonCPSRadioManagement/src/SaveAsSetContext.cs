/*
 * Holds the state of a save-as operation for a Set: an entered name and a SaveAsSetOption choice,
 * both raising change notifications, plus a referenced Set, a flag for offering the all option and
 * a cancel flag. IsCancelled starts true, so whoever fills in the context must clear it to signal
 * a confirmed save.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SaveAsSetContext : ContextBase
    {
        public SaveAsSetContext() 
        {
            // Defaults to cancelled; only code that sets this to false marks the operation as
            // confirmed.
            IsCancelled = true;
        }

        public bool IsCancelled { get; set; }

        public bool IsSupportAllOption
        {
            get
            {
                return isSupportAllOption;
            }
            set
            {
                // Stores the new value without raising PropertyChanged, unlike Name and Option;
                // the field initializer makes the default true.
                if (value != isSupportAllOption)
                {
                    isSupportAllOption = value;
                }
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (value != name)
                {
                    name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        public SaveAsSetOption Option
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
                    RaisePropertyChanged("Option");
                }
            }
        }

        public Set ReferencedSet { get; set; }

        private string name;
        private SaveAsSetOption option;
        private bool isSupportAllOption = true;
    }
}
