using BL.Core.Interface;
using Pritatro.CommonCPS.ResourceRepository;

using LegacyCustomException = Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// This is a normoal command template.
    /// 
    /// </summary>
    internal abstract class ConfigEditorCommandBase : CommandBase
    {
        #region Override Methods
        /// <summary>
        /// Executes the specified paras.
        /// </summary>
        public override object Execute(params object[] paras)
        {
            // Refusing to run is reported as out-of-date local data rather than a silent no-op.
            if (!CanExecute(paras))
            {
                throw CommonBase.Utility.CommonExceptionHelper.CreateCommonException( 
                    LegacyCustomException.CommonErrorCode.RMCCommandCannotExecuteRefreshData,
                    Resources.RMC_Local_Data_Outof_Date);
            }

            // BeginAction runs inside the try, so a failure there also triggers a rollback.
            try
            {
                BeginAction(paras);
                return this.ExecuteCmd(paras);
            }
            catch
            {
                RollBackAction(paras);
                throw;
            }
            finally
            {
                EndAction(paras);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Begins the action.
        /// </summary>
        public void BeginAction(params object[] paras)
        {
            var doc = GetActionBLDocument(paras);

            if (doc != null)
            {
                doc.BeginAction();
            }
        }

        /// <summary>
        /// Ends the action.
        /// </summary>
        public void EndAction(params object[] paras)
        {
            var doc = GetActionBLDocument(paras);
            if (doc != null)
            {
                doc.EndAction();
            }
        }

        /// <summary>
        /// Rolls the back action.
        /// </summary>
        public virtual void RollBackAction(params object[] paras)
        {
            // The document is fetched again here, so GetActionBLDocument must return the same
            // document on every call.
            var doc = GetActionBLDocument(paras);
            if (doc != null)
            {
                doc.RollBackAction();

                RefreshAferRollBack(paras);
            }
        }

        /// <summary>
        /// Gets the BL document.
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public abstract IBLDocument GetActionBLDocument(params object[] paras);

        /// <summary>
        /// Refreshes the afer roll back.
        /// </summary>
        public abstract void RefreshAferRollBack(params object[] paras);
        #endregion

        #region Protected Methods
        /// <summary>
        /// Executes the CMD.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            return null;
        }
        #endregion
    }
}
