using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Responses
{
    public class SetOptionsResponse : ResponseBase
    {
        [SerializeOrder(3)]
        public SetOptionResponseCode ResponseCode { get; set; }
    }

    /// <summary>
    /// Any code other than Accepted is a refusal.
    /// </summary>
    public enum SetOptionResponseCode : byte
    {
        Accepted
    }
}
