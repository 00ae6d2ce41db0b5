using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

    /// <summary>
    /// The helpers the other parts of the view model call: whether the editor is the active main
    /// module, the top set of a category and whether it is dirty, and the voice data stored by phrase.
    /// </summary>
    public partial class ConfigEditorViewModel
    {
        private static readonly Dictionary<string, byte[]> _ttsVaFieldInfo = new Dictionary<string, byte[]>();

        private bool IsConfigEditorActive()
        {
            return RuntimeInfo.ActiveMainModule == "ConfigurationEditor";
        }

        /// <summary>
        /// The active set of the category's top set category; null when there is none.
        /// </summary>
        private Set GetTopSet(SetCategory setCategory)
        {
            var topSetCategory = GetTopSetCategory(setCategory);
            return topSetCategory == null ? null : topSetCategory.ActiveSet;
        }

        private bool IsDirty(SetCategory setCategory)
        {
            var topSet = GetTopSet(setCategory);
            return topSet != null && topSet.IsDirty;
        }
    }
}
