/*
 * Looks up a text resource by key through the shared Resources manager for IResourceResolver
 * callers.
 */
namespace Pritatro.CommonCPS.ResourceRepository
{
    public class ResourceWrapper : Pritatro.CommonCPS.ResourceRepository.IResourceResolver
    {
        public string GetString(string key)
        {
            // Unlike the Resources properties, this passes no resourceCulture argument.
            return Resources.ResourceManager.GetString(key);
        }
    }
}
