/*
 * Prepares and opens the reset-identifiers dialog for a single PCR radio. After a modify-access
 * check on the radio, it builds a ResetIdentifiersContext from the radio's ID, timestamp,
 * identifiers and product family, with a PCR-specific validator. It adds the link types fetched
 * from the server and passes the context to the dialog.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System.Collections.ObjectModel;

    public class PcrPrepareResetIdentifiersCommand : PrepareResetIdentifiersCommand
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }
            var radioList = paras[0] as ObservableCollection<RadioBase>;
            // The command acts only when exactly one radio is selected. An empty argument list or
            // any other count returns null without showing a dialog.
            if (radioList.Count != 1)
            {
                return null;
            }

            var radio = radioList[0];
            this.LocalService.CheckAccessForRadioResource(radio.SerialNumber, "modify");

            // The context is keyed by the radio's ID and timestamp; the PCR validator is attached
            // here, before the dialog sees it.
            var context = new ResetIdentifiersContext(radio.ID.Value, radio.RadioTimestamp) { SerialNumber = radio.SerialNumber, Validator = new PcrResetIdentifierValidationService() };
            var pcrRadio = radio as PCRRadio;
            var linkInfoFromServer = ServerAccessor.GetInstance().GetPCRLESystemLinkInfo(pcrRadio.SerialNumber);
            ServerAccessor.GetInstance().GetPCRDMR3SystemInfo(pcrRadio.SerialNumber);
            context.CAI = pcrRadio.CAI;
            context.RadioID = pcrRadio.RadioId;
            context.Password = string.Empty;
            context.ProductFamilyInfo = pcrRadio.ProductFamily;
            context.RadioIdCAIEnable = pcrRadio.RadioIdCAIEnable;
            // When the server returns no link info, the context's link types keep their default.
            if (linkInfoFromServer != null)
            {
                context.LinkTypes = linkInfoFromServer.linkType;
            }

            Interaction.ShowResetIdentifiersDialog(context);
            return null;
        }
    }
}
