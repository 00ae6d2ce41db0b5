/*
 * Registers a pack-only converter for part 3 of NETSET_LIPSERVERIPADDRESS. The base class is given
 * that combined field name, the IP delimiter and index 3.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    /// <summary>
    /// Registered twice: for PCR from the FROM_16_0_0 release on, and for ASTRO with an empty
    /// release string.
    /// </summary>
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_LIPSERVERIPADDRESS3, ProductFamily.PCR, Constants.CpsReleases.FROM_16_0_0)]
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_LIPSERVERIPADDRESS3, ProductFamily.ASTRO, "")]
    public class NetsetLipserveripaddress3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetLipserveripaddress3Converter()
            : base(Constants.NETSET_LIPSERVERIPADDRESS, Constants.IP_DELIMITER, 3)
        {

        }
    }
}
