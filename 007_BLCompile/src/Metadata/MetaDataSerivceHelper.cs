using BL.Compile.Definitions;
using BL.Compile.Definitions.RFHandler;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace BL.Compile.Metadata
{
    /// <summary>
    /// The compile manager's mapping must name a ProductFamily member; case is ignored unless the
    /// name is a member as written (MOTOTRBO and Mototrbo differ only in case). An unparsable name
    /// throws rather than falling back to the input family.
    /// </summary>
    static class MetadataSerivceHelper
    {
        /// <summary>
        /// Provide a way to map between BL ProductFamily to CPA ProductFamily
        /// </summary>
        internal static ProductFamily GetMappedCPProductFamilyByBLProductFamily(ProductFamily prdtFmly)
        {
            var mappedPrdtFmlyString = IRFHandlerServiceFactory.Instance.GetRFHandlerService(prdtFmly).GetCompileManager().GetMappedCPLayoutByProductFamily(prdtFmly);
            ProductFamily parsedProductFamily;
            if (!Enum.TryParse(mappedPrdtFmlyString, false, out parsedProductFamily) && !Enum.TryParse(mappedPrdtFmlyString, true, out parsedProductFamily))
            {
                throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "incorrect product family definition in compile: {0}", mappedPrdtFmlyString));
            }
            return parsedProductFamily;
        }
    }
}
