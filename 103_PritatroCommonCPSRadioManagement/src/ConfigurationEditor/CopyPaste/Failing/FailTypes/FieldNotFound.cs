/*
 * Records a paste failure for a field name the target set does not have. Model is the containing
 * set, and ToString formats the missing name into the RMC_Cannot_paste_field_not_found resource
 * text.
 */
using MR = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes
{
    public class FieldNotFound : IFailType
    {
        private readonly Set _containingSet;

        public FieldNotFound(Set containingSet, string missingFieldName)
        {
            _containingSet = containingSet;
            // Together with the type and Model, this name decides whether PasteStatusCollection
            // treats two failures as the same entry.
            InvalidValue = missingFieldName;
        }

        public UIModelBase Model
        {
            get { return _containingSet; }
        }

        public string InvalidValue { get; set; }

        public override string ToString()
        {
            var message = string.Format(MR.RMC_Cannot_paste_field_not_found, InvalidValue);
            return message;
        }
    }
}
