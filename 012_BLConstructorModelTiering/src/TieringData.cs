using System.Collections.Generic;
using System.Xml;
using BL.Constructor.ModelTiering;
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Utilities.RepositoryManager
{
    /// <summary>
    /// The model tiering resources of one PAC type as loaded from its repository manager.
    /// </summary>
    public class TieringData
    {
        public AliasMap ModelTieringAliasMap { get; set; }
        public Fields ModelTieringFieldes { get; set; } = new Fields();
        public XmlDocument ModelTieringPCI { get; set; }
        public SupportedHOptions ModelTieringHOption { get; set; }
        public Recordsets ModelTieringRecset { get; set; }
        public SupportedVersions ModelTieringSupportedVersion { get; set; }
        public bool IsExpressAdditinalPropertyProcessed { get; set; }
    }

    /// <summary>
    /// Tiering data and FPS options per PAC type, loaded once for the process.
    /// </summary>
    public static class TieringDataCache
    {
        public static Dictionary<PACType, TieringData> MTFData { get; } = new Dictionary<PACType, TieringData>();
        public static Dictionary<PACType, List<string>> FPSOptions { get; } = new Dictionary<PACType, List<string>>();
    }

    public static class SupportedVersionAccessor
    {
        /// <summary>
        /// SupportedVersions.xml under the model tiering prefix of the PAC type's repository.
        /// </summary>
        public static SupportedVersions GetSupportedVersions(string prefix, PACType pacType, IRFHandlerFactory rfHandlerFactory)
        {
            return rfHandlerFactory.GetRepositoryManager(pacType).GetResourceData<SupportedVersions>($"{prefix}SupportedVersions.xml");
        }
    }
}
