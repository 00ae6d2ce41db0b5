using System;
using System.Collections.Generic;
using System.Linq;
using BL.Constructor.ModelTiering;
using BL.Constructor.ModelTiering.Engine;
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.ModelTiering.Special.ModelInheritances
{
    /// <summary>
    /// A Model entry of ModelInherits.xml says that model "name" takes the tiering of model
    /// "inherit" in release "releaseVersion". For that release's engine the precursor model is set
    /// on in the engine's options when the current model is on in the original options, and the
    /// aliases are evaluated again so that the precursor's groups count for it; the groups named in
    /// "groupExcept" (comma-separated) keep the value they had.
    /// </summary>
    public class ModelInheritanceHandler : IModelInheritanceHandler
    {
        private readonly Dictionary<string, bool> originalOptions;
        private readonly AliasMap aliasMap;

        public ModelInheritanceHandler(IRFHandlerFactory rfHandlerFactory, BLVersion version, Dictionary<string, bool> allOptions, Dictionary<string, bool> originalOptions, AliasMap aliasMap)
        {
            this.originalOptions = originalOptions;
            this.aliasMap = aliasMap;
        }

        public void InsertPrecursorOptions(SupportVersion version, Dictionary<string, bool> optionsForVersion)
        {
            List<Model> models = ModelInherits.LoadFromResource()?.Models ?? new List<Model>();
            foreach (Model model in models.Where(m => string.Equals(m.releaseVersion, version.release, StringComparison.Ordinal) && IsOn(m.name)))
            {
                Dictionary<string, bool> before = new Dictionary<string, bool>(optionsForVersion);
                optionsForVersion[model.inherit] = true;
                CModelTieringEngine.BuildAliasEvaluations(version.value, this.aliasMap, optionsForVersion);

                foreach (string group in (model.groupExcept ?? string.Empty).Split(',').Select(g => g.Trim().ToUpperInvariant()).Where(g => g.Length > 0))
                {
                    if (before.TryGetValue(group, out bool value))
                    {
                        optionsForVersion[group] = value;
                    }
                }
            }
        }

        private bool IsOn(string modelName)
        {
            return modelName != null && this.originalOptions.TryGetValue(modelName, out bool on) && on;
        }
    }
}
