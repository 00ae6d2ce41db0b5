using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.Common.CommonLib;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Common.Metadata
{
    /// <summary>
    /// Supplies the fixed resource names and folders for the common metadata assembly to the
    /// RepositoryManager base.
    /// </summary>
    public class CommonRepositoryManager : RepositoryManager
    {
        public CommonRepositoryManager(Dictionary<string, List<Assembly>> assemlbyListDictionary) : base(assemlbyListDictionary) { }

        /// <summary>
        /// Genearl Use. Retrieves the resource name prefix of the ModelTiering embedded resources
        /// </summary>
        /// <returns></returns>
        public override string RetrieveModelTieringResPrefix()
        {
            return ModelTieringResPrefix;
        }

        #region Embedded Resources
        /// <summary>
        /// Genearl Use. Retrieves embedded resource of the giving fully qualified resource path name
        /// </summary>
        /// <param name="resourceName">The name of single Embedded Resource, without file extension</param>
        /// <returns></returns>
        public override StreamReader GetResourceStream(string resourceName)
        {
            // Reads from the assembly that declares the runtime type, so a subclass in another
            // assembly reads its own resources rather than these.
            return EmbeddedResourceManager.GetStreamReader(GetType().Assembly, resourceName);
        }

        /// <summary>
        /// Genearl Use. Retrieves embedded resource of the giving fully qualified resource path name
        /// </summary>
        /// <typeparam name="T">Deserialize Class, default with null</typeparam>
        /// <param name="resourceName">The name of single Embedded Resource, without file extension</param>
        /// <returns>Default with null</returns>
        public override T GetResourceData<T>(string resourceName)
        {
            return EmbeddedResourceManager.GetResource<T>(GetType().Assembly, resourceName);
        }

        /// <summary>
        /// Retrieves Manifest of Embedded Resources Resources.
        /// </summary>
        /// <param name="metadataType">The metadata type</param>
        /// <returns></returns>
        public override List<string> GetManifest(MetaDataType metadataType)
        {
            // Lists resources from the same assembly as GetResourceStream, so every name it
            // returns can be passed back to that method.
            return GetAllEmbeddedResources(GetType().Assembly, metadataType);
        }
        #endregion

        #region Overriden Method: 02 for Settings Based
        public override string RetrieveFeatureMapResPrefix()
        {
            return FeatureMapResPrefix;
        }

        public override string RetrieveAttributeResPrefix()
        {
            return FieldAttributeResPrefix;
        }

        public override string RetrieveDBFileFolder()
        {
            return DBFileFolder;
        }

        public override string RetrieveDataModelSettingsResPrefix()
        {
            // This repository has no data model settings resources, so an empty prefix is returned
            // instead of null.
            return string.Empty;
        }

        public override string RetrieveASKFieldMapPath()
        {
            return ASKFieldMapPath;
        }

        public override string RetrieveDataModelReleaseVersionsPath()
        {
            return DataModelReleaseVersions;
        }

        public override List<Assembly> GetCMDBLLSpecialLogicAssemlies()
        {
            return CMDBLLSpecialLogicAssemblies;
        }

        /// <summary>
        /// A full resource name, not a file path, although the name says Path.
        /// </summary>
        public override string DBUpgradeSetsPath { get { return dbUpgradeSetsPath; } }

        #endregion Overriden Method 01

        #region Class Variables
        /// <summary>
        /// Prefixes end with a dot so that a resource's own name can be appended straight after
        /// them when names are built or matched.
        /// </summary>
        private static string ModelTieringResPrefix = "Common.Metadata.ModelTiering.";
        private static string ConstraintAssemblyName = "Common.RadioFeatures.Constraints.dll";
        private static string FeatureMapResPrefix = "Common.Metadata.CompileData.Settings.";
        private static string FieldAttributeResPrefix = "Common.Metadata.FieldAttribute.";
        private static string DBFileFolderName = "DBFile";
        private static string ASKFieldMapPath = "Common.Metadata.ASKFieldMap.CpsToAskFieldMap.xml";
        /// <summary>
        /// Resolved once, when the type is first used, from the folder this assembly was loaded
        /// from, so DBFileFolder and ConstraintAssemblyPath follow the deployed assembly rather
        /// than the working directory.
        /// </summary>
        private static string MetadataBaseFolder = Path.GetDirectoryName(Assembly.GetAssembly(typeof(CommonRepositoryManager)).Location);
        private static string ConstraintAssemblyPath = Path.Combine(MetadataBaseFolder, ConstraintAssemblyName);
        /// <summary>
        /// An absolute path on disk built from the assembly folder, unlike the other values here,
        /// which are embedded resource names.
        /// </summary>
        private static string DBFileFolder = Path.Combine(MetadataBaseFolder, DBFileFolderName);
        private static string DataModelReleaseVersions = "Common.Metadata.DBUpgrade.DataModelReleaseVersions.xml";
        private static string dbUpgradeSetsPath = "Common.Metadata.DBUpgrade.DBUpgradeSets.xml";
        #endregion Class Variables
    }
}
