namespace TALVINOR.RadioFeatures.Constraints.BridgeSettings
{
    using System;
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_BRIDGESETTINGS, ConstraintLevel.Internal)]
    public static class BridgeSettingsInternal
    {
        /// <summary>
        ///   True: Editable
        ///   False: Non-editable
        /// </summary>
        /// <param name="self">  </param>
        /// <returns> </returns>
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_BRIDGESETTINGS_LICENSING_PROXY_REQUIRED)]
        public static bool LicensingProxyServer_Editable(INode self)
        {
            // A proxy setting only applies when the licensing server is in online mode.
            return self.GetSiblingNotNull<IBoolField>(CommonConsDef.CONSTNAME_LICENSING_SERVER_ONLINE_MODE).Value;
        }

        /// <summary>
        ///   True: Editable
        ///   False: Non-editable
        /// </summary>
        /// <param name="self">  </param>
        /// <returns> </returns>
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_BRIDGESETTINGS_LICENSING_PROXY_SERVER_URL)]
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_BRIDGESETTINGS_LICENSING_PROXY_SERVER_PORT)]
        public static bool LicensingProxyServerAddress_Editable(INode self)
        {
            // The URL and port become editable only once a proxy is required.
            return self.GetSiblingNotNull<IBoolField>(CommonConsDef.CONSTNAME_LICENSING_PROXY_REQUIRED).Value;
        }

        /// <summary>
        ///   True: Editable
        ///   False: Non-editable
        /// </summary>
        /// <param name="self">  </param>
        /// <returns> </returns>
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_BRIDGESETTINGS_LICENSING_PROXY_SERVER_USERNAME)]
        [HostNode(NodeProperty.Editable, CommonConsDef.NODENAME_BRIDGESETTINGS_LICENSING_PROXY_SERVER_PASSWORD)]
        public static bool LicensingProxyServerUsername_Editable(INode self)
        {
            // Credentials are editable for any authorization type except none, compared ordinally.
            return ConstraintsUtility.NotEqualsOrdinal(self.GetSiblingNotNull<IListField>(CommonConsDef.CONSTNAME_LICENSING_PROXY_AUTHORIZATION_TYPE).Value, LICENSING_PROXY_AUTHORIZATION_TYPE_Lov.NONE.Key);
        }

        /// <summary>
        ///   Check LicensingProxyServerAddress valid.
        /// </summary>
        /// <param name="self">  </param>
        /// <returns> </returns>
        [HostNode(NodeProperty.Valid, CommonConsDef.NODENAME_BRIDGESETTINGS_LICENSING_PROXY_SERVER_URL)]
        public static bool LicensingProxyServerAddress_Valid(INode self)
        {
            // The address is checked only when a proxy is required, so a disabled proxy passes
            // with any text.
            if (self.GetSiblingNotNull<IBoolField>(CommonConsDef.CONSTNAME_LICENSING_PROXY_REQUIRED).Value)
            {
                // If hostNameType is Unknown, it means that the entry has failed checks for each type of host name and is likely to be some other incorrect form
                if (Uri.CheckHostName(self.Cast<IStrField>().Value) == UriHostNameType.Unknown)
                    {
                        // Uri.CheckHostName accepts a bare DNS name or an IPv4 or IPv6 address, so
                        // a full URL with a scheme or a port is rejected.
                        self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.VPMProxyServerInvalid);
                        return false;
                    }
            }

            return true;
        }

        /// <summary>
        ///   Checks the XRT_AUDIO_RECEIVE_PORT valid.
        /// </summary>
        /// <param name="self">  </param>
        /// <returns> </returns>
        [HostNode(NodeProperty.Valid, CommonConsDef.NODENAME_BRIDGESETTINGS_XRT_AUDIO_RECEIVE_PORT)]
        public static bool InboundVRCGatewayVoicePort_Valid(INode self)
        {
            // This mirrors the VRC port check in the other direction, so either field reports a
            // clash between the two.
            if (self.Cast<IIntegerField>().Value == self.GetSiblingNotNull<IIntegerField>(CommonConsDef.CONSTNAME_VRC_AUDIO_RECEIVE_PORT).Value)
            {
                self.SendInvalidError(CPSErrorCodes.PcrSoftwareVRCAudioPortUepIsSameToExternalPort);
                return false;
            }

            return true;
        }

    }
}
