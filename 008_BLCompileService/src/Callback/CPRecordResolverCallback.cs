/*
 * Collects FindMappedBLRecsetForCPRecord resolvers from BLRecsetResolverAttribute markings flagged
 * as CP record resolvers. It also registers a default resolver for every feature block that a
 * product family's compile settings list.
 */
using BL.Compile.Interface;
using BL.Compile.Metadata;
using BL.Compile.Metadata.Service;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Service.Callback
{
    internal class CPRecordResolverCallback : IdentifiedCallback<FindMappedBLRecsetForCPRecord, BLRecsetResolverAttribute>
    {
        /// <summary>
        /// overwrite
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        public override bool IsTargetAttribute(BLRecsetResolverAttribute attr)
        {
            return attr.IsCPRecordResolver;
        }
        public override void LoadCallbackConfig(ProductFamily productFamily)
        {
            // Each feature identifier's block name becomes a callback name mapped to
            // DefaultCPRecordResolver.FindMappedBLRecset_ClassifyByChoiceMap. As with any
            // registration, GetCallback returns whichever entry for that name was added first and
            // matches.
            foreach (var fi in CompileMetadataServiceSingleton.Instance.GetCompileSettingService(productFamily).GetFeatureIdentifierList())
            {
                AddCallbackLogic(fi.BlockName, new CallbackIdentifier() { ProductFamily = productFamily, CPVersion = ""}, (FindMappedBLRecsetForCPRecord)DefaultCPRecordResolver.FindMappedBLRecset_ClassifyByChoiceMap);
            }
        }
    }
}
