/*
 * Holds the collection of JobContainer items for a task list. Assigning a different collection
 * calls RaisePropertyChanged unless IsLoading is true, while changes inside the collection go
 * through its own events.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class TasksContext : ContextBase
    {
        private ObservableCollection<JobContainer> jobContainers;

        public ObservableCollection<JobContainer> JobContainers
        {
            get
            {
                return jobContainers;
            }

            set
            {
                if (jobContainers != value)
                {
                    jobContainers = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(@"JobContainers");
                    }
                }
            }
        }
    }
}
