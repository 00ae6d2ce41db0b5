/*
 * Normal set category that reports itself as fake and starts with teleport mode off.
 */
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class SetCategoryFake : SetCategorNormal
    {
        #region Constructor
        public SetCategoryFake(IRecSet recSet) : base(recSet)
        {
            TelePortMode = false;
        }
        #endregion
        #region Public Properties
        public override bool IsFake => true;
        #endregion
    }
}
