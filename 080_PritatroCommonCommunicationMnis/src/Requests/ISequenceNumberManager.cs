namespace Pritatro.Common.Communication.Mnis.Requests
{
    public interface ISequenceNumberManager
    {
        /// <summary>
        /// The next sequence number; each call uses one up.
        /// </summary>
        uint GetSequenceNumber();

        void ResetSequenceNumber();
    }
}
