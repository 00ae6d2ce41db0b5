using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

using static TALVINOR.RadioFeatures.Utility.ChannelTypeOfFieldIFieldExtensions;

using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    /// <summary>
    /// <para>Listener of event 'CP_MANDOWNPROFILEITEM.Editable':</para>
    /// <list type="number">
    /// <item><description>1. Disable the 'Man Down Configuration - Mandown profile' when the 'Channel Type' is 'ANALOG' or 'DIGITAL' 
    /// and 'Signaling System' is 'QuikCall II Systems'.
    /// Disable the 'Man Down Configuration - Mandown profile' when the 'Channel Type' is 'Tier II/III Digital', 
    /// and the 'Capacity Max - Physical Network' is 'Universal Repeater'. (Part of Man Down Configuration)</description></item>
    /// <item><description>2. Dependency on Channel Type and Receive Only; 
    /// Disable for 5Tone and RxOnly: hidden; For other channel types + RxOnly: Inherited from the channel type WorkArea.
    /// SDM00488452
    /// </description></item>
    /// </list>
    /// <para>Listener of event 'CP_MANDOWNPROFILEITEM.Valid':</para>
    /// <list type="number">
    /// <item><description>1. Dependency on P25 Conventional.</description></item>
    /// </list>
    /// <para>Listener of event 'CP_MANDOWNPROFILEITEM.* Package':</para>
    /// <list type="number">
    /// <item><description>1. Dependency on P25 Conventional.</description></item>
    /// </list>
    /// </summary>
    /// <param name="self"></param>
    [ConstraintSettingClass(nameof(RFConstants.ConstraintSettingConstants.ConventionalPersonality), ConstraintLevel.SystemWide)]
    public static class Mandown
    {
        /// <summary>
        /// RR01616688 // RR01668896
        /// </summary>
        /// <param name="self"></param>
        [HostNode("Editable", NodeNames.CP_MANDOWNPROFILEITEM)]
        public static bool MandownProfile_Editable(INode self)
        {
            // Rules per channel group. Channel types that match no branch stay editable.
            var field = self.Cast<IField>();
            if (field.IsInAnalogChannel())//Add requirements, CAPMAX_MANDOWN, CAPMAX_DIGITALVOICE
            {
                // GetSiblingNotNull requires the signaling-system sibling to exist on analog
                // channels.
                var signalingSys = self.GetSiblingNotNull<IRefField>(NodeNames.CP_TXSIGSYSIT);
                // Only a real QuikCall II system locks the profile; a prepended value (for example
                // "Radio Default") leaves it editable.
                if(!signalingSys.IsValuePrepend && signalingSys.GetRefSetNameOfRefField() == nameof(RFConstants.SignalingType.QuikCallIISystems))
                    return false;
            }
            else if (field.IsInChannel(ChannelTypes.DigitalConv | ChannelTypes.Select5))
            {
                //1 available if CP_EMSYSIT referenced, 2 hidden if not available
                //PCR.1238128(IPSC option, P25 option, Disable EmergencySystem option, enable ManDown), ManDown profile should be disabled. 
                if(self.GetSiblingNotNull<IRefField>(NodeNames.CP_EMSYSIT).IsValuePrepend)
                    return false;
            }
            else if (field.IsIn5ToneChannel())
            {
                //SDM00488452
                if(self.IsRxOnly())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Dependency on P25 Conventional.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="refRecord"></param>
        /// <returns></returns>
        [HostNode("Valid_Record", NodeNames.CP_MANDOWNPROFILEITEM)]
        public static bool MandownProfile_Valid(INode self, IRecord refRecord)
        {
            // On data channels a man-down profile needs an emergency system reference; this
            // catches values stored before that reference was cleared.
            if (self.Cast<IField>().IsInChannel(ChannelTypes.DigitalConv | ChannelTypes.Select5) && 
                !self.IsRefFieldSetValue(NodeNames.CP_EMSYSIT))
            {
                self.SendInvalidError(CPSErrorCodes.InvalidChAsManDown);
                return false;
            }
            return true;
        }
        /// <summary>
        /// passive value setter. If editable return false, value will be reset to be default original value.
        /// </summary>
        /// <param name="self"></param>
        [HostNode("PassiveValueSetter", NodeNames.CP_MANDOWNPROFILEITEM)]
        public static void MandownProfile_ValueSetter(INode self)
        {
            // When the profile is not editable it is set to None rather than reset, unlike Lone
            // Worker.
            if(!MandownProfile_Editable(self))
                self.Cast<IRefField>().Value = CP_MANDOWNPROFILEITEM_Lov.NONE.Key;
        }
    }
}
