using System;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Base for dialog contexts. ContextBundle carries the node state for this one context object.
    /// </summary>
    [Serializable]
    public abstract class ContextBase : UIModelBase, IContext
    {
        /// <summary>
        /// Get/Set the context bundle which contain the node state for one Context object
        /// </summary>
        public ContextBundle ContextBundle { get; set; }

        /// <summary>
        /// Set when the dialog of this context was closed through its Cancel command.
        /// </summary>
        public bool CancelCommandExecuted { get; set; }

        private string exceptionMessage;

        /// <summary>
        /// The error the dialog shows (a failed command, a mismatch); empty when there is none.
        /// </summary>
        public string ExceptionMessage
        {
            get
            {
                return exceptionMessage;
            }
            set
            {
                if (value != exceptionMessage)
                {
                    exceptionMessage = value;
                    RaisePropertyChanged("ExceptionMessage");
                }
            }
        }
    }
}
