using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// The comments of a set (its set-comment field).
    /// </summary>
    internal class CommentsField : StringField
    {
        public CommentsField(IStrField node)
            : base(node)
        {
        }
    }

    /// <summary>
    /// The date a set was last changed (its last-modified-date field): written when the set is
    /// saved, shown only.
    /// </summary>
    internal class LastModifiedDateField : StringField
    {
        public LastModifiedDateField(IStrField node)
            : base(node)
        {
        }

        public override bool IsEditable
        {
            get { return false; }
        }
    }
}
