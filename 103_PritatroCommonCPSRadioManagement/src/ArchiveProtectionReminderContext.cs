/*
 * Carries one yes/no answer from an archive protection reminder back to its caller, and raises a
 * change notification only when the answer actually changes.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ArchiveProtectionReminderContext : ContextBase
    {
        private bool _shouldContinue;

        public bool ShouldContinue
        {
            get { return _shouldContinue; }
            set { 
                    if (value != _shouldContinue)
                    {
                        _shouldContinue = value;
                        RaisePropertyChanged("ShouldContinue");
                    }
                }
        }
    }
}
