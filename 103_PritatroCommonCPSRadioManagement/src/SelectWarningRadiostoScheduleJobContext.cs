/*
 * Splits the radios for a scheduled job into normal radios and radios wrapped with warning
 * reasons, holds the chosen subset of the warned radios, and links back to the related
 * ScheduleJobContext.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SelectWarningRadiostoScheduleJobContext : ContextBase
    {
        /// <summary>
        /// Wraps a radio with a single reason text and a list of reasons that starts empty;
        /// SerialNumber and DeviceID read through to the radio and give empty strings when no radio
        /// is set.
        /// </summary>
        public class WarningRadio : UIModelBase
        {
            public WarningRadio() 
            {
                OriginalReasonList = new List<string>();
            }

            public WarningRadio(RadioBase radio)
                : this()
            {
                Radio = radio;
            }

            public string SerialNumber 
            {
                get
                {
                    return (Radio == null) ? string.Empty : Radio.SerialNumber;
                }
            }
            public string DeviceID
            {
                get
                {
                    return (Radio == null) ? string.Empty : Radio.DeviceID;
                }
            }

            public RadioBase Radio { get; set; }
            public string Reason { get; set; }
            public List<string> OriginalReasonList { get; set; }
        }


        public SelectWarningRadiostoScheduleJobContext()
        {
            // Starts as cancelled; only an explicit false marks the selection as accepted.
            IsCancelled = true;
        }

        public ScheduleJobContext ScheduleJobContext { get; set; }

        public ObservableCollection<RadioBase> NormalRadios { get; set; }

        public ObservableCollection<WarningRadio> WarningRadios { get; set; }

        public ObservableCollection<WarningRadio> SelectWarningRadios { get; set; }

        public bool IsCancelled { get; set; }

        public bool IsNeedConfirm
        {
            get
            {
                // True only when both NormalRadios and SelectWarningRadios are empty; both must be
                // assigned first, since Enumerable.Any throws on a null source.
                return !NormalRadios.Any() && !SelectWarningRadios.Any();
            }
        }
    }
}
