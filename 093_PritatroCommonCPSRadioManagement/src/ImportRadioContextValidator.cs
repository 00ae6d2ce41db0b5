/*
 * Keeps the override and apply-configurations options of the radio import model consistent with
 * the create-radios and create-configurations choices. Only changes to those two properties
 * trigger an update.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class ImportRadioContextValidator: IUIModelValidate
    {
        public void Validate(UIModelBase uiModel, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This is a direct cast, so a model of another type throws InvalidCastException, even
            // before the null-event check.
            ImportRadiosContext importRadioContext = (ImportRadiosContext)uiModel;
            if (e == null) { return; }
            if (e.PropertyName == nameof(ImportRadiosContext.CreateRadios) ||
                e.PropertyName == nameof(ImportRadiosContext.CreateConfigurations))
            {
                if (importRadioContext.CreateRadios)
                {
                    // IsAlwaysOverrideEditable stands for the whole group. If the group is already
                    // enabled, the user's override choice is kept. On first enabling, all three
                    // options open and the choice resets to Overwrite_Never.
                    if (!importRadioContext.IsAlwaysOverrideEditable)
                    {
                        importRadioContext.IsNeverOverrideEditable = true;
                        importRadioContext.IsOverrideWhenFlashcodeNotChangedEditable = true;
                        importRadioContext.IsAlwaysOverrideEditable = true;
                        importRadioContext.OverrideOption = OverwriteOption.Overwrite_Never;
                    }
                }
                else
                {
                    importRadioContext.IsNeverOverrideEditable = false;
                    importRadioContext.IsOverrideWhenFlashcodeNotChangedEditable = false;
                    importRadioContext.IsAlwaysOverrideEditable = false;
                    // Turning off radio creation disables the override group and clears the choice
                    // to null.
                    importRadioContext.OverrideOption = null;
                }
                if (importRadioContext.CreateRadios && importRadioContext.CreateConfigurations)
                {
                    importRadioContext.IsApplyConfigurationsToRadiosEditable = true;
                }
                else
                {
                    // Applying configurations needs both choices on; otherwise it is locked and
                    // unchecked. For example, clearing CreateConfigurations also clears
                    // ApplyConfigurationsToRadios.
                    importRadioContext.IsApplyConfigurationsToRadiosEditable = false;
                    importRadioContext.ApplyConfigurationsToRadios = false;
                }
            }
        }
    }
}
