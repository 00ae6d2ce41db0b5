/*
 * Unpacks the NETSET_PCFWFLGPLUS list value from the CPValue of its NETSET_PCFWFLG sibling,
 * reversing the key-to-code mapping in NetsetPcfwflgConverter.
 */
using System;


using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_PCFWFLGPLUS, (ProductFamily)8198, "")]
    public class NetsetPcfwflgplusConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            // Convert.ToInt32 with the invariant culture turns the stored value into an int. A
            // null value becomes 0 and so selects STR_DISABLED.
            int netPcfwflg = Convert.ToInt32((dlField.GetSiblingNotNull<IIntegerField>(Constants.NETSET_PCFWFLG).CPValue), NumberFormatInfo.InvariantInfo);
            IListField netPcfwflgPlus = dlField.Cast<IListField>();


            // Codes 0, 1, 2 and 3 give the disabled, USB, Bluetooth and non-IP keys. Any other
            // code, such as 4, leaves the list value unchanged.
            if (netPcfwflg == 0)
            {
                netPcfwflgPlus.Value = Consts.NETSET_PCFWFLGPLUS_Lov.STR_DISABLED.Key;
            }
            else if (netPcfwflg == 1)
            {
                netPcfwflgPlus.Value = Consts.NETSET_PCFWFLGPLUS_Lov.VIAUSB.Key;
            }
            else if (netPcfwflg == 2)
            {
                netPcfwflgPlus.Value = Consts.NETSET_PCFWFLGPLUS_Lov.VIABLUETOOTH.Key;
            }
            else if (netPcfwflg == 3)
            {
                netPcfwflgPlus.Value = Consts.NETSET_PCFWFLGPLUS_Lov.VIANONIP.Key;
            }

        }
    }
}
