/*
 * Holds only compile-time string constants in one part of the partial Constants class; because C#
 * inlines const values into the code that uses them, changing a value takes effect only in
 * assemblies rebuilt afterwards.
 */
namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Set names, constraint kinds (NodeAspect...) and field names the TALVINOR constraints name.
    /// </summary>
    public static partial class Constants
    {
        /// <summary>
        /// These field-name constants hold their own member name as text, so renaming a member does
        /// not change the string that callers compare.
        /// </summary>
        public const string CS_BPFWVER = "CS_BPFWVER";
        public const string CS_FWVER = "CS_FWVER";
        public const string DBCB_BACKHAULLINKMODE = "DBCB_BACKHAULLINKMODE";
        public const string ENGLISH_HYPHEN = "-";
        public const string NETSET_KMFRADIOID = "NETSET_KMFRADIOID";
        /// <summary>
        /// NODENETWORK and ReferSetNetwork hold the same text, as do NODERADIOS, ReferSetRadios and
        /// BlNames.Radios, and NODEVIRTUALRADIO and ReferSetVirtualRadioModel, so changing one
        /// value breaks the match with its twin.
        /// </summary>
        public const string NODENETWORK = "Network";
        public const string NODERADIOS = "Radios";
        public const string NODEVIRTUALRADIO = "VirtualRadioModel";
        /// <summary>
        /// Each NodeAspect value is the member name without the NodeAspect prefix, e.g.
        /// NodeAspectValid_ItemValue is "Valid_ItemValue".
        /// </summary>
        public const string NodeAspectApplicable = "Applicable";
        public const string NodeAspectPassiveValueSetter = "PassiveValueSetter";
        public const string NodeAspectValid = "Valid";
        public const string NodeAspectValid_ItemValue = "Valid_ItemValue";
        public const string NodeAspectVisible = "Visible";
        /// <summary>
        /// The unsuffixed name starts each series and 2 to 4 follow; the power series switches
        /// spelling at 3 (RS_MAXTXPWR2, then RS_MAXIMUMTXPOWER3).
        /// </summary>
        public const string RS_BANDMAXFREQ = "RS_BANDMAXFREQ";
        public const string RS_BANDMAXFREQ2 = "RS_BANDMAXFREQ2";
        public const string RS_BANDMAXFREQ3 = "RS_BANDMAXFREQ3";
        public const string RS_BANDMAXFREQ4 = "RS_BANDMAXFREQ4";
        public const string RS_BANDMINFREQ = "RS_BANDMINFREQ";
        public const string RS_BANDMINFREQ2 = "RS_BANDMINFREQ2";
        public const string RS_BANDMINFREQ3 = "RS_BANDMINFREQ3";
        public const string RS_BANDMINFREQ4 = "RS_BANDMINFREQ4";
        public const string RS_MAXIMUMTXPOWER3 = "RS_MAXIMUMTXPOWER3";
        public const string RS_MAXTXPWR = "RS_MAXTXPWR";
        public const string RS_MAXTXPWR2 = "RS_MAXTXPWR2";
        public const string RS_MINIMUMTXPOWER3 = "RS_MINIMUMTXPOWER3";
        public const string RS_MINTXPWR = "RS_MINTXPWR";
        public const string RS_MINTXPWR2 = "RS_MINTXPWR2";
        public const string RS_TYPE_R = "RS_TYPE_R";
        /// <summary>
        /// ReferSet values likewise drop their prefix: ReferSetDeviceInfo is "DeviceInfo".
        /// </summary>
        public const string ReferSetDeviceInfo = "DeviceInfo";
        public const string ReferSetDigitalBackhaul = "DigitalBackhaul";
        public const string ReferSetLinkEstablishment = "LinkEstablishment";
        public const string ReferSetNetwork = "Network";
        public const string ReferSetRadios = "Radios";
        public const string ReferSetVirtualRadioModel = "VirtualRadioModel";
    }
}
