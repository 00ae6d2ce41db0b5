using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.Common.CommonLib;

namespace ASTRO.Metadata
{
    /// <summary>
    /// This repository manager needs to use Assembly objects to pass to deserializers
    /// Therefore, it won't be possible to properly utilize AppDomains because the assemblies would still end up
    /// loading into the main AppDomain.
    /// </summary>
    public class ASTRORepositoryManager : RepositoryManager
    {
        /// <summary>
        /// Returns the list of assemblies containing the constraint logic within them to the caller.
        /// </summary>
        /// <returns>List of assemblies containing the constraint logic.</returns>
        public override List<Assembly> GetConstraintAssemblies()
        {
            // Each loader has its own static lock, so one kind of assembly can load while another
            // is loading. The null check sits inside the lock, so two threads never both build the
            // list.
            lock (constraintAssembliesLock)
            {
                if (ConstraintAssemblies != null)
                {
                    return ConstraintAssemblies;
                }
                var constraintAssemblies = new List<Assembly>();
                foreach (var constraintDllName in ConstraintAssemblyNames)
                {
                    // Helper DLLs are looked up only in the folder this assembly was loaded from.
                    // They must be deployed next to it, whatever the process's current directory
                    // is.
                    var constraintDllLocation = Path.Combine(MetadataBaseFolder, constraintDllName);
                    // LoadFrom loads into the load-from context of the main AppDomain. A missing
                    // file throws here and the exception reaches the caller.
                    constraintAssemblies.Add(Assembly.LoadFrom(constraintDllLocation));
                }
                ConstraintAssemblies = constraintAssemblies;
            }
            return ConstraintAssemblies;
        }

        /// <summary>
        /// Returns the list of assemblies containing the compile logic within them to the caller.
        /// </summary>
        /// <returns>List of assemblies containing the compile logic.</returns>
        public override List<Assembly> GetCompileLogicAssemlies()
        {
            lock (compileLogicAssembliesLock)
            {
                // Only one compile-logic assembly is loaded. Its full path is fixed once, when the
                // type initializes.
                if (CompileLogicAssemblies == null)
                {
                    // ConverterAssemblyPath is built from MetadataBaseFolder in a static
                    // initializer. It is valid only because MetadataBaseFolder is declared above
                    // it in this class.
                    CompileLogicAssemblies = new List<Assembly> { Assembly.LoadFrom(ConverterAssemblyPath) };
                }
            }
            return CompileLogicAssemblies;
        }

        /// <summary>
        /// Returns the list of assemblies containing the CMDBLL Special logic within them to the caller.
        /// </summary>
        /// <returns>List of assemblies containing the CMDBLL Special logic.</returns>
        public override List<Assembly> GetCMDBLLSpecialLogicAssemlies()
        {
            lock (cmdBllSpecialLogicAssembliesLock)
            {
                if (CMDBLLSpecialLogicAssemblies == null)
                {
                    // CMDLogicAssemblyPath depends on the order of the static fields in the same
                    // way as the compile-logic path.
                    CMDBLLSpecialLogicAssemblies = new List<Assembly> { Assembly.LoadFrom(CMDLogicAssemblyPath) };
                }
            }
            return CMDBLLSpecialLogicAssemblies;
        }

        /// <summary>
        /// Returns the list of assemblies containing the DBUpgrade within them to the caller.
        /// </summary>
        /// <returns>List of assemblies containing the DB upgrade logics.</returns>
        public override List<Assembly> GetDBUpgradeResolverAssemlies()
        {
            lock (dbUpgradeAssembliesLock)
            {
                // With an empty DBUpgradeResolverAssemblyNames array, this caches an empty list
                // and never loads anything.
                if(DBUpgradeResolverAssemlies == null)
                {
                    var dbUpgradeResolverAssemlies = new List<Assembly>();
                    foreach (var dbUpgradeName in DBUpgradeResolverAssemblyNames)
                    {
                        var dbUpgradeDllLocation = Path.Combine(MetadataBaseFolder, dbUpgradeName);
                        dbUpgradeResolverAssemlies.Add(Assembly.LoadFrom(dbUpgradeDllLocation));
                    }
                    DBUpgradeResolverAssemlies = dbUpgradeResolverAssemlies;
                }
            }
                
            return DBUpgradeResolverAssemlies;
        }

        /// <summary>
        /// The dictionary is passed straight to the base class, which decides how it is used.
        /// </summary>
        public ASTRORepositoryManager(Dictionary<string, List<Assembly>> assemlbyListDictionary) : base(assemlbyListDictionary)
        {
        }

        /// <summary>
        /// Retrieves a stream reader instance containing the contents of the resource pointed out by resourceName
        /// Please note that the resource will be assumed to have been compiled into the RFHooks Metadata assembly
        /// no matter what assemlby the call originates from.
        /// </summary>
        /// <param name="resourceName">Fully qualified. Not case sensitive</param>
        /// <returns>Stream reader instance containing the contents of the resource</returns>
        public override StreamReader GetResourceStream(string resourceName)
        {
            // GetType() gives the runtime type, not this class. A subclass defined in another
            // assembly would read resources from that assembly instead.
            return EmbeddedResourceManager.GetStreamReader(this.GetType().Assembly, resourceName);
        }

        /// <summary>
        /// Gets resource data from embedded resource file.
        /// </summary>
        /// <typeparam name="T">Dataype of the object</typeparam>        
        /// <param name="resourceName">Name of the resource</param>
        /// <returns>Resource object</returns>
        /// <exception cref="Pritatro.Common.Exceptions.PritatroException"></exception>
        public override T GetResourceData<T>(string resourceName)
        {
            // The same runtime-type assembly rule as GetResourceStream applies to typed resource
            // data.
            return EmbeddedResourceManager.GetResource<T>(this.GetType().Assembly, resourceName);
        }

