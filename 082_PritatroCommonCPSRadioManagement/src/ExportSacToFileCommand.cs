/*
 * Exports the SAC grid to a file, turning three Guid reference columns into readable names.
 * Initialize stores the site selections and sites passed as the second and third parameters.
 * ConvertFieldNameToHeader renames those columns, and ConvertFieldValueForExport resolves each
 * Guid against the stored lists, so Initialize must run before any value is converted. Every other
 * field goes to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The command for exporting the contents of SAC grid to a CSV file
    /// </summary>
    public class ExportSacToFileCommand : ExportGridToFileCommandBase<PCRManageSystemSACInfo>
    {
        /// <summary>
        /// Site selections searched by ID when exporting SACSiteSelUuid; set from the second
        /// parameter.
        /// </summary>
        private IEnumerable<PCRSACSiteSelection> siteSelectionList;
        /// <summary>
        /// Sites searched by ID for both TelephoneGatewayUuid and RecordingSiteUuid; set from the
        /// third parameter.
        /// </summary>
        private IEnumerable<PCRSACSelSite> siteList;

        protected override void Initialize(params object[] paras)
        {
            // Exactly three parameters are needed, though the first is not read here.
            if (paras == null || paras.Count() != 3)
            {
                throw new ArgumentException("ExportSAC requires 3 parameters.");
            }

            // A parameter of another type leaves the field null here instead of throwing.
            this.siteSelectionList = paras[1] as IEnumerable<PCRSACSiteSelection>;
            this.siteList = paras[2] as IEnumerable<PCRSACSelSite>;
        }

        protected override RMDataGridInfo GetDataGridInfo()
        {
            return Interaction.GetDataGridInfoForSAC();
        }

        protected override string ConvertFieldNameToHeader(string fieldName)
        {
            switch (fieldName)
            {
                // Each renamed header matches the value written below it, e.g.
                // TelephoneGatewayUuid becomes TelephoneGatewayName holding a site alias.
                case "TelephoneGatewayUuid":
                    return "TelephoneGatewayName";

                case "RecordingSiteUuid":
                    return "RecordingSiteName";

                case "SACSiteSelUuid":
                    return "SACSiteSelName";

                default:
                    return base.ConvertFieldNameToHeader(fieldName);
            }
        }

        protected override string ConvertFieldValueForExport(string fieldName, object value, PCRManageSystemSACInfo record)
        {
            switch (fieldName)
            {
                case "TelephoneGatewayUuid":
                case "RecordingSiteUuid":

                    // Both columns share one lookup in siteList. A null or Guid.Empty value, or an
                    // ID with no matching site, gives an empty string.
                    var itemID = (Guid?)value;
                    if (itemID.HasValue && itemID.Value != Guid.Empty)
                    {
                        var p = siteList.Where(s => s != null)
                                        .FirstOrDefault(s => s.ID == itemID);
                        if (p != null)
                        {
                            return p.SiteAlias;
                        }
                    }

                    return string.Empty;

                case "SACSiteSelUuid":

                    // Only null skips this lookup; Guid.Empty is searched like any other ID.
                    var selID = (Guid?)value;
                    if (selID.HasValue)
                    {
                        var sel = siteSelectionList.Where(s => s != null)
                                                   .FirstOrDefault(s => s.ID == selID);
                        if (sel != null)
                        {
                            return sel.SiteSelName;
                        }
                    }

                    return string.Empty;

                default:
                    return base.ConvertFieldValueForExport(fieldName, value, record);
            }
        }
    }
}
