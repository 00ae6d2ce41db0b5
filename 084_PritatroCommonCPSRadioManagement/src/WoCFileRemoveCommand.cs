/*
 * Command that removes an imported WoC configuration file by clearing the label and content fields
 * of its parent set; failures other than legacy exceptions are rethrown as a Cps2Exception with
 * the delete error code.
 */
using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using RFResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class WoCFileRemoveCommand : CommandField
    {
        public override void Execute(object parameter)
        {

            try
            {
                Set set = this.Parent as Set;
                StringField cpsPathField = set.Fields[FieldNames.WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS] as StringField;
                StringField cpsContentField = set.Fields[FieldNames.WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CONTENT_CPS] as StringField;
                // Both fields are cleared together, so the label never names content that is gone.
                cpsPathField.Text = string.Empty;
                cpsContentField.Text = string.Empty;
            }
            catch (LegacyCommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Cps2Exception(Cps2ErrorCodes.CPS2WOCConfigurationDeleteErrorCode, ex.Message);
            }
        }
        public override bool CanExecute(object parameter)
        {
            Set set = this.Parent as Set;
            StringField cpsPathField = set.Fields[FieldNames.WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS] as StringField;
            // Enabled unless the label field holds exactly the empty string, so a null text still
            // counts as something to remove.
            return (cpsPathField.Text != string.Empty);
        }
    }
}
