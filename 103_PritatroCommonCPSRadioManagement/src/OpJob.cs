/*
 * Job model built from a BatchOpJobViewSummary; its constructor passes the summary straight to
 * JobBase and adds nothing else.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class OpJob : JobBase
    {
        #region Constructors

        /// <summary>
        ///  The constructor for data manager
        /// </summary>
        public OpJob(BatchOpJobViewSummary emJobSum)
            : base(emJobSum)
        {
        }

        #endregion

    }
}
