/*
 * Runs the pack step for one radio. Execute stores the cruncher data and device info in fields,
 * has the generic compile write the current document into a target document and package, then
 * fills the package's validation data and passes it through the family logic manager, and finally
 * stores both results back on the cruncher data. UpdateDocumentBeforePacking is handed to the
 * compile and reads fields that Execute sets first, so those fields must be populated before
 * WriteRadio is called. Timing is recorded with a performance measurer and nested sub-measurers,
 * and any failure is logged, marked on the measurer and rethrown.
 */
using System;
using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Compile.Interface.Parameters;
using BL.Core.Interface;
using BL.Operations;
using BL.RFHooks;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.CompileLogic.Fixups;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using OperationType = Pritatro.Common.LogUtility.PerformanceMeasurement.OperationType;
namespace RMCBLL
{
    /// <summary>
    /// This class is a wrapper class of the PackData operation, in order to make the HttpHandler lightweight.
    /// </summary>
    internal class PackData
    {
        /// <summary>
        /// Kept for the duration of Execute so the UpdateDocumentBeforePacking callback can read
        /// the VA, TTS VA and CA certificate package contents.
        /// </summary>
        private CruncherData _cruncherData;
        /// <summary>
        /// The radio's current document; PopulateValidationFieldAndInfo runs PCI validation on it
        /// when there is no previous package.
        /// </summary>
        private IBLDocument _document;
        /// <summary>
        /// The radio's previous package, set at the start of Execute from the cruncher data; while
        /// it is null, PopulateValidationFieldAndInfo takes its first-write branch.
        /// </summary>
        private PbaObject _currentPba;
        /// <summary>
        /// Family-specific logic manager chosen in Execute from the radio's product family; it does
        /// the validation and pre-write processing of the target package.
        /// </summary>
        private CMDBLLLogicManager _slManager;
        private Pritatro.Common.Communication.CommonUtil.DeviceInfo _deviceInfo;
        private IPerformanceMeasurer _measurer;

        private static readonly IBlLog _logger = BlLogManager.GetLogger("RmcBll_Logger");

        /// <summary>
        ///  RM Server BLls Entry
        /// </summary>
        public void Execute(CpsCruncherData cruncherData, DeviceInfo deviceInfo)
        {
            var o = new OperationInfo(OperationType.BLL, GetType().ToString());
            // The operation is marked successful up front; LogExceptionInfo switches it to failed
            // if anything below throws.
            _measurer = PerformanceMeasure.StartNew(o
                .AddOrUpdateParameter("SerialNumber", deviceInfo.SerialNumber)
                .AddOrUpdateParameter("ModelNumber", deviceInfo.ModelNumber + "_" + deviceInfo.TanapaNumber)
                .Success("", ""), null);

            try
            {
                _logger.Debug(GetType().Assembly + " - " + GetType(), null);
                // These fields must be set before WriteRadio runs, because the
                // UpdateDocumentBeforePacking callback and PopulateValidationFieldAndInfo read
                // them instead of taking parameters.
                _cruncherData = cruncherData;
                _deviceInfo = deviceInfo;
                _document = cruncherData.CurrentDocument;
                _currentPba = cruncherData.CurrentPba;
                // Done before the compile so WriteRadio works on the refreshed document.
                PackingFixup.PackingLogic_RefreshLastProgrammedInfo(_document);
                // The radio's stored product family value is cast to ProductFamily and converted
                // to the key the factory uses to pick the logic manager.
                _slManager = RFHandlerFactory.Instance().GetCMDBLLLogicManager(((ProductFamily)cruncherData.Radio.ProductFamily.Value).Convert());
                _logger.Debug("_slManager: " + _slManager);

                var EMRadioOnServer = new KeyValuePair<Radio, Codeplug>(cruncherData.Radio,
                                                                        cruncherData.Codeplug);
                ResultOfExportPBA resultOfExportPBA;
                // Add Performance Measure
                var pm = _measurer.StartSubMeasurer(new OperationInfo(OperationType.BLL, "Generic Compile"));
                try
                {
                    // WriteRadio is handed UpdateDocumentBeforePacking so it can run the prepack
                    // step with this object's state; its result carries the target document and
                    // package used below.
                    resultOfExportPBA = CompileIntegration.SingleInstance.WriteRadio(cruncherData.CurrentDocument, deviceInfo,
                                                                                EMRadioOnServer,
                                                                                UpdateDocumentBeforePacking, cruncherData.ProvTables);
                    _logger.Debug("Generic Compile successed.");
                }
                finally
                {
                    // Stopped in finally so the compile timing is closed even when WriteRadio
                    // throws.
                    pm?.Stop();
                }

                var targetDocument = resultOfExportPBA.BLDocument;
                var targetPba = resultOfExportPBA.PbaObject;
                // A pack always produces a package with IsRetoreJob cleared, whatever WriteRadio
                // returned.
                targetPba.IsRetoreJob = false;
                var updatePm = _measurer.StartSubMeasurer(new OperationInfo(OperationType.BLL, "Update Data"));
                try
                {
                    // Bundles the previous package and codeplug with the new target document, so
                    // the validation and pre-write steps see both the previous and the new state.
                    var contextForWriteTarget = new CpsContextForWriteTarget(
                        cruncherData.CurrentPba,
                        cruncherData.LastCodeplug,
                        targetDocument,
                        cruncherData.Codeplug,
                        cruncherData.Radio,
                        deviceInfo,
                        cruncherData.PackageFileList
                    );
                    var productFamily = ContextForWriteTargetHelper.GetProductFamily(contextForWriteTarget);
                    // Validation data is filled before the logic manager's pre-write steps below,
                    // which all receive the same target package.
                    PopulateValidationFieldAndInfo(
                        productFamily,
                        _currentPba,
                        targetPba,
                        contextForWriteTarget,
                        cruncherData
                    );

                    // File items, then languages, then TTS languages are processed against the
                    // last codeplug, and PostHandlePBA runs last on the fully prepared package.
                    _slManager.ProcessFileItemBeforeWrite(contextForWriteTarget, targetPba);
                    _slManager.ProcessLanguageBeforeWrite(contextForWriteTarget, targetPba, cruncherData.LastCodeplug);
                    _slManager.ProcessTTSLanguageBeforeWrite(contextForWriteTarget, targetPba, cruncherData.LastCodeplug);
                    _slManager.PostHandlePBA(targetPba, contextForWriteTarget, deviceInfo);
                }
                finally
                {
                    updatePm?.Stop();
                }
                // Results are published only after every step succeeded; on any exception the
                // cruncher data keeps its previous TargetDocument and TargetPba.
                cruncherData.TargetDocument = targetDocument;
                cruncherData.TargetPba = targetPba;
            }
            catch (CommonException ce)
            {
                // Both handlers log, mark the measurer as failed and rethrow with a bare throw, so
                // the original stack trace is kept.
                LogExceptionInfo(ce);
                throw;
            }
            catch (Exception ex)
            {
                LogExceptionInfo(ex);
                throw;
            }
            finally
            {
                // Stops the overall measurer on success and failure alike.
                _measurer?.Stop();
            }
        }

