/*
 * Exports the PCR system grid to a file through the shared grid-export base class, changing only
 * how the SubSystemType column is written.
 */
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using PCRSystem = Pritatro.CommonCPS.RadioManagement.UIModels.PCRSystem;

    class ExportPcrSystemToFileCommand : ExportGridToFileCommandBase<PCRSystem>
    {
        protected override RMDataGridInfo GetDataGridInfo()
        {
            return Interaction.GetDataGridInfoForPCRSystem();
        }

        protected override string ConvertFieldValueForExport(string fieldName, object value, PCRSystem record)
        {
            // SubSystemType is written as the resource string of its PcrSystemSubType value, and a
            // null value becomes an empty string. This cast requires the boxed value to be a
            // PcrSystemSubType. Every other field uses the base conversion.
            if (string.Equals(fieldName, "SubSystemType", System.StringComparison.Ordinal))
            {
                if (value != null)
                {
                    return ((PcrSystemSubType?) value).ToResourceString();
                }

                return string.Empty;
            }

            return base.ConvertFieldValueForExport(fieldName, value, record);
        }

    }
}
