namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// Looks up resource texts by id for one product line.
    /// </summary>
    public interface IResourcesWrapperInstance
    {
        bool GetResourceValue(string resourceId, out string resourceValue, string[] args = null);

        string GetResourceValue(string resourceId, string[] args = null);
    }
}
