using System;

using BL.Core.Interface;

using Pritatro.Common.CustomException;

using CommonConsts = TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.BridgeSettings
{
    #region BridgeSettings Internal Constraint Class
    /// <summary>
    /// Methods here are bound by attribute to a field name and rule kind, so renaming a method is
    /// harmless but changing a HostNode string rebinds the rule.
    /// </summary>
    [ConstraintSettingClass("BridgeSettings", ConstraintLevel.Internal)]
    public static class BridgeSettings_Internal
    {
        /// <summary>
        /// Proxy server is editable if Licensing Server online is checked
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "LICENSING_PROXY_REQUIRED")]
        public static bool LicensingProxyServer_Editable(INode self)
        {
            // Editability depends only on the online-mode flag, so clearing that flag locks the
            // proxy checkbox but does not clear its value.
            var bOnlineMode = self.GetSibling("LICENSING_SERVER_ONLINE_MODE") as IBoolField;
            return bOnlineMode.Value;
        }

        /// <summary>
        /// Proxy server address and port are editable if Proxy Server used is checked
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "LICENSING_PROXY_SERVER_URL")]
        [HostNode("Editable", "LICENSING_PROXY_SERVER_PORT")]
        public static bool LicensingProxyServerAddress_Editable(INode self)
        {
            // Address and port follow the proxy checkbox alone, not online mode, so they can stay
            // editable while the proxy checkbox itself is locked.
            var bProxyUsed = self.GetSibling("LICENSING_PROXY_REQUIRED") as IBoolField;
            return bProxyUsed.Value;
        }

        /// <summary>
        /// Proxy server username and password are editable if Authentication is Basic or NTLM
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "LICENSING_PROXY_SERVER_USERNAME")]
        [HostNode("Editable", "LICENSING_PROXY_SERVER_PASSWORD")]
        public static bool LicensingProxyServerUsername_Editable(INode self)
        {
            // Any authorization type other than NONE opens both credential fields, so a new list
            // entry is treated as needing credentials.
            var proxyAuthMode = self.GetSibling("LICENSING_PROXY_AUTHORIZATION_TYPE") as IListField;
            return proxyAuthMode.Value != CommonConsts.LICENSING_PROXY_AUTHORIZATION_TYPE_Lov.NONE.Key;
        }

        /// <summary>
        /// If proxy server used is checked, the url must be validle
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "LICENSING_PROXY_SERVER_URL")]
        public static bool LicensingProxyServerAddress_Valid(INode self)
        {
            // The address is only checked while the proxy is used, so an empty or malformed
            // address passes when the checkbox is clear.
            var bProxyUsed = self.GetSibling("LICENSING_PROXY_REQUIRED") as IBoolField;
            var strProxyServerAddress = self as IStrField;
            if((bProxyUsed.Value) && (Uri.CheckHostName(strProxyServerAddress.Value) == UriHostNameType.Unknown))
            {
                self.SendInvalidError(CPSErrorCodes.CR_LicensingProxyServerAddress_Invalid);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check if the Inbound VRC Gateway/Voice Port and VRC Audio Receive Port is same or not
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "XRT_AUDIO_RECEIVE_PORT")]
        public static bool InboundVRCGatewayVoicePort_Valid(INode self)
        {
            // This rule runs on XRT_AUDIO_RECEIVE_PORT and compares it with
            // VRC_AUDIO_RECEIVE_PORT; the external rule makes the same check from the other field,
            // so either edit reports the clash.
            var voicePort = self as IIntegerField;
            var receivePort = self.GetSibling("VRC_AUDIO_RECEIVE_PORT") as IIntegerField;
            // Equal values, for example 5000 and 5000, fail; any other pair passes, with no range
            // check here.
            if(voicePort.Value == receivePort.Value)
            {
                self.SendInvalidError(CPSErrorCodes.CR_InboundVRCGateway_VoicePort_Same_VRCAudioReceivePort);
                return false;
            }
            return true;
        }
    }

    #endregion BridgeSettings Internal Constraint Class
}