        /// <summary>
        /// Prepack data flow handler.
        /// </summary>
        public void UpdateDocumentBeforePacking(IBLDocument doc, KeyValuePair<Radio, Codeplug> EMRadioOnServer)
        {
            // lastPba is the previous package, which is null on a first write; IsUpgrade is fixed
            // to false for this path.
            var prepackData = new PrepackData
            {
                VAContent = _cruncherData.VAPackagesContent,
                EMRadioOnServer = EMRadioOnServer,
                lastPba = _currentPba,
                IsUpgrade = false,
                CACertificateContent = _cruncherData.CACertificatesPackagesContent,
                TtsVAContent = _cruncherData.TTSVAPackagesContent
            };

            // The prepack handler is chosen by the document's converted product line.
            CompileIntegration.SingleInstance.RunPrePackHandler(doc, prepackData, doc.ProductLine.Convert());
        }

        private void PopulateValidationFieldAndInfo(
            ProductFamily productFamily,
            PbaObject currentPba,
            PbaObject targetPba,
            ContextForWriteTarget contextForWriteTarget,
            CruncherData cruncherData)
        {
            // GALI packages get no validation fields or infos from here; the target package keeps
            // whatever WriteRadio left in them.
            if (productFamily == ProductFamily.GALI)
            {
                return;
            }
            List<Pritatro.Common.Communication.Pba.ValidationField> validationFields;
            List<Pritatro.Common.Communication.Pba.ValidationInfo> validationinfos;
            // Example: for a radio never written before there is no previous package, so PCI
            // validation runs on the current document and validation data is built from the new
            // target package and current codeplug; otherwise it comes from the previous package
            // and the last programmed codeplug.
            if (currentPba == null)
            {
                _slManager.PCIValidate(_document, targetPba);
                validationFields = _slManager.PopulateValidationFields(targetPba, contextForWriteTarget, productFamily, _deviceInfo);
                validationinfos = _slManager.PopulateValidationInfosFromPBA(cruncherData.Codeplug, contextForWriteTarget);
            }
            else
            {
                validationFields = _slManager.PopulateValidationFields(currentPba, contextForWriteTarget, productFamily, _deviceInfo);
                validationinfos = _slManager.PopulateValidationInfosFromPBA(cruncherData.LastCodeplug, contextForWriteTarget);
            }
            // Assigned before the flash-size and firmware-type steps, which get the same list
            // instance, so anything they add to it is part of the target package's validation
            // fields.
            targetPba.ValidationFields = validationFields;
            _slManager.AddFlashSizeValidation(validationFields, targetPba, _deviceInfo);
            _slManager.AddFwTypeValidation(productFamily, _deviceInfo.ModelNumber, validationFields, targetPba);
            targetPba.ValidationInfos = validationinfos;
        }

        private void LogExceptionInfo(Exception ex)
        {
            // Logs the full exception text, including inner exceptions and stack trace.
            _logger.Debug(ex.ToString());
            _measurer.OperationInfo.Fail(ex);
        }
    }
}
