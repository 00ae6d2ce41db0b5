/*
 * Holds three radio collections for choosing among running radios; all are plain auto-properties
 * that stay null until assigned and raise no change notifications.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SelectRunningRadiosContext : ContextBase
    {
        public SelectRunningRadiosContext(){}
        public ObservableCollection<RadioBase> Radios { get; set; }
        public ObservableCollection<RadioBase> RunningRadios { get; set; }
        public ObservableCollection<RadioBase> SelectRunningRadios { get; set; }
    }
}
