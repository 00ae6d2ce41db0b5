namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// Keys the objects an archive carries beside its PBA and device info (FeatureOperations puts
    /// the document's business values under All).
    /// </summary>
    public enum ObjectIdentifier
    {
        All
    }
}
