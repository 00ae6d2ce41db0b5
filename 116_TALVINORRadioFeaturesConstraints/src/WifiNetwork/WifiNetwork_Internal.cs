using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.WifiNetwork
{
    /// <summary>
    /// Internal constraint functions for the RecordSet WifiAddress (Network)
    /// </summary>
    [ConstraintSettingClassAttribute(SetName = "WifiNetwork", Level = ConstraintLevel.Internal)]
    public static class WifiNetwork_Internal
    {
        /// <summary>
        /// The function is used to check whether the fields of Wi-Fi Network are editable and return editable value as a result
        /// when AddressRule='Static'
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_STATICIPADDRESS")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_SUBNETMASK")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_DEFAULTGATEWAY")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_PRIMARYDNSSERVER")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WNC_SECONDARYDNSSERVER")]
        public static bool WIFI_Editable(INode self)
        {
            // Static address fields are editable only while the DHCP client is off, since DHCP
            // supplies these values.
            return !(self.GetSibling("WNC_DHCPCLIENTENABLE") as IBoolField).Value;
        }
    }
}
