/*
 * Holds the description and error text of a software operation failure together with the job
 * container id it belongs to. None of these raise change notices, and only IsCancelled can change
 * after construction.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SROErrorMessageContext : ContextBase
    {
        #region Constructor

        public SROErrorMessageContext(string description, string errorInfo, Guid jobConftainerId)
        {
            ErrorInfo = errorInfo;
            Description = description;
            JobConftainerID = jobConftainerId;
        }

        #endregion

        #region Public Property

        public string ErrorInfo { get; }

        public string Description { get; }

        public Guid JobConftainerID { get; }
        public bool IsCancelled { get; set; }

        #endregion
    }
}
