/*
 * Bindable group model holding a name and timestamp. The name starts empty, so ToString returns
 * empty rather than null until set, and name changes are announced only while IsLoading is false.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class QueryGroup : UIModelBase
    {
        string name = string.Empty;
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
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Name");
                    }
                }
            }
        }

        public byte[] Timestamp
        {
            get;
            set;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
