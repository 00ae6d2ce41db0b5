using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Context of the data-mining query editor: the query, its condition tree and selection, the
    /// name typed for saving, and the results of the last run.
    /// </summary>
    public class QueryEditorContext : ContextBase
    {
        private Query query;
        private QueryCondition rootQueryCondition;
        private string tempQueryName;
        private string queryResultMsg;
        private bool isProcessing;
        private ObservableCollection<RadioBase> queryResultRadios;
        private ObservableCollection<Configuration> queryResultConfigurations;
        private ObservableCollection<Set> queryResultSets;

        public Query Query
        {
            get { return query; }
            set { SetValue(ref query, value, "Query"); }
        }

        public QueryCondition RootQueryCondition
        {
            get { return rootQueryCondition; }
            set { SetValue(ref rootQueryCondition, value, "RootQueryCondition"); }
        }

        /// <summary>
        /// The conditions selected in the editor's tree, which group, ungroup and insert act on.
        /// </summary>
        public ObservableCollection<QueryCondition> SelectedQueryConditions { get; set; } = new ObservableCollection<QueryCondition>();

        /// <summary>
        /// The query has not been saved yet.
        /// </summary>
        public bool IsNewQuery { get; set; }

        /// <summary>
        /// Set by the query type dialog when the user chose a type.
        /// </summary>
        public bool IsQueryTypeChose { get; set; }

        /// <summary>
        /// Set by the query name dialog when the name was accepted.
        /// </summary>
        public bool SetQuerynameSuccess { get; set; }

        /// <summary>
        /// The conditions changed since the query was opened or saved.
        /// </summary>
        public bool DirtyFlag
        {
            get { return RootQueryCondition != null && RootQueryCondition.DirtyFlag; }
        }

        /// <summary>
        /// The name typed in the query name dialog before it is given to the query.
        /// </summary>
        public string TempQueryName
        {
            get { return tempQueryName; }
            set { SetValue(ref tempQueryName, value, "TempQueryName"); }
        }

        public string QueryResultMsg
        {
            get { return queryResultMsg; }
            set { SetValue(ref queryResultMsg, value, "QueryResultMsg"); }
        }

        public bool IsProcessing
        {
            get { return isProcessing; }
            set { SetValue(ref isProcessing, value, "IsProcessing"); }
        }

        public ObservableCollection<RadioBase> QueryResultRadios
        {
            get { return queryResultRadios; }
            set { SetValue(ref queryResultRadios, value, "QueryResultRadios"); }
        }

        public ObservableCollection<Configuration> QueryResultConfigurations
        {
            get { return queryResultConfigurations; }
            set { SetValue(ref queryResultConfigurations, value, "QueryResultConfigurations"); }
        }

        public ObservableCollection<Set> QueryResultSets
        {
            get { return queryResultSets; }
            set { SetValue(ref queryResultSets, value, "QueryResultSets"); }
        }

        private void SetValue<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value))
            {
                return;
            }
            field = value;
            if (!IsLoading)
            {
                RaisePropertyChanged(propertyName);
            }
        }
    }
}
