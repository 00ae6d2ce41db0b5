/*
 * Describes an import failure where a set lacks a named field, reusing the copy-paste
 * field-not-found failure and supplying import-specific message text.
 */
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.ImportExport.Failing.FailTypes
{
    public class ImportFieldNotFound : FieldNotFound
    {
        public ImportFieldNotFound(Set containingSet, string missingFieldName) : base(containingSet, missingFieldName) { }
        public override string ToString()
        {
            // The inherited InvalidValue fills the localized resource's format placeholder.
            var message = string.Format(Resources.RMC_Cannot_Import_FieldNotFound, InvalidValue);
            return message;
        }
    }
}
