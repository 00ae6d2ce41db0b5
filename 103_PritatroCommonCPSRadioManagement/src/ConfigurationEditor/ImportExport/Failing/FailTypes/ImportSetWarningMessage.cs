/*
 * Import variant of SetAddingFailed. ToString renders the category's path through
 * PopulateWarningSetPath and formats that path into a placeholder supplied by the caller.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.ImportExport.Failing.FailTypes
{
    public class ImportSetWarningMessage : CopyPaste.Failing.FailTypes.SetAddingFailed
    {
        private readonly SetCategory _parentCategory;
        private readonly string _messagePlaceHolder;

        public ImportSetWarningMessage(SetCategory setCategory, string messagePlaceHolder, string setIdentifier) : base(setCategory, setIdentifier)
        {
            _parentCategory = setCategory ?? throw new ArgumentNullException(nameof(setCategory));
            // The base constructor has already checked both arguments and set InvalidValue. This
            // class keeps its own category reference for ToString to use.
            InvalidValue = setIdentifier ?? throw new ArgumentNullException(nameof(setIdentifier));
            _messagePlaceHolder = messagePlaceHolder;
        }

        public override string ToString()
        {
            // For a top-level category the identifier becomes part of the path; for a nested one
            // it is left out.
            string desiredSetPath = ImportExportUtility.PopulateWarningSetPath(_parentCategory, InvalidValue);
            var message = string.Format(_messagePlaceHolder, desiredSetPath);
            return message;
        }
    }
}
