/*
 * Holds a named resource. Name raises a change notice only when the value differs and the object
 * is not loading, and ToString returns the name so lists show it directly.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RMResource : UIModelBase
    {
        string name = string.Empty;

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (value != this.name)
                {
                    this.name = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("Name");
                    }
                }
            }
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
