using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    /// <summary>
    /// <para>Listener of event 'CP_MLTSTSLTEN.Editable':</para>
    /// <list type="number">
    /// <item><description>1. Dependency: Messaging Delay when HMATHR requested</description></item>
    /// </list>
    /// <para>Listener of event 'CP_SYSTEMCONTROLLERMODE.Editable':</para>
    /// <list type="number">
    /// <item><description>1. Dependency: System Controller Mode when HMATHR requested</description></item>
    /// </list>
    /// <para>Listener of event 'CP_INTRPTMSGDLY_RPTR.Editable':</para>
    /// <list type="number">
    /// <item><description>1. Dependency on IP Site Connect Conventional.</description></item>
    /// </list>
    /// <para>Listener of event 'CP_MTSTFCCTP1RSSITHRSHD.Editable':</para>
    /// <list type="number">
    /// <item><description>1. Dependency on IP Site Connect Conventional.</description></item>
    /// </list>
    /// <para>Listener of event 'CP_MTSTFCCTP1RSSITHRSHD_SUBS.Editable':</para>
    /// <list type="number">
    /// <item><description>1. Dependency on IP Site Connect Conventional.</description></item>
    /// </list>
    /// <para>Listener of event 'CP_SYSTEMCONTROLLERMODE.Valid':</para>
    /// <list type="number">
    /// <item><description>1. Dependency on IP Site Connect Conventional; Invalid unless default when IP Site Connect Conventional is not None.</description></item>
    /// </list>
    /// </summary>
    /// <param name="self"></param>
    [ConstraintSettingClass(nameof(RFConstants.ConstraintSettingConstants.ConventionalPersonality), ConstraintLevel.SystemWide)]
    public static class IpSiteConnect
    {
        #region Messaging Delay - IPSwitch

        /// <summary>
        /// Dependency on IP Site Connect Conventional.
        /// </summary>
        /// <param name="self"></param>
        [HostNode("Editable", NodeNames.CP_MLTSTSLTEN)]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_Editable(INode self)
        {
            //Editable when "System Controller Mode" <> enabled
            return self.IsBoolFieldDisabled(NodeNames.CP_SYSTEMCONTROLLERMODE);
        }

        /// <summary>
        /// Dependency on IP Site Connect Conventional.
        /// </summary>
        /// <param name="self"></param>
        [HostNode("Editable", NodeNames.CP_SYSTEMCONTROLLERMODE)]
        public static bool SystemControllerMode_Editable(INode self)
        {
            //Editable when IP Site Connect Conventional is None
            return self.ListFieldIsNullOrEquals(NodeNames.CP_MLTSTSLTEN, CP_MLTSTSLTEN_Lov.NONE.Key);
        }

        /// <summary>
        /// RR01616928
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>

        [HostNode("Editable", NodeNames.CP_INTRPTMSGDLY_RPTR)]
        public static bool MessagingDelay_Editable(INode self)
        {
            // Outside digital channels Messaging Delay is always editable.
            if (self.Cast<IField>().IsInDigitalChannel())
            {
                // When System Controller Mode is on, the field locks; otherwise it needs IP Site
                // Connect set to anything other than None, or left unset.
                if (!self.IsBoolFieldEnabled(NodeNames.CP_SYSTEMCONTROLLERMODE))
                    return self.ListFieldIsNullOrNotEquals(NodeNames.CP_MLTSTSLTEN, CP_MLTSTSLTEN_Lov.NONE.Key);
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// RR01616928
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodeNames.CP_MTSTFCCTP1RSSITHRSHD)]
        [ProductCPVersion(Product = ProductFamily.Garlevik700Series, Version = "-18.00")]
        [ProductCPVersion(Product = ProductFamily.Garlevik700PlusSeries, Version = "-04.00")]
        public static bool RSSIThreshold_dBm_Editable(INode self)
        {
            // The inverse of the case above: outside digital channels the RSSI threshold is always
            // locked.
            if (self.Cast<IField>().IsInDigitalChannel())
            {
                // A null System Controller Mode counts as enabled, which leaves the field
                // editable. Only an explicitly disabled mode makes editing depend on IP Site
                // Connect.
                if (!self.IsBoolFieldNullOrEnabled(NodeNames.CP_SYSTEMCONTROLLERMODE))
                    return self.ListFieldIsNullOrNotEquals(NodeNames.CP_MLTSTSLTEN, CP_MLTSTSLTEN_Lov.NONE.Key);
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// SDM00900653
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", NodeNames.CP_MTSTFCCTP1RSSITHRSHD_SUBS)]
        public static bool RSSIThreshold_dBm_subs_Editable(INode self)
        {
            // On a CB channel the subscriber threshold is always editable, before any other check.
            if (self.ListFieldEquals(NodeNames.CP_CBCHANNEL, CP_CBCHANNEL_Lov.CBCHANNEL.Key))
            {
                return true;
            }
            else if (self.IsRxTx())
            {
                // On an Rx/Tx channel, Admit Criteria must be unset, Channel Free or Correct PL;
                // receive-only channels fall through to false.
                return self.ListFieldIsNullOrEquals(
                    NodeNames.CP_TXINHXPLEN,
                    CP_TXINHXPLEN_Lov.ONCHNNLFREE.Key,
                    CP_TXINHXPLEN_Lov.ONCORRCTPL.Key);
            }
            return false;
        }

        /// <summary>
        /// Dependency on IP Site Connect Conventional.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", NodeNames.CP_SYSTEMCONTROLLERMODE)]
        public static bool SystemControllerMode_valid(INode self)
        {
            // This mirrors SystemControllerMode_Editable, so a value set before IP Site Connect
            // was changed is caught here.
            var field = self.Cast<IBoolField>();
            // A null IP Site Connect goes by ListFieldNotEquals, while the editable rule above
            // treats null as None.
            if (self.ListFieldNotEquals(NodeNames.CP_MLTSTSLTEN, CP_MLTSTSLTEN_Lov.NONE.Key) &&
                field.Value != field.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.SCMDependentOnIPSiteConnect);
                return false;
            }
            return true;
        }
        #endregion
    }
}
