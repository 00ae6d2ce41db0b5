/*
 * Packs the NETSET_PCFWFLG integer from its sibling list field NETSET_PCFWFLGPLUS by turning list
 * keys into codes 0 to 3. NetsetPcfwflgplusConverter applies the same mapping in reverse when
 * unpacking.
 */
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    /// <summary>
    /// The product family is a raw numeric cast, the same one the matching unpack converter uses.
    /// </summary>
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_PCFWFLG, (ProductFamily)8198, "")]
    public class NetsetPcfwflgConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IListField netPcfwflgPlus = dlField.GetSiblingNotNull<IListField>(Constants.NETSET_PCFWFLGPLUS);
            IIntegerField netPcfwflg = dlField.Cast<IIntegerField>();

            // The four checks are separate ifs rather than else-if. A list value that matches none
            // of the keys leaves CPValue as it was.
            if (netPcfwflgPlus.Value == Consts.NETSET_PCFWFLGPLUS_Lov.STR_DISABLED.Key)
            {
                netPcfwflg.CPValue = 0;
            }
            if (netPcfwflgPlus.Value == Consts.NETSET_PCFWFLGPLUS_Lov.VIAUSB.Key)
            {
                netPcfwflg.CPValue = 1;
            }
            if (netPcfwflgPlus.Value == Consts.NETSET_PCFWFLGPLUS_Lov.VIABLUETOOTH.Key)
            {
                netPcfwflg.CPValue = 2;
            }
            if (netPcfwflgPlus.Value == Consts.NETSET_PCFWFLGPLUS_Lov.VIANONIP.Key)
            {
                netPcfwflg.CPValue = 3;
            }

        }
    }
}
