/*
 * Packs CP_ROUTEGATEWAYIP3, part 3 of the dot-separated route gateway value, for EMERALD_DEVICES.
 * When the DMR3_SITE sibling selects a site, that site's SLIST_ROUTEGATEWAYIP string is split on
 * '.' and part 3 is parsed as an invariant-culture integer. Without a site,
 * BaseCpRoutegatewayipConverter packs part 3 of CP_EMERALDROUTEGATEWAYIP instead.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using System;
    using System.Globalization;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;
    using static Pritatro.Common.LegacyCustomException.LegacyCommonExceptionFactory;

    /// <summary>
    /// CP_ROUTEGATEWAYIP3 converter
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_ROUTEGATEWAYIP3.ElementName, ProductFamily.EMERALD_DEVICES)]
    public class CpRoutegatewayip3Converter : CPIntegerConverter
    {
        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="dlField">The field</param>
        public override void Pack(IField dlField)
        {
            var site = (dlField.GetSibling<IRefField>(BlElementsConst.DMR3_SITE.ElementName))?.SelRecord;
            if (site != null)
            {
                var siteRouteGateWayIP = site.GetFieldNotNull<IStrField>(BlElementsConst.DMR3Site.SLIST_ROUTEGATEWAYIP);

                // For parts "12", "34", "56" and "78", this field packs 78. Any parts after the
                // fourth are ignored.
                var octets = siteRouteGateWayIP.Value.Split('.');

                try
                {
                    // The indexing happens inside the try, so a value with fewer than four parts
                    // also ends in the conversion exception below.
                    dlField.CPValue = Convert.ToInt32(octets[3], NumberFormatInfo.InvariantInfo);
                }
                catch (Exception e)
                {
                    throw LegacyCommonException_ConvertFaild(
                        FormattableString.Invariant($"[{dlField?.FullName}] Cannot parse source field ({BlElementsConst.DMR3Site.SLIST_ROUTEGATEWAYIP}, 3, '.') value '{siteRouteGateWayIP.Value}'."), e);
                }
            }
            else
            {
                new BaseCpRoutegatewayipConverter("CP_EMERALDROUTEGATEWAYIP", '.', 3).Pack(dlField);
            }
        }
    }
}
