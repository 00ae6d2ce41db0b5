using Pritatro.Common.CustomException;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Pritatro.Common.LegacyCustomException
{
    /// <summary>
    /// The responsibility for this exception is to handle the error codes exactly equals CPS2,
    /// which means it supports all of CPS2 error codes, PCR error code, Astro error code, and
    /// common error code.  
    /// </summary>
    [Serializable]
    public class Cps2Exception : Exception
    {
        /// <summary>
        /// Each legacy code family is shifted into its own range so codes from different families
        /// never collide once combined.
        /// </summary>
        private const int Cps2ErrorCodeBaseOffset = 1000000;
        private const int PcrErrorCodeBaseOffset = 1010000;
        private const int AstroErrorCodeBaseOffset = 1020000;

        /// <summary>
        /// Common codes keep their value (offset 0). Example: Pcr code 25 becomes 1010025.
        /// </summary>
        private static readonly Dictionary<ErrorCodeType, int> _offsetOfErrorCodes =
            new Dictionary<ErrorCodeType, int>()
            {
                {ErrorCodeType.Common, 0},
                {ErrorCodeType.Cps2AllPacs, Cps2ErrorCodeBaseOffset},
                {ErrorCodeType.Pcr, PcrErrorCodeBaseOffset},
                {ErrorCodeType.Astro, AstroErrorCodeBaseOffset}
            };

        private string _refResourceId;

        private string _message;

        /// <summary>
        /// This property was used to replace the inner exception message.But it's hard to format exception
        /// message for different language. The _message and Parameters are to be used for replacing it.
        ///
        /// The good part of this properties:store the orginate resource id for logging
        /// </summary>
        public string ResourceId { get; private set; }

        public string ResourceMessage { get; set; }

        public string[] Parameters { get; private set; }

        /// <summary>
        /// The responsibility of this property CommonException is to serialize all of the relevant
        /// info (i.e. ErrorCode, ErrorId... etc.) that will be in CommonException for client(s) to use
        /// after de-serialization on the receiving end.
        /// </summary>
        public CommonException CommonException { get; private set; }

        /// <summary>
        /// Prints the primary code and id, plus the reference code and id when one was set,
        /// followed by the formatted message.
        /// </summary>
        public override string Message
        {
            get
            {
                string message;
                //Some CPS2 exception doesn't have an inner exception. So, in order to print the correct
                //error code info to the log file, we need to this check.
                if ((_refErrorCode >= 0) || !string.IsNullOrEmpty(_refResourceId))
                {
                    message = string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "[#{0:0}] {1}\t[#{2:0}] {3}\t\r\n{4}",
                        this.ErrorCode,
                        this.ResourceId,
                        this._refErrorCode,
                        this._refResourceId,
                        this._message);
                }
                else
                {
                    message = string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "[#{0:0}] {1}\t\r\n{2}",
                        this.ErrorCode,
                        this.ResourceId,
                        this._message);
                }

                return message;
            }
        }

        /// <summary>
        /// This property exposes all the resource string list that CPS2 can use.
        /// The value must be set in the exception constructors. 
        /// Any new error code must be added to file Resource/Cps2ErrorCodes.resx
        /// </summary>
        public int ErrorCode { get; private set; } = -1;

        /// <summary>
        /// Stays -1 unless a secondary code was recorded, which is why Message checks for values of
        /// zero or more.
        /// </summary>
        private int _refErrorCode = -1;

        /// <summary>
        /// ErrorCode is represented by an integer. If we want CPS2 automatically display a message box with one
        /// OK button only, please set ShowError to true. Otherwise, CPS2 adds a third button to generate an SR 
        /// automatically for this issue.
        /// </summary>
        public bool ShowError { get; set; } = true;

        /// <summary>
        /// Must read exactly the names written by GetObjectData; renaming a key on one side breaks
        /// deserialization of the other.
        /// </summary>
        protected Cps2Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.ErrorCode = (int)info?.GetValue("ErrorCode", typeof(int));
            this._refErrorCode = (int)info?.GetValue("_refErrorCode", typeof(int));
            this.ResourceId = (string)info?.GetValue("ResourceId", typeof(string));
            this._refResourceId = (string)info?.GetValue("_refResourceId", typeof(string));
            this.ResourceMessage = (string)info?.GetValue("ResourceMessage", typeof(string));
            this.Parameters = (string[])info?.GetValue("Parameters", typeof(string[]));
            this.CommonException = (CommonException)info?.GetValue("CommonException", typeof(CommonException));
            this._message = (string)info?.GetValue("_message", typeof(string));
            this.ShowError = (bool)info?.GetValue("ShowError", typeof(bool));
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The base data goes first so Exception's own fields are restored by the base
            // serialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("ErrorCode", this.ErrorCode);
            info.AddValue("_refErrorCode", this._refErrorCode);
            info.AddValue("ResourceId", this.ResourceId);
            info.AddValue("_refResourceId", this._refResourceId);
            info.AddValue("ResourceMessage", this.ResourceMessage);
            info.AddValue("Parameters", this.Parameters);
            info.AddValue("CommonException", this.CommonException);
            info.AddValue("_message", this._message);
            info.AddValue("ShowError", this.ShowError);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="cps2Exception"></param>
        public Cps2Exception(Cps2Exception cps2Exception) : base(cps2Exception.Message, cps2Exception)
        {
            this.ErrorCode = cps2Exception.ErrorCode;
            this._refErrorCode = cps2Exception._refErrorCode;
            this.ResourceId = cps2Exception.ResourceId;
            this._refResourceId = cps2Exception._refResourceId;
            this.ResourceMessage = cps2Exception.ResourceMessage;
            this.Parameters = cps2Exception.Parameters;
            this.CommonException = cps2Exception.CommonException;
            this._message = cps2Exception._message;
            this.ShowError = cps2Exception.ShowError;
        }

        /// <summary>
        /// Constructs a Cps2Exception using CommonException.
        /// </summary>
        /// <param name="commonException">CommonException object</param>
        /// <param name="mapCommonAndCps2ErrorCode">It's functionality group logic referring to comments in function: SetErrorCodeAndResourceId</param>
        /// <param name="mapCommonAndPcrCps2ErrorCode">It's functionality group logic referring to comments in function: SetErrorCodeAndResourceId</param>
        public Cps2Exception(CommonException commonException,
            Dictionary<int, Cps2ErrorCodes> mapCommonAndCps2ErrorCode,
            Dictionary<int, PcrCps2ErrorCodes> mapCommonAndPcrCps2ErrorCode)
            : base(commonException.Message, commonException)
        {
            CommonException = commonException;
            // May set CommonException back to null when the common code maps to a CPS2 or PCR
            // code, so this call must come after the assignment above.
            SetErrorCodeAndResourceId(commonException.ErrorCode, commonException.ErrorId, mapCommonAndCps2ErrorCode, mapCommonAndPcrCps2ErrorCode);
            SetBasicMessageAndParameters(commonException.Message, commonException.CommonExceptionData?.Paramters);
        }

        public Cps2Exception(int errorCode, string errorCodeId,
            Dictionary<int, Cps2ErrorCodes> mapCommonAndCps2ErrorCode,
            Dictionary<int, PcrCps2ErrorCodes> mapCommonAndPcrCps2ErrorCode,
            string message = null,
            string[] parameters = null)
            : base(message)
        {
            SetErrorCodeAndResourceId(errorCode, errorCodeId, mapCommonAndCps2ErrorCode, mapCommonAndPcrCps2ErrorCode);
            SetBasicMessageAndParameters(message, parameters);
        }

        public Cps2Exception(int errorCode, string errorCodeId, Exception innerException, 
            Dictionary<int, Cps2ErrorCodes> mapCommonAndCps2ErrorCode,
            Dictionary<int, PcrCps2ErrorCodes> mapCommonAndPcrCps2ErrorCode,
            string message = null,
            string[] parameters = null)
            : base(message, innerException)
        {
            SetErrorCodeAndResourceId(errorCode, errorCodeId, mapCommonAndCps2ErrorCode, mapCommonAndPcrCps2ErrorCode);
            SetBasicMessageAndParameters(message, parameters);
        }

        /// <summary>
        /// C#.NET Constructors (from http://www.gotdotnet.com/)
        /// The semantics of the constructors should be: when a Cps2Exception is constructed 
        /// the replacement is done fully. To be clear, the inner exception within the Cps2Exception you 
        /// construct shouldn't have been altered in any way, whether it is within the inner 
         /// property of the Cps2Exception, or is the Cps2Exception itself. So keep this and always instantiate exceptions
        /// with the most updated code. If by chance we do need to change the inner exception throughout we 
        /// can either change this to a clone or we can add that in with the cloning/copying constructor.
        /// </summary>
        public Cps2Exception(Cps2ErrorCodes cps2ErrorCode, Exception innerException, string[] parameters = null)
            : base(innerException.Message, innerException)
        {
            // For a CommonException, its code becomes primary and the CPS2 code is kept as the
            // reference. Otherwise the CPS2 code alone is primary.
            if (innerException is CommonException exception)
            {
                CommonException = exception;
                // Explicit parameters take precedence; otherwise the parameters carried by the
                // common exception are reused.
                parameters = parameters == null ? exception.CommonExceptionData?.Paramters : parameters;
                SetErrorCodeAndResourceId(exception.ErrorCode, exception.ErrorId);
                SetErrorCodeAndResourceId(cps2ErrorCode, primary: false);
            }
            else
            {
                SetErrorCodeAndResourceId(cps2ErrorCode);
            }
            SetBasicMessageAndParameters(innerException.Message, parameters);
        }

        public Cps2Exception(Cps2ErrorCodes cps2ErrorCode, string message, string[] parameters = null) : base(message)
        {
            SetErrorCodeAndResourceId(cps2ErrorCode);
            SetBasicMessageAndParameters(message, parameters);
        }

        public Cps2Exception(PcrCps2ErrorCodes pcrCps2ErrorCode, Exception exception, string[] parameters = null)
            : base(exception.Message, exception)
        {
            // Same split as the CPS2 constructor, with the PCR code taking the secondary role.
            if (exception is CommonException commonException)
            {
                CommonException = commonException;
                parameters = parameters == null ? commonException.CommonExceptionData?.Paramters : parameters;
                SetErrorCodeAndResourceId(commonException.ErrorCode, commonException.ErrorId);
                SetErrorCodeAndResourceId(pcrCps2ErrorCode, primary: false);
            }
            else
            {
                SetErrorCodeAndResourceId(pcrCps2ErrorCode);
            }
            SetBasicMessageAndParameters(exception.Message, parameters);
        }

        public Cps2Exception(PcrCps2ErrorCodes pcrCps2ErrorCode, string message, string[] parameters = null)
            : base(message)
        {
            SetErrorCodeAndResourceId(pcrCps2ErrorCode);
            SetBasicMessageAndParameters(message, parameters);
        }

        /// <summary>
        /// The supplied code is offset by its family before comparing, so callers pass the
        /// unshifted value. Either the primary or the reference code may match.
        /// </summary>
        public bool IsErrorCodeMached(ErrorCodeType type, int errorCode)
        {
            int theErrorCode = CalculateErrorCode(errorCode, type);
            return theErrorCode == ErrorCode || theErrorCode == _refErrorCode;
        }

        private void SetErrorCodeAndResourceId(int commonErrorCode, string commonErrorCodeId,
            Dictionary<int, Cps2ErrorCodes> mapCommonAndCps2ErrorCode,
            Dictionary<int, PcrCps2ErrorCodes> mapCommonAndPcrCps2ErrorCode)
        {
            //The most concern part of this func is: 
            //Is this error code from CPS2?
            //  It is directly constructed by CPS2, and the commonCommonException is set to NULL, which means that it is not from Common
            //Is it from Common?
            //  Considering different bc support different functionality, for instance, bc 7.9 support SerReadChange
            //  and it doesn't exist in some old bc(i.e. BC 7.3). Therefore, we have to be careful about the logic of 
            //  constructing exceptions, the same criteria must be followed as some conditions could easily be missed under other circumstances.
            if (mapCommonAndCps2ErrorCode.ContainsKey(commonErrorCode))
            {
                SetErrorCodeAndResourceId(mapCommonAndCps2ErrorCode[commonErrorCode]);
                SetErrorCodeAndResourceId(commonErrorCode, commonErrorCodeId, false);
                CommonException = null;
                return;
            }

            if (mapCommonAndPcrCps2ErrorCode.ContainsKey(commonErrorCode))
            {
                SetErrorCodeAndResourceId(mapCommonAndPcrCps2ErrorCode[commonErrorCode]);
                SetErrorCodeAndResourceId(commonErrorCode, commonErrorCodeId, false);
                CommonException = null;
                return;
            }
            
            // An unmapped code stays primary as a common code, with no reference recorded.
            SetErrorCodeAndResourceId(commonErrorCode, commonErrorCodeId);
        }

        private void SetErrorCodeAndResourceId(int LegacyErrorCode, string commonErrorCodeId, bool primary = true)
        {
            if (primary)
            {
                // The common offset is 0, so the stored code equals the input.
                this.ErrorCode = CalculateErrorCode(LegacyErrorCode, ErrorCodeType.Common);
                this.ResourceId = commonErrorCodeId;
            }
            else
            {
                this._refErrorCode = CalculateErrorCode(LegacyErrorCode, ErrorCodeType.Common);
                this._refResourceId = commonErrorCodeId;
            }
        }

        private void SetErrorCodeAndResourceId(Cps2ErrorCodes cps2ErrorCode, bool primary = true)
        {
            if (primary)
            {
                this.ErrorCode = CalculateErrorCode((int)cps2ErrorCode, ErrorCodeType.Cps2AllPacs);
                this.ResourceId = cps2ErrorCode.ToString();
            }
            else
            {
                this._refErrorCode = CalculateErrorCode((int)cps2ErrorCode, ErrorCodeType.Cps2AllPacs);
                this._refResourceId = cps2ErrorCode.ToString();
            }
        }

        private void SetErrorCodeAndResourceId(PcrCps2ErrorCodes pcrCps2ErrorCode, bool primary = true)
        {
            if (primary)
            {
                this.ErrorCode = CalculateErrorCode((int)pcrCps2ErrorCode, ErrorCodeType.Pcr);
                this.ResourceId = pcrCps2ErrorCode.ToString();
            }
            else
            {
                this._refErrorCode = CalculateErrorCode((int)pcrCps2ErrorCode, ErrorCodeType.Pcr);
                this._refResourceId = pcrCps2ErrorCode.ToString();
            }
        }

        /// <summary>
        /// Parameters are stored even when formatting fails or is skipped. A null or empty message
        /// is never formatted.
        /// </summary>
        private void SetBasicMessageAndParameters(string message = null, string[] parameters = null)
        {
            _message = message;
            Parameters = parameters;

            if (!string.IsNullOrEmpty(message) && null != parameters)
            {
                try
                {
                    _message = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        message, parameters);

                    // An unchanged result means the message had no placeholders, so the parameters
                    // are appended after a tab to keep them visible.
                    if (string.Equals(_message, message, StringComparison.Ordinal))
                    {
                        //https://blogs.msdn.microsoft.com/mazhou/2017/05/17/c-7-series-part-3-string-interpolation/
                        _message = $"{message}\t{string.Join(", ", parameters)}";
                    }
                }
                catch
                {
                    // A malformed format string or a placeholder index beyond the parameters makes
                    // Format throw; the raw message is kept instead.
                    _message = message;
                }
            }
        }

        /// <summary>
        /// An unknown type adds 0, because TryGetValue leaves the offset at its default.
        /// </summary>
        public static int CalculateErrorCode(int errorCode, ErrorCodeType type)
        {
            _offsetOfErrorCodes.TryGetValue(type, out int offset);
            return errorCode + offset;
        }
    }
}
