/*
 * Records that a category already holds its maximum number of sets. ToString formats the
 * category's UIName into the RMC_Cannot_paste_set_max_limit_reached resource text.
 */
using MR = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes
{
    public class SetCountMaxLimitReached : IFailType
    {
        public SetCountMaxLimitReached(SetCategory parent)
        {
            ParentCategory = parent;
            // Always null, so two of these for the same category count as one entry in
            // PasteStatusCollection.
            InvalidValue = null;
        }

        public SetCategory ParentCategory { get; }

        /// <summary>
        /// Implemented explicitly, so Model is reachable only through IFailType; code holding this
        /// class directly uses ParentCategory.
        /// </summary>
        UIModelBase IFailType.Model
        {
            get { return ParentCategory; }
        }

        public string InvalidValue { get; set; }

        public override string ToString()
        {
            var message = string.Format(MR.RMC_Cannot_paste_set_max_limit_reached, ParentCategory.UIName);
            return message;
        }
    }
}
