/*
 * Handles the radio identity part of a clone. Either the user edits identity fields in a dialog,
 * or a queued worker reads the identity from the connected radio and writes it into the copied
 * configuration. Both paths reach the clone handler through the callback given to the constructor.
 * In both, OkOperation then decides whether the parent's queued workers run.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ASK.Interface;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.CPS.RadioIdentity;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    using CommonResources = Pritatro.CommonCPS.ResourceRepository.Resources;

    internal class CloneRadioIdentityHandler  : CpsWorker<ICloneDeviceHandler>, ICloneRadioIdentityHandler
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CloneRadioIdentityHandler" /> class.
        /// </summary>
        /// <param name="getParentHandler">The func to get parent program handler.</param>
        public CloneRadioIdentityHandler(Func<ICloneDeviceHandler> getParentHandler)
            : base(getParentHandler)
        {
        }

        #endregion

        #region Functions

        /// <summary>
        /// Queues the preserve worker behind whatever the parent has already queued. It then marks
        /// the operation as accepted, because no dialog asks the user on this path.
        /// </summary>
        public void PreserveRadioIdentity(ProgramDeviceContext context)
        {
            string progressBarTitle = GetProgressBarTitle(context);
            var progressBarService = ParentHandler.CpsInternalInstances.ProgressBarService;

            ParentHandler.Logger.WriteEventEntry("Clone Express Operation");

            progressBarService.Add(ContextUtility.SetupProgressContext(progressBarTitle, CommonResources.CPS2_PreserveRadioIdentity, true,
                ParentHandler.UserOpType, null),
            "[Read radio identity from radio and copy to codeplug]",
            DoWorkPreserve);

            context.OkOperation = true;
        }

        public void EditRadioIdentity(ProgramDeviceContext context)
        {
            ParentHandler.Logger.WriteEventEntry("Clone Operation");

            // The measurer is paused while the dialog is open, so the time the user spends in it
            // is excluded from the operation's performance figures.
            ParentHandler.CpsInternalInstances.PerformanceMeasurer.Pause();

            ParentHandler.Logger.WriteEventEntry("Prompt Radio Identity fields");
            ParentHandler.CpsInternalInstances.Interaction.ShowRadioIdentityDialog(context);

            ParentHandler.CpsInternalInstances.PerformanceMeasurer.Resume();

            ParentHandler.Logger.WriteEventEntry("Radio Identity fields updated.");

            // Only an accepted dialog checks the radio. If the radio is no longer listed with the
            // same serial number and address, VerifyDeviceStaysConnected throws a
            // device-disconnected error rather than returning false.
            if (context.OkOperation)
            {
                ParentHandler.ConnectHandler.VerifyDeviceStaysConnected(ParentHandler.ConnectedDevice);
            }
        }

        /// <summary>
        /// Static, so the parent can pick the title before either path runs. Preserving selects the
        /// express title; otherwise the normal clone title is used.
        /// </summary>
        public static string GetProgressBarTitle(ProgramDeviceContext context)
        {
            return context.PreserveRadioIdentity ? CommonResources.CPS2_CloneExpress_Progress : CommonResources.CPS2_Clone_Progress_Title;
        }

        #endregion

        /// <summary>
        /// Runs on the progress bar's worker, queued after the parent's read and validate steps. It
        /// writes values found in the radio's PBA into the matching visible identity fields of the
        /// copied configuration.
        /// </summary>
        private void DoWorkPreserve(object sender, DoWorkEventArgs e)
        {
            using (ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, "[Read radio identity from radio and copy to codeplug]")))
            {
                ParentHandler.Logger.WriteEventEntry("Read radio identity fields from radio");
                IRadioIdentityFields radioIdentityFields = ParentHandler.RadioIdentityFields;
                System.Collections.Generic.Dictionary<string, string> pbaFieldsWithValue = ParentHandler.CpsInternalInstances.FeatureOperations.ExtractFieldsFromPBA(
                    ParentHandler.ConnectedDevice, ParentHandler.PbaFromRadio, radioIdentityFields.PbaFields);
                // A null result copies nothing, yet the final log entry is still written.
                if (pbaFieldsWithValue != null)
                {
                    // Called before the loop, so whatever it leaves in the dictionary is what the
                    // loop writes.
                    radioIdentityFields.CombineRadioIpField(pbaFieldsWithValue);
                    foreach (var kvp in pbaFieldsWithValue)
                    {
                        FieldBase component = radioIdentityFields.GetFieldBase(kvp.Key);
                        // Hidden fields keep the configuration's own value. For example, with
                        // three extracted fields of which one is hidden, two values are written.
                        if (!component.IsVisible)
                        {
                            continue;
                        }

                        ParentHandler.CpsInternalInstances.FeatureOperations.SetFieldValue(component.Node as IField, kvp.Value);
                    }
                }

                ParentHandler.Logger.WriteEventEntry("Radio Identity copied from radio to codeplug");
            }
        }
    }
}
