/*
 * Builds the feature dictionary that a model-tiering engine is created from, starting from an MVO
 * entry. ModelTieringEngineBuildWorkflow.Run fills one shared ModelTieringEngineBuildContext
 * through a chain of builders: InitializerBuilder sets the mode, region, family, model-number and
 * app-option flags. Then, depending on the MVO and the action, OriginalVersionBuilder,
 * ByDefaultStructureBuilder or WithOptionsBuilder adds option flags. Options come from two
 * OptionsSet subclasses, FD and CFS, built from attribute-set fields, and processors visit each
 * option to clear its Affective or Applicable flag by family, version, tiering data or parent
 * options. Each feature write overwrites the earlier one, so builder order decides the final
 * values.
 */
namespace TALVINOR.ModelTiering.Special
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Constructor.Attribute;
    using BL.Constructor.Interface;
    using BL.Constructor.ModelTiering;
    using BL.Constructor.ModelTiering.Engine;
    using BL.Core.Interface;
    using BL.RFHooksInterfaces;
    using BL.Utility;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;




    /// <summary>
    /// Marks an applicable option as affective only when its value matches the given value,
    /// ignoring case. Options that are already not applicable are left untouched, so their
    /// Affective flag keeps whatever it had.
    /// </summary>
    internal class OptionByValueProcessor : IOptionProcessor
    {
        private readonly string affectiveValue;

        public OptionByValueProcessor(string effectiveValue)
        {
            this.affectiveValue = effectiveValue;
        }

        public void Process(ModelTieringOption option)
        {
        if (option.Applicable)
            {
                // A "1" becomes "True" through bool.ToString, so an expected value of "true" still
                // matches because the comparison below ignores case; any value other than "0" or
                // "1" is left as it is.
                if (option.Name == "FD_ANALOGSQUELCH")
                {
                    // refer to FD_ANALOGSQUELCH. 0 for false and 1 for positive. (bool to IV_Stirng)
                    if (option.Value == "0")
                    {
                    option.Value = false.ToString();
                    }
                    else if (option.Value == "1")
                    {
                    option.Value = true.ToString();
                    }
                }

            // This overwrites Affective in both directions: a mismatch clears it even if it was
            // true before.
            option.Affective = string.Compare(this.affectiveValue, option.Value, StringComparison.OrdinalIgnoreCase) == 0;
            }

        }
    }

    /// <summary>
    /// Applies per-field tiering data from an engine to options. Only fields the engine tiers are
    /// touched: an invisible field becomes not applicable, and a non-empty tiered default replaces
    /// the option's value. Visibility never sets Applicable back to true.
    /// </summary>
    internal class OptionMTFProcessor : IOptionProcessor
    {
        private readonly CModelTieringEngine mte;

        public OptionMTFProcessor(CModelTieringEngine mte)
        {
            this.mte = mte;
        }
        public void Process(ModelTieringOption option)
        {
        if (!this.mte.TieredFields.Contains(option.Name))
        {
        return;
        }

        // The return value is not used; the visibility and the default read below come from the
        // engine's ModelTieringData after this call, so the call must come first.
        this.mte.GetFieldTieringData(option.Name);
        if (!this.mte.ModelTieringData.IsVisible)
        {
        option.Applicable = false;
        }
        // The default value is applied even when the option was just made not applicable.
        if (!string.IsNullOrEmpty(this.mte.ModelTieringData.DefaultValue))
        {
        option.Value = this.mte.ModelTieringData.DefaultValue;
        if (option.Name == "FD_ANALOGSQUELCH")
            {
                // refer to FD_ANALOGSQUELCH. 0 for false and 1 for positive. (bool to IV_Stirng)
                if (option.Value == "0")
                {
                option.Value = false.ToString();
                }
                else if (option.Value == "1")
                {
                option.Value = true.ToString();
                }
            }
        }
        }
    }

    /// <summary>
    /// Shared state passed through every builder: the MVO, its FD and CFS option sets, and the
    /// feature-name-to-flag dictionary that CreateCurrent hands to a new engine.
    /// </summary>
    public class ModelTieringEngineBuildContext
    {
        private readonly Dictionary<string, bool> currentFeatures;

        public Pritatro.CommonCPS.Server.EntityModel.MVOEntry MVO { get; private set; }

        public OptionsSet FD_Options { get; private set; }
        public OptionsSet CFS_Options { get; set; }

        public ModelTieringEngineBuildContext(MVOEntry mvo)
        {
            this.MVO = mvo;

            // With a null MVO both option sets stay null; Run returns right after
            // InitializerBuilder in that case, so no later builder touches them.
            if (mvo != null)
            {
                FD_Options = new FDOptionsSet();
                CFS_Options = new CFSOptionsSet();
            }

            this.currentFeatures = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Uses the indexer, so setting an existing feature overwrites it instead of throwing, and
        /// the last writer wins.
        /// </summary>
        public void SetCurrentFeature(string feature, bool value)
        {
            this.currentFeatures[feature] = value;
        }
    /// <summary>
    /// Builds a new engine from the features set so far, so the result depends on which builders
    /// have already run; the version and product family are derived from the MVO.
    /// </summary>
    public CModelTieringEngine CreateCurrent()
        {
            return new CModelTieringEnginePolymer(
            PACType.Administrator,
            true,
            this.currentFeatures,
            ModelTieringConsts.GetVersion(this.MVO),
            ModelTieringConsts.GetProductFamily(this.MVO), null);
        }
    }

    /// <summary>
    /// Holds the CFS options: formula fields of the VirtualRadioOptions set whose UI tag does not
    /// start with "OPTIONS_", each wrapped in a ModelTieringOption.
    /// </summary>
    internal class CFSOptionsSet : OptionsSet
    {
        public CFSOptionsSet()
        {
        FieldAttribute set = this.attributeService.GetAttributeSet("VirtualRadioOptions");
        this.options =
                set.Fields.Where(x => this.IsCFSOption(x))
                    .Select(x => new ModelTieringOption(x))
                    .ToList();
        }

        private bool IsCFSOption(CPField x)
        {
        return x.FieldType == FieldTypes.Formula.ToString() &&
            !x.UITag.StartsWith("OPTIONS_", StringComparison.Ordinal);
        }

        /// <summary>
        /// Unlike the FD set, a CFS option must be both affective and applicable to be reported.
        /// </summary>
        public override List<string> GetAffectiveOptions()
        {
        return this.options.Where(x => x.Affective && x.Applicable)
            .Select(x => x.Name)
            .ToList();
        }
    }

    /// <summary>
    /// Wraps a CPField. Name, family and version data come from the field, while Affective,
    /// Applicable and Value are mutable state that processors change. A new option starts affective
    /// and applicable, with the field's default value.
    /// </summary>
    public class ModelTieringOption
    {
        private readonly CPField field;

        public string Name
        {
            get { return this.field.UITag; }
        }

        public int ProductFamily
        {
            get { return this.field.ProductFamily; }
        }

        public bool Affective { get; set; }

        public bool Applicable { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Finds the first original-version entry whose family bits include all bits of the given
        /// family, then compares versions. For a family mask 0b011, an entry with 0b111 matches and
        /// one with 0b001 does not; with no match the option is unsupported. The default version is
        /// supported without any lookup.
        /// </summary>
        public bool IsVersionSupported(ProductFamily productFamily, BLVersion version)
        {
        if (version == BLVersion.DefaultBLVersion)
        {
        return true;
        }
        OriginalVersion originalVersion =
        this.field.OriginalVersions
            .FirstOrDefault(x => (x.ProductFamily & productFamily) == productFamily);
        if (originalVersion == null)
        {
        return false;
        }

        // The option is supported from its original version onward, so an equal version passes.
        return version >= new BLVersion(originalVersion.Version);
        }

        public ModelTieringOption(CPField cpField)
        {
            this.field = cpField;
            this.Affective = true;
            this.Applicable = true;
            this.Value = cpField.DefaultValue;
        }
    }

    /// <summary>
    /// Picks which builders run for an MVO and an action; every path starts with InitializerBuilder
    /// and returns the same context object.
    /// </summary>
    public class ModelTieringEngineBuildWorkflow
        {
            private readonly MVOEntry mvo;

            public ModelTieringEngineBuildWorkflow(MVOEntry mvo)
            {
                this.mvo = mvo;
            }

            public ModelTieringEngineBuildContext Run(ActionTypes action)
            {

            ModelTieringEngineBuildContext context = new ModelTieringEngineBuildContext(this.mvo);

            // This builder runs first, so later builders overwrite its default flags rather than
            // the reverse.
            IModelTieringEngineBuilder builder = new InitializerBuilder(this.mvo, context);
            context = builder.Build();
            if (this.mvo == null)
            {
            return context;
            }

            // Constructing this builder already runs its Init, which filters both option sets by
            // family and version. That filtering therefore applies on every path below, even on
            // paths that never call this builder's Build.
            builder = new OriginalVersionBuilder(context);
            // For a no-MVO entry, every option that is still applicable becomes an active feature.
            if (ModelTieringConsts.IsNoMVO(this.mvo))
            {
            context = builder.Build();
            return context;
            }

            if (this.UseByDefaultStructure(action))
            {
            builder = new ByDefaultStructureBuilder(context);
            context = builder.Build();
            return context;
            }

            // Without options input, and when the default structure is not used, only the
            // initializer's flags are kept.
            if (!this.mvo.HasOptionsInput())
            {
            return context;
            }
            builder = new WithOptionsBuilder(context);
            context = builder.Build();
            return context;
            }

            /// <summary>
            /// The default structure is used for a new entry without options input, or for any
            /// action when the options list is null but a model number is present.
            /// </summary>
            private bool UseByDefaultStructure(ActionTypes action)
            {
                if (!this.mvo.HasOptionsInput() && action == ActionTypes.NEW)
                {
                    return true;
                }

                if (this.mvo.Options == null && !string.IsNullOrEmpty(this.mvo.ModelNumber))
                {
                    return true;
                }

                return false;
            }
        }

    /// <summary>
    /// Builds engines from a small feature dictionary of family, region or model-number flags. The
    /// dictionary is an instance field filled with Add, so a second CreateInstance on the same
    /// creator that adds an existing key throws ArgumentException.
    /// </summary>
    internal class ModelTieringEngineCreator
    {
        private readonly Dictionary<string, bool> features = new Dictionary<string, bool>();
    private readonly IRFHandlerFactory _rfHandlerFactory;
    public ModelTieringEngineCreator()
        {
    this._rfHandlerFactory = DependencyInjectionMainContainer.
MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>();

        }

        public CModelTieringEngine CreateInstance(ProductFamily productFamily)
        {
            this.SetFamily(productFamily);

            // No version is given in this overload, so an empty string is passed.
            return new CModelTieringEngine(
                PACType.Administrator,
                true,
                this.features,
                string.Empty,
    this._rfHandlerFactory);
        }

        public CModelTieringEngine CreateInstance(
            ProductFamily productFamily,
            BLVersion version,
            RegionName region)
        {
            this.SetFamily(productFamily);
            this.SetRegion(region);

            return new CModelTieringEngine(
                PACType.Administrator,
                true,
                this.features,
                version.ToString(),
    this._rfHandlerFactory);
        }

        public CModelTieringEngine CreateInstance(ProductFamily productFamily, string modelNumber)
        {
            this.SetFamily(productFamily);
            this.SetModelNumber(modelNumber);

            return new CModelTieringEngine(
                PACType.Administrator,
                true,
                this.features,
                string.Empty,
    this._rfHandlerFactory);
        }

        private void SetFamily(ProductFamily productFamily)
        {
            // ProductFamily.NONE adds no feature; any other family is added under its upper-cased
            // name.
            if (productFamily != ProductFamily.NONE)
            {
                this.features.Add(productFamily.ToString().ToUpperInvariant(), true);
            }
        }

        private void SetRegion(RegionName region)
        {
            // A region with value zero adds no feature.
            if (region != 0)
            {
                this.features.Add(region.ToString().ToUpperInvariant(), true);
            }
        }

        /// <summary>
        /// Adds the model number and, when it contains an underscore, its part before the first
        /// underscore: "ABC_12" adds both "ABC_12" and "ABC".
        /// </summary>
        private void SetModelNumber(string modelNumber)
        {
            if (!string.IsNullOrEmpty(modelNumber))
            {
                this.features.Add(modelNumber, true);
                if (modelNumber.Contains("_"))
                {
                    this.features.Add(modelNumber.Split('_')[0], true);
                }
            }
        }
    }

    /// <summary>
    /// Filters both option sets by the MVO's family and version when constructed, then in Build
    /// turns every option that is still applicable into an active feature.
    /// </summary>
    internal class OriginalVersionBuilder : IModelTieringEngineBuilder
    {
        private readonly ModelTieringEngineBuildContext context;

        public OriginalVersionBuilder(ModelTieringEngineBuildContext context)
        {
            this.context = context;
            this.Init();
        }

        private void Init()
        {
            // One processor instance serves both sets; it holds only the MVO's family, its version
            // and a handler factory.
            IOptionProcessor originalFilter = new OriginalVersionProcessor(this.context.MVO);
            this.context.FD_Options.AcceptProcessor(originalFilter);
            this.context.CFS_Options.AcceptProcessor(originalFilter);
        }

        public ModelTieringEngineBuildContext Build()
        {
        // GetAvailableOptions returns a new list, so adding the FD options to it leaves the CFS
        // set's own list unchanged.
        List<ModelTieringOption> all = this.context.CFS_Options.GetAvailableOptions();
        all.AddRange(this.context.FD_Options.GetAvailableOptions());
        foreach (ModelTieringOption option in all)
        {
        this.context.SetCurrentFeature(option.Name, true);
        }

        return this.context;
        }
    }

    /// <summary>
    /// Applies the tiering data of an engine built from the current features to both option sets.
    /// </summary>
    internal class ByMTEBuilder : IModelTieringEngineBuilder
    {
        private readonly ModelTieringEngineBuildContext context;

        public ByMTEBuilder(ModelTieringEngineBuildContext context)
        {
            this.context = context;
        }

        public ModelTieringEngineBuildContext Build()
        {
            OptionMTFProcessor processor = new OptionMTFProcessor(this.context.CreateCurrent());
            this.context.FD_Options.AcceptProcessor(processor);
            this.context.CFS_Options.AcceptProcessor(processor);
            return this.context;
        }
    }

    /// <summary>
    /// Sets the baseline features for every build, then adds the MVO-specific ones when an MVO is
    /// present.
    /// </summary>
    internal class InitializerBuilder : IModelTieringEngineBuilder
    {
        private readonly ModelTieringEngineBuildContext context;
        private readonly Pritatro.CommonCPS.Server.EntityModel.MVOEntry mvo;

        public InitializerBuilder(MVOEntry mvo, ModelTieringEngineBuildContext context)
        {
            this.mvo = mvo;
            this.context = context;
        }

        public ModelTieringEngineBuildContext Build()
        {
            this.BasicBuild();
            if (this.mvo != null)
            {
                this.MvoBuild();
            }
            return this.context;
        }

        private void BasicBuild()
        {
        // Exactly one of RM mode and CPS mode must be on; if both or neither are on, a
        // ModelTieringMode error is thrown.
        bool isRMMode = BllContext.DefaultContext.IsRmMode();
        bool isCPSMode = BllContext.DefaultContext.IsCpsMode();
        if ((isRMMode && isCPSMode) || (!isRMMode && !isCPSMode))
        {
            throw new LegacyCommonException(CommonErrorCode.ModelTieringMode);
        }

        this.SetFeature("RMMODE", isRMMode);
        this.SetFeature("CPSMODE", isCPSMode);
        this.SetFeature(
            "NOMVO",
            ModelTieringConsts.IsNoMVO(this.mvo));

        // These are the baseline defaults: all PCR regions on, all PCR product families off and
        // all app options off. MvoBuild later overwrites them for a real MVO.
        this.SetFeature("DEFAULT", true);
        this.SetFeature("ALWAYS", true);
        foreach (RegionName r in CommonConsts.AllPCRRegios)
        {
            this.SetFeature(r.ToString(), true);
        }

        foreach (ProductFamily pf in BL.Utility.Extension.GetProductFamilies(PACType.PCR))
        {
            this.SetFeature(pf.ToString().ToUpperInvariant(), false);
        }

        foreach (string option in CommonConsts.AllAppOptions)
        {
            this.SetFeature(option, false);
        }
        }

        /// <summary>
        /// Order matters only where two steps write the same feature name, since each write
        /// overwrites the previous value.
        /// </summary>
        private void MvoBuild()
        {
            this.BuildModelNumber();
            this.BuildProductFamily();
            this.BuildRegion();
            this.BuildAppOptions();
            this.BuildBanditBand();
            this.BuildAndrosBand();
            this.BuildCypherFlashSize();
        }

        private void BuildCypherFlashSize()
        {
            // Non-PCR entries get no flash-size feature.
            PCRMVOEntry pcrmvo = this.mvo as PCRMVOEntry;
            if (pcrmvo == null)
            {
                return;
            }

            // Only Cypher radios get a flash-size feature. Any value other than the 32M key,
            // including an empty or null one, falls back to the 8M feature.
            if (pcrmvo.Productfamily.Equals(ProductFamily.PCR_Cypher))
            {
                KeyValuePair<string, int?> flashSize = RadioFeatures.Consts.CS_FLASH_SIZE_Lov.FlashSize_32M;

                string mvoFlashSize = pcrmvo.FlashSize;
                if (string.Equals(mvoFlashSize, flashSize.Key))
                {
                    flashSize = RadioFeatures.Consts.CS_FLASH_SIZE_Lov.FlashSize_32M;
                    // The feature name is the upper-cased key of the chosen flash-size entry.
                    this.SetFeature(flashSize.Key.ToUpperInvariant(), true);
                }
                else
                {
                    flashSize = RadioFeatures.Consts.CS_FLASH_SIZE_Lov.FlashSize_8M;
                    this.SetFeature(flashSize.Key.ToUpperInvariant(), true);
                }
            }
        }

        /// <summary>
        /// Adds a band feature only for the exact Bandit model number, and only when an option tag
        /// starts with the Bandit band prefix; the first such tag is used.
        /// </summary>
        private void BuildBanditBand()
        {
            if (this.mvo.ModelNumber != BanditBandSpecificFields.BanditModelNumber)
            {
                return;
            }

            if (this.mvo.Options == null || !this.mvo.Options.Any())
            {
                return;
            }

            HOption banditOption = this.mvo.Options.FirstOrDefault(y =>
                y.OptionTag.StartsWith(BanditBandSpecificFields.BanditBandOptionPrefix, StringComparison.Ordinal));
            if (banditOption == null)
            {
                return;
            }

            // The appended text starts at the prefix's last character, not after it. For a prefix
            // of length 4, Substring(3) keeps that character and everything after it.
            string band = BanditBandSpecificFields.BanditModelNumber + banditOption.OptionTag.Substring(BanditBandSpecificFields.BanditBandOptionPrefix.Length - 1);
            this.SetFeature(band, true);
        }

        /// <summary>
        /// Follows the same rule as BuildBanditBand, using the Andros model number and prefix.
        /// </summary>
        private void BuildAndrosBand()
        {
            if (this.mvo.ModelNumber != AndrosBandSpecificFields.AndrosModelNumber)
            {
                return;
            }

            if (this.mvo.Options == null || !this.mvo.Options.Any())
            {
                return;
            }

            HOption anderosOption =
    this.mvo.Options.FirstOrDefault(y => y.OptionTag.StartsWith(
        AndrosBandSpecificFields.AndrosBandOptionPrefix,
        StringComparison.Ordinal));
            if (anderosOption == null)
            {
                return;
            }

            string band =
    AndrosBandSpecificFields.AndrosModelNumber
    + anderosOption.OptionTag.Substring(AndrosBandSpecificFields.AndrosBandOptionPrefix.Length - 1);
            this.SetFeature(band, true);


        }

        /// <summary>
        /// Uses the MVO's IDString, not its ModelNumber; "ABC_12" turns on both "ABC_12" and "ABC".
        /// </summary>
        private void BuildModelNumber()
        {
            string modelNumber = this.mvo.IDString;
            if (!string.IsNullOrEmpty(modelNumber))
            {
                this.SetFeature(modelNumber, true);

                if (modelNumber.Contains("_"))
                {
                    this.SetFeature(modelNumber.Split('_')[0], true);
                }
            }
        }

        /// <summary>
        /// Turns on every PCR family whose bits are all contained in the MVO's family mask, so a
        /// combined mask turns on several families. The other families keep the false value set by
        /// BasicBuild.
        /// </summary>
        private void BuildProductFamily()
        {
            foreach (ProductFamily productFamily in BL.Utility.Extension.GetProductFamilies(PACType.PCR))
            {
                if ((productFamily & this.mvo.Productfamily) == productFamily)
                {
                    this.SetFeature(productFamily.ToString().ToUpperInvariant(), true);
                }
            }
        }

        private void BuildRegion()
        {
            // A region outside the PCR list is written back to the MVO as NONE, which changes the
            // caller's entry; the NONE feature is then set on.
            if (!CommonConsts.AllPCRRegios.Contains(this.mvo.Region))
            {
                this.mvo.Region = RegionName.NONE;
            }

            // All regions are reset first because BasicBuild turned every one on, so only the
            // MVO's region ends up on.
            foreach (RegionName region in CommonConsts.AllPCRRegios)
            {
                this.SetFeature(region.ToString(), false);
            }

            this.SetFeature(this.mvo.Region.ToString(), true);
        }

        private void BuildAppOptions()
        {
        // App option tags are upper-cased, while license names from CurAppLicenses are used as
        // they are.
        PCRMVOEntry pcr = this.mvo as PCRMVOEntry;
        if (pcr != null && pcr.AppOptions != null)
        {
        pcr.AppOptions.ForEach(x =>
        {
            this.SetFeature(x.OptionTag.ToUpperInvariant(), true);
        });
        }

        foreach (string license in ModelTieringApp.CurAppLicenses)
        {
        this.SetFeature(license, true);
        }
        }

        private void SetFeature(string feature, bool value)
        {
            this.context.SetCurrentFeature(feature, value);
        }
    }

    /// <summary>
    /// Sets features from the MVO's selected options: first the affective FD options, then the CFS
    /// options after tiering and parent-dependency filtering. An option becomes a feature only when
    /// its tag appears in the MVO's options.
    /// </summary>
    internal class WithOptionsBuilder : IModelTieringEngineBuilder
    {
        private readonly ModelTieringEngineBuildContext context;

        public WithOptionsBuilder(ModelTieringEngineBuildContext context)
        {
            this.context = context;
        }

        public ModelTieringEngineBuildContext Build()
        {
            List<string> affectiveFDs = this.context.FD_Options.GetAffectiveOptions();
            this.SetContextByInput(affectiveFDs);

            this.BuildCFSFeatures();
            return this.context;
        }

        private void BuildCFSFeatures()
        {
            this.PreProcess();

            // This is a deferred query over MVO.Options, enumerated again on each parent check, so
            // MVO.Options must be non-null.
            IEnumerable<string> preAffectives = this.context.MVO.Options.Select(x => x.OptionTag);
            CFSDependentProcessor processor =
            new CFSDependentProcessor(this.context.MVO.Productfamily, preAffectives);
            this.context.CFS_Options.AcceptProcessor(processor);

            List<string> affectiveCFSs = this.context.CFS_Options.GetAffectiveOptions();

            this.SetContextByInput(affectiveCFSs);
        }

        private void PreProcess()
        {
            // For an entry without a model, tiering data is not applied, and options keep the
            // state left by OriginalVersionBuilder.
            if (this.context.MVO.IsNoModel())
            {
                // do not need any preprocessing.
                return;
            }

            // Each set gets an engine built from the features at that moment, and those already
            // include the FD options set in Build.
            OptionMTFProcessor processor =
            new OptionMTFProcessor(this.context.CreateCurrent());
            this.context.FD_Options.AcceptProcessor(processor);

            processor = new OptionMTFProcessor(this.context.CreateCurrent());
            this.context.CFS_Options.AcceptProcessor(processor);
        }

        /// <summary>
        /// Only turns features on: an affective option missing from the MVO's tags leaves its
        /// feature as it was.
        /// </summary>
        private void SetContextByInput(List<string> allAffective)
        {
            foreach (string option in allAffective)
            {
                if (this.context.MVO.Options.Any(y => y.OptionTag == option))
                {
                    this.context.SetCurrentFeature(option, true);
                }
            }
        }
    }

    /// <summary>
    /// Clears flags on options that the MVO's product family or version cannot use. No family
    /// overlap clears both flags, an unsupported original version clears only Applicable, and
    /// failing the maximum-version check clears both.
    /// </summary>
    internal class OriginalVersionProcessor : IOptionProcessor
    {
        private readonly ProductFamily productFamily;
        private readonly BLVersion version;
    /// <summary>
    /// Define a field to hold the handler factory object reference
    /// </summary>
    private readonly IMVOHandlerFactory _mvoHandlerFactory;

    public OriginalVersionProcessor(MVOEntry mvo)
        {
        this.productFamily = mvo.Productfamily;
        // The version string is derived from the MVO by ModelTieringConsts.
        this.version = new BLVersion(ModelTieringConsts.GetVersion(mvo));

        //Initialize the handler factory
        this._mvoHandlerFactory = DependencyInjectionMainContainer.MainDependencyInjectionContainer.GetInstance<IMVOHandlerFactory>();

        }

        public void Process(ModelTieringOption option)
        {
        if ((option.ProductFamily & (int)this.productFamily) == 0)
        {
        option.Affective = false;
        option.Applicable = false;
        }

        if (!option.IsVersionSupported(this.productFamily, this.version))
        {
        option.Applicable = false;
        }

        this.FilterOutNotSupportedOption(option);
        }

        /// <summary>
        /// Splits the MVO family mask into single families and keeps the option if at least one
        /// family supports it at that family's maximum version. An empty list leaves supported
        /// false, so the option is cleared.
        /// </summary>
        private void FilterOutNotSupportedOption(ModelTieringOption option)
        {
        bool supported = false;
        List<ProductFamily> families = this.productFamily.ConvertProductFamilyMassToList();
        foreach (ProductFamily f in families)
        {
            BLVersion supportedVersion = _mvoHandlerFactory.GetMvoHanlder(this.productFamily.Convert()).GetMaxSupportedVersion(f);
            if (option.IsVersionSupported(f, supportedVersion))
        {
            supported = true;
            break;
        }
        }

        if (!supported)
        {
        option.Affective = false;
        option.Applicable = false;
        }
        }
    }

    /// <summary>
    /// Holds the FD options: lookup fields of VirtualRadioOptions tagged "OPTIONS_FD_..." or
    /// "OPTIONS_RC_BTFTCK", each mapped to the Radios field with the same tag minus the prefix.
    /// </summary>
    internal class FDOptionsSet : OptionsSet
    {
        public FDOptionsSet()
        {
            this.Init();
        }

    private void Init()
    {
        FieldAttribute optionSet = this.attributeService.GetAttributeSet("VirtualRadioOptions");
    FieldAttribute radioSet = this.attributeService.GetAttributeSet("Radios");
        foreach (CPField field in optionSet.Fields)
        {
        if (this.IsFDOption(field))
        {
        // "OPTIONS_FD_ANALOGSQUELCH" becomes "FD_ANALOGSQUELCH", so the option's name, family and
        // default value come from the Radios field, not from the options field.
        string uiTag = field.UITag.Substring("OPTIONS_".Length);
        ModelTieringOption option = new ModelTieringOption(radioSet.Get(uiTag));
                this.options.Add(option);
        }
        }
    }

        private bool IsFDOption(CPField x)
        {
        return x.FieldType == FieldTypes.Lookup.ToString() &&
                (x.UITag.StartsWith("OPTIONS_FD_", StringComparison.Ordinal) ||
                     x.UITag.Equals("OPTIONS_RC_BTFTCK", StringComparison.Ordinal));
        }

        /// <summary>
        /// Only Affective is checked here, not applicability.
        /// </summary>
        public override List<string> GetAffectiveOptions()
        {
        return this.options.Where(x => x.Affective)
            .Select(x => x.Name)
            .ToList();
        }
    }

    /// <summary>
    /// Keeps an option affective only when it has no dependence entry, or when one of its minimal
    /// parent options matches the MVO family and appears among the MVO's option tags.
    /// </summary>
    internal class CFSDependentProcessor : IOptionProcessor
    {
        private readonly ProductFamily productFamily;
        private readonly IEnumerable<string> preAffectives;

        public CFSDependentProcessor(ProductFamily productFamily, IEnumerable<string> preAffectives)
        {
            this.productFamily = productFamily;
            this.preAffectives = preAffectives;
        }

        public void Process(ModelTieringOption option)
        {
            // Options that are already not affective stay so; this processor never turns Affective
            // on.
            if (option.Affective)
            {
                option.Affective = this.CalculateAffectiveByParentCFS(option);
            }
        }

        private bool CalculateAffectiveByParentCFS(ModelTieringOption option)
        {
        OptionDependence dependence = OptionsDependenceAccessor.Instance
            .GetOptionDependence(option.Name);
        if (dependence == null)
        {
            return true;
        }

        foreach (MinimalOption minimal in dependence.MinimalOptions)
        {
        // A minimal option counts only when its family shares at least one bit with the MVO family
        // and its tag is among the pre-affective tags.
        if ((minimal.Family & this.productFamily) != ProductFamily.NONE &&
            this.IsParentCFSActive(minimal.Option))
        {
        return true;
        }
        }

        return false;
        }

        private bool IsParentCFSActive(string parentCFS)
        {
        return this.preAffectives.Any(y => y == parentCFS);
        }
    }

    /// <summary>
    /// Base for the FD and CFS option lists; processors visit every option, including ones that are
    /// already not applicable.
    /// </summary>
    public abstract class OptionsSet
    {
        protected BLAttrService attributeService;

        public abstract List<string> GetAffectiveOptions();

        protected List<ModelTieringOption> options = new List<ModelTieringOption>();

        /// <summary>
        /// The options list and the attribute service are both set before a subclass constructor
        /// body runs, so FDOptionsSet and CFSOptionsSet can use them there.
        /// </summary>
        protected OptionsSet()
        {
            this.attributeService = new BLAttrService(PACType.Administrator);
        }

        public void AcceptProcessor(IOptionProcessor processor)
        {
            foreach (ModelTieringOption option in this.options)
            {
                processor.Process(option);
            }
        }

        /// <summary>
        /// Returns a new list of the applicable options; changing that list does not affect the
        /// set, but the option objects themselves are shared.
        /// </summary>
        public List<ModelTieringOption> GetAvailableOptions()
        {
            return this.options.Where(x => x.Applicable).ToList();
        }
    }
}
