namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using static TALVINOR.RadioFeatures.Utility.ChannelTypeOfFieldIFieldExtensions;

    /// <summary>
    /// <para>Listener of event 'CP_LONEWORKEN.Editable':</para>
    /// <list type="number">
    /// <item><description>1. Dependency on Channel Type and Signaling Type;</description></item>
    /// <item><description>2. Dependency on TRCPKTVC; Only editable and visible when TRCPKTVC is checked; SDM00488504.</description></item>
    /// </list>
    /// <para>Listener of event 'CP_LONEWORKEN.ValueSetter':</para>
    /// <list type="number">
    /// <item><description>1. Call Listener of event 'CP_LONEWORKEN.Editable'.</description></item>
    /// </list>
    /// </summary>
    [ConstraintSettingClass(nameof(RFConstants.ConstraintSettingConstants.ConventionalPersonality), ConstraintLevel.SystemWide)]
    public static class LoneWorker
    {
        //SDM00495907
        /// <summary>
        /// Dependency on Channel Type and Signaling Type
        /// </summary>
        /// <param name="self"></param>
        [HostNode("Editable", NodeNames.CP_LONEWORKEN)]
        public static bool LoneWorker_Editable(INode self)
        {
            // Receive-only channels never allow Lone Worker, whatever the channel type.
            if (self.Parent.IsRxOnly()) return false;

            var field = self.Cast<IField>();
            // Five-tone channels skip the signaling check and stay editable.
            if (!field.IsIn5ToneChannel())
            {
                //PreCondition: Signaling System  != QuikCall II 
                var signalingType = self.Parent.GetSignalingType();
                // An empty signaling type also locks the field, not only QuikCall II.
                return !string.IsNullOrEmpty(signalingType) && signalingType.NotEqualsOrdinal(nameof(RFConstants.SignalingType.QuikCallIISystems));
            }
            return true;
        }

        /// <summary>
        /// passive value setter. If editable return false, value will be reset to be default original value.
        /// </summary>
        /// <param name="self"></param>
        [HostNode("PassiveValueSetter", NodeNames.CP_LONEWORKEN)]
        public static void LoneWorker_ValueSetter(INode self)
        {
            // Whenever the editable rule fails, this resets the field to its default, so every
            // lock condition above also clears a stored value.
            if (!LoneWorker_Editable(self))
                self.Cast<IBoolField>().Reset();
        }
    }
}
