namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using System.Linq;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using System;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;

    /// <summary>
    /// The ExportTGSAToFileCommand.
    /// Class
    /// </summary>
    public class ExportTgsaToFileCommand : ExportGridToFileCommandBase<PCRManageSystemTGSAInfo>
    {
        /// <summary>
        /// Defines the siteSelectionList.
        /// </summary>
        private IEnumerable<PCRTGSASiteSelection> siteSelectionList;

        /// <summary>
        /// Gets the DataGridInfo.
        /// </summary>
        /// <returns>The <see cref="RMDataGridInfo"/></returns>
        protected override RMDataGridInfo GetDataGridInfo()
        {
            return Interaction.GetDataGridInfoForTGSA();
        }

        /// <summary>
        /// The ConvertFieldNameToHeader.
        /// </summary>
        /// <param name="fieldName">The fieldName<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        protected override string ConvertFieldNameToHeader(string fieldName)
        {
            // The site-selection UUID column is exported under a name header, to match the name
            // values written for it below.
            if (fieldName == "TGSASiteSelUuid")
            {
                return "TGSASiteSelName";
            }

            return base.ConvertFieldNameToHeader(fieldName);
        }

        /// <summary>
        /// The ConvertFieldValueForExport.
        /// </summary>
        /// <param name="fieldName">The fieldName<see cref="string"/></param>
        /// <param name="value">The value<see cref="object"/></param>
        /// <param name="record">The record<see cref="PCRManageSystemTGSAInfo"/></param>
        /// <returns>The <see cref="string"/></returns>
        protected override string ConvertFieldValueForExport(string fieldName, object value, PCRManageSystemTGSAInfo record)
        {
            // UUIDs are replaced with the matching site-selection name. A null UUID or no match
            // gives an empty string.
            if (fieldName == "TGSASiteSelUuid")
            {
                Guid? itemID = (Guid?)value;
                if (itemID != null)
                {
                    // Null entries in the selection list are skipped. The list itself must be
                    // non-null, so Initialize must have received a valid second parameter.
                    PCRTGSASiteSelection item = this.siteSelectionList.Where(s => s != null).FirstOrDefault(s => s.ID == itemID);
                    if (item != null)
                    {
                        return item.SiteSelName;
                    }
                }

                return string.Empty;
            }

            return base.ConvertFieldValueForExport(fieldName, value, record);
        }

        /// <summary>
        /// The Initialize.
        /// </summary>
        /// <param name="paras">The paras<see cref="params object[]"/></param>
        protected override void Initialize(params object[] paras)
        {
            // Exactly two parameters are required. The second is the site-selection list used to
            // resolve names during export.
            if (paras == null || paras.Count() != 2)
            {
                throw new ArgumentException("ExportTGSA requires 2 parameters.");
            }

            // A second parameter of the wrong type leaves the list null, so exporting a non-null
            // UUID would then throw.
            this.siteSelectionList = paras[1] as IEnumerable<PCRTGSASiteSelection>;
        }
    }
}
