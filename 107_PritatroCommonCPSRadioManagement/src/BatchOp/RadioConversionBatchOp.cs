/*
 * Converts selected radios from template-linked mode to configuration mode with one server call
 * per radio. Each failure is recorded as a failed batch job while the remaining radios continue.
 * OnDoWork picks one of two paths by a runtime flag. The legacy path builds a template radio from
 * each device's archive file and sends it to the server along with a timestamp check. The new path
 * groups radios by working template, converts the first radio of each group without a template,
 * and reuses the returned converted radio for the rest. Both paths carry forward the read/write
 * job container id returned by the server and report progress after each radio.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// 转C batchop
    /// </summary>
    public class RadioConversionBatchOp : AbstractBatchOp<RadioBase>
    {
        /// <summary>
        /// Starts null. Each non-empty id returned by the server replaces it and is passed with
        /// every following conversion, so later radios join the read/write job container already
        /// reported.
        /// </summary>
        private Guid? _rwJobContainerUuid;

        public RadioConversionBatchOp(IEnumerable<RadioBase> radios)
            : base(null)
        {
            // OrderBy on a bool puts radios with HasPBA false before those with true, keeping the
            // given order within each part. Both paths process radios in this order.
            SelectedItems = radios.OrderBy(q => q.HasPBA).ToList();
        }

        public override JobType Type
        {
            get
            {
                return JobType.RadioConversion;
            }
        }

        public override string JobName
        {
            get
            {
                return Resources.JobType_Radio_Conversion;
            }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // The flag is read once per run, so the whole batch uses one path.
            if (RuntimeInfo.IsNewConvertTemplateToConfigEnabled)
            {
                this.OnDoWorkNew(e);
            }
            else
            {
                this.OnDoWorkLegacy(e);
            }
        }

        protected void OnDoWorkLegacy(DoWorkEventArgs e)
        {
            int count = 0;
            foreach (RadioBase device in SelectedItems)
            {
                // Returning here stops the loop, and radios already converted stay converted.
                if (CancellationPending)
                {
                    return;
                }

                IDeviceService myService = ServiceContainer.Instance.RadioService;
                try
                {
                    Radio template = null;
                    string configName = "";
                    string configCommet = "";

                    // A radio without a working template (null or empty id) skips the archive
                    // lookup. Its template stays null, so only the radio id and the timestamp
                    // check go to the server.
                    if (device.WorkingTemplateUuid.HasValue && device.WorkingTemplateUuid != Guid.Empty)
                    {
                        var relationshipParameter = new Server.EntityModel.RadioConversionRelationshipParameter
                        {
                            UuidType = ProcessType.ReadWrite,
                            Uuid = device.DeviceUuid
                        };

                        ConvertTRadioInfo convertRadioFileInfo = ServerAccessor.GetInstance(true).GetConvertTRadioFileInfo(relationshipParameter);

                        if (convertRadioFileInfo == null)
                        {
                            throw new LegacyCommonException(CommonErrorCode.RMC_TRadioInfoNull);
                        }

                        if (convertRadioFileInfo.ArchiveFileUuid == null)
                        {
                            throw new LegacyCommonException(CommonErrorCode.RMC_TRadioInfo_LostArchive);
                        }

                        // The new configuration takes its name from the template name and its
                        // comment from the template comment.
                        configName = this.GenerateConfigurationName(convertRadioFileInfo.TemplateName);
                        configCommet = convertRadioFileInfo.TemplateComment;

                        // Depends on the archive file checked above. The null checks before it
                        // turn missing data into coded errors, which the catch below records as
                        // failed jobs.
                        template = MigrationOpUtility.Instance.CreateConversionRadioByArchiveFile(convertRadioFileInfo);
                    }

                    // Only a template that has a working configuration gets the conversion work
                    // mode, the derived name and comment, and a device id equal to its serial
                    // number.
                    if (template != null && template.WorkingCodeplug != null && template.WorkingCodeplug.Configuration != null)
                    {
                        template.WorkMode = WorkMode.ConvertFromNovaToPMR;
                        template.DeviceID = template.SerialNumber;
                        template.WorkingCodeplug.Configuration.ConfigurationBaseName = configName;
                        template.WorkingCodeplug.Configuration.Comment = configCommet;
                    }

                    ValidateEntitySet validateEntitySet = new ValidateEntitySet();
                    // Sends the radio timestamp held on the client, so the server can validate
                    // this radio's state.
                    var item = new ValidatedField(device.DeviceUuid, ValidateFieldType.Timestamp, device.RadioTimestamp);
                    validateEntitySet.ValidateEntityList.Add(item);

                    var relationshipParam = new RadioConvertionOpJobParameter
                    {
                        BatchJobContainerUuid = JobContainerGuid,
                        RadioUuid = device.DeviceUuid,
                        Radio = template,
                        JobType = this.Type,
                        JobDescription = device.SerialNumber,
                        ReadWriteJobContainerUuid = _rwJobContainerUuid,
                        ValidateEntitySets = validateEntitySet
                    };

                    RadioConvertionResult convertResult = ServerAccessor.GetInstance(true).ConvertRadioFromTModeToCMode(relationshipParam);

                    if (convertResult != null)
                    {
                        if (convertResult.RadioSummary != null)
                        {
                            RadioBase radioBase = ModelConverter.ToUiModel(convertResult.RadioSummary, setValidator: true);
                            // The legacy path adds the returned summary to the view cache, while
                            // the new path updates existing entries through RefreshView.
                            ViewCacheNotifier.NotifyViewCacheAddItems(new List<RadioBase>() { radioBase });
                        }

                        if (convertResult.ReadWriteJobContainerUuid != null && convertResult.ReadWriteJobContainerUuid != Guid.Empty)
                        {
                            _rwJobContainerUuid = convertResult.ReadWriteJobContainerUuid;
                        }
                    }
                }
                catch (CommonException exp)
                {
                    // Only CommonException is caught here. A failed job is recorded under the
                    // serial number, and the radio is still counted before the loop moves on.
                    // Other exceptions leave the loop.
                    BatchOperationJob job = new BatchOperationJob()
                    {
                        JobDescription = System.IO.Path.GetFileNameWithoutExtension(device.SerialNumber),
                        ErrorCode = exp.ErrorCode,
                        ErrorMessage = exp.Message,
                        Parameters = exp.CommonExceptionData != null ? JobErrorParameterConverter.ConverterParameterArrayToString(exp.CommonExceptionData.Paramters) : null,
                        JobStatus = JobStatus.Failed,
                        JobContainerUuid = JobContainerGuid,
                    };
                    myService.AddBatchOperationJob(job);
                    count++;
                    ReportProgress(count);
                    continue;
                }

                count++;
                ReportProgress(count);
            }
            // Clears the local binary-codeplug folder after the loop has gone through every radio.
            MigrationOpUtility.Instance.ClearLocalFolder(FileType.BinaryCodeplug);
        }

        protected void OnDoWorkNew(System.ComponentModel.DoWorkEventArgs e)
        {
            int count = 0;
            var deviceService = ServiceContainer.Instance.RadioService;
            // Groups keep the order in which their template first appears, and each group keeps
            // the HasPBA order set in the constructor.
            IDictionaryEnumerator enumerator = this.GroupRadiosByTemplate().GetEnumerator();

            // One conversion sequence serves the whole batch and is disposed when the loop ends,
            // including on a cancellation return.
            using (RadioConversionSequence radioConversion = new RadioConversionSequence())
            {
                while (enumerator.MoveNext())
                {
                    List<RadioBase> devices = enumerator.Value as List<RadioBase>;
                    // Reset for each group, so the first radio of every template group is
                    // converted without a reused result.
                    Radio templateConversionResult = null;
                    foreach (RadioBase device in devices)
                    {
                        if (this.CancellationPending)
                        {
                            return;
                        }

                        try
                        {
                            // If this throws, the previous value is kept. After a failed first
                            // radio, the next radio in the group therefore converts without a
                            // template again.
                            templateConversionResult = this.ConvertDevice(device, devices, templateConversionResult, radioConversion);
                        }
                        catch (CommonException exp)
                        {
                            this.HandleException(exp, device, deviceService);
                        }
                        finally
                        {
                            // Placed in finally so every radio counts toward progress, whether its
                            // conversion succeeded or failed.
                            count++;
                            this.ReportProgress(count);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the converted template to reuse for the next radio in the same group. Trace: in
        /// group [A, B], A arrives with null, converts with null, and its ConvertedRadio is
        /// returned; B then converts with that result.
        /// </summary>
        private Radio ConvertDevice(RadioBase device, List<RadioBase> devices, Radio templateConversionResult, RadioConversionSequence radioConversionSequence)
        {
            RadioConvertionResult convertionResult;

            // If tempConversionResult has value, this device needs to be the same template as before
            if (templateConversionResult != null && device.WorkingTemplateUuid == devices[0].WorkingTemplateUuid)
            {
                convertionResult = radioConversionSequence.ConvertRadio(device, this.JobContainerGuid, this._rwJobContainerUuid, templateConversionResult);
            }
            else
            {
                // otherwise (including the conversion failed using previous template), call convert and get a new template
                convertionResult = radioConversionSequence.ConvertRadio(device, this.JobContainerGuid, this._rwJobContainerUuid, null);
                // A result without a converted radio leaves the incoming value unchanged, so the
                // next radio also requests a new template.
                if (convertionResult?.ConvertedRadio != null)
                {
                    templateConversionResult = convertionResult?.ConvertedRadio;
                }
            }

            if (convertionResult != null)
            {
                this.RefreshView(convertionResult);
                // Only a non-empty id replaces the stored one, so a later result without an id
                // does not detach the following radios from the existing container.
                if (convertionResult.ReadWriteJobContainerUuid != null && convertionResult.ReadWriteJobContainerUuid != Guid.Empty)
                {
                    this._rwJobContainerUuid = convertionResult.ReadWriteJobContainerUuid;
                }
            }

            return templateConversionResult;
        }

        private void HandleException(CommonException exp, RadioBase device, IDeviceService service)
        {
            BatchOperationJob job = new BatchOperationJob()
            {
                JobDescription = Path.GetFileNameWithoutExtension(device.SerialNumber),
                ErrorCode = exp.ErrorCode,
                ErrorMessage = exp.Message,

                JobStatus = JobStatus.Failed,
                JobContainerUuid = this.JobContainerGuid,
            };

            // Parameters stay null when the exception carries no data.
            if (exp.CommonExceptionData != null)
            {
                job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(exp.CommonExceptionData.Paramters);
            }

            service.AddBatchOperationJob(job);
        }

        private OrderedDictionary GroupRadiosByTemplate()
        {
            // Example: radios A(t1), B(none), C(t1) give groups t1:[A, C] and Guid.Empty:[B], in
            // that order.
            OrderedDictionary result = new OrderedDictionary();
            foreach (RadioBase device in this.SelectedItems)
            {
                List<RadioBase> devices;
                // All radios without a working template share the Guid.Empty key and are processed
                // as one group.
                Guid workingTemplateUuid = device.WorkingTemplateUuid.HasValue ? device.WorkingTemplateUuid.GetValueOrDefault() : Guid.Empty;
                if (result.Contains(workingTemplateUuid))
                {
                    devices = result[workingTemplateUuid] as List<RadioBase>;
                    devices.Add(device);
                }
                else
                {
                    devices = new List<RadioBase>() { device };
                    result.Add(workingTemplateUuid, devices);
                }
            }

            return result;
        }

        private void RefreshView(RadioConvertionResult result)
        {
            if (result.RadioSummary != null)
            {
                // The summary returned by the server replaces the cached view entry for this
                // radio.
                RadioBase device = ModelConverter.ToUiModel(result.RadioSummary, setValidator: true);
                ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase>() { device });
            }
        }

        private string GenerateConfigurationName(string templateName)
        {
            // For example, template name "Fleet" gives "Configuration(Template-Fleet)".
            return string.Format(CultureInfo.CurrentCulture, "Configuration(Template-{0})", templateName);
        }
    }
}
