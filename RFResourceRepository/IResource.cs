namespace RFResourceRepository
{
    /// <summary>
    /// Texts by resource id for the running product line (PacResourceFactory): an id that has no
    /// text gives the id itself; args fill the text's placeholders.
    /// </summary>
    public interface IResource
    {
        string GetStringByResourceID(string resourceID, string[] args = null);

        string GetStringByErrorAndResourceID(string resourceID, string[] args = null);
    }
}
