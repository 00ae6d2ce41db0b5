/*
 * Builds the default feature structure in a shared ModelTieringEngineBuildContext, which is both
 * input and output. Build handles the FD options and then the CFS options. Each set passes through
 * a chain of processors, and every option the collection then reports as affective is marked as a
 * current feature. Processor order matters, because each later GetAffectiveOptions call reflects
 * every processor applied before it.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Build the Structure by default based on:
    /// 1. The mandatory features
    /// 2. The ProductFamily (e.g., Broadcast and Others)
    /// </summary>
    internal class ByDefaultStructureBuilder : IModelTieringEngineBuilder
    {
        private readonly ModelTieringEngineBuildContext context;

        public ByDefaultStructureBuilder(ModelTieringEngineBuildContext context)
        {
            this.context = context;
        }

        public ModelTieringEngineBuildContext Build()
        {
            // FD features are built before CFS features, and both write current features into the
            // same context that is returned.
            BuildFDFeatures();
            BuildCFSFeatures();
            return this.context;
        }

        private void BuildFDFeatures()
        {
            OptionMTFProcessor optionMTFProcessor = new OptionMTFProcessor(this.context.CreateCurrent());
            this.context.FD_Options.AcceptProcessor(optionMTFProcessor);

            // The by-value processor runs only when the MVO carries a non-empty model number; for
            // FD options the value passed is "True" (bool.TrueString).
            if (!string.IsNullOrEmpty(this.context.MVO.ModelNumber))
            {
                OptionByValueProcessor optionByValueProcessor = new OptionByValueProcessor(bool.TrueString);
                this.context.FD_Options.AcceptProcessor(optionByValueProcessor);
            }

            foreach (string optionScope in this.context.FD_Options.GetAffectiveOptions())
            {
                this.context.SetCurrentFeature(optionScope, true);
            }
        }

        private void BuildCFSFeatures()
        {      
            OptionMTFProcessor optionMTFProcessor = new OptionMTFProcessor(this.context.CreateCurrent());
            this.context.CFS_Options.AcceptProcessor(optionMTFProcessor);

            if (!string.IsNullOrEmpty(this.context.MVO.ModelNumber))
            {
                OptionByValueProcessor optionByValueProcessor = new OptionByValueProcessor(CFS_FEATURE_Lov.FREE.Key);
                this.context.CFS_Options.AcceptProcessor(optionByValueProcessor);
            }

            // This list is taken after the MTF and by-value processors have run, so the dependent
            // processor sees their combined result together with the product family.
            List<string> affectedOptions = this.context.CFS_Options.GetAffectiveOptions();
            CFSDependentProcessor dependentProcessor = new CFSDependentProcessor(this.context.MVO.Productfamily, affectedOptions);
            this.context.CFS_Options.AcceptProcessor(dependentProcessor);

            // The options are queried again here so that changes made by the dependent processor
            // are included in the features set as current.
            foreach (string optionScope in this.context.CFS_Options.GetAffectiveOptions())
            {
                this.context.SetCurrentFeature(optionScope, true);
            }
        }
    }
}
