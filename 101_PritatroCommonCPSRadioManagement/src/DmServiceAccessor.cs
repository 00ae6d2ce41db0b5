/*
 * Fetches OAuth application info, a user's agency items, per-agency details, entitlements and
 * device public keys from HTTPS endpoints. Each URL joins the RMGatewayAddress app setting with a
 * per-service path setting. Each public method builds its URL, calls the injected IHttpHandler and
 * blocks on the task's Result to return synchronously. Failures are logged, passed to
 * CommonExceptionHelper.ConvertExceptiontAndThrow, then thrown as a LegacyCommonException with the
 * generic message read in the constructor. The AgencyItem list from GetAgencyIdsForUser is the
 * input GetAgencyInfoById expands into names and roles.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Security.SamlCommonUtility.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Pritatro.Common.LogUtility;
using Newtonsoft.Json;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Its state is set in the constructor and never changed afterwards: the handler and the
    /// generic error message.
    /// </summary>
    public class DmServiceAccessor : IDmServiceAccessor
    {
        public DmServiceAccessor(IHttpHandler handler)
        {
            // A null handler is logged before it goes to the helper, so the failure is recorded
            // whatever exception type the helper raises.
            if (handler == null)
            {
                CommonException commonException = new LegacyCommonException(CommonErrorCode.ErrCodeArgumentNull, Resources.ArgumentNull);
                Logger.Log("Method:DMServiceAccessor", commonException);
                CommonExceptionHelper.ConvertExceptiontAndThrow(commonException);
            }
            // The message is looked up once here and reused by the fallback exception in every
            // catch block below.
            genericErrorMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.ErrCodeGenericErrorMessage.ToString(), null);
            // ServicePointManager settings are process-wide, so this changes protocol and
            // certificate handling for all requests in the AppDomain, not just this accessor's. It
            // runs again on every construction with the same values.
            CustomCertificateValidator.ValidatorCertificate();
            _handler = handler;
        }

        /// <summary>
        /// GetOAuthApplicationInfo
        /// </summary>
        /// <returns>OAuthApplicationInfo</returns>
        public OAuthApplicationInfo GetOAuthApplicationInfo()
        {
            try
            {
                UriBuilder uriBuilder = new UriBuilder()
                {
                    Scheme = "https",
                    Host = ConfigurationManager.AppSettings["RMGatewayAddress"],
                    Path = ConfigurationManager.AppSettings["DMIdpDiscoveryServicePath"]
                };
                // Task.Run puts the async call on the thread pool, so blocking on Result does not
                // wait on the caller's synchronization context. Task failures surface here wrapped
                // in an AggregateException.
                var getResult = Task.Run(() => _handler.GetMultidocResourceAsync<OAuthApplicationInfo>(uriBuilder.ToString())).Result;
                // Only the first document's Data is returned. An empty Docs list throws here and
                // is handled by the catch below.
                return  getResult.Docs[0].Data;
            }
            catch (Exception ex) 
            {
                Logger.Log("Method:GetOAuthApplicationInfo", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                // Reached only if the helper returns instead of throwing. It keeps the method from
                // leaving the catch normally and attaches the original exception.
                throw new LegacyCommonException(CommonErrorCode.ErrCodeOAuthNetworkRequestFailed, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// GetAgencyIdsForUser
        /// </summary>
        /// <param name="username">the user id</param>
        /// <returns></returns>
        public List<AgencyItem> GetAgencyIdsForUser(string username)
        {
            // Empty as well as null names are rejected here, while GetEIDListByAgencyId checks
            // only for null.
            if (string.IsNullOrEmpty(username))
            {
                CommonException commonException = new LegacyCommonException(CommonErrorCode.ErrCodeArgumentNull, Resources.ArgumentNull);
                Logger.Log("Method:GetAgencyIdsForUser", commonException);
                CommonExceptionHelper.ConvertExceptiontAndThrow(commonException);
            }
            try
            {
                // The user name is appended after "/v2/users/". For example, a path setting
                // "/authz" and user "u1" give "/authz/v2/users/u1".
                UriBuilder uriBuilder = new UriBuilder()
                {
                    Scheme = "https",
                    Host = ConfigurationManager.AppSettings["RMGatewayAddress"],
                    Path = ConfigurationManager.AppSettings["DMAuthorizationServicePath"] + "/v2/users/" + username
                };
                var agencyItemList = Task.Run(() => _handler.GetResourceListAsync<AgencyItem>(uriBuilder.ToString())).Result;
                return agencyItemList;
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetAgencyIdsForUser", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ErrCodeOAuthNetworkRequestFailed, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// GetAgencyInfoById
        /// </summary>
        /// <param name="agencyItems">AgencyId list</param>
        /// <param name="lookupErrorFound">Is name lookup error found</param>
        /// <returns>AgencyInfo list</returns>
        /// <exception cref="LegacyCommonException"></exception>/// 
        public List<AgencyInfo> GetAgencyInfoById(List<AgencyItem> agencyItems, out bool lookupErrorFound)
        {
            // An out parameter must be assigned before any return, so the flag is cleared before
            // the argument check.
            lookupErrorFound = false;
            List<AgencyInfo> agencyInfoList = new List<AgencyInfo>();
            if (agencyItems == null)
            {
                CommonException commonException = new LegacyCommonException(CommonErrorCode.ErrCodeArgumentNull, Resources.ArgumentNull);
                Logger.Log("Method:GetAgencyInfoById", commonException);
                CommonExceptionHelper.ConvertExceptiontAndThrow(commonException);
                // This empty list is returned only if the helper does not throw.
                return new List<AgencyInfo>();
            }
            try
            {
                // Agencies are fetched one at a time, and a failed lookup for one item does not
                // stop the rest.
                foreach (AgencyItem agencyItem in agencyItems)
                {
                    AgencyInfo agencyInfo = null;
                    try
                    {
                        UriBuilder uriBuilder = new UriBuilder()
                        {
                            Scheme = "https",
                            Host = ConfigurationManager.AppSettings["RMGatewayAddress"],
                            Path = ConfigurationManager.AppSettings["DMAgencyAdminServicePath"] + "/" + agencyItem.provAgencyId
                        };
                        agencyInfo = Task.Run(() => _handler.GetResourceAsync<AgencyInfo>(uriBuilder.ToString())).Result;
                        // The role always comes from the input item, replacing any role in the
                        // response.
                        agencyInfo.provAgencyRole = agencyItem.provAgencyRole.ToString();
                    }
                    catch (Exception ex)
                    {
                        // Because Result wraps task failures, the handler's error text is in
                        // InnerException. A 401 or 403 in that text aborts the whole call instead
                        // of falling back to a placeholder.
                        if (ex.InnerException.Message.Contains("403") || ex.InnerException.Message.Contains("401"))
                        {
                            // The message carries the agency id, or an empty string when the id is
                            // null.
                            throw new UnauthorizedAccessException(agencyItem.provAgencyId ?? "");
                        }
                        // Any other per-item failure sets the flag and substitutes a placeholder,
                        // so the caller can tell that names may be missing.
                        lookupErrorFound = true;
            
                        LogManager.GetLogger(CommonBase.LoggerName.RMCLoggerName).Warn(ex, @"Error finding the name of Agency", agencyItem.provAgencyId);
                        // The placeholder uses the id as the name. For example, id "A12" appears
                        // in the list with name "A12".
                        agencyInfo = new AgencyInfo() { provAgencyId = agencyItem.provAgencyId, provAgencyName = agencyItem.provAgencyId, provAgencyRole = agencyItem.provAgencyRole.ToString() };
                    }
                    // The output has one entry per input item, in input order, placeholders
                    // included.
                    agencyInfoList.Add(agencyInfo);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // The rethrow keeps the access-denied signal from being converted by the generic
                // catch below, and "throw;" keeps its stack trace.
                throw;
            }
            catch (Exception ex)
            {
                // Only failures outside the per-item try/catch reach this handler.
                Logger.Log("Method:GetAgencyInfoById", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ErrCodeOAuthNetworkRequestFailed, genericErrorMessage, ex);
            }
            return agencyInfoList;
        }

        /// <summary>
        /// GetEIDListByAgencyId
        /// </summary>
        /// <param name="provAgencyId">AgencyId</param>
        /// <returns>EntitlementCollection</returns>
        /// <exception cref="LegacyCommonException"></exception>/// 
        public EntitlementCollection GetEIDListByAgencyId(string provAgencyId)
        {
            if (provAgencyId == null)
            {
                CommonException commonException = new LegacyCommonException(CommonErrorCode.ErrCodeArgumentNull, Resources.ArgumentNull);
                Logger.Log("Method:GetEIDListByAgencyId", commonException);
                CommonExceptionHelper.ConvertExceptiontAndThrow(commonException);
            }
            try
            {
                // For example, a path setting "/features" and id "A12" give
                // "/features/A12/entitlements".
                UriBuilder uriBuilder = new UriBuilder()
                {
                    Scheme = "https",
                    Host = ConfigurationManager.AppSettings["RMGatewayAddress"],
                    Path = ConfigurationManager.AppSettings["DMFeatureAdminServicePath"] + "/" + provAgencyId + "/entitlements"
                };
                var entitlementCollection = Task.Run(() => _handler.GetResourceAsync<EntitlementCollection>(uriBuilder.ToString())).Result;
                return entitlementCollection;
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetEIDListByAgencyId", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(CommonErrorCode.ErrCodeOAuthNetworkRequestFailed, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// GetDevicePublicKeysForSelectedRadios
        /// </summary>
        /// <param name="serialNumbers">Selected EnhancedModule Serial Numbers List</param>
        /// <returns>DevicePublicKeysCollection</returns>
        /// <exception cref="LegacyCommonException"></exception>/// 
        public DevicePublicKeysCollection GetDevicePublicKeysForSelectedRadios(List<string> serialNumbers)
        {
            DevicePublicKeysCollection result = new DevicePublicKeysCollection();
            // An empty list is rejected with the same argument-null code used for null arguments
            // elsewhere.
            if (!serialNumbers.Any())
            {
                CommonException commonException = new LegacyCommonException(CommonErrorCode.ErrCodeArgumentNull, Resources.ArgumentNull);
                Logger.Log("Method:GetDevicePublicKeysForSelectedRadios", commonException);
                CommonExceptionHelper.ConvertExceptiontAndThrow(commonException);
            }
            try
            {
                string requestUri = string.Format("https://{0}/{1}",
                                                  ConfigurationManager.AppSettings["RMGatewayAddress"].TrimEnd(new char[] { '/' }),
                                                  ConfigurationManager.AppSettings["DMDevicePublicKeysManagementServicePath"].Trim(new char[] { '/' }));
                // The body has the form {"docs":[{"Id":"S1"},{"Id":"S2"}]}, with one entry per
                // serial number.
                var documentBody = JsonConvert.SerializeObject(convertSerialNumbersToMultiDocReadRequestDocs(serialNumbers));
                var content = new StringContent(documentBody, Encoding.UTF8, "application/json");
                // StringContent already sets "application/json; charset=utf-8". This adds the
                // parameter "multiDoc=read" to it.
                content.Headers.ContentType.Parameters.Add(new NameValueHeaderValue("multiDoc", "read"));
                string responseResultText = Task.Run(() => _handler.PostResourceAsync(requestUri, content)).Result;
                // An empty or null response leaves the empty collection created at the start of
                // the method, so callers get an empty result rather than null.
                if (!string.IsNullOrEmpty(responseResultText))
                {
                    result = JsonConvert.DeserializeObject<DevicePublicKeysCollection>(responseResultText);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDevicePublicKeysForSelectedRadios", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                // Unlike the other fallbacks, this exception carries no inner exception, so the
                // original error is kept only in the log.
                throw new LegacyCommonException(CommonErrorCode.ErrCodeOAuthNetworkRequestFailed, genericErrorMessage);
            }
            return result;
        }


        /// <summary>
        /// Creates one request document per serial number, in list order, with duplicates kept.
        /// </summary>
        private MultiDocReadRequestDocs convertSerialNumbersToMultiDocReadRequestDocs(List<string> serialNumbers)
        {
            MultiDocReadRequestDocs multiDoc = new MultiDocReadRequestDocs()
            {
                Docs = new List<MultiDocReadRequestDoc>()
            };
            foreach (var serialNumber in serialNumbers)
            {
                MultiDocReadRequestDoc doc = new MultiDocReadRequestDoc()
                {
                    Id = serialNumber
                };
                multiDoc.Docs.Add(doc);
            }
            return multiDoc;
        }


        /// <summary>
        /// Read once in the constructor and used as the message of every fallback
        /// LegacyCommonException.
        /// </summary>
        private readonly string genericErrorMessage;
        /// <summary>
        /// Performs every HTTP call. It is set only after the argument check and certificate setup
        /// in the constructor.
        /// </summary>
        private readonly IHttpHandler _handler;
    }

    public class MultiDocReadRequestDoc
    {
        /// <summary>
        /// With Required.Always, Json.NET refuses to serialize a null Id. A null serial number
        /// therefore fails in SerializeObject, and that failure goes through the method's catch
        /// block.
        /// </summary>
        [JsonProperty("Id", Required = Required.Always)]
        public string Id { get; set; }
    }

    public class MultiDocReadRequestDocs
    {
        /// <summary>
        /// The JSON name is lowercase "docs", while the per-item property is written as "Id".
        /// </summary>
        [JsonProperty("docs", Required = Required.Always)]
        public List<MultiDocReadRequestDoc> Docs { get; set; }
    }
    public static class CustomCertificateValidator
    {
        public static void ValidatorCertificate()
        {
            // Expect100Continue makes POST requests send the headers first and wait for the
            // server's 100-Continue reply before sending the body.
            ServicePointManager.Expect100Continue = true;
            // Assigning Tls12 alone replaces the whole protocol set, so other protocol versions
            // are no longer enabled for new connections.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The callback accepts a server certificate only when SslPolicyErrors is None. It
            // replaces any callback registered earlier in the process.
            ServicePointManager.ServerCertificateValidationCallback =
                delegate (object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
                { return sslPolicyErrors == SslPolicyErrors.None; };
        }
    }
}
