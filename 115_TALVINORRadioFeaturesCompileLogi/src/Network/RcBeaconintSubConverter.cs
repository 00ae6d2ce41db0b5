/*
 * Unpacks RC_BEACONINT_SUB as the stored RC_BEACONINT value multiplied by 10, the reverse of the
 * division in RcBeaconintConverter.
 */
using System;
using System.Globalization;

using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.RC_BEACONINT_SUB, (ProductFamily)8326, "")]
    public class RcBeaconintSubConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField rcBeaconIntSub = dlField.Cast<IIntegerField>();
            IIntegerField rcBeaconInt = dlField.GetSiblingNotNull<IIntegerField>("RC_BEACONINT");
            
            // CPValue is read with Convert.ToInt32 and the invariant culture. For example, 7
            // becomes 70. A remainder cut off during packing is not brought back.
            rcBeaconIntSub.Value = (Convert.ToInt32(rcBeaconInt.CPValue, NumberFormatInfo.InvariantInfo)) * 10;
        }
    }
}
