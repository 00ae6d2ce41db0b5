using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.DBUpgrade
{
    partial class RecordAccessor
    {
        /// <summary>
        /// The field of that name on this record; throws when there is none or it is of another
        /// node type.
        /// </summary>
        private T FindField<T>(string fieldId) where T : DBNode
        {
            DBNode node = this.FindNode(fieldId);
            if (node == null)
            {
                throw new LegacyCommonException(CommonErrorCode.DatabaseValueInNodeNotFound);
            }
            var result = node as T;
            if (result == null)
            {
                throw new LegacyCommonException(CommonErrorCode.DatabaseValueTypeIsDifferentInConfigAndDataModel);
            }
            return result;
        }
    }
}
