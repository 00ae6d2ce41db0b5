/*
 * Validates the subnet mask field and derives the controller, presence, VRC gateway and system
 * advisor addresses from the sibling base IP cmss_ip_base. Each setter splits the base IP on dots,
 * keeps the first three parts and adds a fixed offset to the fourth: +1 for controller and
 * presence, +4 for the gateway and +5 for the system advisor. The first two setters append a port
 * after a colon, BASEUDPPORT and BASEUDPPORT + 15 respectively. All four setters need a base IP
 * with at least four dot-separated parts and a numeric fourth part.
 */
using System;
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.TCNetwork
{
	/// <summary>
	/// constraints of Network!
	/// </summary>
	/// <remarks>
	/// Response for data internal valid
	/// </remarks>
	[ConstraintSettingClass("TCNetwork", ConstraintLevel.InternalSubset)]
    public static class TCNetwork_Internal
    {
        #region cmss_ip_netmask
        /// <summary>
        /// Member SubnetMask
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "cmss_ip_netmask")]
		public static bool Networkmask_Valid(INode self)
		{
			bool isValid = false;

            string[] subnetMaskArray = ((IStrField)self).Value.Split('.');

            if (subnetMaskArray != null && subnetMaskArray.Length > 0)
			{
				int oneValue = 0;
                if (int.TryParse(subnetMaskArray[0], out oneValue))
				{
					if (oneValue > 0)
					{
						isValid = true;
					}
				}
			}

			if (!isValid)
			{
				self.SendInvalidError(CPSErrorCodes.SUBNET_MASK_ERROR);
			}

			return isValid;
        }
        #endregion

        #region cmss_ip_controllerip
        [HostNode("PassiveValueSetter", "CONTROLLERIP")]
		public static void ControllerIP_ValueSetter(INode self)
        {
			//cmss_ip_base  (base IP)
            string[] baseIPArray = ((IStrField)self.GetSibling("cmss_ip_base")).Value.Split('.');
            
            //Set Value
			((IStrField)self).Value = baseIPArray[0] + "." + baseIPArray[1] + "." + baseIPArray[2] + "." + (Convert.ToInt32(baseIPArray[3], NumberFormatInfo.InvariantInfo) + 1).ToString(NumberFormatInfo.InvariantInfo) + ":" + ((IIntegerField)self.GetSibling("BASEUDPPORT")).Value.ToString(NumberFormatInfo.InvariantInfo);
        }
        #endregion

        #region cmss_ip_presenceip
        [HostNode("PassiveValueSetter", "PRESENCEIP")]
		public static void PRESENCEIP_ValueSetter(INode self)
		{
			//cmss_ip_base  (base IP)
            string[] baseIPArray = ((IStrField)self.GetSibling("cmss_ip_base")).Value.Split('.');

            //Set Value
            ((IStrField)self).Value = baseIPArray[0] + "." + baseIPArray[1] + "." + baseIPArray[2] + "." +
                (Convert.ToInt32(baseIPArray[3], NumberFormatInfo.InvariantInfo) + 1).ToString(NumberFormatInfo.InvariantInfo)
                + ":" +  (((IIntegerField)self.GetSibling("BASEUDPPORT")).Value + 15).ToString(NumberFormatInfo.InvariantInfo);
        }
        #endregion

        #region cmss_ip_vrcgatewayip
        [HostNode("PassiveValueSetter", "VRCGATEWAYIP")]
		public static void VRCGatewayIP_ValueSetter(INode self)
		{
			//cmss_ip_base  (base IP)
            string[] baseIPArray = ((IStrField)self.GetSibling("cmss_ip_base")).Value.Split('.');
                //equal as cmss_ip_presenceip + 3 
            ((IStrField)self).Value = baseIPArray[0] + "." + baseIPArray[1] + "." + baseIPArray[2] + "." + (Convert.ToInt32(baseIPArray[3], NumberFormatInfo.InvariantInfo) + 4).ToString(NumberFormatInfo.InvariantInfo);
        }
        #endregion

        #region cmss_ip_systemadvisorip
        [HostNode("PassiveValueSetter", "SYSTEMAIP")]
		public static void SystemAdvisorIP_ValueSetter(INode self)
		{
			//cmss_ip_base  (base IP)
            string[] baseIPArray = ((IStrField)self.GetSibling("cmss_ip_base")).Value.Split('.');
                 //equal as cmss_ip_presenceip + 4 
            ((IStrField)self).Value = baseIPArray[0] + "." + baseIPArray[1] + "." + baseIPArray[2] + "." + (Convert.ToInt32(baseIPArray[3], NumberFormatInfo.InvariantInfo) + 5).ToString(NumberFormatInfo.InvariantInfo);
        }
		#endregion
	}
}
