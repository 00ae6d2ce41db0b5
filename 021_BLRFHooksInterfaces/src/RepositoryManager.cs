using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BL.Utility;

namespace BL.RFHooksInterfaces
{
    /// <summary>
    /// A product family's metadata repository: its plug-in assemblies (constraints, compile logic,
    /// CMD BLL special logic, DB upgrade resolvers) and the resources embedded in its metadata
    /// assembly. The assembly lists start from the dictionary given to the constructor, keyed by
    /// the list's name ("ConstraintAssemblies", "CompileLogicAssemblies",
    /// "CMDBLLSpecialLogicAssemblies", "DBUpgradeResolverAssemlies"); a family may load them itself
    /// instead by overriding the getters.
    /// </summary>
    public abstract class RepositoryManager
    {
        protected List<Assembly> ConstraintAssemblies;

        protected List<Assembly> CompileLogicAssemblies;

        protected List<Assembly> CMDBLLSpecialLogicAssemblies;

        protected List<Assembly> DBUpgradeResolverAssemlies;

        protected RepositoryManager(Dictionary<string, List<Assembly>> assemlbyListDictionary)
        {
            if (assemlbyListDictionary == null)
            {
                return;
            }

            assemlbyListDictionary.TryGetValue(nameof(ConstraintAssemblies), out ConstraintAssemblies);
            assemlbyListDictionary.TryGetValue(nameof(CompileLogicAssemblies), out CompileLogicAssemblies);
            assemlbyListDictionary.TryGetValue(nameof(CMDBLLSpecialLogicAssemblies), out CMDBLLSpecialLogicAssemblies);
            assemlbyListDictionary.TryGetValue(nameof(DBUpgradeResolverAssemlies), out DBUpgradeResolverAssemlies);
        }

        public virtual List<Assembly> GetConstraintAssemblies()
        {
            return ConstraintAssemblies;
        }

        public virtual List<Assembly> GetCompileLogicAssemlies()
        {
            return CompileLogicAssemblies;
        }

        public virtual List<Assembly> GetCMDBLLSpecialLogicAssemlies()
        {
            return CMDBLLSpecialLogicAssemblies;
        }

        public virtual List<Assembly> GetDBUpgradeResolverAssemlies()
        {
            return DBUpgradeResolverAssemlies;
        }

        public abstract StreamReader GetResourceStream(string resourceName);

        public abstract T GetResourceData<T>(string resourceName);

        /// <summary>
        /// Names of the embedded resources of the given kind.
        /// </summary>
        public abstract List<string> GetManifest(MetaDataType metadataType);

        public abstract string RetrieveFeatureMapResPrefix();

        public abstract string RetrieveAttributeResPrefix();

        public abstract string RetrieveModelTieringResPrefix();

        public abstract string RetrieveDBFileFolder();

        public abstract string RetrieveDataModelSettingsResPrefix();

        public abstract string DBUpgradeSetsPath { get; }

        /// <summary>
        /// Empty where the family has no ASK field map.
        /// </summary>
        public virtual string RetrieveASKFieldMapPath()
        {
            return string.Empty;
        }

        public virtual string RetrieveDataModelReleaseVersionsPath()
        {
            return string.Empty;
        }

        /// <summary>
        /// The model tiering field resources: those under the "Fields" folder of the model tiering
        /// prefix.
        /// </summary>
        public virtual List<string> GetMTFFieldsResourceNames()
        {
            return ResourcesStartingWith(RetrieveModelTieringResPrefix() + "Fields.");
        }

        /// <summary>
        /// The model tiering resources of newly added fields, under the "NewFields" folder.
        /// </summary>
        public virtual List<string> GetMTFNewFieldsResourceNames()
        {
            return ResourcesStartingWith(RetrieveModelTieringResPrefix() + "NewFields.");
        }

        public virtual string MtfModelInheritanceResourcesName
        {
            get { return null; }
        }

        public virtual string GetMTFModelInheritResourcesName()
        {
            return MtfModelInheritanceResourcesName;
        }

        /// <summary>
        /// The resources of the assembly that sit in the folder of the given kind: field attributes
        /// under the attribute prefix, the others in a folder named after the kind
        /// (".Config.", ".Instance.", ".CPLayout.").
        /// </summary>
        protected List<string> GetAllEmbeddedResources(Assembly assembly, MetaDataType metadataType)
        {
            string[] names = assembly.GetManifestResourceNames();
            if (metadataType == MetaDataType.AttrMetadata)
            {
                string prefix = RetrieveAttributeResPrefix();
                return names.Where(name => name.StartsWith(prefix, StringComparison.Ordinal)).ToList();
            }

            string folder = "." + metadataType + ".";
            return names.Where(name => name.Contains(folder)).ToList();
        }

        private List<string> ResourcesStartingWith(string prefix)
        {
            return GetType().Assembly.GetManifestResourceNames().Where(name => name.StartsWith(prefix, StringComparison.Ordinal)).ToList();
        }
    }
}
