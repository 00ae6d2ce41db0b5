/*
 * Dialog state for adding several sets at once: how many to add, which set type is chosen, its
 * key, and whether the type is weak. Each value property stores only a different value and then
 * raises a change. AddSetsNumber alone holds the event back while IsLoading is set; the others
 * raise regardless. DisplayNameToKeyMapList and AddMultipelSetsThreshold are plain properties the
 * caller fills.
 */
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddMultipleSetsContext : AddSetsContext
    {
        private bool isWeakType;
        private string selectedSetType;
        private string setKey;
        /// <summary>
        /// Starts at 1. Because it is nullable it can also hold no count, and the setter treats
        /// null as a distinct value, so going from 1 to null raises a change.
        /// </summary>
        private int? addSetsNumber = 1;
        /// <summary>
        /// Starts as an empty list, so SetTypes is not null until a caller assigns null.
        /// </summary>
        private IList<string> setTypes = new List<string>();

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
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => AddSetsNumber);
                }
            }
        }

        public int AddMultipelSetsThreshold { get; set; }
        
        public bool IsWeakType
        {
            get
            {
                return this.isWeakType;
            }
            set
            {
                if (value != this.isWeakType)
                {
                    this.isWeakType = value;
                    this.RaisePropertyChanged(() => this.IsWeakType);
                }
            }
        }

        public string SelectedSetType
        {
            get
            {
                return this.selectedSetType;
            }
            set
            {
                if (value != this.selectedSetType)
                {
                    this.selectedSetType = value;
                    this.RaisePropertyChanged(() => this.SelectedSetType);
                }
            }
        }

        /// <summary>
        /// Compares references, not contents, so assigning a new list with equal items still raises
        /// a change.
        /// </summary>
        public IList<string> SetTypes
        {
            get
            {
                return this.setTypes;
            }
            set
            {
                if (value != this.setTypes)
                {
                    this.setTypes = value;
                    this.RaisePropertyChanged(() => SetTypes);
                }
            }
        }

        public IDictionary<string, string> DisplayNameToKeyMapList { get; set; }

        public string SetKey
        {
            get
            {
                return this.setKey;
            }
            set
            {
                if (value != this.setKey)
                {
                    this.setKey = value;
                    this.RaisePropertyChanged(() => SetKey);
                }
            }
        }
    }
}