        /// <summary>
        /// Returns the manifest of all FM related resources embedded within this assembly.
        /// Please note that the resources will still have a dot notation namespace, which will have to be
        /// processed by the caller.
        /// </summary>
        /// <returns>List of resource names</returns>
        public override List<string> GetManifest(MetaDataType metadataType)
        {
            // Resource names come back fully qualified with dots, for example
            // "ASTRO.Metadata.FieldAttribute.X.xml". Callers strip the prefixes returned below.
            return GetAllEmbeddedResources(this.GetType().Assembly, metadataType);
        }

        /// <summary>
        /// Returns the namespace prefis representing the FaetureMap folder path
        /// </summary>
        /// <returns>Namespace</returns>
        public override string RetrieveFeatureMapResPrefix()
        {
            // Each resource prefix ends with a dot, so a caller can join it straight to a file
            // name. For example, the prefix plus "A.xml" gives
            // "ASTRO.Metadata.CompileData.Settings.A.xml".
            return FeatureMapResPrefix;
        }

        /// <summary>
        /// Returns the namespace prefis representing the Attribute folder path
        /// </summary>
        /// <returns>Namespace</returns>
        public override string RetrieveAttributeResPrefix()
        {
            return FieldAttributeResPrefix;
        }

        /// <summary>
        /// Returns the namespace prefis representing the ModelTiering folder path
        /// </summary>
        /// <returns>Namespace</returns>
        public override string RetrieveModelTieringResPrefix()
        {
            return ModelTieringResPrefix;
        }

        /// <summary>
        /// Returns the DBFile folder path
        /// </summary>
        /// <returns>DBFile folder path</returns>
        public override string RetrieveDBFileFolder()
        {
            // Unlike the prefixes, this is a file system path: the DBFile subfolder beside this
            // assembly on disk.
            return DBFileFolder;
        }

        /// <summary>
        /// Returns the namespace prefis representing the DataModelSettings folder path
        /// </summary>
        /// <returns>Namespace</returns>
        public override string RetrieveDataModelSettingsResPrefix()
        {
            return DataModelSettingsResPrefix;
        }

        /// <summary>
        /// Returns the path of the ASKFieldMapPath
        /// </summary>
        /// <returns>ASKField map Path</returns>
        public override string RetrieveASKFieldMapPath()
        {
            // This is an embedded resource name, not a file path. Pass it to GetResourceStream or
            // GetResourceData.
            return ASKFieldMapPath;
        }

        public override string DBUpgradeSetsPath
        {
            get
            {
                // This is also an embedded resource name, even though the member is called a path.
                return dbUpgradeSetsPath;
            }
        }

        //Name of the Constraint assemblies
        private static string[] ConstraintAssemblyNames = {
            @"ASTRO.RadioFeatures.Constraints.dll"
        };

        //Name of the CompileLogic assemblies
        private static string ConverterAssemblyName = @"ASTRO.RadioFeatures.CompileLogic.dll";

        //Name of the CMDBLLSpecialLogic assemblies
        private static string CMDLogicAssemblyName = @"ASTRO.CMDBLL.SpecialLogic.dll";

        //Name of the DBUpgradeResolver assemblies
        private static string[] DBUpgradeResolverAssemblyNames = {
            @"ASTRO.RadioFeatures.DBUpgrade.dll",
        };

        //Resource prefix for FM
        private static string FeatureMapResPrefix = @"ASTRO.Metadata.CompileData.Settings.";

        //Resource prefix for Fields
        private static string FieldAttributeResPrefix = @"ASTRO.Metadata.FieldAttribute.";

        //Resource prefix for DataModelSettings
        private static string DataModelSettingsResPrefix = @"ASTRO.Metadata.DBFile.Settings.";

        //Resource prefix for ModelTiering
        private static string ModelTieringResPrefix = @"ASTRO.Metadata.ModelTiering.";

        //Name of DBFile folder
        private static string DBFileFolderName = @"DBFile";

        //Path to ASK field map file
        private static string ASKFieldMapPath = @"ASTRO.Metadata.ASKFieldMap.CpsToAskFieldMap.xml";

        //Resource path for DBUpgrade sets
        private static string dbUpgradeSetsPath = @"ASTRO.Metadata.DBUpgrade.DBUpgradeSets.xml";

        //Base folder where dlls should be present
        private static string MetadataBaseFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(ASTRORepositoryManager)).Location);

        //Compile logic location
        private static string ConverterAssemblyPath = Path.Combine(MetadataBaseFolder, ConverterAssemblyName);

        //CMDBLL logic location
        private static string CMDLogicAssemblyPath = Path.Combine(MetadataBaseFolder, CMDLogicAssemblyName);

        //DBFile folder location
        private static string DBFileFolder = Path.Combine(MetadataBaseFolder, DBFileFolderName);

        //Lock object for loading Constraint assemblies
        private static readonly object constraintAssembliesLock = new object();

        //Lock object for loading CompileLogic assemblies
        private static readonly object compileLogicAssembliesLock = new object();

        //Lock object for loading CMDBLLSpecialLogic assemblies
        private static readonly object cmdBllSpecialLogicAssembliesLock = new object();

        //Lock object for loading DBUpgradeResolver assemblies
        private static readonly object dbUpgradeAssembliesLock = new object();
    }
}
