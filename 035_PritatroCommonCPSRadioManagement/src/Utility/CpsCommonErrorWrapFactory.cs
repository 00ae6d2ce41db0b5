/*
 * Builds Cps2Exception instances from common error codes, communication error codes or existing
 * common exceptions. Each one is handed the same two static lookup tables, which translate common
 * codes into Cps2 codes and PCR Cps2 codes. Every Create overload only forwards its arguments, and
 * neither table is changed after it is initialized. The tables are keyed by CommonErrorCode values
 * cast to int.
 */
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    using System;
    using System.Collections.Generic;
    using CommonCommunicationError;
    using Pritatro.Common.LegacyCustomException;

    public static class CpsCommonErrorWrapFactory
    {
        /// <summary>
        /// Seven common codes with a Cps2 counterpart; a code missing here has no entry in this
        /// table.
        /// </summary>
        private static readonly Dictionary<int, Cps2ErrorCodes> _mapCommonAndCps2ErrorCode =
            new Dictionary<int, Cps2ErrorCodes>
            {
                { (int)CommonErrorCode.MOT_E_ANDROIDTEXTPATCH_IMPORT_FAILED, Cps2ErrorCodes.ANDROIDTEXTPATCH_IMPORT_FAILED },
                { (int)CommonErrorCode.MOT_E_ANDROIDTEXTPATCH_IMPORT_UNSUPPORTEDOPERATION, Cps2ErrorCodes.ANDROIDTEXTPATCH_IMPORT_UNSUPPORTEDOPERATION },
                { (int)CommonErrorCode.MOT_E_CFS_EXPORT_FAILED, Cps2ErrorCodes.ERR_CFSEXPORTFAILED },
                { (int)CommonErrorCode.MOT_E_CFS_INVALID_XML_Exception, Cps2ErrorCodes.ERR_CPS2_CFSINVALIDIMPORT },
                { (int)CommonErrorCode.MOT_E_CFS_GENERIC_PARSING_FAILURE_EXCEPTION, Cps2ErrorCodes.ERR_CPS2_CFSGENERICFAILURE },
                { (int)CommonErrorCode.MOT_E_CFS_VERSION_MISMATCH_EXCEPTION, Cps2ErrorCodes.ERR_CPS2_CFSMISMATCHIMPORT },
                { (int)CommonErrorCode.MOT_E_OPERATIONCANCELED, Cps2ErrorCodes.ERR_OPERATIONCANCELED }
        };

        /// <summary>
        /// The single common code that maps to a PCR Cps2 code rather than to a Cps2 code.
        /// </summary>
        private static readonly Dictionary<int, PcrCps2ErrorCodes> _mapCommonAndPcrCps2ErrorCode =
            new Dictionary<int, PcrCps2ErrorCodes>
            {
                { (int)CommonErrorCode.MOT_E_CFS_UNSUPPORTEDOPTION, PcrCps2ErrorCodes.ERR_CFS_UNSUPPORTED_OPTION }
            };

        /// <summary>
        /// Wraps an existing common exception, passing it whole together with both tables; no code
        /// or message is supplied here.
        /// </summary>
        public static Cps2Exception Create(CommonException commonException)
        {
            return new Cps2Exception(commonException, _mapCommonAndCps2ErrorCode, _mapCommonAndPcrCps2ErrorCode);
        }

        /// <summary>
        /// The enum's name is passed alongside its int value; message and parameters default to
        /// null and are forwarded unchanged.
        /// </summary>
        public static Cps2Exception Create(
            CommonErrorCode commonErrorCode,
            string message = null,
            string[] parameters = null)
        {
            return new Cps2Exception((int)commonErrorCode, commonErrorCode.ToString(), _mapCommonAndCps2ErrorCode, _mapCommonAndPcrCps2ErrorCode, message, parameters);
        }

        /// <summary>
        /// Same as the overload above, but it also carries the causing exception as innerException.
        /// </summary>
        public static Cps2Exception Create(
            CommonErrorCode commonErrorCode,
            Exception innerException,
            string message = null,
            string[] parameters = null)
        {
            return new Cps2Exception((int)commonErrorCode, commonErrorCode.ToString(), innerException, _mapCommonAndCps2ErrorCode, _mapCommonAndPcrCps2ErrorCode, message, parameters);
        }

        /// <summary>
        /// Communication codes are cast to int and passed with the same tables, even though those
        /// tables are keyed by CommonErrorCode values.
        /// </summary>
        public static Cps2Exception Create(
            CommonCommunicationErrorCode errorCode,
            string message = null,
            string[] parameters = null)
        {
            return new Cps2Exception((int)errorCode, errorCode.ToString(), _mapCommonAndCps2ErrorCode, _mapCommonAndPcrCps2ErrorCode, message, parameters);
        }

        /// <summary>
        /// Communication-code variant that also carries the causing exception.
        /// </summary>
        public static Cps2Exception Create(
            CommonCommunicationErrorCode errorCode,
            Exception innerException,
            string message = null,
            string[] parameters = null)
        {
            return new Cps2Exception((int)errorCode, errorCode.ToString(), innerException, _mapCommonAndCps2ErrorCode, _mapCommonAndPcrCps2ErrorCode, message, parameters);
        }
    }
}
