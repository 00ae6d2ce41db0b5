/*
 * Carries the inputs for adding copies of a set: how many copies to make, the set being copied and
 * that set's category.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.Interface;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddSetCopiesContext : ContextBase
    {
        #region User Config

        /// <summary>
        /// Starts at 1. A null value is accepted and stored like any other change, and the
        /// notification is skipped while IsLoading is set even though the value still changes.
        /// </summary>
        private int? addSetsNumber = 1;
        /// <summary>
        /// The number of Sets to add.
        /// </summary>
        public int? AddSetsNumber
        {
            get
            { 
                return addSetsNumber;
            }

            set
            {
                if (value != addSetsNumber)
                {
                    addSetsNumber = value;

                    if (!IsLoading)
                        RaisePropertyChanged("AddSetsNumber");
                }
            }
        }

        public Set ReferencedSet { get; set; }

        public SetCategory ReferencedSetCategory { get; set; }

        #endregion
    }
}
