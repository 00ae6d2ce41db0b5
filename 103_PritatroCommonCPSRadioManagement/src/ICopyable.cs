namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A UI model that takes over the values of another model of its kind in place, so a cached
    /// item bound in a view is refreshed without being replaced (ViewCache).
    /// </summary>
    public interface ICopyable
    {
        void CopyFrom(UIModelBase source);
    }
}
