/*
 * Supplies the CPS-mode error code and message for the shared ExceptionService pipeline. A plain
 * CommonException is first wrapped into a Cps2Exception by CpsCommonErrorWrapFactory. If the
 * result carries a CommonException, the base lookup handles it. Otherwise the message comes from
 * the Cps2Exception's own text or resource id. Each parameter is resolved as a resource key, and
 * when a key has no resource, a trailing _CPS suffix is stripped before one retry.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Common.CommonUtility;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CpsExceptionService : ExceptionService
    {
        /// <summary>
        /// Matches a literal _CPS only at the end of a parameter; for "Frequency_CPS" the match
        /// index is 9, which leaves "Frequency" after the cut.
        /// </summary>
        private static readonly Regex RegCpsFieldId = new Regex("_CPS$", RegexOptions.Compiled | RegexOptions.Singleline);

        static CpsExceptionService()
        {
            Instance = new CpsExceptionService();
        }

        private CpsExceptionService()
        {
        }

        public static CpsExceptionService Instance { get; }


        /// <summary>
        /// The base class reads this through Instance when no usable message is found, so in CPS
        /// mode the fallback resource key is GENERIC_ERROR.
        /// </summary>
        protected override string GenericErrorCode => Cps2ErrorCodes.GENERIC_ERROR.ToString();

        protected override void GetErrorCodeAndMessage(Exception exception, out int errorCode, out string errorMessage)
        {
            Cps2Exception cpsException = exception as Cps2Exception;
            if (cpsException == null)
            {
                CommonException commonException = exception as CommonException;
                if (commonException != null)
                {
                    cpsException = CpsCommonErrorWrapFactory.Create(commonException);
                }
            }

            // A null here means the exception was neither a Cps2Exception nor a CommonException,
            // so the base handling is used.
            if (cpsException != null)
            {
                if (cpsException.CommonException != null)
                {
                    base.GetErrorCodeAndMessage(cpsException.CommonException, out errorCode, out errorMessage);
                }
                else
                {
                    // This is not recursion: overload resolution picks the private Cps2Exception
                    // overload below because its parameter type is more specific.
                    GetErrorCodeAndMessage(cpsException, out errorCode, out errorMessage);
                }
            }
            else
            {
                base.GetErrorCodeAndMessage(exception, out errorCode, out errorMessage);
            }
        }

        private void GetErrorCodeAndMessage(Cps2Exception cpsException, out int errorCode, out string errorMessage)
        {
            errorCode = cpsException.ErrorCode;
            string[] parameters = ReviseParameters(cpsException);
            // An explicit ResourceMessage wins; only when it is empty is the resource id looked up
            // with the revised parameters.
            errorMessage = string.IsNullOrEmpty(cpsException.ResourceMessage) ? ResourcesWrapper.GetResourceValue(cpsException.ResourceId, parameters) : cpsException.ResourceMessage;
            // An empty result, or one equal to the id itself, is treated as unresolved and retried
            // through PacResourceFactory with the same parameters.
            if (string.IsNullOrEmpty(errorMessage) || errorMessage.Equals(cpsException.ResourceId, StringComparison.Ordinal))
            {
                errorMessage = PacResourceFactory.Instance().GetStringByErrorAndResourceID(cpsException.ResourceId, parameters);
            }
        }

        private string[] ReviseParameters(Cps2Exception cpsException)
        {
            string[] parameters = cpsException.Parameters;
            if (parameters != null && parameters.Any())
            {
                string[] reviseParameters = new string[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    string param = parameters[i];
                    // A parameter that is not a resource key gets one retry without its _CPS
                    // suffix; otherwise the slot keeps whatever the failed lookup returned in
                    // value.
                    if (!ResourcesWrapper.GetResourceValue(param, out var value))
                    {
                        var match = RegCpsFieldId.Match(param);
                        if (match.Success)
                        {
                            param = param.Substring(0, match.Index);
                            value = ResourcesWrapper.GetResourceValue(param);
                        }
                    }

                    reviseParameters[i] = value;
                }

                return reviseParameters;
            }

            // Null or empty parameters give an empty array rather than null, so the resource
            // lookups always receive an array.
            return new string[0];
        }
    }
}
