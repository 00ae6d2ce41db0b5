/*
 * Fills the CPS-only field NETSET_CAINETID_CPS, which is disabled in RM, by copying the
 * NETSET_CAINETID value from the first record of the top-level "Radios" set.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_CAINETID_CPS", ProductFamily.CPS, "", EnabledInRM = false)]
    public class NetsetCainetidCpsConverter: UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            // Indexing [0] requires the "Radios" record set to hold at least one record, and the
            // NotNull lookup requires that record to have the child.
            var netsetCainetid = dlField.GetRecSetOfTopLevel("Radios")[0].GetChildNotNull<IIntegerField>("NETSET_CAINETID");
            // The value is converted with the invariant culture, so the result does not depend on
            // the machine's locale settings.
            dlField.Cast<IIntegerField>().Value = Convert.ToInt32(netsetCainetid.CPValue, CultureInfo.InvariantCulture);
        }
    }
}
