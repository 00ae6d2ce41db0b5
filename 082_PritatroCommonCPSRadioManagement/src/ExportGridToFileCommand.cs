/*
 * Customizes the shared grid-to-file export for the radio grid. The base class drives the export,
 * and this subclass supplies the radio grid layout, decides which columns are written and adds
 * columns that are not shown in the grid. GetFieldValue supplies values that are not plain
 * properties, such as the group path. ConvertFieldValueForExport turns values into exported text
 * and falls back to the base conversion for any field it does not handle.
 */
using Pritatro.CommonCPS.RadioManagement.Converters;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Collections.Concurrent;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ExportGridToFileCommand : ExportGridToFileCommandBase<RadioBase>
    {
        /// <summary>
        /// Builds the full group path for the GroupName column.
        /// </summary>
        private readonly IGroupService _groupService;

        public ExportGridToFileCommand(IGroupService groupService)
        {
            _groupService = groupService;
        }

        protected override RMDataGridInfo GetDataGridInfo()
        {
            return Interaction.GetDataGridInfoForRadios();
        }

        /// <summary>
        /// SerialNumber is always exported, even when its column is hidden. UserPIN is never
        /// exported, even when it is shown. Every other column follows its visibility in the grid.
        /// </summary>
        protected override bool ExportColumnSelector(RMDataGridColumnInfo columnInfo)
        {
            if (string.Equals(columnInfo.FieldName, "SerialNumber", StringComparison.Ordinal))
            {
                return true;
            }

            if (string.Equals(columnInfo.FieldName, "UserPIN", StringComparison.Ordinal))
            {
                return false;
            }

            return columnInfo.IsVisible;
        }

        protected override ICollection<RMDataGridColumnInfo> GetExtraExportColumns()
        {
            // CopyFromRadio is added for every PAC. The two password columns and the secondary
            // firmware version are added only for PCR, so a PCR export gets four extra columns.
            var extraColumns = new List<RMDataGridColumnInfo> { new RMDataGridColumnInfo("CopyFromRadio", "Copy From Radio") };
            
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                extraColumns.Add(new RMDataGridColumnInfo("Password", Resources.General_Serial_ReadWritePassword));
                extraColumns.Add(new RMDataGridColumnInfo("NewCodeplugPassword", Resources.NewCodeplugPassword));
            }

            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                extraColumns.Add(new RMDataGridColumnInfo("SecondaryPackageVersion", Resources.SecondaryFirmwareVersion));
            }

            return extraColumns;
        }

        protected override string ConvertFieldValueForExport(string fieldName, object value, RadioBase record)
        {
            // The change indicator is cast to int, so this field's value must be a non-null boxed
            // int.
            if (string.Equals(fieldName, "UIChangeIndicator", StringComparison.Ordinal))
            {
                return ChangeIndivatorConverter.ConvertChangeIndicatorToString((int)value);
            }

            if (string.Equals(fieldName, "UIJobStatus", StringComparison.Ordinal))
            {
                return value != null ? ((UIJobStatus)value).ToResourceString() : string.Empty;
            }

            // Password is always written blank, whatever value the record holds.
            if (string.Equals(fieldName, "Password", StringComparison.Ordinal))
            {
                return string.Empty;
            }

            // For CentracomGeneric1 and BKR9000 radios, these identity, network and firmware
            // fields are exported as "N/A" instead of their values.
            if (record.ProductFamily == ProductFamily.CentracomGeneric1 || record.ProductFamily == ProductFamily.BKR9000)
            {
                if (string.Equals(fieldName, "RadioId") ||
                    string.Equals(fieldName, "PasswordPolicy") ||
                    string.Equals(fieldName, "PasswordPerDevice") ||
                    string.Equals(fieldName, "SubscriberPort") ||
                    string.Equals(fieldName, "SubscriberIP") ||
                    string.Equals(fieldName, "AccessoryIP") ||
                    string.Equals(fieldName, "FirmwareVersion") ||
                    string.Equals(fieldName, "LanguagePacksInfo") ||
                    string.Equals(fieldName, "VAFiles"))
                {
                    return "N/A";
                }
            }

            // BKR9000 radios also get "N/A" for CAI, the licensed features summary and the model
            // number. A null ProductFamily matches neither check.
            if (record.ProductFamily.HasValue)
            {
                if ((ProductFamily)record.ProductFamily == ProductFamily.BKR9000)
                {
                    if (string.Equals(fieldName, "CAI") ||
                        string.Equals(fieldName, "LicensedFeaturesSummary") ||
                        string.Equals(fieldName, "ModelNumber"))
                    {
                        return "N/A";
                    }
                }
            }
            // A non-empty IMEI must be at least 15 characters long, or Substring throws. For
            // example, "123456789012345" becomes "123456-78-901234-5".
            if (string.Equals(fieldName, "IMEI", StringComparison.Ordinal) && !string.IsNullOrEmpty(value as string))
            {
                var imei = value as string;
                return imei.Substring(0, 6) + "-" + imei.Substring(6, 2) + "-" + imei.Substring(8, 6) + "-" +
                       imei.Substring(14, 1);
            }

            if (string.Equals(fieldName, "PCRDeviceCertificateInfo"))
            {
                // A value equal to the not-applicable resource text exports as an empty cell.
                // Otherwise the certificate details are fetched by the record's ID, which must
                // have a value, and written as a JSON string.
                if (Equals(value, Resources.Not_Applicable))
                {
                    return string.Empty;
                }

                var pcrDeviceCertificateDetailInfo = LocalService.GetRadioPCRDeviceCertificateDetailInfo(record.ID.Value);
                var jsSerializer = new JavaScriptSerializer();
                return jsSerializer.Serialize(pcrDeviceCertificateDetailInfo);
            }

            return base.ConvertFieldValueForExport(fieldName, value, record);
        }

        protected override object GetFieldValue(string fieldName, RadioBase record)
        {
            // GroupName is matched ignoring case. A radio whose current group has no ID shows the
            // "none" group text instead of a path.
            if (string.Equals(fieldName, "GroupName", StringComparison.OrdinalIgnoreCase))
            {
                return record.CurentGroup.ID == null ? Resources.Group_Field_None : _groupService.GetGroupFullPath(record.CurentGroup.ID);
            }

            // A PCR radio with no configuration name exports its template name in this column.
            // Other radios with a null name fall through to the base value.
            if (fieldName == "ConfigurationName" && record.ConfigurationName == null)
            {
                if (record is PCRRadio)
                {
                    return record.TemplateName;
                }
            }

            return base.GetFieldValue(fieldName, record);
        }
    }
}
