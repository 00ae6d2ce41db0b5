/*
 * Shape of a 406 body. Reason decides which exception code is thrown.
 */
namespace Pritatro.Common.Communication.PCR.Responses
{
    public class NotAcceptableResponse
    {
        public string Reason { get; set; }
        public string StatusInfo { get; set; }
    }
}
