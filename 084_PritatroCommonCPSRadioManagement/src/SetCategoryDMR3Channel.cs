/*
 * Serves as the DMR3 channel category; it behaves like a normal category except that it turns off
 * the multiple-set add path.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategoryDMR3Channel : SetCategorNormal
    {
        public SetCategoryDMR3Channel(IRecSet recSet)
            : base(recSet)
        {
        }

        public override bool CanPreAddMultipleSets()
        {
            return false;
        }
    }
}
