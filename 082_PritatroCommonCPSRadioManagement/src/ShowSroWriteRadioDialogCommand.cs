/*
 * Builds the context for writing the loaded configuration back to its radio, then opens the write
 * confirmation dialog. ExecuteCmd runs an operation precheck, after which GenerateSROWriteRadio
 * takes the serial number from the active configuration and passes it to GetRadioInfo.
 * GetRadioInfo fetches the matching server radio record, converts it to a UI model and keeps a
 * cloned snapshot as the original radio. For XPR, the radio's PCR system list is loaded into the
 * context on the UI dispatcher, so that part can arrive after GetRadioInfo returns.
 */
using System;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ShowSroWriteRadioDialogCommand : CommandBase
    {

        #region Public Functions
        /// <summary>
        /// This is used to check the cps environment status
        /// The functions will be called when clients execute the CommandBase - ExecuteCommand function
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override bool CanExecute(params object[] paras)
        {
            // Enabled only for a Configuration data context that was loaded from a radio; any
            // other data context disables the command.
            if ( RuntimeInfo.ActiveDataContext is Configuration config && config.IsLoadedByRadio )
            {
                return true;
            }
            return false;
        }
        #endregion


        #region Protected Functions
        protected override object ExecuteCmd(params object[] paras)
        {
            SROWriteRadioContext writeContext = GenerateSROWriteRadio(SROOperationMode.Write);
            // A null context means the precheck refused the write, so the dialog is skipped and
            // false is returned.
            if ( writeContext == null )
            {
                return false;
            }

            InteractionFactory.GetInstance().ShowSROWriteDeviceConfirmationDialog(writeContext);
            return true;
        }

        protected SROWriteRadioContext GenerateSROWriteRadio(SROOperationMode actionMode)
        {
            // The precheck receives the mode as text; when it fails, no context is built.
            if ( !SroUtility.PreCheckCanDoSROOperation(SroUtility.ModeToString(actionMode))) 
            {
                return null;
            }

            SROWriteRadioContext context;
            try
            {
                context = new SROWriteRadioContext();
                // If the active data context is not a Configuration, the context is returned
                // empty, without radio data.
                if ( RuntimeInfo.ActiveDataContext is Configuration config )
                {
                    // Get original radio first
                    string currentSerialNumber = GetSerialNumber(config);
                    GetRadioInfo(context, currentSerialNumber, true);
                }
            }
            catch ( Pritatro.Common.CustomException.CommonException )
            {
                // Common exceptions, such as the missing-radio error from GetRadioInfo, pass
                // through unchanged; any other failure becomes the generic write-model error.
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonErrorCode.WriteSingleRadioModelFailed);
            }
            return context;
        }

        private static string GetSerialNumber(Configuration config)
        {
            string serialNumber = string.Empty;
            // With no current radio, or on a platform other than XPR, the empty string is returned
            // and used as the device ID.
            if ( config.BLDocument.CurRadio == null )
            {
                return serialNumber;
            }
            if ( RuntimeInfo.PACIdentifier == PACIdentifier.XPR )
            {
                // Get serial number
                serialNumber = ((config.BLDocument.CurRadio as INodePath).GetField("RS_DEVICESERIALNUM") as IStrField).Value;
            }
            return serialNumber;
        }

        public static void GetRadioInfo(SROWriteRadioContext context, string radioID, bool IsOriginalRadio)
        {
            IServerAccessor serverAccessor = ServerAccessor.GetInstance();
            Radio serverRadio = serverAccessor.GetRadioByDeviceID(radioID);
            if ( serverRadio == null )
            {
                throw new LegacyCommonException(CommonErrorCode.TheRadioIDNotExist);
            }
            // The first call creates the UI radio and adds it to UIRadios; later calls copy fresh
            // server data into that same object, so the entry already in UIRadios sees the update.
            if ( context.UIRadio == null )
            {
                context.UIRadio = ModelConverter.ToUiModel(serverRadio);
                context.UIRadios.Add(context.UIRadio);
                if ( IsOriginalRadio )
                {
                    // OriginalRadio is a clone, so later edits to UIRadio leave this snapshot
                    // unchanged.
                    context.OriginalRadio = context.UIRadio.Clone() as RadioBase;
                }
            }
            else
            {
                context.UIRadio.CopyFrom(ModelConverter.ToUiModel(serverRadio));
                if ( IsOriginalRadio )
                {
                    context.OriginalRadio = context.UIRadio.Clone() as RadioBase;
                }
            }
            // Get PCR system info if needed
            if ( RuntimeInfo.PACIdentifier == PACIdentifier.XPR )
            {
                // The server query runs on the calling thread and only the collection refill is
                // posted to the UI dispatcher; with no WPF application the fetched list is not
                // applied.
                var systemList = serverAccessor.ListPCRSystemsByRadio(serverRadio.Uuid);
                if ( System.Windows.Application.Current != null )
                {
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        context.PCRSystem.Clear();
                        foreach ( PCRRadioSystemSummary summary in systemList )
                        {
                            context.PCRSystem.Add(ModelConverter.ToUiModel((PCRRadioSystemSummary)summary));
                        }
                    }));
                }
            }
        }

        #endregion
    }
}
