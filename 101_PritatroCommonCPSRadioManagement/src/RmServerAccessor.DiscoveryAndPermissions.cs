/*
 * Wraps calls to the RMServer member in a fixed error pattern, covering RM-wide, radio,
 * shareable-set and configuration permissions, access checks and a few pass-through server
 * queries. Most public methods forward their arguments unchanged, log any failure under a
 * "Method:" tag and rethrow it as a converted or LegacyCommonException. A few private helpers open
 * the discovery channel, which also replaces the shared channel field, upload a file block, write
 * package bytes to the temp folder, reduce a model string to one letter and make sure a client
 * certificate exists. A small provider class and an event-args class for a connection flag close
 * the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Security;
using System.ServiceModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.Security.SamlTokenComponent;
using Pritatro.CommonCPS.Server.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{        
    public partial class RmServerAccessor : IServerAccessor
    {
        /// <summary>
        /// Builds a proxy for the discovery service through SamlTokenHelper.CreateClientChannelEx2,
        /// passing the user type, auth type, host, port, credentials, activation flag and JWT, plus
        /// an empty string and RuntimeInfo.AgencyId. The pac parameter defaults to an empty string,
        /// and username, password and token default to null.
        /// </summary>
        private IRMServiceManagement GetDiscoveryObject(string currentUserType, string authType, string discoveryHost, int discoveryPort, string pac = "", 
            string userName = null, SecureString pswd = null, bool activating = false, string jwtToken = null)
        {
            // The retry count, timeout and endpoint name are handed to the channel helper
            // unchanged; this method has no retry loop of its own.
            const int maxRetryAttempts = 5;
            const int timeout = 2000;
            const string endpointName = "RMDiscoveryServer";
            // Assigns the shared channel field instead of a local, so each call replaces whatever
            // channel an earlier call stored, and any later code that reads the field sees this
            // one.
            channel = SamlTokenHelper.CreateClientChannelEx2<IRMServiceManagement>(
                currentUserType,
                authType,
                discoveryHost,
                discoveryPort,
                endpointName,
                pac,
                userName,
                pswd,
                activating,
                maxRetryAttempts,
                timeout,string.Empty, jwtToken, RuntimeInfo.AgencyId);
            // Returns a new proxy created from the stored channel object; the caller gets the
            // service interface, not the channel.
            return channel.CreateChannel();
        }
        
        /// <summary>
        /// Sends one block of file data to the server, described by file type, file UUID, the
        /// block's offset and length, the whole file's length and a SHA-256 hash string. The
        /// server's RMFile result is returned unchanged.
        /// </summary>
        private RMFile AddFileEnhancement(FileType fileType, Guid fileUuid, long offset,
            byte[] data, int dataLen,
            long fileLen, string sha256Hash)
        {
            try
            {
                return RMServer.AddFileEnhancement(fileType, fileUuid, offset, data, dataLen,fileLen, sha256Hash);
            }
            catch (Exception e)
            {
                // The log tag names the method, so log entries can be matched to the call that
                // failed.
                Logger.Log("Method:AddFileEnhancement", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                // This last throw means the catch block never falls through: if
                // ConvertExceptiontAndThrow returns without throwing, the caller still gets a
                // LegacyCommonException coded NetworkException, with the original exception kept
                // as the inner one.
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Reads PackageName from whichever of the four package subtypes the object is, testing
        /// them in the order written. Any other subtype gets an empty string, and so does null,
        /// because an "is" test on null is false.
        /// </summary>
        private string getPackageName(ASTROPackage package)
        {
            if(package is ASTROFirmware)
                return ((ASTROFirmware)package).PackageName;
            else if(package is ASTROLanguagePack)
                return ((ASTROLanguagePack)package).PackageName;
            else if (package is ASTROVoiceAnnouncement)
                return ((ASTROVoiceAnnouncement)package).PackageName;
            else if (package is ASTROCACertificates)
                return ((ASTROCACertificates)package).PackageName;
            else
                return string.Empty;
        }

        /// <summary>
        /// Saves the bytes in the system temp folder under the package name plus the extension
        /// taken from fileUir, and returns the full path. For example, fileUir "pkg/fw.bin" and
        /// packageName "FW1" give "&lt;temp&gt;/FW1.bin".
        /// </summary>
        private string WriteFile(byte[] fileContents, string fileUir, string packageName)
        {
            var tmpdir = Path.GetTempPath();
            string fileExtension;
            // LastIndexOf finds the final dot, and Substring keeps that dot, so the extension
            // comes out as ".bin" and not "bin".
            var extIndex =fileUir.LastIndexOf('.');
            if (extIndex >= 0)
            {
                fileExtension = fileUir.Substring(extIndex);
            }
            else
            {
                // A fileUir with no dot gives a file named only by packageName, with no extension.
                fileExtension = string.Empty;
            }
            // The name depends only on packageName and the extension, so two calls with the same
            // pair write to the same path.
            var fileAbsolutePath = Path.Combine(tmpdir, packageName+ fileExtension);
            // FileMode.Create truncates an existing file at that path and overwrites it, so an
            // earlier download with the same name is replaced rather than causing an error.
            using (var fs = new FileStream(fileAbsolutePath,FileMode.Create))
            {
                fs.Write(fileContents, 0, fileContents.Length);
                fs.Flush();
                fs.Close();
            }
            return fileAbsolutePath;
        }

        /// <summary>
        /// Reduces a target model to one letter. A string starting with uppercase 'H' gives "H",
        /// and any other first character gives "M", so "H12" gives "H" and "m5" gives "M".
        /// </summary>
        private string GetAstroTargetModel(string targetModel)
        {
            // Substring(0, 1) throws ArgumentOutOfRangeException on an empty string and
            // NullReferenceException on null, so callers must pass a model with at least one
            // character.
            var astrotargetModel = targetModel.Substring(0, 1);
            return astrotargetModel[0] != 'H' ? "M" : astrotargetModel;//800 would be overwrite to M
        }

        /// <summary>
        /// Packs the container UUID, radio UUID, upgrade result and entity set into one
        /// UpgradeCodeplugVersionBatchJobParameter, so the server gets a single object instead of
        /// separate arguments.
        /// </summary>
        public RadioSummaryDTO UpgradeRadioCodeplugVersion(Guid batchJobContainerUuid, Guid radioUuid, ResultOfUpgradeCPVersion _ResultOfUpgradeCPVersion, string jobName, ValidateEntitySet set)
        {
            try
            {
                UpgradeCodeplugVersionBatchJobParameter para = new UpgradeCodeplugVersionBatchJobParameter(batchJobContainerUuid, radioUuid, _ResultOfUpgradeCPVersion, set);
                return RMServer.UpgradeRadioCodeplugVersion(para);
            }
            catch (Exception e)
            {
                Logger.Log("Method:EditConfiguration", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }
        /// <summary>
        /// Has no try/catch, so any exception from the server call reaches the caller as thrown,
        /// without logging or conversion. The same holds for the four pass-through methods below
        /// it.
        /// </summary>
        public RadioSummaryDTO TurnOffMNISCPIndicatior(string deviceID)
        {
            return RMServer.TurnOffMNISCPIndicatior(deviceID);
        }

        /// <summary>
        /// Reading SelectedCertificate serves only as a probe for whether the client provider has a
        /// certificate. The value is never used, and the method returns nothing.
        /// </summary>
        private void CheckAndDeployClientCertificate()
        {
            try
            {
                var crypto = CryptographyFacade.GetProvider("client");
                var selectedCert = crypto.SelectedCertificate;
            }
            catch (Exception e)
            {
                // Only NoCertificatesFoundException starts an import. Every other failure is
                // rethrown with "throw;", which keeps the original stack trace.
                if (e is NoCertificatesFoundException)
                {
                    // Imports the client certificate named "CommonCps256Client" with the flag set
                    // to true. The returned certificate is not used afterwards.
                    var cert = SamlTokenHelper.ImportClientCertificate("CommonCps256Client", true);
                }
                else
                {
                    throw;
                }
            }
        }

        public List<APXModelFlashCodeSummary> ListApxModelFlashCodeSummary()
        {
            return RMServer.ListApxModelFlashCodeSummary();
        }

        public void LoadDataSync()
        {
            RMServer.LoadDataSync();
        }

        /// <summary>
        /// Both out values are filled directly by the server call. Because out arguments must be
        /// assigned, a failed call leaves the caller with an exception and not half-set values.
        /// </summary>
        public void GetAzureNotificationInfo(out string connectionString, out string topic)
        {
            RMServer.GetAzureNotificationInfo(out connectionString, out topic);
        }

        public string GetLicenseServerAddress()
        {
            return RMServer.GetLicenseServerAddress();
        }

        /// <summary>
        /// Sends the entity list, resource name and permission to the server and returns its
        /// RmWidePermission list as received. No filtering or null checks happen at this layer.
        /// </summary>
        public List<RmWidePermission> GetRmWidePermissions(List<string> entities, string resource, string permission)
        {
            try
            {
                return RMServer.GetRmWidePermissions(entities, resource, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRmWidePermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Returns nothing, so a caller can only see normal completion or an exception from the
        /// catch block. The other Check methods below behave the same way.
        /// </summary>
        public void CheckAdminAccessPermission()
        {
            try
            {
                RMServer.CheckAdminAccessPermission();
            }
            catch (Exception e)
            {
                Logger.Log("Method:CheckAdminAccessPermission", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Works like the admin check above but calls the server's RM client user check. Only the
        /// log tag and the server method differ.
        /// </summary>
        public void CheckRMClientUserAccessPermission()
        {
            try
            {
                RMServer.CheckRMClientUserAccessPermission();
            }
            catch (Exception e)
            {
                Logger.Log("Method:CheckRMClientUserAccessPermission", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Forwards a resource name and permission string unchanged; neither is checked here before
        /// the call.
        /// </summary>
        public void CheckAccessForResource(string resource, string permission)
        {
            try
            {
                RMServer.CheckAccessForResource(resource, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:CheckAccessForResource", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// The single-resource overload calls the server's CheckAccessForRadioResource. The list
        /// overload below calls CheckAccessForRadioResources.
        /// </summary>
        public void CheckAccessForRadioResource(string resource, string permission)
        {
            try
            {
                RMServer.CheckAccessForRadioResource(resource, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:CheckAccessForRadioResource", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public void CheckAccessForRadioResource(List<string> resources, string permission)
        {
            try
            {
                RMServer.CheckAccessForRadioResources(resources, permission);
            }
            catch (Exception e)
            {
                // Both overloads log under the same tag, so a log entry does not show whether one
                // resource or a list was checked.
                Logger.Log("Method:CheckAccessForRadioResource", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Passes startIndex and length straight to the server. No range check is done here, so the
        /// server alone handles negative or out-of-range values.
        /// </summary>
        public IList<RmWidePermission> ListRmWidePermissions(int startIndex, int length)
        {
            try
            {
                return RMServer.ListRmWidePermissions(startIndex, length);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListRmWidePermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Returns a long, while the list methods take int start and length, so a count past
        /// int.MaxValue cannot be reached by index through this interface.
        /// </summary>
        public long GetRmWidePermissionsCount()
        {
            try
            {
                return RMServer.GetRmWidePermissionsCount();
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRmWidePermissionsCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Returns the permission object the server sends back, which may differ from the one
        /// passed in, so callers should use the returned value.
        /// </summary>
        public RmWidePermission AddRmWidePermission(RmWidePermission permission)
        {
            try
            {
                return RMServer.AddRmWidePermission(permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:AddRmWidePermission", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Forwards the batch job container UUID with the permission. The bool from the server is
        /// returned as is, with no meaning added here.
        /// </summary>
        public bool DeleteRmWidePermission(Guid batchJobContainerUuid, RmWidePermission permission)
        {
            try
            {
                return RMServer.DeleteRmWidePermission(batchJobContainerUuid, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:DeleteRmWidePermission", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Radio permissions are looked up by entity list, serial number and permission string,
        /// where the RM-wide lookup uses a resource name.
        /// </summary>
        public List<RadioPermission> GetRadioPermissions(List<string> entities, string serialNumber, string permission)
        {
            try
            {
                return RMServer.GetRadioPermissions(entities, serialNumber, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioPermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public List<RadioPermission> ListRadioPermissions(int startIndex, int length)
        {
            try
            {
                return RMServer.ListRadioPermissions(startIndex, length);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListRadioPermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public long GetRadioPermissionsCount()
        {
            try
            {
                return RMServer.GetRadioPermissionsCount();
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioPermissionsCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public bool DeleteRadioPermission(Guid batchJobContainerUuid, RadioPermission permission)
        {
            try
            {
                return RMServer.DeleteRadioPermission(batchJobContainerUuid, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:DeleteRadioPermission", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Adds a whole list of permissions to one radio in a single server call, under the given
        /// job container, and returns the server's list.
        /// </summary>
        public List<RadioPermission> AddRadioPermissions(Guid jobContainerGuid, Guid radioId, List<RadioPermission> permissions)
        {
            try
            {
                return RMServer.AddRadioPermissions(jobContainerGuid, radioId, permissions);
            }
            catch (Exception e)
            {
                Logger.Log("Method:AddRadioPermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Unlike the shareable-set and configuration CSV imports below, this one takes no job
        /// container GUID. Only the permission list is sent.
        /// </summary>
        public void ImportRadioPermissionsFromCSV(List<RadioPermission> permissions)
        {
            try
            {
                RMServer.ImportRadioPermissionsFromCSV(permissions);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ImportRadioPermissionsFromCSV", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Returns the server's bool instead of throwing on denial as the Check methods may.
        /// Communication failures still end in the converted exception from the catch block.
        /// </summary>
        public bool HasAccessForRadioResource(List<string> entities, string resourceName, string operation)
        {
            try
            {
                return RMServer.HasAccessForRadioResource(entities, resourceName, operation);
            }
            catch (Exception e)
            {
                Logger.Log("Method:HasAccessForRadioResource", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Checks one shareable-set resource. The plural method below sends a list in one call to
        /// the server's plural method.
        /// </summary>
        public void CheckAccessForShareableSetResource(string resource, string permission)
        {
            try
            {
                RMServer.CheckAccessForShareableSetResource(resource, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:CheckAccessForShareableSetResource", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public void CheckAccessForShareableSetResources(List<string> resources, string permission)
        {
            try
            {
                RMServer.CheckAccessForShareableSetResources(resources, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:CheckAccessForShareableSetResources", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Uses the same paging arguments as the other List methods and returns a List and not an
        /// IList.
        /// </summary>
        public List<ShareableSetPermission> ListShareableSetPermissions(int startIndex, int length)
        {
            try
            {
                return RMServer.ListShareableSetPermissions(startIndex, length);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListShareableSetPermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Returns the server's bool for deleting one shareable-set permission within the given
        /// batch job container.
        /// </summary>
        public bool DeleteShareableSetPermission(Guid batchJobContainerUuid, ShareableSetPermission permission)
        {
            try
            {
                return RMServer.DeleteShareableSetPermission(batchJobContainerUuid, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:DeleteShareableSetPermission", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public long GetShareableSetPermissionsCount()
        {
            try
            {
                return RMServer.GetShareableSetPermissionsCount();
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetShareableSetPermissionsCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Configuration permissions are keyed by a Guid resource, while the radio and RM-wide
        /// lookups take strings.
        /// </summary>
        public List<ConfigurationPermission> GetConfigurationPermissions(
            List<string> entities, Guid resource, string permission)
        {
            try
            {
                return RMServer.GetConfigurationPermissions(entities, resource, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetConfigurationPermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public List<ConfigurationPermission> ListConfigurationPermissions(int startIndex, int length)
        {
            try
            {
                return RMServer.ListConfigurationPermissions(startIndex, length);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListConfigurationPermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public long GetConfigurationPermissionsCount()
        {
            try
            {
                return RMServer.GetConfigurationPermissionsCount();
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetConfigurationPermissionsCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Adds a list of permissions to the configuration given by configurationId in one call,
        /// under the given job container.
        /// </summary>
        public List<ConfigurationPermission> AddConfigurationPermissions(Guid jobContainerGuid, Guid configurationId,
            List<ConfigurationPermission> permissions)
        {
            try
            {
                return RMServer.AddConfigurationPermissions(jobContainerGuid, configurationId, permissions);
            }
            catch (Exception e)
            {
                Logger.Log("Method:AddConfigurationPermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public bool DeleteConfigurationPermission(Guid batchJobContainerUuid, ConfigurationPermission permission)
        {
            try
            {
                return RMServer.DeleteConfigurationPermission(batchJobContainerUuid, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:DeleteConfigurationPermission", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Works like the configuration add above, keyed by setId.
        /// </summary>
        public List<ShareableSetPermission> AddShareableSetPermissions(Guid jobContainerGuid, Guid setId,
            List<ShareableSetPermission> permissions)
        {
            try
            {
                return RMServer.AddShareableSetPermissions(jobContainerGuid, setId, permissions);
            }
            catch (Exception e)
            {
                Logger.Log("Method:AddShareableSetPermissions", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Sends the job container GUID together with the parsed permission list. This method reads
        /// or parses no CSV text; it receives ready-made objects.
        /// </summary>
        public void ImportShareableSetPermissionsFromCSV(Guid jobContainerGuid, List<ShareableSetPermission> permissions)
        {
            try
            {
                RMServer.ImportShareableSetPermissionsFromCSV(jobContainerGuid, permissions);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ImportShareableSetPermissionsFromCSV", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        public void ImportConfigurationPermissionsFromCSV(Guid jobContainerGuid,
            List<ConfigurationPermission> permissions)
        {
            try
            {
                RMServer.ImportConfigurationPermissionsFromCSV(jobContainerGuid, permissions);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ImportConfigurationPermissionsFromCSV", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Checks one configuration resource by string name, even though the configuration
        /// permission lookup takes a Guid.
        /// </summary>
        public void CheckAccessForConfigurationResource(string resource, string permission)
        {
            try
            {
                RMServer.CheckAccessForConfigurationResource(resource, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:CheckAccessForConfigurationResource", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Sends the whole list in one server call instead of checking each resource in turn.
        /// </summary>
        public void CheckAccessForConfigurationResources(List<string> resources, string permission)
        {
            try
            {
                RMServer.CheckAccessForConfigurationResources(resources, permission);
            }
            catch (Exception e)
            {
                Logger.Log("Method:CheckAccessForConfigurationResources", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.NetworkException, genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Being static, this one lock object is shared by every RmServerAccessor instance in the
        /// process.
        /// </summary>
        private static readonly object connectLock = new object();
    }

    /// <summary>
    /// Has no state. Each GetInstance call returns whatever ServerAccessor.GetInstance gives for
    /// the fixed arguments true and false.
    /// </summary>
    public class ServerAccessorProvider : IServerAccessorProvider
    {
        public IServerAccessor GetInstance()
        {
            return ServerAccessor.GetInstance(true, false);
        }
    }

    /// <summary>
    /// Carries one connection flag for event handlers, set through the constructor.
    /// </summary>
    public class BoolEventArgs: EventArgs
    {
        public BoolEventArgs(bool isConnected)
        {
            this.isConnected = isConnected;
        }

        /// <summary>
        /// The property is publicly settable and marked DataMember, so handlers can change it and
        /// data contract serialization can include it.
        /// </summary>
        [DataMember]
        public bool isConnected { get; set; }
    }
}
