/*
 * Registers, for one product family, DefaultCPRecordClassifier's choice-map classifier under the
 * set name of each feature set map in that family's compile settings. That classifier later finds
 * the feature identifier whose block name matches the record's block and the set map whose name
 * matches the record's parent set, then writes the map's value as an Int64 into the field named by
 * the identifier.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Service.Classifier;
using BL.Compile.Metadata.Service;

namespace BL.Compile.Service.Callback
{
    /// <summary>
    /// This class is used manager the BL record resolver callback's registration and their behaviors
    /// </summary>
    internal class BLValueResolverCallback : IdentifiedCallback<BL.Compile.Interface.ClassifyCPStructureByIdentifiers,
                                                                BL.Compile.Interface.CPStructureClassifierAttribute>
    {
        public override void LoadCallbackConfig(ProductFamily productFamily)
        {
            var featureIdentifierList = CompileMetadataServiceSingleton.Instance.GetCompileSettingService(productFamily).GetFeatureIdentifierList();
            foreach (var item in featureIdentifierList)
            {
                foreach (var setMap in item.FeatureSetMapList)
                {
                    // Each registration uses an identifier with only the product family and an
                    // empty CP version.
                    CallbackIdentifier cbid = new CallbackIdentifier()
                    {
                        ProductFamily = productFamily,
                        CPVersion = string.Empty,
                    };

                    // For example, a set map with SetName "Analog" and Value "2" makes records of
                    // that set get 2 in the identifier's field.
                    AddCallbackLogic(setMap.SetName, cbid, DefaultCPRecordClassifier.ClassifyCPStructureByIdentifiers_ByChoiceMap);
                }
            }
        }
    }
}
