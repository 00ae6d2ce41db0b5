using System;
using CommonCommunicationError;
using Pritatro.Common.LegacyCustomException;

namespace BackwardCompatibilityUtility
{
    public static class BackwardCompatibilityErrorCodeResolver
    {
        /// <summary>
        /// The code of a communication or common error named by its id; 0 for an unknown id.
        /// </summary>
        public static int GetErrorCodeByErrorId(string errorId)
        {
            CommonCommunicationErrorCode communicationCode;
            if (Enum.TryParse(errorId, false, out communicationCode) && Enum.IsDefined(typeof(CommonCommunicationErrorCode), communicationCode))
            {
                return (int)communicationCode;
            }

            CommonErrorCode commonCode;
            if (Enum.TryParse(errorId, false, out commonCode) && Enum.IsDefined(typeof(CommonErrorCode), commonCode))
            {
                return (int)commonCode;
            }

            return 0;
        }
    }
}
