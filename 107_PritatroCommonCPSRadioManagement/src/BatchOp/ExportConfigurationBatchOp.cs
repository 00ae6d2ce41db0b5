/*
 * Exports each selected configuration to a file on disk and records one success or failure job per
 * configuration in a shared job container. For each item, OnDoWork builds a server entity, either
 * by converting the in-memory BLDocument or by loading it from the server. It then checks view
 * access on referenced shareable sets through the recursive CheckChildNodesSetAccess, opens or
 * reuses a document, and rejects documents with unloaded reference nodes. Finally it fills PCR key
 * data and writes the archive to the path stored for that configuration's ID. A CommonException in
 * any of these steps fails only that item; the loop then continues with the next one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using BL.Core.Interface;
using CommonUtility;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using RFResourceRepository;
using Pritatro.CommonCPS.Common.CommonUtility;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Batch operation for exporting configurations.
    /// </summary>
    public class ExportConfigurationBatchOp : AbstractBatchOp<Configuration>
    {
        #region Fields

        /// <summary>
        /// Target file path per configuration, keyed by the configuration's ID; OnDoWork reads it
        /// once for the overwrite check and again for the actual write.
        /// </summary>
        private readonly Dictionary<Guid, string> DicOfFileNames;

        private readonly IServerAccessor _serverAccessor;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportConfigurationBatchOp"/> class.
        /// </summary>
        /// <param name="fileList">A list of configuration to be exported</param>
        /// <param name="dicOfFileNames">The dictionary of files need to be exported</param>
        public ExportConfigurationBatchOp(IList<Configuration> fileList, Dictionary<Guid, string> dicOfFileNames)
            : base(null)
        {
            _serverAccessor = ServerAccessor.GetInstance(true,false);
            // These are the configurations OnDoWork iterates over; their count is the total that
            // progress is measured against.
            SelectedItems = fileList;
            DicOfFileNames = dicOfFileNames;
        }
        #endregion

        #region AbstractBatchOp Members

        /// <summary>
        /// Gets the type of this batch operation.
        /// </summary>
        public override JobType Type
        {
            get { return JobType.ExportConfiguration; }
        }
       
        /// <summary>
        /// Gets the job name.
        /// </summary>
        public override string JobName
        {
            get { return Resources.RMC_Title_ExportConfiguration; }
        }

        /// <summary>
        /// Occurs when [about to do work].
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Counts processed items, successful or failed, and is reported as progress after each
            // one. For example, with 3 configurations the reports are 1, 2, 3.
            int finishedJobNum = 0;
            int totalJobNum = SelectedItems.Count;

            foreach (var configuration in SelectedItems)
            {
                // Cancellation is checked only between items. It returns at once, so the current
                // item gets no job and no further progress is reported.
                if (CancellationPending)
                {
                    return;
                }

                IDeviceService serviceIns = ServiceContainer.Instance.RadioService;
                try
                {
                    // The existing-file check runs only in a multi-item export. An existing target
                    // fails that item with OverwriteFile and the configuration name in brackets. A
                    // single-item export goes on and overwrites the file.
                    if (totalJobNum > 1)
                    {
                        if (File.Exists(DicOfFileNames[configuration.ID.Value]))
                        {
                            throw new LegacyCommonException(CommonErrorCode.OverwriteFile, string.Format(CultureInfo.CurrentCulture, "[{0}]", configuration.Name));
                        }    
                    }

                    Server.EntityModel.Configuration newConfigEntity = null;
                    try
                    {
                    
                        // When the configuration has an in-memory document, that document is the
                        // source. The root set is synced into the model first, then the document
                        // is converted against the original radio information from ToEntity().
                        // Name and comments are copied afterwards so the exported entity keeps the
                        // UI values.
                        if (configuration.BLDocument != null)
                        {
                            ConfigEditorUtility.SyncRootSetToConfiguration(configuration);

                            ConfigurationOriginalRadioInformation orginalConfigInfo = new ConfigurationOriginalRadioInformation(configuration.ToEntity());

                            newConfigEntity = ConfigEditorService.ConvertDocument(configuration.BLDocument, orginalConfigInfo);

                            newConfigEntity.Name = configuration.Name;

                            newConfigEntity.Comment = configuration.Comments;

                        }
                        else
                        {
                            // With no in-memory document, the stored configuration is loaded from
                            // the server by its ID string.
                            newConfigEntity = _serverAccessor.LoadConfiguration(configuration.ID.ToString());
                        }

                      
                    }
                    catch (CommonException)
                    {
                        // CommonExceptions keep their own error code. Any other failure here is
                        // reported as FailedToReadConfiguration, with the configuration name as
                        // its parameter.
                        throw;
                    }
                    catch
                    {
                        throw new LegacyCommonException(CommonErrorCode.FailedToReadConfiguration, string.Format(CultureInfo.CurrentCulture, "[{0}]", configuration.Name));
                    }

                    // A null entity from either path is treated the same as a read failure.
                    if (newConfigEntity == null)
                    {
                        throw new LegacyCommonException(CommonErrorCode.FailedToReadConfiguration, string.Format(CultureInfo.CurrentCulture, "[{0}]", configuration.Name));
                    }

                    // Check if there is Shareable type child node
                    CheckChildNodesSetAccess(newConfigEntity.DBNode);

                    IBLDocument newDocument = null;
                    try
                    {
                        if (configuration.BLDocument != null)
                        {
                            newDocument = configuration.BLDocument;
                        }
                        else
                        {
                            // Without an in-memory document, a document is opened from the entity
                            // just built, so the invalid-node scan below always has a document to
                            // inspect.
                            newDocument = ConfigEditorService.OpenConfiguration(newConfigEntity,false);
                        }
                    }
                    catch(CommonException)
                    {
                        throw;
                    }
                    catch
                    {
                        throw new LegacyCommonException(CommonErrorCode.FailedToOpenConfiguration, string.Format(CultureInfo.CurrentCulture, "[{0}]", configuration.Name));
                    }

                    if (newDocument == null)
                    {
                        throw new LegacyCommonException(CommonErrorCode.FailedToOpenConfiguration, string.Format(CultureInfo.CurrentCulture, "[{0}]", configuration.Name));
                    }

                    // Any reference node that could not be loaded blocks the export of this
                    // configuration. The error lists the offending fields, then throws
                    // ConfigurationContainsInvalidNode with a resource message and the field list
                    // as parameters.
                    IDictionary<string, IRefField> uidFieldDic = ConfigEditorUtility.GetUnloadNodes(newDocument.GetInvalidNodeList());
                    if (uidFieldDic.Any())
                    {
                        string uidFieldStr = string.Empty;
                        int itemCount = 0;

                        foreach (KeyValuePair<string, IRefField> kvp in uidFieldDic)
                        {
                            // At most five entries are listed. On the sixth, "..." is appended and
                            // the loop stops, so 7 unloaded nodes give five lines followed by
                            // "...".
                            if (itemCount < 5)
                            {
                                var uidInfo = kvp.Value;
                                // The field is named by its current reference set type. If that is
                                // empty, the first available set type is used.
                                var uidFieldName = string.IsNullOrEmpty(uidInfo.CurReferSetType) ? uidInfo.AvaiRefSetTypeLst[0] : uidInfo.CurReferSetType;
                                var uidValue = uidInfo.Value;

                                // A value in UUID format is replaced by the set's name when the
                                // server returns a summary for it. Otherwise the raw value is
                                // shown.
                                if (ConfigEditorUtility.IsMatchUUIDFormat(uidValue))
                                {
                                    var item = _serverAccessor.GetSetSummary(new Guid(uidValue));

                                    if (item != null)
                                    {
                                        uidValue = item.SetName;
                                    }
                                }

                                uidFieldStr += string.Format(CultureInfo.CurrentCulture, "\r\n{0} [{1}]", uidFieldName, uidValue);
                            }
                            else
                            {
                                uidFieldStr += "\r\n...";
                                break;
                            }

                            itemCount++;
                        }

                        var detailErrInfo = RFResourceHelper.Instance().GetRFResourceByID(CPSErrorCodes.ShareableSetMissingInternalHardwareSetErrorLogStringKey.ToString(), null);
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ConfigurationContainsInvalidNode, new string[] { detailErrInfo, uidFieldStr }));
                    }
                    

                    #region Export the configuration file to file system
                    // PCR key data is loaded from the entity and flagged as default values, then
                    // completed by the server. It is written back into both the entity and its
                    // ConfigurationExt before the archive is written, so the file carries the
                    // filled keys.
                    PCRKeyData pcrKeyData = PcrKeyCommonUtil.LoadData(newConfigEntity, false);

                    pcrKeyData.AreDefaultKeyValues = true;

                    PCRKeyData pcrKeyFullData = _serverAccessor.FillPcrKeyData(pcrKeyData);

                    PcrKeyCommonUtil.Update(pcrKeyFullData, newConfigEntity, false);

                    PcrKeyCommonUtil.Update(pcrKeyFullData, newConfigEntity.ConfigurationExt);

                    try
                    {

                        // The file is written to the path stored for this configuration's ID.
                        // Non-CommonException write errors become FailedToWriteConfiguration
                        // carrying the original message.
                        ConfigEditorService.WriteArchivedFile(DicOfFileNames[configuration.ID.Value], newConfigEntity);
                    }
                    catch(CommonException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        throw new LegacyCommonException(CommonErrorCode.FailedToWriteConfiguration,ex.Message);
                    }
                    #endregion

                    // A success job is added only after the file write returns, under the shared
                    // container ID, described by the configuration name.
                    var job = new BatchOperationJob()
                    {                        
                        JobStatus = JobStatus.Success,
                        JobContainerUuid = JobContainerGuid,                       
                        JobDescription = configuration.Name
                    };
                    
                    serviceIns.AddBatchOperationJob(job);
                }
                catch (CommonException error)
                {
                    // A failure job records the error code, message and configuration name. When
                    // the exception carries data, its parameters are serialized into the job.
                    var failureJob = new BatchOperationJob()
                    {
                        ErrorCode = error.ErrorCode,
                        ErrorMessage = error.Message,
                        JobDescription = configuration.Name,
                        JobStatus = JobStatus.Failure,
                        JobContainerUuid = JobContainerGuid                        
                    };

                    if (error.CommonExceptionData != null)
                    {
                        failureJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(error.CommonExceptionData.Paramters);
                    }

                    serviceIns.AddBatchOperationJob(failureJob);
                }

                // Progress is reported after every item, whether it succeeded or failed.
                finishedJobNum++;
                this.ReportProgress(finishedJobNum);
            }
        }

        /// <summary>
        /// Walks the node tree depth-first and checks view access on shareable sets that hold
        /// exactly one child with an OptionalOne or MandatoryOne relationship. The return value of
        /// the access call is ignored, so it can only affect the export by throwing, which OnDoWork
        /// then records as a failed item.
        /// </summary>
        private void CheckChildNodesSetAccess (DBNode dBNode)
        {
            // A null node or a node without a child list ends that branch of the recursion.
            if (dBNode == null || dBNode.ChildNodesList == null)
	        {
		        return;
	        }

            foreach (DBNode item in dBNode.ChildNodesList)
            {
                if (item.Name != null)
                {
                    if (item.ChildNodesList?.Count == 1 && ConfigEditorUtility.IsShareableSet(item.Name))
                    {
                        var relationType = ConfigEditorUtility.GetSetRelationShipType(item.Name); 
                        if (relationType == RelationShipType.OptionalOne || relationType == RelationShipType.MandatoryOne)
                        {
                            // The set ID is the UUID of the single child when that child is a
                            // Record; otherwise setId is null and is passed on as is.
                            var setId = (item.ChildNodesList.FirstOrDefault() as Pritatro.CommonCPS.Server.EntityModel.Record)?.UUID;
                            _serverAccessor.CheckAccessForShareableSetResource(setId, ServerAccessAction.ViewAction);
                        }
                    }
                }
                // Recursion covers every child, including unnamed ones, so sets nested at any
                // depth are checked.
                CheckChildNodesSetAccess(item);
            }
        }

        #endregion

    }
}
