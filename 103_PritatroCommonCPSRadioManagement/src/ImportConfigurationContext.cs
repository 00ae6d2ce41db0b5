/*
 * Dialog state for importing configurations: the selected file paths and a suffix for new set
 * names. Both setters store only a different value and notify only while IsLoading is false.
 */
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ImportConfigurationContext : ContextBase
    {
        /// <summary>
        /// Starts null, so ImportFiles returns null until a list is assigned.
        /// </summary>
        private IList<String> _selectedFileFullPath;
        /// <summary>
        /// Backing field for NewSetSuffix.
        /// </summary>
        private string _newSetName;

        public IList<string> ImportFiles
        {
            get
            {
                return _selectedFileFullPath;
            }
            set
            {
                if (value != _selectedFileFullPath)
                {
                    _selectedFileFullPath = value;
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => ImportFiles);
                }
            }
        }

        public string NewSetSuffix
        {
            get
            {
                return _newSetName;
            }
            set
            {
                if (value != _newSetName)
                {
                    _newSetName = value;
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => NewSetSuffix);
                }
            }
        }

    }
}
