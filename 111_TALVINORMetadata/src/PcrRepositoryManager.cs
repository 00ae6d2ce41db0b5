/*
 * Supplies the PCR-specific locations of assemblies and embedded metadata resources to the base
 * repository manager. Four getters load plugin assemblies lazily with Assembly.LoadFrom from the
 * folder this assembly sits in. Each getter has its own lock, so the four lists load
 * independently. The load result is cached in base-class properties. The remaining members return
 * resource-name prefixes, resource streams or filtered manifest listings, all taken from the
 * assembly of the runtime type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.Common.CommonLib;

namespace TALVINOR.Metadata
{
    public class PcrRepositoryManager : RepositoryManager
    {
        #region 内嵌静态KEY

        private const string ConverterAssemblyName = "PCR.RadioFeatures.CompileLogic.dll";

        private const string CMDLogicAssemblyName = "PCR.CMDBLL.SpecialLogic.dll";

        private const string FeatureMapResPrefix = "PCR.Metadata.CompileData.Settings.";

        private const string FieldAttributeResPrefix = "PCR.Metadata.FieldAttribute.";

        private const string ModelTieringResPrefix = "PCR.Metadata.ModelTiering.";

        private const string ModelTieringFieldsResTag = "PCR.Metadata.ModelTiering.Fields.";

        private const string ModelTieringFieldsResTag_Encrypted = "PCR.Metadata.IA.ModelTiering.Fields.";

        private const string ModelTieringNewFieldsResTag_Encrypted = "PCR.Metadata.IA.ModelTiering.NewFields.";

        private const string DataModelSettingsResPrefix = "PCR.Metadata.DBFile.Settings.";

        private const string DbUpgradeSetsPath = "PCR.Metadata.DBUpgrade.DBUpgradeSets.xml";
        private const string DBFileFolderName = "DBFile";

        /// <summary>
        /// Each name here is loaded as one assembly, in array order, by GetConstraintAssemblies.
        /// </summary>
        private static readonly string[] ConstraintAssemblyNames = { "PCR.RadioFeatures.Constraints.dll" };
        private static readonly string[] DBUpgradeResolverAssemblyNames = { "PCR.RadioFeatures.DBUpgrade.dll" };

        /// <summary>
        /// This must stay above the path fields below, because static initializers run in textual
        /// order. Placed after them, it would still be null when Path.Combine runs. For example, if
        /// this assembly lives in directory D, ConverterAssemblyPath becomes D combined with the
        /// converter file name.
        /// </summary>
        private static readonly string MetadataBaseFolder = Path.GetDirectoryName(Assembly.GetAssembly(typeof(PcrRepositoryManager)).Location);

        private static readonly string ConverterAssemblyPath = Path.Combine(MetadataBaseFolder, ConverterAssemblyName);

        private static readonly string CMDLogicAssemblyPath = Path.Combine(MetadataBaseFolder, CMDLogicAssemblyName);
        private static readonly string DBFileFolder = Path.Combine(MetadataBaseFolder, DBFileFolderName);

        private const string ModelInheritance_Encrypted = "PCR.Metadata.IA.ModelTiering.ModelInheritance.xml.rm";

        /// <summary>
        /// There is one lock object per cached list, so loading one kind of assembly never blocks a
        /// caller waiting for another kind.
        /// </summary>
        private static readonly object constraintAssembliesLock = new object();
        private static readonly object compileLogicAssembliesLock = new object();
        private static readonly object cmdBllSpecialLogicAssembliesLock = new object();
        private static readonly object dbUpgradeAssembliesLock = new object();
        #endregion

        public override List<Assembly> GetConstraintAssemblies()
        {
            lock (constraintAssembliesLock)
            {
                // The check runs inside the lock, so concurrent first callers load the assemblies
                // only once.
                if (ConstraintAssemblies == null)
                {
                    var constraintAssemblies = new List<Assembly>();
                    foreach (var constraintAssemblyName in ConstraintAssemblyNames)
                    {
                        var assemblyPath = Path.Combine(MetadataBaseFolder, constraintAssemblyName);
                        constraintAssemblies.Add(Assembly.LoadFrom(assemblyPath));
                    }
                    // The cache is assigned only after every load has succeeded. If LoadFrom
                    // throws, for example because the file is missing, the property stays null and
                    // the next call retries.
                    ConstraintAssemblies = constraintAssemblies;
                }
            }
            return ConstraintAssemblies;
        }

        public override List<Assembly> GetCompileLogicAssemlies()
        {
            lock (compileLogicAssembliesLock)
            {
                // If LoadFrom throws, nothing is assigned, so a later call tries the load again.
                if (CompileLogicAssemblies == null)
                    CompileLogicAssemblies = new List<Assembly> { Assembly.LoadFrom(ConverterAssemblyPath) };
            }
            return CompileLogicAssemblies;
        }

        public override List<Assembly> GetCMDBLLSpecialLogicAssemlies()
        {
            lock (cmdBllSpecialLogicAssembliesLock)
            {
                if (CMDBLLSpecialLogicAssemblies == null)
                    CMDBLLSpecialLogicAssemblies = new List<Assembly> { Assembly.LoadFrom(CMDLogicAssemblyPath) };
            }
            return CMDBLLSpecialLogicAssemblies;
        }

        public override List<Assembly> GetDBUpgradeResolverAssemlies()
        {
            lock (dbUpgradeAssembliesLock)
            {
                if (DBUpgradeResolverAssemlies == null)
                {
                    var resolverAssemblies = new List<Assembly>();
                    foreach (var dbUpgradeResolverAssemblyName in DBUpgradeResolverAssemblyNames)
                    {
                        var assemblyPath = Path.Combine(MetadataBaseFolder, dbUpgradeResolverAssemblyName);
                        resolverAssemblies.Add(Assembly.LoadFrom(assemblyPath));
                    }
                    DBUpgradeResolverAssemlies = resolverAssemblies;
                }
            }
            return DBUpgradeResolverAssemlies;
        }

        /// <summary>
        /// The dictionary goes unchanged to the base constructor. The getters above fill their
        /// caches on demand rather than here.
        /// </summary>
        public PcrRepositoryManager(Dictionary<string, List<Assembly>> assemlbyListDictionary) : base(assemlbyListDictionary)
        {
        }


        public override string DBUpgradeSetsPath => DbUpgradeSetsPath;

        public override string MtfModelInheritanceResourcesName => ModelInheritance_Encrypted;

        /// <summary>
        /// GetType().Assembly is the assembly of the runtime type, so a subclass declared in
        /// another assembly would read its own resources instead.
        /// </summary>
        public override StreamReader GetResourceStream(string resourceName)
        {
            return EmbeddedResourceManager.GetStreamReader(GetType().Assembly, resourceName);
        }

        public override T GetResourceData<T>(string resourceName)
        {
            return EmbeddedResourceManager.GetResource<T>(GetType().Assembly, resourceName);
        }

        public override List<string> GetManifest(MetaDataType metadataType)
        {
            return GetAllEmbeddedResources(GetType().Assembly, metadataType);
        }

        public override string RetrieveFeatureMapResPrefix()
        {
            return FeatureMapResPrefix;
        }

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

        public override string RetrieveDataModelSettingsResPrefix()
        {
            return DataModelSettingsResPrefix;
        }

        public override string RetrieveASKFieldMapPath()
        {
            return string.Empty;
        }

        public override List<string> GetMTFFieldsResourceNames()
        {
            // Matching uses Contains, so a tag anywhere in a name counts. Both tags are needed
            // because "PCR.Metadata.ModelTiering.Fields." does not occur inside the IA name.
            // Neither tag occurs in a "...ModelTiering.NewFields." name, because there "w" rather
            // than "." precedes "Fields.". So this list and the new-fields list never share an
            // entry.
            return GetType().Assembly.GetManifestResourceNames().Where(t => t.Contains(ModelTieringFieldsResTag) || t.Contains(ModelTieringFieldsResTag_Encrypted)).ToList();
        }

        public override List<string> GetMTFNewFieldsResourceNames()
        {
            // Unlike the fields lookup, this requires the tag as an ordinal prefix. A name that
            // has the tag only in the middle is therefore excluded.
            return GetType().Assembly.GetManifestResourceNames().Where(t => t.StartsWith(ModelTieringNewFieldsResTag_Encrypted, StringComparison.Ordinal)).ToList();
        }
    }
}
