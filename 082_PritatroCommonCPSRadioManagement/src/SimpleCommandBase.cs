/*
 * Runs a command by first checking CanExecute and then calling the subclass's ExecuteCmd. Failures
 * reach the caller only as the product's own exception types. NullCommand is a command that always
 * refuses to run.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public abstract class SimpleCommandBase:ICommandImplementation
    {
        #region abstract methods
        protected abstract object ExecuteCmd(params object[] paras);
        #endregion

        #region ICommandImplementation Members

        public virtual object Execute(params object[] paras)
        {
            if (!this.CanExecute(paras))
            {
                // A refusal is reported as an out-of-date local data error rather than a false
                // return, so callers of Execute must be ready for an exception.
                throw CommonExceptionHelper.CreateCommonException(CommonErrorCode.CPS_Local_Data_Outof_Date, Resources.RMC_Local_Data_Outof_Date, null);
            }
            else
            {
                try
                {
                    return ExecuteCmd(paras);
                }
                catch (Cps2Exception)
                {
                    // Known product exceptions pass through unchanged, and the bare throw keeps
                    // their original stack trace.
                    throw;
                }
                catch (Pritatro.Common.CustomException.CommonException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    // Use Try/Catch to make sure only RMC convert the known customized exception
                    // Other exception type should be handle by the caller
                    CommonExceptionHelper.ConvertExceptiontAndThrow(ex);

                    // Reached only if the conversion helper returns without throwing; the original
                    // exception travels with the unexpected-exception code.
                    throw new LegacyCommonException(CommonErrorCode.UNEXPECTED_EXCEPTION, ex);
                }
            }
        }

        public virtual bool CanExecute(params object[] paras)
        {
            // Defaults to true, so a subclass that does not override it is never blocked.
            return true;
        }
        #endregion
    }

    internal class NullCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // When run through an Execute that checks CanExecute first, as
            // SimpleCommandBase.Execute does, every call fails with the out-of-date error and
            // ExecuteCmd is not reached.
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return true;
        }
        public NullCommand()
            :base(null,null)
        {
        }
    }
}
