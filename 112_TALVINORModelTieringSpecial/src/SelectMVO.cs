using System;
using System.Collections.Generic;
using System.Linq;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using BL.Constructor.ModelTiering.Engine;
using BL.Core.Interface;
using BL.RFHooksInterfaces;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// The model, version and option selection of these radios (the ISelectMVO that
    /// SelectMVOFactory takes from this assembly): supported versions and models from the model
    /// tiering definition, options from the build workflow, the derived options, the MVO entry of
    /// a document and the radio specific (FPS) fields.
    /// </summary>
    public class SelectMVO : ISelectMVO
    {
        private const string FpsIdentifierName = "SupportedFPSOptions";

        private readonly IRFHandlerFactory _rfHandlerFactory;

        /// <summary>
        /// Filled on first request per family; entries are never refreshed.
        /// </summary>
        private readonly Dictionary<ProductFamily, List<SupportVersion>> supportedVersionCache = new Dictionary<ProductFamily, List<SupportVersion>>();

        public SelectMVO()
        {
            _rfHandlerFactory = MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>();
        }

        public List<SupportVersion> GetSupportedVersions(ProductFamily productFamily)
        {
            lock (supportedVersionCache)
            {
                if (!supportedVersionCache.ContainsKey(productFamily))
                {
                    // Only the supported-version table is needed, so no tiering data is loaded.
                    var engine = new CModelTieringEngine(PACType.Administrator, false, new Dictionary<string, bool>(), string.Empty, _rfHandlerFactory);
                    supportedVersionCache[productFamily] = ModelTieringUtility.FindSupportedVerByProductFamily(engine.ModelTieringSupportedVersions, productFamily);
                }

                return supportedVersionCache[productFamily];
            }
        }

        /// <summary>
        /// The product identifiers of the definition, without the FPS options entry.
        /// </summary>
        public IList<string> GetProductIdentifierList(ProductFamily productFamily, BLVersion version, RegionName region)
        {
            return ProductIdentifiers(productFamily, version, region)
                .SelectMany(p => p.ProductIdentifierNames.Select(n => n.name))
                .Distinct()
                .ToList();
        }

        public IList<string> GetModelNumberList(ProductFamily productFamily, BLVersion version, string productIdentifier, RegionName region)
        {
            return ProductIdentifiers(productFamily, version, region)
                .Where(p => p.ProductIdentifierNames.Any(n => n.name == productIdentifier))
                .SelectMany(p => p.Models.Select(m => m.name))
                .Distinct()
                .ToList();
        }

        private IEnumerable<ProductIdentifier> ProductIdentifiers(ProductFamily productFamily, BLVersion version, RegionName region)
        {
            return new ModelTieringEngineCreator().CreateInstance(productFamily, version, region)
                .ModelTieringHOptions.ProductIdentifiers
                .Where(p => p.ProductIdentifierNames.All(n => n.name != FpsIdentifierName));
        }

        public List<HOption> GetAvailableOptionForModel(MVOEntry mvoEntry)
        {
            var context = new ModelTieringEngineBuildWorkflow(mvoEntry).Run(ActionTypes.NEW);
            return new AvailableOptionsFetcher(mvoEntry.Productfamily, mvoEntry.ModelNumber, context).Get();
        }

        /// <summary>
        /// No options are available for test (as ModelTiering.GetAvailableOptionForTest).
        /// </summary>
        public List<string> GetAvailableOptionForTest(string modelNumber)
        {
            return new List<string>();
        }

        /// <summary>
        /// Flashcode options are not supported for these radios (as ModelTiering.GetHOptions).
        /// </summary>
        public List<OptionDesc> GetHOptions(string modelNumber, string flashCode, ProductFamily productFamily)
        {
            throw new NotSupportedException();
        }

        public int? GetDerivedOptionValue(string optionTag, int masterField)
        {
            return DerivedOptionsAccessor.Instance.GetDerivedOptionValue(optionTag, masterField);
        }

        public Dictionary<string, string> GetDerivedOptionsMap()
        {
            return DerivedOptionsAccessor.Instance.GetDerivedOptionsMap();
        }

        public MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc)
        {
            return new DocumentMVOEntryFetcher(doc).GetMVOEntry();
        }

        public bool CheckModelNumberInAliasMap(ProductFamily productFamily, string modelNumber, string aliasName)
        {
            return ModelNumberInAlias.Check(productFamily, modelNumber, aliasName);
        }

        /// <summary>
        /// Whether the alias holds for the features of the entry.
        /// </summary>
        public bool CheckAliasIsTure(MVOEntry mvo, string aliasName)
        {
            return new ModelTieringEngineBuildWorkflow(mvo).Run(ActionTypes.Normal).CreateCurrent().ModelTieringData.EvaluateOptions(aliasName);
        }

        public List<string> GetFPSFieldsName(MVOEntry mvoEntry, BLVersion version)
        {
            return SpecificFields(mvoEntry).GetFieldsName();
        }

        public Dictionary<string, string> ConvertFPSFieldsToGUIValue(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue)
        {
            return SpecificFields(mvoEntry).ConvertFieldsToGUIValue(fpsFieldsValue);
        }

        public List<HOption> GetFPSEnabledOptions(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue)
        {
            return SpecificFields(mvoEntry).CalculateEnabledOptions(fpsFieldsValue);
        }

        /// <summary>
        /// No FPS options exist (as ModelTiering.GetFPSOptions).
        /// </summary>
        public List<HOption> GetFPSOptions()
        {
            return new List<HOption>();
        }

        private static RadioSpecificFieldsComposite SpecificFields(MVOEntry mvoEntry)
        {
            return RadioSpecificFieldsComposite.CreateOne(new ModelTieringEngineBuildWorkflow(mvoEntry).Run(ActionTypes.Normal));
        }
    }
}
