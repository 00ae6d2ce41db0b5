/*
 * Extends set selection with a parent ID and a chosen query condition. A change is raised only
 * when a different condition is assigned, with no loading check.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SelectSetForDataMiningContext : SelectSetContext
    {
        private QueryCondition selectedQueryCondition;

        /// <summary>
        /// Nullable, so "no parent" can be expressed as null.
        /// </summary>
        public Guid? ParentID { get; set; }
        public QueryCondition SelectedQueryCondition
        {
            get
            {
                return this.selectedQueryCondition;
            }
            set
            {
                if (value != this.selectedQueryCondition)
                {
                    this.selectedQueryCondition = value;
                    this.RaisePropertyChanged(() => SelectedQueryCondition);
                }
            }
        }
    }
}
