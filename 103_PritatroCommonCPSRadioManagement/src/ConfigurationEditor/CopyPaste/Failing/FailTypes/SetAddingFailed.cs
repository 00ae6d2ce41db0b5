/*
 * Records that a set could not be added to a category. Model is that category, InvalidValue is the
 * set's identifier, and ToString formats the identifier into the RMC_Cannot_paste_set resource
 * text.
 */
using System;
using MR = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes
{
    public class SetAddingFailed : IFailType
    {
        private readonly SetCategory _parentCategory;

        public SetAddingFailed(SetCategory setCategory, string setIdentifier)
        {
            // Both arguments are required; a null throws ArgumentNullException before anything is
            // stored, so Model and InvalidValue start out non-null.
            _parentCategory = setCategory ?? throw new ArgumentNullException(nameof(setCategory));
            InvalidValue = setIdentifier ?? throw new ArgumentNullException(nameof(setIdentifier));
        }

        public UIModelBase Model
        {
            get { return _parentCategory; }
        }

        public string InvalidValue { get; set; }

        public override string ToString()
        {
            var message = String.Format(MR.RMC_Cannot_paste_set, InvalidValue);
            return message;
        }
    }
}
