/*
 * Bindable model of three text parts named Left, Center and Right. Each setter stores a value that
 * differs from the current one. It raises a notification named after the property only when
 * IsLoading is false, so values assigned during loading change silently.
 */
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class DealerInfo : UIModelBase
    {
        private string left;
        private string center;
        private string right;

        public string Left
        {
            get
            {
                return left;
            }
            set
            {
                // String comparison here is by value, so assigning an equal string raises nothing.
                if (value != left)
                {
                    left = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Left");
                    }
                }
            }
        }

        public string Center
        {
            get
            {
                return center;
            }
            set
            {
                // Same pattern as Left: unchanged text is ignored.
                if (value != center)
                {
                    center = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Center");
                    }
                }
            }
        }

        public string Right
        {
            get
            {
                return right;
            }
            set
            {
                // Same pattern as Left: unchanged text is ignored.
                if (value != right)
                {
                    right = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Right");
                    }
                }
            }
        }
    }
}
