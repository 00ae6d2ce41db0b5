/*
 * Provides a root category for binding. Its first set is the active set, and it reports itself as
 * root and never empty. It rejects each add, remove, copy and refresh operation it overrides,
 * either by returning false or by doing nothing. Validity combines the base check with an
 * option-mismatch check on the first set.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;


namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// This class always contains one set which is mainly used to front-end binding
    /// </summary>
    public class SetCategoryRoot : SetCategoryFake
    {
        #region Field Defines

        /// <summary>
        /// Backing list for Sets; because the setter replaces it, ActiveSet and IsValid follow
        /// whichever collection was assigned last.
        /// </summary>
        ObservableCollection<Set> sets = new ObservableCollectionFast<Set>();

        #endregion
        #region Property
        public override System.Collections.ObjectModel.ObservableCollection<Set> Sets
        {
            get
            {
                return sets;
            }
            set
            {
                sets = value;
            }
        }

        public override int MaxCapacity { get; set; }

        public override bool IsValid
        {
            get
            {
                // Indexes Sets[0] directly, so it requires at least one set, whereas ActiveSet
                // returns null when the collection is empty.
                return base.IsValid && !RadioInfoHandler.IsOptionMismatch(Sets[0]);
            }
        }

        public override bool IsEmpty
        {
            get
            {
                // Reported as false even when sets holds nothing.
                return false;
            }
        }

        public override bool IsRoot
        {
            get
            {
                return true;
            }
        }

        public override Set ActiveSet
        {
            get
            {
                if (sets.Any())
                    return Sets[0];
                return null;
            }

            // Assignments are ignored; the active set is always the first element of sets.
            set { }
        }
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public SetCategoryRoot()
            : base(null)
        {
            TelePortMode = false;
        }

        public override void Refresh(bool refreshSets = false)
        {
            //do nothing
        }

        public override bool CanAddOneSet(AddSetsContext context = null)
        {
            return false;
        }

        public override void AddOneSet(AddSetsContext context = null)
        {

        }

        public override bool CanPreAddMultipleSets()
        {
            return false;
        }



        public override bool CanRemoveSet(System.Collections.Generic.IList<Set> setList)
        {
            return false;
        }

        public override void RemoveSet(System.Collections.Generic.IList<Set> setList)
        {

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

    }
}
