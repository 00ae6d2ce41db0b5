/*
 * Applies a single property edit to an IP program system. The named property is set on a clone,
 * and the old and new server models are sent to the update service together with the property
 * name. The item passed in is then refreshed in place from the service's result. Errors reported
 * by the service surface as a LegacyCommonException.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.Common.LegacyCustomException;

    /// <summary>
    /// Command Method: use to edit a IPProgramSystem
    /// </summary>
    internal class EditIpProgramSystemCommand : CommandBase
    {
        /// <summary>
        /// Execual the command
        /// </summary>
        /// <param name="paras">Paras should contain 1.IPProgramSystem item,2.property name,3.new value to set, 4. CommandSource</param>
        /// <returns>Updated IPProgramSystem item</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            string strPropName = paras[1] as string;
            object value = paras[2];

            IPProgramSystem item = paras[0] as IPProgramSystem;
            if (item == null)
            {
                throw new ArgumentOutOfRangeException("paras");
            }

            if (string.IsNullOrEmpty(strPropName))
            {
                throw new ArgumentNullException("paras");
            }

            // Both host fields map onto one HostNameOrAddress property, so either name is
            // rewritten before reflection looks the property up.
            if (string.Equals(strPropName, "MasterHostNameOrAddress") || string.Equals(strPropName, "CMSSHostNameOrAddress"))
            {
                strPropName = "HostNameOrAddress";
            }

            // Editing a clone keeps the original untouched, so the service receives both the
            // before and after states. If the clone is not an IPProgramSystem, nothing is updated
            // and the item is returned unchanged.
            IPProgramSystem copy = item.Clone() as IPProgramSystem;
            if (copy != null)
            {
                //1. Update the copied model
                copy.GetType().GetProperty(strPropName).SetValue(copy, value, null);

                //2. Update DB model.
                string strError;
                var newIPProgramSys = ServiceContainer.Instance.IpProgramSystemService.UpdateIPProgramSystem(item.ToServerModel(), copy.ToServerModel(), strPropName, out strError);
                if (!string.IsNullOrEmpty(strError))
                {
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(CommonErrorCode.RM_FAILED_UPDATE_RADIO, strError);
                }
                // The item passed in is updated in place and returned; if the service returns null
                // it keeps its old values.
                if( newIPProgramSys != null)
                {
                    item.CopyFrom(newIPProgramSys.ToUiModel());
                }
            }

            return item;
        }
    }
}
