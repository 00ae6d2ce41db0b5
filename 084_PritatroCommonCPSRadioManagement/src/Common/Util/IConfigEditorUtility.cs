using Pritatro.CommonCPS.RadioManagement.UIModels;
using RefreshProperties = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Util
{
    /// <summary>
    /// The configuration editor helpers that set categories call, so that tests can stand in for
    /// them.
    /// </summary>
    public interface IConfigEditorUtility
    {
        Set GetTopLevelSet(ITreeNode uiNode);

        void NotifyAllSetWithPreloadFieldsRefresh(SetCategory setCategory, bool needActivateCache = true);

        void NotifyWholeSetRefresh(Set set, bool needActivateCache = true, RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = RefreshProperties.RefreshPropertiesOperations.None);
    }
}
