/*
 * Supplies the metadata locations for this radio family: embedded-resource name prefixes, a folder
 * beside the deployed assembly, a special-logic library path and an upgrade-sets resource name.
 * Resources are read from and listed in the assembly of the running type. Folder and file paths
 * are worked out once, when the static fields are first initialised, from the directory this
 * assembly was loaded from.
 */
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.Common.CommonLib;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace TELTERA.Metadata
{
    public class TELTERARepositoryManager : RepositoryManager
    {
        private static string[] ConstraintAssemblyNames = new string[] { "TELTERA.RadioFeatures.Constraints.dll" };
        private static string ConverterAssemblyName = "TELTERA.RadioFeatures.CompileLogic.dll";
        private static string CMDLogicAssemblyName = "TELTERA.CMDBLL.SpecialLogic.dll";

        private static string[] DBUpgradeResolverAssemblyNames = new string[] { "TELTERA.RadioFeatures.DBUpgrade.dll" };


        /// <summary>
        /// Embedded resource names use dots as separators, so each prefix ends with a dot and
        /// selects one group of resources.
        /// </summary>
        private static string FeatureMapResPrefix = "TELTERA.Metadata.CompileData.Settings.";
        private static string FieldAttributeResPrefix = "TELTERA.Metadata.FieldAttribute.";
        private static string DataModelSettingsResPrefix = "TELTERA.Metadata.DBFile.Settings.";
        private static string ModelTieringResPrefix = "TELTERA.Metadata.ModelTiering.";

        private static string DBFileFolderName = "DBFile";
        /// <summary>
        /// Despite its name, this holds an embedded resource name in the same dotted form, not a
        /// file-system path.
        /// </summary>
        private static string dbUpgradeSetsPath = "TELTERA.Metadata.DBUpgrade.DBUpgradeSets.xml";

        /// <summary>
        /// C# runs static initialisers in textual order, so this must stay above the paths that
        /// combine with it; moved below them, Path.Combine would get null and throw.
        /// </summary>
        private static string MetadataBaseFolder = Path.GetDirectoryName(Assembly.GetAssembly(typeof(TELTERARepositoryManager)).Location);

        private static string ConverterAssemblyPath = Path.Combine(MetadataBaseFolder, ConverterAssemblyName);
        private static string CMDLogicAssemblyPath = Path.Combine(MetadataBaseFolder, CMDLogicAssemblyName);
        /// <summary>
        /// For example, with the assembly in C:\App\bin this becomes C:\App\bin\DBFile.
        /// </summary>
        private static string DBFileFolder = Path.Combine(MetadataBaseFolder, DBFileFolderName);

        /// <summary>
        /// The assembly dictionary is handed to the base class unchanged.
        /// </summary>
        public TELTERARepositoryManager(Dictionary<string, List<Assembly>> assemlbyListDictionary)
            : base(assemlbyListDictionary)
        {
        }

        public override StreamReader GetResourceStream(string resourceName)
        {
            // GetType() gives the runtime type, so a subclass in another assembly would read that
            // assembly's resources instead.
            return EmbeddedResourceManager.GetStreamReader(GetType().Assembly, resourceName);
        }

        public override T GetResourceData<T>(string resourceName)
        {
            return EmbeddedResourceManager.GetResource<T>(GetType().Assembly, resourceName);
        }

        public override List<string> GetManifest(MetaDataType metadataType)
        {
            // The base class filters the resources of this assembly by the requested metadata
            // type.
            return base.GetAllEmbeddedResources(GetType().Assembly, metadataType);
        }

        /// <summary>
        /// get feature map resource prefix
        /// </summary>
        public override string RetrieveFeatureMapResPrefix()
        {
            return FeatureMapResPrefix;
        }

        /// <summary>
        /// get model attribute map resource prefix
        /// </summary>
        public override string RetrieveAttributeResPrefix()
        {
            return FieldAttributeResPrefix;
        }

        public override string RetrieveModelTieringResPrefix()
        {
            return ModelTieringResPrefix;
        }

        public override string RetrieveDBFileFolder()
        {
            return DBFileFolder;
        }

        /// <summary>
        /// get data model settings resource prefix
        /// </summary>
        public override string RetrieveDataModelSettingsResPrefix()
        {
            return DataModelSettingsResPrefix;
        }


        public override List<Assembly> GetCMDBLLSpecialLogicAssemlies()
        {
            // The special-logic library is loaded on the first call only, and later calls return
            // the same list. Assembly.LoadFrom throws if the file is missing, and then the list
            // stays null, so a later call tries again.
            if (CMDBLLSpecialLogicAssemblies == null)
            {
                CMDBLLSpecialLogicAssemblies = new List<Assembly> { Assembly.LoadFrom(CMDLogicAssemblyPath) };
            }

            return CMDBLLSpecialLogicAssemblies;
        }

        public override string DBUpgradeSetsPath { get { return dbUpgradeSetsPath; } }
    }
}
