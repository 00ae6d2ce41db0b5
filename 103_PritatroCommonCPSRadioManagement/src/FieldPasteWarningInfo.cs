/*
 * Holds one warning shown when pasting into a field: the field's name and the reason. The
 * constructor writes the backing fields directly, so no change notification fires at creation.
 * Later changes raise their notification only when the value really changes and the model is not
 * loading.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class FieldPasteWarningInfo : UIModelBase
    {
        private string fieldName;

        public FieldPasteWarningInfo(string fieldName, string reason)
        {
            this.fieldName = fieldName;
            this.reason = reason;
        }

        public string FieldName
        {
            get { return fieldName; }
            set
            {
                if (value != fieldName)
                {
                    fieldName = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("FieldName");
                    }
                }
            }
        }

        private string reason;

        public string Reason
        {
            get { return reason; }
            set
            {
                if (value != reason)
                {
                    reason = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Reason");
                    }
                }
            }
        }
    }
}
