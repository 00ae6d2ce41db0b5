/*
 * Shape of a 400 error body: a message plus an optional list of error strings.
 */
using System.Collections.Generic;

namespace Pritatro.Common.Communication.PCR.Responses
{
    public class ErrorResponse
    {
        public string Message { get; set; }
        public IReadOnlyList<string> Errors { get; set; }
    }
}
