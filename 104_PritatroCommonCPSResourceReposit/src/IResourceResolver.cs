namespace Pritatro.CommonCPS.ResourceRepository
{
    /// <summary>
    /// Looks up a localized string by its resource key.
    /// </summary>
    public interface IResourceResolver
    {
        string GetString(string key);
    }
}
