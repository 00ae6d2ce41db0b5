namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Defines the <see cref="MoveQueryContext" />.
    /// </summary>
    public class MoveQueryContext : ContextBase
    {
        /// <summary>
        /// Gets or sets the <see cref="Queries"/>.
        /// </summary>
        private ObservableCollection<Query> queries;

        /// <summary>
        /// Queries being moved. Notification is skipped while IsLoading is set.
        /// </summary>
        public ObservableCollection<Query> Queries
        {
            get
            {
                return queries;
            }
            set
            {
                if (value != queries)
                {
                    queries = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Queries");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="QueryGroups"/>.
        /// </summary>
        public ObservableCollection<QueryGroup> QueryGroups { get; set; }

        /// <summary>
        /// Gets or sets the TargetGroup.
        /// </summary>

        private QueryGroup targetGroup;
        /// <summary>
        /// The destination group. It notifies only on a real change made outside loading.
        /// </summary>
        public QueryGroup TargetGroup
        {
            get
            {
                return targetGroup;
            }
            set
            {
                if (value != targetGroup)
                {
                    targetGroup = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("TargetGroup");
                    }
                }
            }
        }
    }
}
