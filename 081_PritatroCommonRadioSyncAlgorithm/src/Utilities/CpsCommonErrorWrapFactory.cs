/*
 * Wraps a CommonErrorCode in a Cps2Exception, passing the code's integer value, its name and two
 * static code maps. The maps point to Cps2 and PCR Cps2 error codes, and the same two map
 * instances go into every exception created.
 */
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.Common.RadioSyncAlgorithm.Utilities
{
    public static class CpsCommonErrorWrapFactory
    {
        #region Static members

        private static readonly Dictionary<int, Cps2ErrorCodes> _mapCommonAndCps2ErrorCode = new Dictionary<int, Cps2ErrorCodes>();
        private static readonly Dictionary<int, PcrCps2ErrorCodes> _mapCommonAndPcrCps2ErrorCode = new Dictionary<int, PcrCps2ErrorCodes>();

        #endregion Static members

        #region additional methods

        public static Cps2Exception Create(CommonErrorCode commonErrorCode, string message = null, string[] parameters = null)
        {
            // The message and parameters default to null when the caller omits them.
            return new Cps2Exception((int)commonErrorCode, commonErrorCode.ToString(), _mapCommonAndCps2ErrorCode, _mapCommonAndPcrCps2ErrorCode, message, parameters);
        }


        #endregion additional methods
    }
}
