/*
 * Supplies the product-specific settings of the Converged metadata repository to the
 * RepositoryManager base class. It loads plug-in assemblies by file name from the folder that
 * holds this class's own assembly. Each kind of assembly list is built once under its own lock and
 * cached in an inherited field, so later calls return the same list. The resource getters read
 * embedded resources from the assembly of the runtime type. The remaining members return fixed
 * resource-name prefixes, resource names and one folder path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Pritatro.Common.CommonLib;
using BL.RFHooksInterfaces;
using BL.Utility;

namespace Converged.Metadata
{
   /// <summary>
   /// Holds product specific details of the ConvergedMDM metadata repository.
   /// </summary>
   #region Documented by NDoc
   /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/class[@name="ConvergedRepositoryManager"]/*'/>
   #endregion
   public class ConvergedRepositoryManager : RepositoryManager
   {
      /// <summary>
      /// Each file name here is loaded in array order by GetConstraintAssemblies, so adding a name
      /// adds one assembly to the returned list.
      /// </summary>
      private static string[] ConstraintAssemblyNames = new string[]
      {
         "ASTRO.RadioFeatures.Constraints.dll"
      };

      /// <summary>
      /// Only one assembly is loaded for compile logic, through the full path built from this name.
      /// </summary>
      private static string ConverterAssemblyName = "ASTRO.RadioFeatures.CompileLogic.dll";
      private static string CMDLogicAssemblyName = "Converged.CMDBLL.SpecialLogic.dll";

      /// <summary>
      /// DBUpgrade resolver file names, loaded in array order by GetDBUpgradeResolverAssemlies.
      /// </summary>
      private static string[] DBUpgradeResolverAssemblyNames = new string[]
      {
         "ASTRO.RadioFeatures.DBUpgrade.dll"
      };
      /// <summary>
      /// Values ending in a dot are prefixes of embedded resource names, while ASKFieldMapPath and
      /// dbUpgradeSetsPath are full names of single XML resources.
      /// </summary>
      private static string FeatureMapResPrefix = "Converged.Metadata.CompileData.Settings.";
      private static string FieldAttributeResPrefix = "ASTRO.Metadata.FieldAttribute.";
      private static string DataModelSettingsResPrefix = "Converged.Metadata.DBFile.Settings.";
      private static string ModelTieringResPrefix = "Converged.Metadata.ModelTiering.";
      private static string DBFileFolderName = "DBFile";
      private static string ASKFieldMapPath = "Converged.Metadata.ASKFieldMap.CpsToAskFieldMap.xml";
      private static string dbUpgradeSetsPath = "Converged.Metadata.DBUpgrade.DBUpgradeSets.xml";
      /// <summary>
      /// Static initializers run in text order, so this must stay above the paths that combine with
      /// it. Otherwise Path.Combine would receive null and throw while the type initializes.
      /// </summary>
      private static string MetadataBaseFolder = Path.GetDirectoryName(Assembly.GetAssembly(typeof(ConvergedRepositoryManager)).Location);
      private static string ConverterAssemblyPath = Path.Combine(MetadataBaseFolder, ConverterAssemblyName);
      private static string CMDLogicAssemblyPath = Path.Combine(MetadataBaseFolder, CMDLogicAssemblyName);
      private static string DBFileFolder = Path.Combine(MetadataBaseFolder, DBFileFolderName);

      /// <summary>
      /// There is a separate lock for each list, so loading one kind of assembly never blocks a
      /// caller waiting for another kind.
      /// </summary>
      private static readonly object constraintAssembliesLock = new object();
      private static readonly object compileLogicAssembliesLock = new object();
      private static readonly object cmdBllSpecialLogicAssembliesLock = new object();
      private static readonly object dbUpgradeAssembliesLock = new object();

      #region Documented by NDoc
      #region Overrides of RepositoryManager
      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="GetConstraintAssemblies"]/*'/>
      public override List<Assembly> GetConstraintAssemblies()
      {
         // The null check and the assignment share the lock, so concurrent first calls load the
         // files only once.
         lock (constraintAssembliesLock)
         {
            if(ConstraintAssemblies == null)
            {
               // The list is assigned to the shared field only once it is filled. If LoadFrom
               // throws for a missing or bad file, the field stays null, and a later call retries
               // the load.
               var constraintAssemblies = new List<Assembly>();
               foreach (string colorConstraintAssembly in ConstraintAssemblyNames)
               {
                  string path = Path.Combine(MetadataBaseFolder, colorConstraintAssembly);
                  constraintAssemblies.Add(Assembly.LoadFrom(path));
               }
               ConstraintAssemblies = constraintAssemblies;
            }
         }
         return ConstraintAssemblies;
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="GetCompileLogicAssemlies"]/*'/>
      public override List<Assembly> GetCompileLogicAssemlies()
      {
         // Same load-once pattern as GetConstraintAssemblies, with a single fixed file.
         lock(compileLogicAssembliesLock)
         {
            if(CompileLogicAssemblies == null)
            {
               // The list is built and assigned in one expression. If LoadFrom throws, nothing is
               // assigned and the next call tries again.
               CompileLogicAssemblies = new List<Assembly> { Assembly.LoadFrom(ConverterAssemblyPath) };
            }
         }
         return CompileLogicAssemblies;
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="GetCMDBLLSpecialLogicAssemlies"]/*'/>
      public override List<Assembly> GetCMDBLLSpecialLogicAssemlies()
      {
         lock (cmdBllSpecialLogicAssembliesLock)
         {
            if (CMDBLLSpecialLogicAssemblies == null)
            {
               // A failed load here caches nothing, the same as in the constraint getter.
               CMDBLLSpecialLogicAssemblies = new List<Assembly> { Assembly.LoadFrom(CMDLogicAssemblyPath) };
            }
         }
         return CMDBLLSpecialLogicAssemblies;
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="GetDBUpgradeResolverAssemlies"]/*'/>
      public override List<Assembly> GetDBUpgradeResolverAssemlies()
      {
         lock (dbUpgradeAssembliesLock)
         {
            // Same pattern as the constraint getter. The list is filled locally and published only
            // after every file has loaded.
            if (DBUpgradeResolverAssemlies == null)
            {
               var dbUpgradeResolverAssemlies = new List<Assembly>();
               foreach (string dbUpgradeResolverAssembly in DBUpgradeResolverAssemblyNames)
               {
                  string path = Path.Combine(MetadataBaseFolder, dbUpgradeResolverAssembly);
                  dbUpgradeResolverAssemlies.Add(Assembly.LoadFrom(path));
               }
               DBUpgradeResolverAssemlies = dbUpgradeResolverAssemlies;
            }
         }
         return DBUpgradeResolverAssemlies;
      }

      /// <summary>
      /// The dictionary is handed unchanged to the base constructor. This class keeps no other
      /// instance state.
      /// </summary>
      public ConvergedRepositoryManager(Dictionary<string, List<Assembly>> assemlbyListDictionary) : base(assemlbyListDictionary)
      {
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="GetResourceStream(System.String)"]/*'/>
      public override StreamReader GetResourceStream(string resourceName)
      {
         // GetType().Assembly is the assembly of the runtime type, so a subclass declared in
         // another assembly would read that assembly's resources instead of this one's.
         return EmbeddedResourceManager.GetStreamReader(GetType().Assembly, resourceName);
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="GetResourceData``1(System.String)"]/*'/>
      public override T GetResourceData<T>(string resourceName)
      {
         // Reads and converts the named resource from the same assembly that GetResourceStream
         // uses.
         return EmbeddedResourceManager.GetResource<T>(GetType().Assembly, resourceName);
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="GetManifest(MetaDataType"]/*'/>
      public override List<string> GetManifest(MetaDataType metadataType)
      {
         // Lists resources from the same assembly the two getters above read from.
         return GetAllEmbeddedResources(GetType().Assembly, metadataType);
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="RetrieveFeatureMapResPrefix"]/*'/>
      public override string RetrieveFeatureMapResPrefix()
      {
         return FeatureMapResPrefix;
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="RetrieveAttributeResPrefix"]/*'/>
      public override string RetrieveAttributeResPrefix()
      {
         return FieldAttributeResPrefix;
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="RetrieveModelTieringResPrefix"]/*'/>
      public override string RetrieveModelTieringResPrefix()
      {
         return ModelTieringResPrefix;
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="RetrieveDBFileFolder"]/*'/>
      public override string RetrieveDBFileFolder()
      {
         // Unlike the other retrievers, this returns a file-system folder beside the loaded
         // assembly, not a resource name or prefix.
         return DBFileFolder;
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="RetrieveDataModelSettingsResPrefix"]/*'/>
      public override string RetrieveDataModelSettingsResPrefix()
      {
         return DataModelSettingsResPrefix;
      }
        
      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/method[@name="RetrieveASKFieldMapPath"]/*'/>
      public override string RetrieveASKFieldMapPath()
      {
         return ASKFieldMapPath;
      }

      /// <include file="ndoc.Hooks.Doc.xml" path='doc/RepositoryManager/property[@name="DBUpgradeSetsPath"]/*'/>
      public override string DBUpgradeSetsPath
      {
         // Exposed as a property rather than a Retrieve method. It returns the full embedded
         // resource name of the upgrade sets XML.
         get { return dbUpgradeSetsPath; }
      }
      #endregion
      #endregion
   }
}
