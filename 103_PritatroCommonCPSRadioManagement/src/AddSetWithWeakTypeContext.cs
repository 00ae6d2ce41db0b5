/*
 * Dialog state for adding a set whose type is picked from a list of names, along with its key, a
 * set count and a handled flag. SelectedSetType, SetKey and SetTypes raise a change whenever their
 * value differs, with no IsLoading check. The remaining members are plain auto-properties.
 */
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddSetWithWeakTypeContext : AddSetsContext
    {
        private string selectedSetType;
        private string setKey;
        private IList<string> setTypes;

        public AddSetWithWeakTypeContext()
        {
            // Initialized here so that SetTypes starts as an empty list rather than null.
            this.setTypes = new List<String>();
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

        /// <summary>
        /// Filled by the caller; nothing in this class reads it.
        /// </summary>
        public IDictionary<string, string> DisplayNameToKeyMapList { get; set; }

        public int SetCount { get; set; }

        public bool isHandled { get; set; }
    }
}
