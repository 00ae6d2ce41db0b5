/*
 * Registers, for one product family, the default record resolver under the set name of each
 * feature set map found in that family's compile settings, so record resolution for those sets
 * goes to DefaultBLRecordResolver.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Service.Resolver;
using BL.Compile.Metadata.Service;

namespace BL.Compile.Service.Callback
{
    /// <summary>
    /// This class is used manager the BL record resolver callback's registration and their behaviors
    /// </summary>
    internal class BLRecordResolverCallback : IdentifiedCallback<
        BL.Compile.Interface.FindMappedCPStructureForBLRecord,
        BL.Compile.Interface.CPStructureResolverAttribute>
    {
        public override void LoadCallbackConfig(ProductFamily productFamily)
        {
            // The feature identifier list comes from the compile setting service for the product
            // family being loaded.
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

                    // The same resolver method is registered once per set map, so a set name that
                    // appears in several feature identifiers is added more than once.
                    AddCallbackLogic(setMap.SetName, cbid, DefaultBLRecordResolver.FindMappedCPBlockTypeForBLRecord_ClassifyByChoiceMap);
                }
            }
        }
    }
}
