/*
 * Unpacks RC_BEACONDUR_SUB as the stored RC_BEACONDUR value multiplied by 120, the reverse of the
 * division in RcBeacondurConverter.
 */
using System;
using System.Globalization;

using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.RC_BEACONDUR_SUB, (ProductFamily)8326, "")]
    public class RcBeacondurSubConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField rcBeaconDurSub = dlField.Cast<IIntegerField>();
            IIntegerField rcBeaconDur = dlField.GetSiblingNotNull<IIntegerField>("RC_BEACONDUR");
            
            // CPValue is read with Convert.ToInt32 and the invariant culture. For example, 3
            // becomes 360. A remainder cut off during packing is not brought back.
            rcBeaconDurSub.Value = (Convert.ToInt32(rcBeaconDur.CPValue, NumberFormatInfo.InvariantInfo)) * 120;
        }
    }
}
