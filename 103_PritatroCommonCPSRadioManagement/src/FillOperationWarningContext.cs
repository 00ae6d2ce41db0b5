/*
 * Holds the warnings shown for a fill operation. Replacing the list with a different reference
 * raises Warnings; adding to or removing from the same list raises nothing here.
 */
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class FillOperationWarningContext : ContextBase
    {
        private IList<FillOperationWarningItem> _warnings;
        public IList<FillOperationWarningItem> Warnings
        {
            get
            {
                return _warnings;
            }
            set
            {
                if (_warnings != value)
                {
                    _warnings = value;
                    RaisePropertyChanged("Warnings");
                }
            }
        }
    }
}
