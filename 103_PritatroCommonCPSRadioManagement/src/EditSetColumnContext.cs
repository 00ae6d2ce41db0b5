
/*
 * Holds the set whose column is being edited. A change is raised only when a different set is
 * assigned outside loading.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class EditSetColumnContext : ContextBase
    {
        private Set set;

        /// <summary>
        /// The selected set
        /// </summary>
        public Set Set
        {
            get
            {
                return set;
            }
            set
            {
                if (value != this.set)
                {
                    this.set = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged(() => this.Set);
                    }
                }
            }
        }
    }
}
