/*
 * Records a value that could not be pasted into a field. Model is the field itself, and ToString
 * formats the rejected value into the RMC_Cannot_paste_invlid_value resource text.
 */
using MR = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes
{
    public class InvalidFieldValue : IFailType
    {
        private readonly FieldBase _field;

        public InvalidFieldValue(FieldBase field, string fieldValueToPaste)
        {
            _field = field;
            // ImportFieldWarningMessage derives from this class, reusing the field and value while
            // supplying its own message format.
            InvalidValue = fieldValueToPaste;
        }

        public UIModelBase Model
        {
            get { return _field; }
        }

        public string InvalidValue { get; set; }

        public override string ToString()
        {
            var message = string.Format(MR.RMC_Cannot_paste_invlid_value, InvalidValue);
            return message;
        }
    }
}
