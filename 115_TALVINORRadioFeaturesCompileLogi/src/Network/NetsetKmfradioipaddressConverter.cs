/*
 * Derives the string value of NETSET_KMFRADIOIPADDRESS on unpack. It calls
 * IpAddressRelatedUtil.GetResetIpAddress with NETSET_CAINETID from the first "Radios" record, the
 * sibling NETSET_KMFRADIOID and the constant 1. The converter is registered for MOTOTRBOR7 with
 * "08.04.00" and for DIMAXNG.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_KMFRADIOIPADDRESS", ProductFamily.MOTOTRBOR7, "08.04.00")]
    [BLValueConverter("Network", "NETSET_KMFRADIOIPADDRESS", ProductFamily.DIMAXNG, "")]
    public class NetsetKmfradioipaddressConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            // The "Radios" record set must contain at least one record. The sibling
            // NETSET_KMFRADIOID must exist next to this field, or the NotNull lookups fail.
            var netsetCainetid = dlField.GetRecSetOfTopLevel("Radios")[0].GetFieldNotNull<IIntegerField>("NETSET_CAINETID");
            var netsetKmfradioid = dlField.GetSiblingNotNull<IIntegerField>("NETSET_KMFRADIOID");

            var value = IpAddressRelatedUtil.GetResetIpAddress(netsetCainetid.Value, netsetKmfradioid.Value, 1);

            dlField.Cast<IStrField>().Value = value;
        }
    }
}
