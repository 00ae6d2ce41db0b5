/*
 * Holds process-wide compile metadata: one layout service shared by all families, and one compile
 * setting service per family, built on first request.
 */
using System.Collections.Concurrent;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Metadata.Service
{
    /// <summary>
    /// The one compile metadata service: layouts of all families, and the compile settings of
    /// each family, read once.
    /// </summary>
    public class CompileMetadataServiceSingleton : ICompileMetadataServiceSingleton
    {
        private readonly ConcurrentDictionary<ProductFamily, CompileSettingService> settings = new ConcurrentDictionary<ProductFamily, CompileSettingService>();

        public static CompileMetadataServiceSingleton Instance { get; } = new CompileMetadataServiceSingleton();

        public ICPLayoutService CPLayout { get; } = new CPLayoutService();

        public CompileSettingService GetCompileSettingService(ProductFamily productFamily)
        {
            // Under a race GetOrAdd may run this factory twice, reading the resources twice, but
            // all callers get the one stored instance.
            return settings.GetOrAdd(productFamily, pf => new CompileSettingService(pf));
        }

        ICompileSettingService ICompileMetadataServiceSingleton.GetCompileSettingService(ProductFamily productFamily)
        {
            return GetCompileSettingService(productFamily);
        }
    }
}
