/*
 * Command that, while a server connection is reported, returns the user role names read from the
 * server except the literal "AllUsers". It refuses any call that does not pass exactly one
 * RoleSetting argument.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.Global;
    using System;
    using System.Linq;

    class GetRolesForCurrentUserCommand : CommandBase
    {
        #region Public Methods

        public override bool CanExecute(params object[] paras)
        {
            if (RuntimeInfo.IsConnected)
            {
                return true;
            }

            return false;
        }

        #endregion Public Methods

        #region Protected Methods

        protected override object ExecuteCmd(params object[] paras)
        {
            const int ParaCount = 1;
            const int ParaIndexRoleSetting = 0;

            // The RoleSetting is only checked for type; its content does not affect the result.
            if (paras.Length == ParaCount && paras[ParaIndexRoleSetting] is UIModels.RoleSetting)
            {
                return SharedServices.ServerAccessor.GetInstance(true).GetRmUserRoles().Where(r => r != "AllUsers").ToArray();
            }

            throw new ArgumentException(string.Format("Invalid arguments: {0}", "paras"));
        }

        #endregion Protected Methods
    }
}
