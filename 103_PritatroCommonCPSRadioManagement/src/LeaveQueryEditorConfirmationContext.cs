/*
 * Carries the user's choice when leaving the query editor: the chosen LeaveQueryEditorOption,
 * which starts as Save in both constructors, and, from the second constructor, the
 * QueryEditorContext being left with IsConfirm set to true.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class LeaveQueryEditorConfirmationContext : ContextBase
    {
        private LeaveQueryEditorOption option;

        public LeaveQueryEditorConfirmationContext()
        {
            this.option = LeaveQueryEditorOption.Save;
        }

        public LeaveQueryEditorConfirmationContext(QueryEditorContext queryContext)
        {
            this.IsConfirm = true;
            this.QueryEditorContext = queryContext;
            this.option = LeaveQueryEditorOption.Save;
        }

        public QueryEditorContext QueryEditorContext { get; set; }

        public bool IsConfirm { get; set; }

        public LeaveQueryEditorOption Option
        {
            get
            {
                return this.option;
            }
            set
            {
                if (value != this.option)
                {
                    this.option = value;
                    // Notifies on every real change; no IsLoading check gates this notification.
                    this.RaisePropertyChanged("Option");
                }
            }
        }
    }
}
