/*
 * Supplies the PCR settings that the repository base needs: which assembly files to load for
 * constraints, compile logic, CMD special logic and DB upgrade resolvers, which embedded-resource
 * name prefixes to use, and where the DB file folder is. Assembly files are resolved against the
 * folder of the assembly that holds this class. Each assembly list is loaded on first request
 * under its own static lock and then reused. Resource lookups read from the assembly of the
 * object's runtime type. The model tiering name filters keep the encrypted model inheritance
 * resource out of the new-field list and return its name separately.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Pritatro.Common.CommonLib;
using BL.RFHooksInterfaces;
using BL.Utility;

namespace TALVINOR.Metadata
{
    public class PCRRepositoryManager : RepositoryManager
    {
        /// <summary>
        /// Each name here is joined to MetadataBaseFolder and loaded by GetConstraintAssemblies, so
        /// adding a name adds one more assembly to that list.
        /// </summary>
        private static readonly string[] ConstraintAssemblyNames = new string[] { "PCR.RadioFeatures.Constraints.dll" };

        private static readonly string ConverterAssemblyName = "PCR.RadioFeatures.CompileLogic.dll";
        private static readonly string CMDLogicAssemblyName = "PCR.CMDBLL.SpecialLogic.dll";
        private static readonly string[] DBUpgradeResolverAssemblyNames = new string[] { "PCR.RadioFeatures.DBUpgrade.dll" };
        private static readonly string FeatureMapResPrefix = "PCR.Metadata.CompileData.Settings.";
        private static readonly string FieldAttributeResPrefix = "PCR.Metadata.FieldAttribute.";
        private static readonly string ModelTieringResPrefix = "PCR.Metadata.ModelTiering.";

        /// <summary>
        /// This tag and the encrypted one below are matched with Contains in
        /// GetMTFFieldsResourceNames, so they may appear anywhere in a resource name, not only at
        /// its start.
        /// </summary>
        private static readonly string ModelTieringFieldsResTag = "PCR.Metadata.ModelTiering.Fields.";
        private static readonly string ModelTieringFieldsResTag_Encrypted = "PCR.Metadata.IA.ModelTiering.Fields.";
        /// <summary>
        /// This tag is matched with an ordinal StartsWith, and it is also the prefix used to build
        /// the model inheritance resource name.
        /// </summary>
        private static readonly string ModelTieringNewFieldsResTag_Encrypted = "PCR.Metadata.IA.ModelTiering.NewFields.";
        
        private static readonly string DataModelSettingsResPrefix = "PCR.Metadata.DBFile.Settings.";
        
        private static readonly string dbUpgradeSetsPath = "PCR.Metadata.DBUpgrade.DBUpgradeSets.xml";
        private static readonly string DBFileFolderName = "DBFile";

        /// <summary>
        /// This suffix is removed from the new-field list, and GetMTFModelInheritResourcesName
        /// appends it to the new-fields tag.
        /// </summary>
        private static readonly string ModelInheritsXml_Encrypted = "ModelInherits.xml.rm";

        /// <summary>
        /// This is worked out once, during type initialization, from the Location of the assembly
        /// that declares this class, so every later path is based on it.
        /// </summary>
        private static readonly string MetadataBaseFolder = Path.GetDirectoryName(Assembly.GetAssembly(typeof(PCRRepositoryManager)).Location);
        /// <summary>
        /// Static initializers run in the order they are written, so these paths must stay below
        /// MetadataBaseFolder, or Path.Combine would get null.
        /// </summary>
        private static readonly string ConverterAssemblyPath = Path.Combine(MetadataBaseFolder, ConverterAssemblyName);
        private static readonly string CMDLogicAssemblyPath = Path.Combine(MetadataBaseFolder, CMDLogicAssemblyName);
        private static readonly string DBFileFolder = Path.Combine(MetadataBaseFolder, DBFileFolderName);

        public override List<Assembly> GetConstraintAssemblies()
        {
            lock (constraintAssembliesLock)
            {
                if (ConstraintAssemblies == null)
                {
                    // The list is assigned only after every load has run. If Assembly.LoadFrom
                    // throws, for example because the file is missing, the field stays null, and
                    // a later call tries again.
                    var constraintAssemblies = new List<Assembly>();

                    foreach (string assemblyName in ConstraintAssemblyNames)
                    {
                        string fullpath = Path.Combine(MetadataBaseFolder, assemblyName);
                        constraintAssemblies.Add(Assembly.LoadFrom(fullpath));
                    }
                    ConstraintAssemblies = constraintAssemblies;
                }
            }
            return ConstraintAssemblies;
        }

        /// <summary>
        /// Each cached list has its own lock, so loading one kind of assembly does not block a
        /// caller that wants another kind.
        /// </summary>
        private static readonly object constraintAssembliesLock = new object();
        private static readonly object compileLogicAssembliesLock = new object();
        private static readonly object cmdBllSpecialLogicAssembliesLock = new object();
        private static readonly object dbUpgradeAssembliesLock = new object();

        public override List<Assembly> GetCompileLogicAssemlies()
        {
            lock (compileLogicAssembliesLock)
            {
                if (CompileLogicAssemblies == null)
                {
                    // The same rule applies here: the list is set only after the load, so a failed
                    // load is tried again on the next call.
                    CompileLogicAssemblies = new List<Assembly> { Assembly.LoadFrom(ConverterAssemblyPath) };
                }
            }
            return CompileLogicAssemblies;
        }

        public override List<Assembly> GetCMDBLLSpecialLogicAssemlies()
        {
            lock (cmdBllSpecialLogicAssembliesLock)
            {
                if (CMDBLLSpecialLogicAssemblies == null)
                {
                    CMDBLLSpecialLogicAssemblies = new List<Assembly> { Assembly.LoadFrom(CMDLogicAssemblyPath) };
                }
            }
            return CMDBLLSpecialLogicAssemblies;
        }

        /// <summary>
        /// This works like GetConstraintAssemblies: the list is built first and assigned only after
        /// every file has loaded.
        /// </summary>
        public override List<Assembly> GetDBUpgradeResolverAssemlies()
        {
            lock (dbUpgradeAssembliesLock)
            {
                if (DBUpgradeResolverAssemlies == null)
                {
                    var dbUpgradeResolverAssemlies = new List<Assembly>();

                    foreach (string assemblyName in DBUpgradeResolverAssemblyNames)
                    {
                        string fullpath = Path.Combine(MetadataBaseFolder, assemblyName);
                        dbUpgradeResolverAssemlies.Add(Assembly.LoadFrom(fullpath));
                    }
                    DBUpgradeResolverAssemlies = dbUpgradeResolverAssemlies;
                }
            }

            return DBUpgradeResolverAssemlies;
        }

        /// <summary>
        /// The dictionary is passed unchanged to the base constructor.
        /// </summary>
        public PCRRepositoryManager(Dictionary<string, List<Assembly>> assemlbyListDictionary) : base(assemlbyListDictionary)
        { }

        public override StreamReader GetResourceStream(string resourceName)
        {
            // GetType() returns the runtime type, so a derived class in another assembly would
            // read that assembly's resources instead of this one's.
            return EmbeddedResourceManager.GetStreamReader(this.GetType().Assembly, resourceName);
        }

        public override T GetResourceData<T>(string resourceName)
        {
            return EmbeddedResourceManager.GetResource<T>(this.GetType().Assembly, resourceName);
        }

        public override List<string> GetManifest(MetaDataType metadataType)
        {
            return GetAllEmbeddedResources(this.GetType().Assembly, metadataType);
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

        public override string DBUpgradeSetsPath
        {
            get
            {
                return dbUpgradeSetsPath;
            }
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
            // Example: "PCR.Metadata.ModelTiering.Fields.A.xml" matches the plain tag, and
            // "PCR.Metadata.IA.ModelTiering.Fields.A.xml.rm" matches the encrypted tag. The plain
            // tag is not contained in the encrypted one, because ".IA." sits between "Metadata"
            // and "ModelTiering". Results keep the order of GetManifestResourceNames.
            return this.GetType().Assembly.GetManifestResourceNames().Where(t => t.Contains(ModelTieringFieldsResTag) || t.Contains(ModelTieringFieldsResTag_Encrypted)).ToList();
        }
        
        public override List<string> GetMTFNewFieldsResourceNames()
        {
            // This keeps names that begin with the encrypted new-fields tag, but drops any that
            // end with "ModelInherits.xml.rm". That file is given out on its own by
            // GetMTFModelInheritResourcesName.
            return this.GetType().Assembly.GetManifestResourceNames().Where(t => t.StartsWith(ModelTieringNewFieldsResTag_Encrypted, StringComparison.Ordinal) && !t.EndsWith(ModelInheritsXml_Encrypted, StringComparison.Ordinal)).ToList();
        }
        
        public override string GetMTFModelInheritResourcesName()
        {
            // The joined result is "PCR.Metadata.IA.ModelTiering.NewFields.ModelInherits.xml.rm".
            // That is exactly the name GetMTFNewFieldsResourceNames leaves out, so the two methods
            // split the tagged resources between them.
            return ModelTieringNewFieldsResTag_Encrypted + ModelInheritsXml_Encrypted;
        }
    }
}
