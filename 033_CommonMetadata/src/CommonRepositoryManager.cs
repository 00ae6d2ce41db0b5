using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.Common.CommonLib;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Common.Metadata
{
    /// <summary>
    /// This is how to create a RepositoryManager within the bin. Resources are read from the assembly
    ///     that holds this type, and the DBFile folder is located beside it.
    /// </summary>
    public class CommonRepositoryManager : RepositoryManager
    {
        /// <summary>
        /// Metadata RepositoryManager Subclass.
        /// </summary>
        /// <param name="assemlbyListDictionary"></param>
        public CommonRepositoryManager(Dictionary<string, List<Assembly>> assemlbyListDictionary)
            : base(assemlbyListDictionary) { }

        /// <summary>
        /// These values are manifest resource names: the namespace and folder path joined by dots.
        /// Moving or renaming a folder or file changes the name, and lookups no longer match.
        /// </summary>
        private static readonly string ModelTieringResPrefix = "Common.Metadata.ModelTiering.";
        private static readonly string FeatureMapResPrefix = "Common.Metadata.CompileData.Settings.";
        private static readonly string FieldAttributeResPrefix = "Common.Metadata.FieldAttribute.";
        private static readonly string DBFileFolderName = "DBFile";
        private static readonly string ASKFieldMapPath = "Common.Metadata.ASKFieldMap.CpsToAskFieldMap.xml";
        /// <summary>
        /// Static fields initialize in textual order, so this must stay above DBFileFolder. If it
        /// moved below, Path.Combine would receive null and type initialization would fail. It uses
        /// the assembly that declares this class and is computed once per AppDomain.
        /// </summary>
        private static readonly string MetadataBaseFolder = Path.GetDirectoryName(Assembly.GetAssembly(typeof(CommonRepositoryManager)).Location);

        // Where the DBFile data is stored.
        private static readonly string DBFileFolder = Path.Combine(MetadataBaseFolder, DBFileFolderName);

        // The location in each repository.xml resource file that has the DataModelReleaseVersions
        private static readonly string DataModelReleaseVersions = "Common.Metadata.DBUpgrade.DataModelReleaseVersions.xml";

        // The location in each repository.xml resource file that has the DBUpgradeSets file name.
        private static readonly string dbUpgradeSetsPath = "Common.Metadata.DBUpgrade.DBUpgradeSets.xml";


        /// <summary>
        /// The res prefix that points to the embedded model tiering resources.
        /// </summary>
        /// <returns></returns>
        public override string RetrieveModelTieringResPrefix()
        {
            return ModelTieringResPrefix;
        }

        /// <summary>
        /// For common, this uses the assembly that holds this type.
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public override StreamReader GetResourceStream(string resourceName)
        {
            // GetType() is the runtime type, so a subclass defined in another assembly reads that
            // assembly's resources. The DBFile folder still comes from this class's assembly.
            return Pritatro.Common.CommonLib.EmbeddedResourceManager.GetStreamReader(this.GetType().Assembly, resourceName);
        }

        /// <summary>
        /// For common, this uses the assembly that holds this type.
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public override T GetResourceData<T>(string resourceName)
        {
            // Resolves against the same assembly as GetResourceStream, so both methods see one
            // resource set.
            return Pritatro.Common.CommonLib.EmbeddedResourceManager.GetResource<T>(this.GetType().Assembly, resourceName);
        }

        /// <summary>
        /// Gets the list of embedded resources
        /// </summary>
        /// <param name="metadataType"></param>
        /// <returns></returns>
        public override List<string> GetManifest(MetaDataType metadataType)
        {
            // The manifest comes from the runtime type's assembly, matching GetResourceStream and
            // GetResourceData.
            return GetAllEmbeddedResources(this.GetType().Assembly, metadataType);
        }

        /// <summary>
        /// The res prefix that points to the embedded feature map settings.
        /// </summary>
        /// <returns></returns>
        public override string RetrieveFeatureMapResPrefix()
        {
            return FeatureMapResPrefix;
        }

        /// <summary>
        /// The res prefix that points to the embedded fieldattribute directory.
        /// </summary>
        /// <returns></returns>
        public override string RetrieveAttributeResPrefix()
        {
            return FieldAttributeResPrefix;
        }

        /// <summary>
        /// Where the DBFile data is stored.
        /// </summary>
        /// <returns></returns>
        public override string RetrieveDBFileFolder()
        {
            return DBFileFolder;
        }

        /// <summary>
        /// Gets the data model settings path. Common has no full data model, so this is empty.
        /// </summary>
        public override string RetrieveDataModelSettingsResPrefix()
        {
            // This returns an empty string rather than null.
            return string.Empty;
        }

        /// <summary>
        /// The location of the ASK Field map
        /// </summary>
        /// <returns></returns>
        public override string RetrieveASKFieldMapPath()
        {
            return ASKFieldMapPath;
        }

        /// <summary>
        /// The location in each repository.xml resource file that has the DataModelReleaseVersions
        /// </summary>
        /// <returns></returns>
        public override string RetrieveDataModelReleaseVersionsPath()
        {
            return DataModelReleaseVersions;
        }

        /// <summary>
        /// The location in each repository.xml resource file that has the DBUpgradeSets file name.
        /// </summary>
        public override string DBUpgradeSetsPath
        {
            get
            {
                return dbUpgradeSetsPath;
            }
        }

        /// <summary>
        /// Get CMDBLL implementations.
        /// </summary>
        /// <returns></returns>
        public override List<Assembly> GetCMDBLLSpecialLogicAssemlies()
        {
            // This returns the list held by the base class without filtering it.
            return CMDBLLSpecialLogicAssemblies;
        }
    }
}
