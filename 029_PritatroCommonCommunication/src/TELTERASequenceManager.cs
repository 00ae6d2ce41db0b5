/*
 * Drives a device over HTTP through the injected message executor, using PbaObject instances to
 * carry what is read and written. ReadDevice runs three inventory requests in a fixed order
 * (device inventory, installed apps, licences) and builds a new PbaObject from the replies. When
 * the reference PBA holds a file collection, ReadDevice also uploads each manifest file and
 * downloads the device's reply. WriteDevice either performs a factory reset alone or pushes up to
 * fourteen named file sets and firmware in a fixed order, stopping at the first failure. Every
 * request follows the same pattern: send, log the request URI and status on a transport error and
 * rethrow, check the HTTP status, then wrap any failure in a CommonException carrying a
 * step-specific error code. The separate device-info readers map the inventory reply into
 * DeviceInfo or TELTERADeviceInfo objects, and ProgressIndicator is optional and is null-checked
 * before every update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// this class will handle commands for TELTERA device.
    /// </summary>
    public class TELTERASequenceManager : ICpsSequenceManager, IFwdl, IUpdatesMacAddress, IRadioParamSupport, IQueryRadioStatus, IIshBlockSupport, IDifferentialWritable, ILanguagePackSupport, IDepotSequenceManager
    {
        /// <summary>
        /// HttpExecutor
        /// </summary>
        protected IMessageExecutor m_HttpExecutor = null;

        /// <summary>
        /// HttpExecutor
        /// </summary>
        protected IMessageExecutor HttpExecutor
        {
            get { return m_HttpExecutor; }
        }

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        public TELTERASequenceManager(IMessageExecutor executor)
        {
            // Every request in this class goes through this executor, which is stored exactly as
            // given; no method in this class creates or replaces it, so the constructor fixes the
            // transport for the object's lifetime.
            m_HttpExecutor = executor;
        }
        
        /// <summary>
        /// UpdateProgrammingStatus
        /// </summary>
        /// <param name="status"></param>
        /// <param name="sessionID"></param>
        /// <returns></returns>
        public virtual bool UpdateProgrammingStatus(ProgrammingStatus status, ushort sessionID)
        {
            // Ignores both arguments and reports success every time; because it is virtual, a
            // derived manager can override it to actually record the status.
            return true;
        }
        #endregion

        #region ISequenceManager Api
        /// <summary>
        /// IProgressIndicator
        /// </summary>
        public IProgressIndicator ProgressIndicator { get; set; }
        /// <summary>
        /// ExtendedDeviceInfo
        /// </summary>
        public ExtendedDeviceInfo ExtendedDeviceInfo { get; set; }

        /// <summary>
        /// Check if radio supports Diff Write.
        /// </summary>
        public bool DifferentialWriteCapableRadio { get; set; }

        /// <summary>
        /// DifferentialWriteSupported
        /// </summary>
        /// <param name="sessionID">ushort</param>
        /// <param name="operation">RadioOperation</param>
        /// <returns>bool</returns>
        public bool DifferentialWriteSupported(ushort sessionID, RadioOperation operation)
        {
            // Returns true for every session and operation, whatever DifferentialWriteCapableRadio
            // is set to, so this manager never refuses a differential write through this check.
            return true;
        }

        /// <summary>
        /// Open Session
        /// </summary>
        /// <param name="sessionID"> action ID</param>
        /// <param name="operation"> radio operation type</param>
        public void OpenSession(ushort sessionID, RadioOperation operation)
        {
        }

        /// <summary>
        /// Close Session
        /// </summary>
        /// <param name="sessionId"> action ID</param>
        /// <param name="operation"> radio operation type</param>
        /// <param name="pendingDeploy">pendingDeploy</param>
        public void CloseSession(ushort sessionId, RadioOperation operation, bool pendingDeploy)
        {
        }

        /// <summary>
        /// ReadDevice, ReadDevice would read the radio and generate a Pba object
        /// according to the input PBA object.
        /// </summary>
        /// <param name="referencePba"> PbaObject for reference, PPD get etc.</param>
        /// <param name="sessionID"> session ID</param>
        /// <returns> a PBA object</returns>
        public virtual PbaObject ReadDevice(PbaObject referencePba, ushort sessionID)
        {
            // Progress is reported as a fraction from 0 to 1, and every update is guarded by a
            // null check, so reading works the same with or without an indicator attached.
            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0);
            
            // The result is always a fresh object. From referencePba, only the "FileCollection"
            // set is carried over, and only when that optional upload step runs.
            PbaObject devicePba = new PbaObject();
            TELTERAReadData readData = new TELTERAReadData();
            
            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.05);
            #region HttpReadDeviceInventory
            // The inventory, app and licence reads each have this two-level shape. The inner catch
            // logs and rethrows the transport error. The outer catch turns any exception from the
            // step into a CommonException holding that step's error code and only the original
            // message text.
            try
            {
                HttpReadDeviceInventory deviceInventory = new HttpReadDeviceInventory();

                try
                {
                    // The executor fills the message object in place. ResponseData and ResultCode
                    // are read from the same instance afterwards, not from a return value.
                    m_HttpExecutor.SendAndReceiveMessage(deviceInventory);
                }
                catch
                {
                    // Logs the request URI, plus the status code and reason when a response
                    // exists, before the bare rethrow hands the original exception to the outer
                    // catch for wrapping.
                    TraceLogger.Instance.WriteError(combineErrorMsg(deviceInventory));
                    throw;
                }
                if (null != ProgressIndicator)
                    ProgressIndicator.UpdateProgress(0.15);

                // A missing reply body is not treated as an error. The version fields of readData
                // keep their defaults, IsStaged stays false, and reading carries on with the app
                // list.
                if (null != deviceInventory.ResponseData)
                {
                    // In this read, FirmwareVersion takes the host firmware field
                    // (bpHostFwVersion) and TELTERAFirmwareVersion takes fwVersion. FillDeviceInfo
                    // maps fwVersion to FirmwareVersion instead.
                    readData.FirmwareVersion = deviceInventory.ResponseData.deviceInventory.bpHostFwVersion;
                    readData.TELTERAFirmwareVersion = deviceInventory.ResponseData.deviceInventory.fwVersion;
                    readData.CodeplugVersion = deviceInventory.ResponseData.deviceInventory.bpCodeplugVersion;
                    readData.MCIFProfileName = deviceInventory.ResponseData.deviceInventory.mcifProfileName;
                    readData.MCIFVersion = deviceInventory.ResponseData.deviceInventory.mcifVersion;
                    // The comparison ignores case, so "Yes" or "YES" marks the PBA as staged while
                    // anything else leaves it false. A null staged value throws here and is
                    // reported as an inventory read error.
                    if (deviceInventory.ResponseData.deviceInventory.staged.ToLower() == "yes")
                    {
                        devicePba.IsStaged = true;
                    }
                }

                if (null != ProgressIndicator)
                    ProgressIndicator.UpdateProgress(0.25);
            }
            catch (Exception ex)
            {
                // For example, a timeout during the inventory request reaches the caller as
                // ErrorReadRadioInventory with the timeout's message text, after the request URI
                // has been logged.
                throw new CommonException((int)CommonErrorCode.ErrorReadRadioInventory, ex.Message);
            }
            #endregion HttpReadDeviceInventory

            #region HttpListApp
            try
            {
                HttpListApp listApp = new HttpListApp();

                try
                {
                    // Second request in the read order. It runs only after the inventory step has
                    // succeeded, because any inventory failure has already left the method.
                    m_HttpExecutor.SendAndReceiveMessage(listApp);
                }
                catch
                {
                    TraceLogger.Instance.WriteError(combineErrorMsg(listApp));
                    throw;
                }
                if (null != ProgressIndicator)
                    ProgressIndicator.UpdateProgress(0.35);

                if (null != listApp.ResponseData)
                {
                    // Each reply entry becomes one TELTERAApp, in reply order, with name, label,
                    // version code and version name copied unchanged. A null appInventory would
                    // throw here and surface as ErrorReadRadioApplication.
                    foreach (App app in listApp.ResponseData.appInventory)
                    {
                        TELTERAApp telteraApp = new TELTERAApp();
                        telteraApp.Name = app.appName;
                        telteraApp.Label = app.appLabel;
                        telteraApp.VersionCode = app.versionCode;
                        telteraApp.VersionName = app.versionName;
                        readData.Apps.Add(telteraApp);
                    }
                }

                if (null != ProgressIndicator)
                    ProgressIndicator.UpdateProgress(0.5);
            }
            catch (Exception ex)
            {
                // Any failure in the app step, whether transport, status or mapping, is reported
                // with the application error code, and the licence step is never reached.
                throw new CommonException((int)CommonErrorCode.ErrorReadRadioApplication, ex.Message);
            }
            #endregion HttpListApp

            #region HttpListLicense
            try
            {
                HttpListLicense license = new HttpListLicense();

                try
                {
                    // Third request. Its reply contributes only feature names to readData.License.
                    m_HttpExecutor.SendAndReceiveMessage(license);
                }
                catch
                {
                    TraceLogger.Instance.WriteError(combineErrorMsg(license));
                    throw;
                }
                if (null != ProgressIndicator)
                    ProgressIndicator.UpdateProgress(0.6);

                if (null != license.ResponseData)
                {
                    // Only featureName is kept from each licence entry, so duplicate names in the
                    // reply appear twice in readData.License.
                    foreach (License licItem in license.ResponseData.licenseInventory)
                    {
                        readData.License.Add(licItem.featureName);
                    }
                }

                if (null != ProgressIndicator)
                    ProgressIndicator.UpdateProgress(0.7);
            }
            catch (Exception ex)
            {
                // A licence read failure discards everything gathered so far, since readData and
                // devicePba are returned only at the end.
                throw new CommonException((int)CommonErrorCode.ErrorReadRadioLicense, ex.Message);
            }
            #endregion HttpListLicense

            #region HttpUploadFile

            // The upload step is skipped entirely when referencePba is null or has no set named
            // "FileCollection". In that case progress jumps from 0.7 straight to 1.
            if (null != referencePba)
            {
                // Count followed by First means only the first set named "FileCollection" is used;
                // any later sets with the same name are ignored.
                if (referencePba.FileSetList.Count(f => f.Name == "FileCollection") > 0)
                {
                    try
                    {
                        // The set taken from referencePba is the very object whose items are
                        // updated below and then added to devicePba.
                        FileSet inventorFileCollection = referencePba.FileSetList.First(f => f.Name == "FileCollection");

                        foreach (FileItem inventoryFile in inventorFileCollection.FileItemsList)
                        {
                            // Every listed file must exist locally. One missing path aborts the
                            // whole read, including results already gathered, with the
                            // manifest-missing message under ErrorWriteRadioProceedConfiguration.
                            if (File.Exists(inventoryFile.URI))
                            {
                                // One upload request is sent per existing file, in list order, and
                                // the device's reply is fetched for each one before moving on to
                                // the next file.
                                HttpUploadFileCollection uploadFileCollection = new HttpUploadFileCollection(inventoryFile.URI);

                                try
                                {
                                    m_HttpExecutor.SendAndReceiveMessage(uploadFileCollection);
                                }
                                catch
                                {
                                    TraceLogger.Instance.WriteError(combineErrorMsg(uploadFileCollection));
                                    throw;
                                }

                                // Only 201 Created leads to a download. Any other status that did
                                // not throw leaves the item unchanged and is not treated as an
                                // error, so the loop moves on silently.
                                if (uploadFileCollection.ResultCode == System.Net.HttpStatusCode.Created)
                                {
                                    // file upload successfully. download file
                                    HttpDownloadFileCollection downloadFileCollection = new HttpDownloadFileCollection(uploadFileCollection.ResponseData.fileCollection.fileName);

                                    try
                                    {
                                        // The download is keyed by the file name the device
                                        // returned in the upload reply, not by the local file
                                        // name.
                                        m_HttpExecutor.SendAndReceiveMessage(downloadFileCollection);
                                    }
                                    catch
                                    {
                                        TraceLogger.Instance.WriteError(combineErrorMsg(downloadFileCollection));
                                        throw;
                                    }

                                    // Only a 200 OK reply replaces the item's content and renames
                                    // it to the device-side name. Other statuses keep the original
                                    // content and name with no error.
                                    if (downloadFileCollection.ResultCode == System.Net.HttpStatusCode.OK)
                                    {
                                        inventoryFile.FileContent = downloadFileCollection.ResponseData;

                                        // update filename
                                        inventoryFile.Name = uploadFileCollection.ResponseData.fileCollection.fileName;
                                    };
                                }
                            }
                            else
                            {
                                throw new Exception("UE log upload manifest xml missing");
                            }
                        }

                        // add the file info to Pba
                        devicePba.FileSetList.Add(inventorFileCollection);
                        
                        // Reaching 0.9 means every item in the collection was processed without an
                        // exception.
                        if (null != ProgressIndicator)
                            ProgressIndicator.UpdateProgress(0.9);
                    }
                    catch (Exception ex)
                    {
                        // Failures in this step, including the missing-manifest case, are reported
                        // as ErrorWriteRadioProceedConfiguration even though the method is
                        // reading.
                        throw new CommonException((int)CommonErrorCode.ErrorWriteRadioProceedConfiguration, ex.Message);
                    }
                }
            }

            #endregion HttpUploadFile

            // readData is attached only after all three reads have succeeded, so a returned PBA
            // always carries inventory, apps and licences from the same call.
            devicePba.TelteraReadData = readData;

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(1);

            // The returned object is the new devicePba and not referencePba, although items in the
            // reference's file collection may have been changed in place.
            return devicePba;
        }

        /// <summary>
        /// construct a complete error msg include response if possible
        /// </summary>
        /// <param name="msg"> messagebase</param>
        /// <returns> a string</returns>
        private string combineErrorMsg(HttpMessageBase msg)
        {
            // With no response, for instance when the connection failed, the text is the request
            // URI followed by "Response null". Otherwise it is the URI, the numeric status and the
            // reason, such as the URI followed by "404(Not Found)".
            if (null == msg.ResponseMessage)
            {
                return string.Format("{0} Response null", msg.RequestMessage.RequestUri.AbsoluteUri);
            }
            else
            {
                return string.Format("{0} {1}({2})", msg.RequestMessage.RequestUri.AbsoluteUri, (int)msg.ResponseMessage.StatusCode, msg.ResponseMessage.ReasonPhrase);
            }
        }

        /// <summary>
        /// WriteDevice, WriteData handles write data to device
        /// </summary>
        /// <param name="pbaObject"> PbaObject</param>
        /// <param name="sessionID"> session ID</param>
        /// <param name="pcrNewPassword">new password</param>
        /// <param name="hostedDepotOperation">hostedDepot Operation indicator.</param>
        /// <returns> a PbaObject</returns>
        public virtual PbaObject WriteDevice(PbaObject pbaObject, ushort sessionID, string pcrNewPassword, bool hostedDepotOperation)
        {
            // A factory-reset request short-circuits the write. No file set or firmware in
            // pbaObject is processed, and the same object is returned straight away.
            if (pbaObject.IsFactoryResetOp)
            {
                //factory reset
                HttpFactoryReset factoryReset = new HttpFactoryReset(10, "Admin Factory Reset");
                // A non-OK status throws inside this try, so it is logged and rethrown like a
                // transport error. Here the exception reaches the caller as is, not wrapped in a
                // CommonException.
                try
                {
                    // The arguments passed to HttpFactoryReset are used as given; this class does
                    // not interpret them.
                    m_HttpExecutor.SendAndReceiveMessage(factoryReset);
                    if (factoryReset.ResultCode != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception("Failed to reset for Factory Reset.");
                    }
                }
                catch 
                {
                    TraceLogger.Instance.WriteError(combineErrorMsg(factoryReset));
                    throw;
                }
                //terminate the session
                try
                {
                    // Any failure while terminating the session is ignored, so once the reset has
                    // returned OK the method reports success even if termination fails.
                    TerminateSession(13, "Factory Reset");
                }
                catch (Exception)
                {
                    //swallow the error
                }

                // Progress goes straight from its previous value to 1, because none of the
                // intermediate write steps run on this path.
                if (null != ProgressIndicator)
                    ProgressIndicator.UpdateProgress(1);

                return pbaObject;
            }

            
            // From here the sets are processed in a fixed order: provisioning package,
            // configuration, home set, simple touch, app removal, app install, remove all
            // certificates, install certificates, disable system certificates, enable them,
            // licence, firmware, reboot package, APN list. The first failure stops all later
            // steps, and nothing undoes the earlier ones.
            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.06);

            #region HttpPackageProvisioning Package
            try
            {
                // Each set here is optional, and its absence simply skips the step. Only the first
                // set with the matching name is used, and its items are sent one request each, in
                // list order.
                if (pbaObject.FileSetList.Count(f => f.Name == "TELTERAProvisioningPackage") > 0)
                {
                    foreach (FileItem file in pbaObject.FileSetList.First(f => f.Name == "TELTERAProvisioningPackage").FileItemsList)
                    {
                        if (File.Exists(file.URI))
                        {
                            // The validate flag sent with the package depends on the file size.
                            // For example, a size of 2048 sends true, while a size of 0 or less
                            // sends null.
                            bool? validate = null;

                            if (file.FileSize > 0)
                            {
                                validate = true;
                            }

                            HttpPackageProvisioning provision = new HttpPackageProvisioning(file.URI, validate);

                            try
                            {
                                m_HttpExecutor.SendAndReceiveMessage(provision);
                            }
                            catch 
                            {
                                TraceLogger.Instance.WriteError(combineErrorMsg(provision));
                                throw;
                            }

                            // A completed request with any status other than 200 OK counts as
                            // failure; for example, 202 Accepted here raises "Package Provisioning
                            // failed.".
                            if (provision.ResultCode != System.Net.HttpStatusCode.OK)
                            {
                                throw new Exception("Package Provisioning failed.");
                            }
                        }
                        else
                        {
                            // A listed file missing on disk aborts the step before any later item
                            // in the set is sent; items earlier in the list have already been
                            // provisioned.
                            throw new Exception("Provisioning Package Missing.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in this block, whether missing file, transport or status, surfaces
                // as ErrorWriteRadioPackage with the inner message.
                throw new CommonException((int)CommonErrorCode.ErrorWriteRadioPackage, ex.Message);
            }
            #endregion HttpPackageProvisioning Package

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.12);

            #region HttpPackageProvisioning Configuration
            try
            {
                // The configuration files use the same provisioning request and the same
                // size-based validate rule as the provisioning package. Failures are reported
                // under ErrorWriteRadioConfiguration.
                if (pbaObject.FileSetList.Count(f => f.Name == "Configuration") > 0)
                {
                    foreach (FileItem file in pbaObject.FileSetList.First(f => f.Name == "Configuration").FileItemsList)
                    {
                        if (File.Exists(file.URI))
                        {
                            bool? validate = null;

                            if (file.FileSize > 0)
                            {
                                validate = true;
                            }
                            // For example, a configuration file of size 0 is still sent, but with
                            // validate left null rather than true.
                            HttpPackageProvisioning provision = new HttpPackageProvisioning(file.URI, validate);
                            try
                            {
                                m_HttpExecutor.SendAndReceiveMessage(provision);
                            }
                            catch 
                            {
                                TraceLogger.Instance.WriteError(combineErrorMsg(provision));
                                throw;
                            }

                            if (provision.ResultCode != System.Net.HttpStatusCode.OK)
                            {
                                throw new Exception("Configuration failed.");
                            }
                        }
                        else
                        {
                            throw new Exception("Configuration Missing.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Configuration failures stop the write before the home set, simple touch, app,
                // certificate, licence and firmware steps.
                throw new CommonException((int)CommonErrorCode.ErrorWriteRadioConfiguration, ex.Message);
            }
            #endregion HttpPackageProvisioning Configuration

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.24);

            #region HttpPackageProvisioning Home Set
            try
            {
                // Home set files are provisioned one by one, in list order, with the same request
                // type as the package and configuration steps.
                if (pbaObject.FileSetList.Count(f => f.Name == "TELTERAHomeSet") > 0)
                {
                    foreach (FileItem file in pbaObject.FileSetList.First(f => f.Name == "TELTERAHomeSet").FileItemsList)
                    {
                        if (File.Exists(file.URI))
                        {
                            // Unlike the package and configuration steps, validate is always null
                            // here, whatever the file size.
                            HttpPackageProvisioning provision = new HttpPackageProvisioning(file.URI, null);
                            try
                            {
                                m_HttpExecutor.SendAndReceiveMessage(provision);
                            }
                            catch 
                            {
                                TraceLogger.Instance.WriteError(combineErrorMsg(provision));
                                throw;
                            }

                            if (provision.ResultCode != System.Net.HttpStatusCode.OK)
                            {
                                throw new Exception("Home Set failed.");
                            }
                        }
                        else
                        {
                            throw new Exception("Home Set Missing.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A home set failure ends the write with ErrorWriteRadioHomeSet and the inner
                // message text.
                throw new CommonException((int)CommonErrorCode.ErrorWriteRadioHomeSet, ex.Message);
            }
            #endregion HttpPackageProvisioning Home Set

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.3);

            #region HttpPackageProvisioning Simple Touch
            try
            {
                // Simple touch files use the same size-based validate rule as the provisioning
                // package step.
                if (pbaObject.FileSetList.Count(f => f.Name == "SimpleTouch") > 0)
                {
                    //update Simple Touch
                    foreach (FileItem file in pbaObject.FileSetList.First(f => f.Name == "SimpleTouch").FileItemsList)
                    {
                        if (File.Exists(file.URI))
                        {
                            bool? validate = null;

                            if (file.FileSize > 0)
                            {
                                validate = true;
                            }

                            // For example, a 512-byte simple touch file is provisioned with
                            // validate true.
                            HttpPackageProvisioning provision = new HttpPackageProvisioning(file.URI, validate);

                            try
                            {
                                m_HttpExecutor.SendAndReceiveMessage(provision);
                            }
                            catch
                            {
                                TraceLogger.Instance.WriteError(combineErrorMsg(provision));
                                throw;
                            }

                            if (provision.ResultCode != System.Net.HttpStatusCode.OK)
                            {
                                throw new Exception("Simple Touch Set failed.");
                            }
                        }
                        else
                        {
                            throw new Exception("Simple Touch Missing.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Simple touch failures are reported under ErrorWriteRadioHomeSet, the same code
                // as the home set step, so the error code alone does not tell the two steps apart.
                throw new CommonException((int)CommonErrorCode.ErrorWriteRadioHomeSet, ex.Message);
            }
            #endregion HttpPackageProvisioning Simple Touch

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.36);

            #region HttpRemoveApp
            // App removal needs no local files. Each item's Name is sent as the app to remove, and
            // its URI is never checked.
            if (pbaObject.FileSetList.Count(f => f.Name == "TELTERAApplicationUninstall") > 0)
            {
                foreach (FileItem file in pbaObject.FileSetList.First(f => f.Name == "TELTERAApplicationUninstall").FileItemsList)
                {
                    // The try sits inside the loop, so the wrapped message names the app that
                    // failed. A failure still ends the whole write, and later apps are not
                    // removed.
                    try
                    {
                        HttpRemoveApp removeApp = new HttpRemoveApp(file.Name);
                        try
                        {
                            m_HttpExecutor.SendAndReceiveMessage(removeApp);
                        }
                        catch 
                        {
                            TraceLogger.Instance.WriteError(combineErrorMsg(removeApp));
                            throw;
                        }

                        if (removeApp.ResultCode != System.Net.HttpStatusCode.OK)
                        {
                            // A non-OK status raises an exception with the default message. The
                            // reported text is then "Failed to uninstall app:" plus the app name,
                            // a newline and that default message.
                            throw new Exception();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new CommonException((int)CommonErrorCode.ErrorWriteRadioAppUninstallation, string.Format("Failed to uninstall app:{0}\n{1}", file.Name, ex.Message));
                    }
                }
            }
            #endregion HttpRemoveApp

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.42);

            #region HttpInsallApp
            // Apps are installed after removals, so a set that removes and reinstalls the same app
            // name ends with the new copy installed.
            if (pbaObject.FileSetList.Count(f => f.Name == "TELTERAApplicationInstall") > 0)
            {
                foreach (FileItem file in pbaObject.FileSetList.First(f => f.Name == "TELTERAApplicationInstall").FileItemsList)
                {
                    try
                    {
                        if (File.Exists(file.URI))
                        {
                            // Both the local file path and the item's name are sent with the
                            // install request.
                            HttpInstallApp installApp = new HttpInstallApp(file.URI, file.Name);
                            try
                            {
                                m_HttpExecutor.SendAndReceiveMessage(installApp);
                            }
                            catch
                            {
                                TraceLogger.Instance.WriteError(combineErrorMsg(installApp));
                                throw;
                            }

                            if (installApp.ResultCode != System.Net.HttpStatusCode.OK)
                            {
                                throw new Exception(string.Format("Failed to install app:{0}", file.Name));
                            }
                        }
                        else
                        {
                            // A missing installer file reports the item's name followed by a tab
                            // and "installer missing", under ErrorWriteRadioAppInstallation.
                            throw new Exception(file.Name + "\t installer missing\n");
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new CommonException((int)CommonErrorCode.ErrorWriteRadioAppInstallation, ex.Message);
                    }
                }
            }
            #endregion HttpInsallApp

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.48);

            #region HttpUninstallAllCert
            // Only the presence of this set matters. Its items are never read, and a single
            // request removes all certificates.
            if (pbaObject.FileSetList.Count(f => f.Name == "TELTERAUninstallAllCertificate") > 0)
            {
                try
                {
                    HttpUninstallAllCert uninstallAllCert = new HttpUninstallAllCert();
                    try
                    {
                        m_HttpExecutor.SendAndReceiveMessage(uninstallAllCert);
                    }
                    catch
                    {
                        TraceLogger.Instance.WriteError(combineErrorMsg(uninstallAllCert));
                        throw;
                    }

                    // Any status other than OK counts as failure, and the certificate installs
                    // below do not run.
                    if (uninstallAllCert.ResultCode != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception("Failed to uninstall all certificate");
                    }
                }
                catch (Exception ex)
                {
                    throw new CommonException((int)CommonErrorCode.ErrorWriteRadioCertificateUninstallation, ex.Message);
                }
            }
            #endregion HttpUninstallAllCert

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.54);

            #region HttpInstallCert
            // Certificates are installed after the remove-all step, so when both sets are present
            // only the certificates listed here remain from this write.
            if (pbaObject.FileSetList.Count(f => f.Name == "TELTERACertificate") > 0)
            {
                foreach (FileItem file in pbaObject.FileSetList.First(f => f.Name == "TELTERACertificate").FileItemsList)
                {
                    try
                    {
                        if (File.Exists(file.URI))
                        {
                            // Path and name go out together, one request per certificate, in list
                            // order.
                            HttpInstallCert installCert = new HttpInstallCert(file.URI, file.Name);
                            try
                            {
                                m_HttpExecutor.SendAndReceiveMessage(installCert);
                            }
                            catch
                            {
                                TraceLogger.Instance.WriteError(combineErrorMsg(installCert));
                                throw;
                            }

                            if (installCert.ResultCode != System.Net.HttpStatusCode.OK)
                            {
                                throw new Exception(string.Format("Failed to install certificate:{0}", file.Name));
                            }
                        }
                        else
                        {
                            throw new Exception(file.Name + "\t installer missing\n");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The wrapped message names the failing certificate when the status check
                        // failed. A missing file instead gives the name with the "installer
                        // missing" text.
                        throw new CommonException((int)CommonErrorCode.ErrorWriteRadioCertificateInstallation, ex.Message);
                    }
                }
            }
            #endregion HttpInstallCert

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.6);

            #region HttpDisableAllSysCert
            // The set name is matched exactly as spelled here ("TELTERADisableAllCertifcate"), so a
            // set named with the usual spelling of certificate would be skipped.
            if (pbaObject.FileSetList.Count(f => f.Name == "TELTERADisableAllCertifcate") > 0)
            {
                try
                {
                    // As with certificate removal, the set acts only as a flag; one request covers
                    // all system certificates and its items are unused.
                    HttpDisableAllSysCert disableAllSysCert = new HttpDisableAllSysCert();
                    try
                    {
                        m_HttpExecutor.SendAndReceiveMessage(disableAllSysCert);
                    }
                    catch
                    {
                        TraceLogger.Instance.WriteError(combineErrorMsg(disableAllSysCert));
                        throw;
                    }

                    if (disableAllSysCert.ResultCode != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception("Failed to disable all system certificate");
                    }
                }
                catch (Exception ex)
                {
                    throw new CommonException((int)CommonErrorCode.ErrorWriteRadioCertificateDisableAllSys, ex.Message);
                }
            }
            #endregion HttpDisableAllSysCert

            // When both the disable and enable sets are present, disable runs first and enable
            // second, so the enable request is the last one applied.
            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.66);

            #region HttpEnableAllSysCert
            if (pbaObject.FileSetList.Count(f => f.Name == "TELTERAEnableAllCertificate") > 0)
            {
                try
                {
                    // A single request enables all system certificates; the set's items are not
                    // read.
                    HttpEnableAllSysCert enableAllSysCert = new HttpEnableAllSysCert();
                    try
                    {
                        m_HttpExecutor.SendAndReceiveMessage(enableAllSysCert);
                    }
                    catch
                    {
                        TraceLogger.Instance.WriteError(combineErrorMsg(enableAllSysCert));
                        throw;
                    }

                    if (enableAllSysCert.ResultCode != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception("Failed to enable all system certificate");
                    }
                }
                catch (Exception ex)
                {
                    throw new CommonException((int)CommonErrorCode.ErrorWriteRadioCertificateEnableAllSys, ex.Message);
                }
            }
            #endregion HttpEnableAllSysCert

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.72);

            #region HttpUpdateLicense
            // Unlike the earlier sets, the licence set is addressed by item name, not by iterating
            // over every item, and both of its items use FilePath rather than URI.
            if (pbaObject.FileSetList.Count(f => f.Name == "TELTERALicense") > 0)
            {
                try
                {
                FileSet feature = pbaObject.FileSetList.First(f => f.Name == "TELTERALicense");
                // The licence item must be named "TELTERALicense" inside the "TELTERALicense" set. If it
                // is absent, Find returns null and the FilePath access throws, which is reported
                // as a licence error. This step uses FilePath, while the others use URI.
                FileItem license = feature.FileItemsList.Find(m => m.Name == "TELTERALicense");

                //update license
                if (File.Exists(license.FilePath))
                {
                    // The licence file is sent in full as one request. Only 200 OK lets the step
                    // go on to the optional licence package.
                    HttpUpdateLicense licUpdate = new HttpUpdateLicense(license.FilePath);
                    try
                    {
                        m_HttpExecutor.SendAndReceiveMessage(licUpdate);
                    }
                    catch
                    {
                        TraceLogger.Instance.WriteError(combineErrorMsg(licUpdate));
                        throw;
                    }

                    if (licUpdate.ResultCode != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception("Failed to update license");
                    }
                }
                else
                {
                    throw new Exception("License File Missing.\n");
                }

                // A second item named "TELTERAProvisioningPackage" inside the licence set is
                // optional. When present, it is provisioned after the licence with validate null.
                if (feature.FileItemsList.Count(m => m.Name == "TELTERAProvisioningPackage") > 0)
                {
                    license = feature.FileItemsList.Find(m => m.Name == "TELTERAProvisioningPackage");

                    //provision Package
                    if (File.Exists(license.FilePath))
                    {
                        // This reuses the package provisioning request, but a failure here is
                        // reported as ErrorWriteRadioLicense because it lies inside the licence
                        // try.
                        HttpPackageProvisioning licUpdate = new HttpPackageProvisioning(license.FilePath, null);
                        try
                        {
                            m_HttpExecutor.SendAndReceiveMessage(licUpdate);
                        }
                        catch
                        {
                            TraceLogger.Instance.WriteError(combineErrorMsg(licUpdate));
                            throw;
                        }

                        if (licUpdate.ResultCode != System.Net.HttpStatusCode.OK)
                        {
                            throw new Exception("License Provisioning failed.");
                        }
                    }
                    else
                    {
                        throw new Exception("License Provisioning Missing.");
                    }
                }
                }
                catch (Exception ex)
                {
                    // Every failure in the licence step, including a missing licence item, carries
                    // ErrorWriteRadioLicense and the inner message.
                    throw new CommonException((int)CommonErrorCode.ErrorWriteRadioLicense, ex.Message);
                }
            }
            #endregion HttpUpdateLicense

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.78);

            #region HttpUpdateFirmware
            // UpdateData is read outside the try, so an exception here is not wrapped in
            // ErrorWriteRadioFirmware. Only the first memory image is sent; any further images are
            // ignored.
            if (pbaObject.UpdateData.MemoryImages.Count > 0)
            {
                try
                {
                RadioImage image = pbaObject.UpdateData.MemoryImages.First();
                if (File.Exists(image.FilePath))
                {
                    HttpUpdateFirmware fwUpdate = new HttpUpdateFirmware(image.FilePath);

                    try
                    {
                        m_HttpExecutor.SendAndReceiveMessage(fwUpdate);
                    }
                    catch
                    {
                        TraceLogger.Instance.WriteError(combineErrorMsg(fwUpdate));
                        throw;
                    }

                    // Firmware accepts both 202 Accepted and 200 OK, unlike the other steps, which
                    // require 200 OK. Any other status fails with ErrorWriteRadioFirmware.
                    if (fwUpdate.ResultCode != System.Net.HttpStatusCode.Accepted && fwUpdate.ResultCode != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception("Update firmware failed");
                    }
                }
                else
                {
                    throw new Exception("Firmware File Missing.\n");
                }
                }
                catch (Exception ex)
                {
                    throw new CommonException((int)CommonErrorCode.ErrorWriteRadioFirmware, ex.Message);
                }
            }
            #endregion HttpUpdateFirmware

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.88);

            try
            {
                // The reboot package runs after firmware. Every file is provisioned with validate
                // true whatever its size, and failures share ErrorWriteRadioPackage and messages
                // with the first package step.
                if (pbaObject.FileSetList.Count(f => f.Name == "FusionRebootPackage") > 0)
                {
                    foreach (FileItem file in pbaObject.FileSetList.First(f => f.Name == "FusionRebootPackage").FileItemsList)
                    {
                        if (File.Exists(file.URI))
                        {
                            // validate is fixed at true here, whatever the file size, unlike the
                            // size-based rule used by the first package step.
                            HttpPackageProvisioning provision = new HttpPackageProvisioning(file.URI, true);
                            try
                            {
                                m_HttpExecutor.SendAndReceiveMessage(provision);
                            }
                            catch
                            {
                                TraceLogger.Instance.WriteError(combineErrorMsg(provision));
                                throw;
                            }

                            if (provision.ResultCode != System.Net.HttpStatusCode.OK)
                            {
                                throw new Exception("Package Provisioning failed.");
                            }
                        }
                        else
                        {
                            throw new Exception("Provisioning Package Missing.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Because the code and messages match the first package step, the error text alone
                // does not show which of the two package steps failed.
                throw new CommonException((int)CommonErrorCode.ErrorWriteRadioPackage, ex.Message);
            }

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(0.94);

            #region HttpPackageProvisioning APN List
            try
            {
                // The APN list comes last, after the reboot package. Each file is provisioned with
                // validate true, and failures are reported as ErrorWriteRadioPackage with
                // APN-specific messages.
                if (pbaObject.FileSetList.Count(f => f.Name == "APNList") > 0)
                {
                    foreach (FileItem file in pbaObject.FileSetList.First(f => f.Name == "APNList").FileItemsList)
                    {
                        if (File.Exists(file.URI))
                        {
                            HttpPackageProvisioning provision = new HttpPackageProvisioning(file.URI, true);

                            try
                            {
                                m_HttpExecutor.SendAndReceiveMessage(provision);
                            }
                            catch
                            {
                                TraceLogger.Instance.WriteError(combineErrorMsg(provision));
                                throw;
                            }

                            if (provision.ResultCode != System.Net.HttpStatusCode.OK)
                            {
                                throw new Exception("APN List Provisioning failed.");
                            }
                        }
                        else
                        {
                            throw new Exception("APN List Package Missing.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new CommonException((int)CommonErrorCode.ErrorWriteRadioPackage, ex.Message);
            }
            #endregion HttpPackageProvisioning APN List

            if (null != ProgressIndicator)
                ProgressIndicator.UpdateProgress(1);

            // The caller's own object is returned. The write steps only read from it and never
            // change it.
            return pbaObject;
        }
        #endregion

        #region IDeviceInfo
        /// <summary>
        /// Read the device information.
        /// </summary>
        /// <returns></returns>
        public DeviceInfo ReadDeviceInfo()
        {
            // There is no try here, so transport exceptions reach the caller unwrapped. Only IMEI
            // and serial number are taken from the inventory, and Family stays TELTERA.
            DeviceInfo deviceInfo = new DeviceInfo();
            deviceInfo.Family = ProductFamily.TELTERA;

            HttpReadDeviceInventory deviceInventory = new HttpReadDeviceInventory();
            m_HttpExecutor.SendAndReceiveMessage(deviceInventory);

            // A missing reply body is logged at verbose level only. The caller then gets an info
            // object with just Family and RadioState set.
            if (null != deviceInventory.ResponseData)
            {
                deviceInfo.IMEI = deviceInventory.ResponseData.deviceInventory.imei;
                deviceInfo.SerialNumber = deviceInventory.ResponseData.deviceInventory.serialNumber;
            }
            else
            {
                TraceLogger.Instance.WriteVerbose("DeviceInventory ResponseData==null!");
            }

            // set radio state to closed
            deviceInfo.RadioState = RadioState.Closed;

            return deviceInfo;
        }      

        /// <summary>
        /// authenticate and read the device extended info.
        /// </summary>
        /// <param name="psw"></param>
        /// <returns></returns>
        public ExtendedDeviceInfo ReadExtendedDeviceInfo(string psw)
        {
            // Family starts as TELTERA, but ProcessHttpResponseInventoryData replaces it with the
            // family derived from the reported model whenever a reply body arrives.
            TELTERADeviceInfo devInfo = new TELTERADeviceInfo();
            AuthenticatePassword authPsw = new AuthenticatePassword(psw);

            devInfo.Family = ProductFamily.TELTERA;

            try
            {
                // The password goes out as the JSON form of an AuthenticatePassword object. The
                // authenticate reply carries the same inventory structure as the plain inventory
                // request.
                HttpPasswordAuthenticate passwordAuthenticate = new HttpPasswordAuthenticate(JSONHelper.ToString(authPsw));
                try
                {
                    m_HttpExecutor.SendAndReceiveMessage(passwordAuthenticate);
                }
                catch 
                {
                    // This method logs failures at verbose level, while the ReadDevice and
                    // WriteDevice steps log them as errors.
                    TraceLogger.Instance.WriteVerbose(combineErrorMsg(passwordAuthenticate));
                    throw;
                }

                // With no reply body the method still succeeds and returns an info object holding
                // only Family (TELTERA) and RadioState.
                if (null != passwordAuthenticate.ResponseData)
                {
                    ProcessHttpResponseInventoryData(devInfo, passwordAuthenticate.ResponseData.deviceInventory);
                }
                else
                {
                    TraceLogger.Instance.WriteVerbose("Authenticate ResponseData==null!");
                }

                // set radio state to closed
                devInfo.RadioState = RadioState.Closed;
            }
            catch(CommonException ce)
            {
                // Catch order decides the code: any CommonException from the exchange is reported
                // as a wrong password. For example, a message of "x" gives "Authenticate failed.
                // x", and an empty message gives just "Authenticate failed".
                throw new CommonException((int)CommonErrorCode.ErrorMsdPasswordWrong, string.Format("Authenticate failed{0}", string.IsNullOrEmpty(ce.Message) ? null : ". " + ce.Message));
            }
            catch(Exception e)
            {
                // Any other exception is reported as ErrorReadRadioInfo. For example, a message of
                // "timeout" gives "Connection failed while authenticating. timeout".
                throw new CommonException((int)CommonErrorCode.ErrorReadRadioInfo, string.Format("Connection failed while authenticating{0}", string.IsNullOrEmpty(e.Message) ? null : ". " + e.Message));
            }

            return devInfo;
        }

        /// <summary>
        /// Shared by both ReadExtendedDeviceInfo overloads, so both return identically mapped and
        /// unified data for the same inventory reply.
        /// </summary>
        private static void ProcessHttpResponseInventoryData(TELTERADeviceInfo telteraDeviceInfo, InnerInventory inventory)
        {
            // Order matters: the raw inventory is copied first, then product identifier and model
            // number are unified, and only then is the family derived from the unified
            // ProductIdentifier, replacing the TELTERA default set by the caller.
            FillDeviceInfo(telteraDeviceInfo, inventory);                     
            TelteraDeviceInfoConverters.UnifyProductIdentifierModelNumberValues(telteraDeviceInfo);
            telteraDeviceInfo.Family = TelteraDeviceInfoConverters.GetProductFamily(telteraDeviceInfo.ProductIdentifier);
        }

        /// <summary>
        /// Read the device extended info.
        /// </summary>
        /// <returns></returns>
        public ExtendedDeviceInfo ReadExtendedDeviceInfo()
        {
            // Reads the same extended info as the password overload, but without sending a
            // password; it uses the plain inventory request instead.
            TELTERADeviceInfo devInfo = new TELTERADeviceInfo();
            devInfo.Family = ProductFamily.TELTERA;

            
            try
            {
                HttpReadDeviceInventory deviceInventory = new HttpReadDeviceInventory();
                m_HttpExecutor.SendAndReceiveMessage(deviceInventory);

                if (null != deviceInventory.ResponseData)
                {
                    ProcessHttpResponseInventoryData(devInfo, deviceInventory.ResponseData.deviceInventory);
                }
                else
                {
                    TraceLogger.Instance.WriteVerbose("DeviceInventory ResponseData==null!");
                }

                // set radio state to closed
                devInfo.RadioState = RadioState.Closed;
            }
            catch
            {
                // Every failure, including a plain connection error, becomes
                // ErrorAuthenticateFailed with the fixed text "Authenticate failed", and the
                // original message is dropped.
                throw new CommonException((int)CommonErrorCode.ErrorAuthenticateFailed, "Authenticate failed");
            }

            return devInfo;
        }

        /// <summary>
        /// update device info from xml inventory response data.
        /// </summary>
        /// <param name="telteraDeviceInfo">the result dictionary.</param>
        /// <param name="inventory">xml inventory response data.</param>
        private static void FillDeviceInfo(TELTERADeviceInfo telteraDeviceInfo, InnerInventory inventory)
        {
            // Inventory fields are copied one to one except where noted. This runs before the
            // identifiers are unified, so ProductIdentifier still holds the raw model here.
            telteraDeviceInfo.FirmwareVersion = inventory.fwVersion;
            telteraDeviceInfo.IMEI = inventory.imei;
            telteraDeviceInfo.ProductIdentifier = inventory.model;
            telteraDeviceInfo.ManufacturerName = inventory.manufacturer;            
            telteraDeviceInfo.InactivityTimer = inventory.inactivityTimer;
            telteraDeviceInfo.Staged = inventory.staged;
            telteraDeviceInfo.SerialNumber = inventory.serialNumber;
            #region Persona
            // The support check uses the raw model value, because unifying happens only after this
            // method returns.
            if (TelteraDeviceInfoConverters.IsModeSupportedByDevice(telteraDeviceInfo.ProductIdentifier))
            {
                // The normalised mode is appended straight onto the serial number with no
                // separator. For example, serial "SN01" with mode " ab " becomes "SN01AB". A null
                // or empty mode appends nothing.
                telteraDeviceInfo.SerialNumber += ValidatePersonaModeValue(inventory.mode);
            }
            #endregion Persona
            telteraDeviceInfo.RMVersion = inventory.rmVersion;
            telteraDeviceInfo.LastPackage = inventory.lastPackage;
            telteraDeviceInfo.Certificates = inventory.certificates;
            telteraDeviceInfo.ResultCode = inventory.resultCode;
            telteraDeviceInfo.CurrentDevConfigVer = inventory.currentDevConfigVer;
            telteraDeviceInfo.SupportedDevConfigVer = inventory.supportedDevConfigVer;
            // SoftwareVersion takes the host firmware version, while FirmwareVersion above takes
            // fwVersion; the two fields come from different inventory entries.
            telteraDeviceInfo.SoftwareVersion = inventory.bpHostFwVersion;
            telteraDeviceInfo.ModelNumber = inventory.bpModelNumber;
            telteraDeviceInfo.CodeplugVersion = inventory.bpCodeplugVersion;
            telteraDeviceInfo.MCIFProfileName = inventory.mcifProfileName;
            telteraDeviceInfo.MCIFVersion = inventory.mcifVersion;
        }

        /// <summary>
        /// Returns null for a null or empty value; otherwise trims, cuts to at most 10 characters
        /// and upper-cases. For example, " persona-mode-x " becomes "PERSONA-MO". A value of only
        /// spaces returns an empty string.
        /// </summary>
        private static string ValidatePersonaModeValue(string modeInventoryValue)
        {
            if (string.IsNullOrEmpty(modeInventoryValue))
            {
                return null;
            }

            string result = modeInventoryValue.Trim();
            if (result.Length > 10)
            {
                result = result.Substring(0, 10);
            }
            return result.ToUpper();
        }

        #endregion

        #region MISC Api

        /// <summary>
        /// Terminate a buggy session
        /// </summary>
        public void TerminateSession(int code, string reason)
        {
            // There is no local error handling, so failures reach the caller. WriteDevice relies
            // on this and catches the exception itself after a factory reset.
            HttpTerminateSession terminateSession = new HttpTerminateSession(code, reason);
            m_HttpExecutor.SendAndReceiveMessage(terminateSession);
        }

        /// <summary>
        /// SetFWDLConfig
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool SetFWDLConfig(ushort tg, string version)
        {
            // Throws ErrorNotSupported for every call, whatever the arguments, so this manager
            // never configures a firmware download through this method.
            throw new CommonException(CommonErrorCode.ErrorNotSupported);
        }
        #endregion
    }
}
