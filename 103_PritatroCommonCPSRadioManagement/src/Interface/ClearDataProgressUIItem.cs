/*
 * Describes how far the clearing of one data type has got, for a list view. The data type is fixed
 * at construction, while the task name, total and finished counts and reason can change and notify
 * the view. Each setter stores the new value and raises PropertyChanged under the property's name
 * only when the value differs, so writing the same value again sends nothing.
 */
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.Interface
{
    /// <summary>
    /// One row of the clear-old-data progress list: a data type and how far its clearing got.
    /// </summary>
    public class ClearDataProgressUIItem : NotificationObject
    {
        private string taskName;
        private int totalCount;
        private int finishedCount;
        private string reason;

        public ClearDataProgressUIItem(ClearDataType dataType)
        {
            DataType = dataType;
        }

        /// <summary>
        /// Get-only and set in the constructor, so a row never changes its data type and needs no
        /// change notification.
        /// </summary>
        public ClearDataType DataType { get; }

        public string TaskName
        {
            get { return taskName; }
            set
            {
                if (value != taskName)
                {
                    taskName = value;
                    RaisePropertyChanged("TaskName");
                }
            }
        }

        public int TotalCount
        {
            get { return totalCount; }
            set
            {
                if (value != totalCount)
                {
                    totalCount = value;
                    RaisePropertyChanged("TotalCount");
                }
            }
        }

        public int FinishedCount
        {
            get { return finishedCount; }
            set
            {
                if (value != finishedCount)
                {
                    finishedCount = value;
                    RaisePropertyChanged("FinishedCount");
                }
            }
        }

        public string Reason
        {
            get { return reason; }
            set
            {
                // Strings compare by content here, so assigning equal text held in another string
                // instance raises nothing.
                if (value != reason)
                {
                    reason = value;
                    RaisePropertyChanged("Reason");
                }
            }
        }
    }
}
