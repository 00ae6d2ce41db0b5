/*
 * Merges every CompileSetting resource in a family's repository manifest into one setting object
 * when constructed. All later lookups are then answered from that merged object.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Definitions.RFHandler;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Metadata.Service
{
    /// <summary>
    /// The compile settings of one family, joined from its CompileSetting resources; a family
    /// without any has empty settings.
    /// </summary>
    public class CompileSettingService : ICompileSettingService
    {
        private readonly CompileSetting setting = new CompileSetting();

        public CompileSettingService(ProductFamily productFamily)
        {
            var repositoryManager = IRFHandlerServiceFactory.Instance.GetRFHandlerService(productFamily).GetRepositoryManager();
            // A null manifest counts as empty. Resources merge in manifest order, so each list
            // keeps that order.
            foreach (string name in repositoryManager.GetManifest(MetaDataType.CompileSetting) ?? new List<string>())
            {
                CompileSetting part = repositoryManager.GetResourceData<CompileSetting>(name);
                if (part == null)
                {
                    // A resource that loads as null adds nothing.
                    continue;
                }

                setting.FeatureIdentifierList.AddRange(part.FeatureIdentifierList);
                // A missing ConverterMap or VirtualCPFieldMap in a resource adds nothing. Each
                // resource must still carry non-null FeatureIdentifierList and AliasItemMapList.
                setting.ConverterMap.ConverterList.AddRange(part.ConverterMap?.ConverterList ?? new List<Converter>());
                setting.VirtualCPFieldMap.SETs.AddRange(part.VirtualCPFieldMap?.SETs ?? new List<Set>());
                setting.AliasItemMapList.AddRange(part.AliasItemMapList);
            }
        }

        public List<FeatureIdentifier> GetFeatureIdentifierList()
        {
            return setting.FeatureIdentifierList;
        }

        public ConverterMap GetConverterMap()
        {
            return setting.ConverterMap;
        }

        public VirtualCPFieldMap GetVirtualCPFieldMap()
        {
            return setting.VirtualCPFieldMap;
        }

        public AliasItemMap FindContainerItemName(string itemName)
        {
            // When alias names repeat across resources, the entry from the earliest resource in
            // manifest order wins. No match gives null.
            return setting.AliasItemMapList.FirstOrDefault(s => s.AliasItemName == itemName);
        }
    }
}
