/*
 * Records a free-text warning about a category. The message itself is stored in InvalidValue, and
 * ToString returns it unchanged.
 */
using System;
using MR = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes
{
    public class SetWarningMessage : IFailType
    {
        private readonly SetCategory _parentCategory;

        public SetWarningMessage(SetCategory setCategory, string setIdentifier)
        {
            _parentCategory = setCategory ?? throw new ArgumentNullException(nameof(setCategory));
            // Because the text takes part in equality, two warnings with different text for the
            // same category are both kept, while identical ones are stored once.
            InvalidValue = setIdentifier ?? throw new ArgumentNullException(nameof(setIdentifier));
        }

        public UIModelBase Model
        {
            get { return _parentCategory; }
        }

        public string InvalidValue { get; set; }

        public override string ToString()
        {
            return InvalidValue;
        }
    }
}
