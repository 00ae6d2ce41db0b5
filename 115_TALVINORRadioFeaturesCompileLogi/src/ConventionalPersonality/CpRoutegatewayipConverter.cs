/*
 * Registers the CP_EMERALDROUTEGATEWAYIP converter for EMERALD_DEVICES with no logic of its own.
 * The constructor hands its base class the '.' separator and the four CP_ROUTEGATEWAYIP element
 * names.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// CP_EMERALDROUTEGATEWAYIP converter
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, "CP_EMERALDROUTEGATEWAYIP", ProductFamily.EMERALD_DEVICES)]
    public class CpRoutegatewayipConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// The array order 0, 1, 2, 3 matches the part index that each CpRoutegatewayipN converter
        /// splits out.
        /// </summary>
        public CpRoutegatewayipConverter() : base('.', new string[] { BlElementsConst.CP_ROUTEGATEWAYIP0.ElementName, BlElementsConst.CP_ROUTEGATEWAYIP1.ElementName, BlElementsConst.CP_ROUTEGATEWAYIP2.ElementName, BlElementsConst.CP_ROUTEGATEWAYIP3.ElementName })
        {
        }
    }
}
