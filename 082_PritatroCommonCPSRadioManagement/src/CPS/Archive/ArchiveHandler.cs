/*
 * Builds and refreshes the UI configuration of a stored archive, and saves an edited UI
 * configuration to an archive file. BuildConfigurationForArchive looks up the archive by guid
 * through ICpsOperation. It hands either the stored entity configuration or the radio alone to
 * IConfigEditorService, and puts the result on the ArchiveInfo's UiConfiguration. RefreshUi reads
 * that UiConfiguration back, so it expects a build to have run first. Saving converts the BL
 * document into an entity configuration, places it on the radio's working codeplug and writes the
 * file, mapping failures to Cps2Exception or wrapped common errors.
 */
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using System;
using System.IO;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.Global;
using Common = Pritatro.Common;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Cps2Exception = Pritatro.Common.LegacyCustomException.Cps2Exception;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using RMCBLL;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    public class ArchiveHandler : IArchiveHandler
    {
        private readonly ICpsOperation _cpsOperation;
        private readonly IConfigEditorService _configEditorService;

        public ArchiveHandler(ICpsOperation cpsOperation, IConfigEditorService configEditorService)
        {
            _cpsOperation = cpsOperation;
            _configEditorService = configEditorService;
        }

        public void BuildConfigurationForArchive(Guid archiveGuid, IPerformanceMeasurer parentMeasurer, bool needAutoCorrect = false, bool checkFieldExistence = true)
        {
            // The guid is put in the stamp so that each archive build shows up as its own
            // measurement.
            string operationStamp = "[Build Configuration For Archive]<" + archiveGuid.ToString() + ">";
            // With no parent, a new top-level measurement starts as NoReceivePercentage. Otherwise
            // a sub-measurement takes the parent's operation type.
            var measurer = (parentMeasurer == null
                   ? PerformanceMeasure.StartNew(new OperationInfo(OperationType.NoReceivePercentage, operationStamp))
                   : parentMeasurer.StartSubMeasurer(new OperationInfo(parentMeasurer.OperationInfo.OperationType, operationStamp)));
            try
            {
                // Nothing is returned; the built configuration is stored only on the ArchiveInfo
                // obtained here.
                var archiveInfo = _cpsOperation.QueryArchiveInfoAndUpdateRadio(archiveGuid, checkFieldExistence);
                // MergeDataWorker sets EmConfiguration before calling, which selects this branch.
                // Without it, the configuration is derived from the radio alone.
                if (archiveInfo.EmConfiguration != null)
                {
                    archiveInfo.UiConfiguration = _configEditorService.BuildConfigurationWithRadio(archiveInfo.EmConfiguration, archiveInfo.Radio, archiveInfo.FilePath, needAutoCorrect);
                }
                else
                {
                    archiveInfo.UiConfiguration = _configEditorService.BuildConfigurationFromRadio(archiveInfo.Radio, archiveInfo.FilePath, needAutoCorrect);
                }
            }
            finally
            {
                // Stopped in finally, so the measurement closes even when the query or build
                // throws.
                measurer?.Stop();
            }
        }

        /// <summary>
        /// Passes true for field-existence checking and refreshes whatever UiConfiguration the
        /// archive holds, so BuildConfigurationForArchive should have run for this guid.
        /// </summary>
        public void RefreshUi(Guid archiveGuid)
        {
            var archiveInfo = _cpsOperation.QueryArchiveInfoAndUpdateRadio(archiveGuid, true);
            _configEditorService.RefreshUi(archiveInfo.UiConfiguration);
        }

        /// <summary>
        /// Returns true on success; every failure path throws rather than returning false.
        /// </summary>
        public bool SaveConfiguarationAsExtendedArchiveFormat(Configuration uiConfig, string filePath, string keyViewPassword = "", byte[] archiveProtectionPass = null)
        {
            Server.EntityModel.Configuration editedMergedConfig = null;
            Server.EntityModel.MatrixRadio radio = null;
            try
            {
                // With no BL document, editedMergedConfig stays null and the check below throws
                // Unknown tagged with the configuration name.
                if (uiConfig.BLDocument != null)
                {
                    // Runs before ToEntity and ConvertDocument, so both see the synced root set.
                    ConfigEditorUtility.SyncRootSetToConfiguration(uiConfig);
                    var originalRadioInfo = new ConfigurationOriginalRadioInformation(uiConfig.ToEntity());
                    editedMergedConfig = _configEditorService.ConvertDocument(uiConfig.BLDocument, originalRadioInfo);
                    // Name and comments come from the UI model, not from the converted document.
                    editedMergedConfig.Name = uiConfig.Name;
                    editedMergedConfig.Comment = uiConfig.Comments;
                }
            }
            catch (CommonException ex)
            {
                // CommonException propagates unchanged; any other conversion error is wrapped as
                // Unknown.
                throw;
            }
            catch (Exception ex)
            {
                throw new Cps2Exception(Cps2ErrorCodes.Unknown, ex);
            }

            if (editedMergedConfig == null)
            {
                throw new Cps2Exception(Cps2ErrorCodes.Unknown, $"[{uiConfig.Name}]");
            }

            // Only the PCR runtime can save. Any other identifier throws NotSupportedException
            // before anything is written.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                radio = (Server.EntityModel.MatrixRadio)uiConfig.Radio;
                var doc = uiConfig.BLDocument;
                // Copies the password held in the BL document onto the entity radio, so the
                // written file carries it.
                RMCBLLFactory.Get_FeatureOperations_SingleInstance().SyncBlDocPasswordToEmRadio(radio, doc);
            }
            else
            {
                throw new NotSupportedException();
            }

            try
            {
                // The merged configuration replaces the working codeplug's one, so the written
                // file reflects the edits.
                radio.WorkingCodeplug.Configuration = editedMergedConfig;
                _configEditorService.WriteArchivedXctbFile(filePath, radio, keyViewPassword, archiveProtectionPass);
            }
            catch (CommonException ex)
            {
                throw;
            }
            catch (UnauthorizedAccessException ex)
            {
                // UnauthorizedAccessException is not an IOException, so it needs its own mapping
                // to AccessToThePathIsDenied.
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.AccessToThePathIsDenied, ex);
            }
            catch (IOException ex)
            {
                // Other IO errors get the same code but keep the system message as
                // ResourceMessage.
                var cps2Ex = CpsCommonErrorWrapFactory.Create(CommonErrorCode.AccessToThePathIsDenied, ex);
                cps2Ex.ResourceMessage = ex.Message;
                throw cps2Ex;
            }
            catch (Exception ex)
            {
                // Anything not caught above becomes SaveFail.
                throw new Cps2Exception(Cps2ErrorCodes.SaveFail, ex);
            }

            return true;
        }

        /// <summary>
        /// Marks the archive's document modified, then asks every top-level set category to refresh
        /// so the UI shows the new state.
        /// </summary>
        public void SetModifyFlagForArchive(Configuration configuration)
        {
            var doc = ConfigEditorUtility.GetBLDoc(configuration);
            doc.SetModifyFlag();
            ConfigEditorUtility.NotifyAllTopLevelSetCategorysRefresh(configuration);
        }
    }
}
