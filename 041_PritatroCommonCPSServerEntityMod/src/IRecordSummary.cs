namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A record or its summary: two of them are the same record when UUID hash and SetName match.
    /// </summary>
    public interface IRecordSummary
    {
        string SetName { get; set; }
    }
}
