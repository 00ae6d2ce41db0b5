/*
 * Makes the adjacent-sites category fixed from the editor. Each add, copy-and-assign, add-copies
 * and remove check it overrides returns false. Its sets come only from the underlying record set,
 * and the user can't create, duplicate or delete them.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategoryAdjacentSites : SetCategorNormal
    {
        public SetCategoryAdjacentSites(IRecSet recSet) : base(recSet)
        {

        }

        public override bool CanAddOneSet(AddSetsContext context)
        {
            return false;
        }

        public override bool CanPreCopyAndAssginSet(Set set)
        {
            return false;
        }

        public override bool CanCopyAndAssginSet(CopyAndAssignSetContext context)
        {
            return false;
        }

        public override bool CanPreAddOneSetCopies(Set set)
        {
            return false;
        }

        public override bool CanAddOneSetCopies(AddSetCopiesContext context)
        {
            return false;
        }

        public override bool CanRemoveSet(IList<Set> setList)
        {
            return false;
        }
    }
}
