using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace BL.Compile.Interface
{
    /// <summary>
    /// What the compile service lends the product families' compile logic while it reads or
    /// builds a codeplug: field values read from a PBA, supported versions and option data.
    /// </summary>
    public interface ICallbackService
    {
        bool IsSupportedCPVersion(ProductFamily productFamily, string cpV);

        List<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, PbaObject pba, string fieldName, DeviceInfo devInfo);

        List<HOption> GetFPSEnabledOptions(ProductFamily productFamily, MVOEntry mvoEntry, PbaObject pba, string securePartVer, DeviceInfo devInfo);

        List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry, DeviceInfo devInfo);

        int? GetDerivedOptionValue(ProductFamily productFamily, string optionTag, int masterFieldValue);

        Dictionary<string, string> GetDerivedOptionsMap(ProductFamily productFamily);
    }
}
