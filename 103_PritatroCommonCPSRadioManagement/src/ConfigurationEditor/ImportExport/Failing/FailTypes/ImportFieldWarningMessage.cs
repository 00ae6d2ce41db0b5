/*
 * Import variant of InvalidFieldValue whose text comes from a format string supplied by the
 * caller. ToString formats the invalid value into it with string.Format, which throws if the
 * placeholder is null or refers to an index above 0.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.ImportExport.Failing.FailTypes
{
    public class ImportFieldWarningMessage : CopyPaste.Failing.FailTypes.InvalidFieldValue
    {
        private readonly string _messagePlaceholder;

        public ImportFieldWarningMessage(FieldBase field, string messagePlaceholder, string fieldValueToPaste) : base(field, fieldValueToPaste)
        {
            // The placeholder is not part of PasteStatusCollection's equality, so two entries
            // differing only in placeholder count as one.
            _messagePlaceholder = messagePlaceholder;
        }

        public override string ToString()
        {
            var message = string.Format(_messagePlaceholder, base.InvalidValue);
            return message;
        }
    }
}
