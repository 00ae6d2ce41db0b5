/*
 * Instance adapter for IConfigEditorUtility: each method forwards its arguments unchanged to the
 * matching static ConfigEditorUtility method with the same defaults (cache activation on, no extra
 * refresh operations), so callers can hold the interface instead of calling the static class.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RefreshProperties = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Util
{
    public class ConfigEditorUtilityWrapper : IConfigEditorUtility
    {
        public Set GetTopLevelSet(ITreeNode uiNode)
        {
            return ConfigEditorUtility.GetTopLevelSet(uiNode);
        }

        public void NotifyAllSetWithPreloadFieldsRefresh(SetCategory setCategory, bool needActivateCache = true)
        {
            ConfigEditorUtility.NotifyAllSetWithPreloadFieldsRefresh(setCategory, needActivateCache);
        }

        public void NotifyWholeSetRefresh(Set set, bool needActivateCache = true, RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = RefreshProperties.RefreshPropertiesOperations.None)
        {
            ConfigEditorUtility.NotifyWholeSetRefresh(set, needActivateCache, refreshPropertiesOperations);
        }
    }
}
