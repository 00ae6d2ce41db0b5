/*
 * These converters compute a field's CP value from other data rather than from the field alone.
 * The SMA period comes from whichever prefixed feature flag is enabled. The VRC bridge ports and
 * gateway IP come from the first top-level MNISNetwork and TCNetwork records. A status message
 * list reference comes from the sibling entry reference's packed value. Each converter reads
 * record sets by name and indexes [0], so those top-level sets need at least one record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("VirtualRadioOptions", "CFS_SMAPERIOD", ProductFamily.MTPX)]
    public class SMA_Converter : CPListConverter
    {
        private const string smaPrefix = "CFS_SMA_";

        public override void Pack(IField dlField)
        {
            IRecord rec = dlField.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            string enabled = string.Empty;
            // The last enabled CFS_SMA_ child in child order wins; the cast runs only after the
            // prefix matches, because && short-circuits.
            var enabledFeature = rec.Children.Where(node => node.Name.StartsWith(smaPrefix, StringComparison.Ordinal) && ((IListField)node).Value.Equals(CFS_FEATURE_Lov.CFS_ENABLED.Key, StringComparison.Ordinal)).LastOrDefault();
            enabled = enabledFeature?.Name;

            // Maps each enabled-feature field name to its period text for this master field. For
            // example, if the chosen field maps to "5", CPValue becomes 5; no enabled field, no
            // map entry, or non-numeric text all fall to the default 1.
            Dictionary<string, string> smaPeriodValues = TALVINOR.ModelTiering.Special.DerivedOptionsAccessor.Instance.GetDerivedOptionsEnabledValuesForMasterField(dlField.Name);
            string smaperiod = string.Empty;

            if (enabled != null && smaPeriodValues.TryGetValue(enabled, out smaperiod))
            {
                int sma;

                if (int.TryParse(smaperiod, out sma))
                {
                    dlField.CPValue = sma;
                    return;
                }
            }
            //set default value '1'
            dlField.CPValue = 1;
        }

        public override void UnPack(IField dlField)
        {
            Dictionary<string, string> smaPeriodValues = TALVINOR.ModelTiering.Special.DerivedOptionsAccessor.Instance.GetDerivedOptionsEnabledValuesForMasterField(dlField.Name);
            // FirstOrDefault on a dictionary yields a default pair with a null Key when nothing
            // matches, and IsNullOrEmpty treats that as disabled. For example, a packed 1 with no
            // entry whose value is "1" unpacks as CFS_DISABLED.
            string enabled = smaPeriodValues.FirstOrDefault(x => x.Value != null && x.Value.Equals(dlField.CPValue.ToString(), StringComparison.Ordinal)).Key;

            if (!string.IsNullOrEmpty(enabled))
            {
                (dlField as IListField).Value = CFS_FEATURE_Lov.CFS_ENABLED.Key;
            }
            else
            {
                (dlField as IListField).Value = CFS_FEATURE_Lov.CFS_DISABLED.Key;
            }
        }
    }

    /// <summary>
    /// Packs the VRC outbound gateway voice port number from MNIS model.
    /// </summary>
    [BLValueConverter("BridgeSettings", "VRC_AUDIO_SEND_PORT", ProductFamily.VRC)]
    public class OutboundVRCGatewayVoicePort_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var mnisRec = dlField.GetRecSetOfTopLevel("MNISNetwork")[0];
            var outboundVoicePort = mnisRec.GetField("MNISNW_VOICE_LISTENER_UDP_PORT") as IIntegerField;
            // A missing or non-integer port field packs as 0.
            dlField.CPValue = outboundVoicePort != null ? outboundVoicePort.Value : 0;
        }
    }

    [BLValueConverter("BridgeSettings", "VRC_TCP_Port", ProductFamily.VRC)]
    public class VRCGatewayServerPort_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var mnisRec = dlField.GetRecSetOfTopLevel("MNISNetwork")[0];
            var serverPort = mnisRec.GetField("MNISNW_VOICE_SERVER_TCP_PORT") as IIntegerField;
            dlField.CPValue = serverPort != null ? serverPort.Value : 0;
        }
    }

    [BLValueConverter("BridgeSettings", "VRC_IP_ADDRESS", ProductFamily.VRC)]
    public class VRCGatewayIP_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var tcNetworkRec = dlField.GetRecSetOfTopLevel("TCNetwork")[0];
            var gatewayIP = tcNetworkRec.GetField("VRCGATEWAYIP") as IStrField;
            // A missing gateway field packs as 0.0.0.0.
            dlField.CPValue = gatewayIP != null ? gatewayIP.Value : "0.0.0.0";
        }
    }

    /// <summary>
    /// Unpacks the status message list that holds the referenced status message entry.
    /// </summary>
    [BLValueConverter("OneTouchAccessItems", "OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS", ProductFamily.PROSPR)]
    public class OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// UnPack reads the sibling entry field's packed value, not this field's own value.
        /// </summary>
        public OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS_Converter()
        {
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            var field = ConvertTo<IRefField>(dlField);
            var entryField = field.GetSibling("OTC_DMR3STATUSMESSAGELISTENTRYITEM") as IRefField;
            IRecSet statusLists = dlField.Document.Root.GetRecSetOfTopLevel("DMR3StatusMessageList");
            var refValue = entryField.CPValue as ReferenceValue;

            // No packed reference, or a resolved prepend choice, sets this field to the name of
            // the first prepend entry.
            if (refValue == null || (refValue.ResolveStatus == ResolvedStatus.Resolved && refValue.IsPrependValue))
            {
                field.Value = field.PrependKeyValueList[0].Value.Name;
                return;
            }

            // Searches every status message list for an item with the referenced entry's UUID; the
            // first list that holds it becomes this field's reference, and if none holds it the
            // code below throws.
            foreach (IRecord statusList in statusLists)
            {
                foreach (IRecord item in statusList.GetRecSetFromSelf("DMR3StatusMessageListItems"))
                {
                    if (item.UUID == refValue.ReferRecord.UUID)
                    {
                        CompileUtility.SetupBLReference(field, statusList);
                        return;
                    }
                }
            }

            throw new Exception("cannot find refering Status Message list: " + field.FullName);
        }
    }
}
