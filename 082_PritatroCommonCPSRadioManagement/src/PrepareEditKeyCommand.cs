/*
 * Opens the edit dialog matching a key's type: CanExecute gets the selected keys and an optional
 * enable flag, while ExecuteCmd gets the key type, the key and an optional owning Set. Each type
 * builds its own edit context around one shared AddKeyContextValidator.
 */
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PrepareEditKeyCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
            {
                return false;
            }

            // With fewer than two parameters the command stays enabled; otherwise a selection of
            // more than one key disables it and a bool second parameter decides. E.g. ([k1,k2],
            // true) gives false, ([k1], false) gives false, ([k1], "x") gives true.
            if (paras.Length > 1)
            {
                // If paras[0] isn't that collection the comparison is against null and is false,
                // so it doesn't block.
                if ((paras[0] as ObservableCollection<KeyBase>)?.Count > 1)
                {
                    return false;
                }
                if (paras[1] is bool)
                {
                    return (bool)paras[1];
                }
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // Unboxing throws if paras[0] is not a MatrixKeyType.
            MatrixKeyType keyType = (MatrixKeyType)paras[0];
            // Without a third parameter, or when it isn't a Set, the owner set is null.
            Set ownerSet = paras.Length > 2 ? paras[2] as Set : null;
            IInteraction interation = InteractionFactory.GetInstance();
            IUIModelValidate validate = new AddKeyContextValidator();
            switch (keyType)
            {
                case MatrixKeyType.OTAP:
                    // If paras[1] isn't the key class matching the type, no dialog opens; the same
                    // holds in every case below.
                    OTAPKey OTAPKey = paras[1] as OTAPKey;
                    if (OTAPKey != null)
                    {
                        EditOTAPKeyContext OTAPContext = new EditOTAPKeyContext(OTAPKey, ownerSet, validate);
                        interation.ShowEditOTAPKeyDialog(OTAPContext);
                    }
                    break;
                case MatrixKeyType.Privacy:
                    PrivacyKey privacy = paras[1] as PrivacyKey;
                    if (privacy != null)
                    {
                        EditPrivacyKeyContext privacyContext = new EditPrivacyKeyContext(privacy, ownerSet, validate);
                        interation.ShowEditPrivacyKeyDialog(privacyContext);
                    }

                    break;
                case MatrixKeyType.PreSharedKey:
                    PreSharedKey preSharedKey = paras[1] as PreSharedKey;
                    if (preSharedKey != null)
                    {
                        // The pre-shared key context takes no owner set, unlike the other key
                        // types.
                        EditPreSharedKeyContext context = new EditPreSharedKeyContext(preSharedKey, validate);
                        interation.ShowEditPreSharedKeyDialog(context);
                    }
                    break;
                case MatrixKeyType.RoamAccessSecurityKey:
                    RASKey RASKey = paras[1] as RASKey;
                    if (RASKey != null)
                    {
                        EditRASKeyContext RASContext = new EditRASKeyContext(RASKey, ownerSet, validate);
                        interation.ShowEditRASKeyDialog(RASContext);
                    }
                    break;
                case MatrixKeyType.Symmetric:
                    SymmetricKey symmetricKey = paras[1] as SymmetricKey;
                    if (symmetricKey != null)
                    {
                        EditSymmetricKeyContext symmetricKeyContext = new EditSymmetricKeyContext(symmetricKey, ownerSet, validate);
                        interation.ShowEditSymmetricKeyDialog(symmetricKeyContext);
                    }
                    break;
            }
            // Key types with no case here show nothing, yet true is returned just as when a dialog
            // opens.
            return true;
        }
    }
}
