using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace BL.Operations.PacSpecialLogic
{
    /// <summary>
    /// A PAC's own steps of the BL operations (handler name "PacSpecialLogic"): MVO entries and
    /// options, the original radio information of a configuration and virtual preload fields.
    /// </summary>
    public interface IPacSpecialLogic
    {
        void AppendAppOptionsToMVOEntry(MVOEntry mvoEntry, IList<string> appOptions);

        BLVersion GetVersionForQueryFPSFields(KeyValuePair<Radio, Codeplug> radioPair);

        OptionsCollection GenerateOptionsCollection(List<HOption> hOptions, ProductFamily productFamily);

        MVOEntry InitMvoEntry(SelectMVOArguments selectMVOArguments);

        List<HOption> ConvertToHOption(OptionsCollection optionsCollection, ProductFamily productFamily);

        void FillOriginalMVOInformationIntoConfig(Configuration configuration, KeyValuePair<Radio, Codeplug> EMRadio);

        bool FixupCanReset(string fieldName, bool canReset);

        string GetVirtualPreloadField(string setType, string fieldName, IDictionary<string, string> preparedFields);

        FeaturesExchangeData CPSFill_CFSFeatureExchangeData(PbaObject targetPba, ProductFamily productFamily, Radio radioData, DeviceInfo devInfo, List<CpsFeatureItem> featureNames);
    }
}
