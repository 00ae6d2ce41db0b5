/*
 * Applies a model, version and options selection (MVO) to the radios held in a SelectMVOContext.
 * In New mode a default radio and codeplug pair is generated from the dialog's selections. In
 * Normal mode the pair is copied from an existing radio, which is first re-read from the central
 * store and checked against the timestamps the UI holds. Either way the pair and the target radios
 * go to ApplyMVOBatchOp, and the pair is returned.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections.Generic;
    using System.Linq;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// SelectMvoCommand.
    /// </summary>
    public class SelectMvoCommand : CommandBase
    {
        /// <summary>
        /// Checks if this command can be executed with the specified parameters.
        /// </summary>
        /// <param name="paras">The parameters should be a collection including the context of the command and etc.</param>
        /// <returns>
        /// true if validation passes; otherwise false.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            bool flag = false;
            if (paras != null && paras.Any())
            {
                var context = paras[0] as SelectMVOContext;
                if (context != null && context.RadiosToApplyMVO != null && context.RadiosToApplyMVO.Any())
                {
                    // && binds tighter than ||. The result is true for New mode with model number,
                    // product identifier and version all non-empty outside NEW_MR, or for Normal
                    // mode with a selected radio. Example: New mode under NEW_MR is false even
                    // when every field is filled. Normal mode ignores the three strings.
                    flag = context.CurrentMode == DialogMode.New
                                && !string.IsNullOrEmpty(context.SelectedModelNumber)
                                && !string.IsNullOrEmpty(context.SelectedProductIdentifier)
                                && !string.IsNullOrEmpty(context.SelectedVersion)
                                && (Global.RuntimeInfo.PACIdentifier != Global.PACIdentifier.NEW_MR)
                           || context.CurrentMode == DialogMode.Normal
                                && context.SelectedMVORadio != null;
                }
            }

            return flag;
        }

        /// <summary>
        /// Selected mvo's execute command.
        /// </summary>
        /// <param name="paras">The parameters(should be select mvo's context).</param>
        /// <returns>The generated radio and codeplug, or null when no parameters are given.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras != null && paras.Length != 0)
            {
                var context = paras[0] as SelectMVOContext;
                KeyValuePair<Pritatro.CommonCPS.Server.EntityModel.Radio, Pritatro.CommonCPS.Server.EntityModel.Codeplug> radioKVP;
                if (context.CurrentMode == DialogMode.New)
                {
                    // These three OTA codeplug families always use NorthAmerica, whatever region
                    // the dialog shows. The region is set before ToServerModel, so the server
                    // argument carries it.
                    if (context.SelectedProductFamily == ProductFamily.ASTRO_25_OTA_CODEPLUG
                        || context.SelectedProductFamily == ProductFamily.ASTRO25_SMARTX_OTA_CODEPLUG
                        || context.SelectedProductFamily
                            == ProductFamily.ASTRO_CORE_RECONNECT_OTA_CODEPLUG)
                    {
                        context.SelectedRegion = RegionName.NorthAmerica;
                    }

                    var selectMVOArg = Pritatro.CommonCPS.RadioManagement.LocalService.ModelConverter.ToServerModel(context);
                    // Generates the default radio and codeplug pair for the chosen family from the
                    // converted selections.
                    radioKVP = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GenerateDefaultEMRadioByMVO(selectMVOArg, context.SelectedProductFamily);
                }
                else
                {
                    var selectedRadio = context.SelectedMVORadio;
                    // Reads the radio fresh by ID instead of trusting the UI copy. The timestamps
                    // below compare the two.
                    var centralRadio = ServiceContainer.Instance.RadioService.GetRadioRawData(selectedRadio.ID.Value, true);

                    // Just in case the given radio has changed (e.g. updated by Radio Central)
                    if (centralRadio == null ||
                        !Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.CompareTimeStamp(centralRadio.Timestamp, selectedRadio.RadioTimestamp) ||
                        !Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.CompareTimeStamp(centralRadio.CurrentCodeplug.Timestamp, selectedRadio.CodeplugTimestamp))
                    {
                        // The selected radio no longer exists or was changed meanwhile.
                        throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.EC_RC_SELECT_ANOTHER_RADIO_NOT_EXIST);
                    }

                    // The new pair is generated from the central copy and its current codeplug,
                    // not from the UI model.
                    radioKVP = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GenerateNewEMRadioByAnotherRadio(new KeyValuePair<Pritatro.CommonCPS.Server.EntityModel.Radio, Pritatro.CommonCPS.Server.EntityModel.Codeplug>(centralRadio, centralRadio.CurrentCodeplug));
                }

                // If either half of the pair is null, an error is thrown before any batch
                // operation starts.
                if (radioKVP.Key == null || radioKVP.Value == null)
                {
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.EC_SELECTMVO_NODE_NULL);
                }

                // The target radios are passed as a new list built from the context's collection.
                var op = new ApplyMVOBatchOp(radioKVP, context.RadiosToApplyMVO.ToList());
                this.ExecuteBatchOp(op);
                return radioKVP;
            }

            // With no parameters nothing is generated or applied, and null is returned.
            return null;
        }
    }
}
