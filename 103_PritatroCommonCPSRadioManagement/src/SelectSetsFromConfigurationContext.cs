using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Context for selecting sets from a configuration.
    /// </summary>
    public class SelectSetsFromConfigurationContext : CopySetsFromConfigurationContext
    {
        /// <summary>
        /// The selected talkgroups.
        /// </summary>
        private ObservableCollection<KeyValuePair<string, int>> returnData = new ObservableCollection<KeyValuePair<string, int>>();

        /// <summary>
        /// Binding property for the selected talkgroups.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, int>> ReturnData
        {
            get
            {
                return returnData;
            }
            set
            {
                if (value != returnData)
                {
                    returnData = value;
                    // Silent while IsLoading.
                    if (!IsLoading) RaisePropertyChanged("ReturnData");
                }

            }
        }


        /// <summary>
        /// Generates the talkgroup records for a system.
        /// </summary>
        /// <param name="sysid">The system uuid.</param>
        /// <param name="talkgroups">The talkgroups.</param>
        /// <returns>The generated talkgroup records.</returns>
        public List<PCRManageSystemTGSAInfo> GenerateTGSARecords(string sysid, ObservableCollection<KeyValuePair<string, int>> talkgroups)
        {
            Guid HandleIsCorrect;
            Guid.TryParse(sysid, out HandleIsCorrect);
            List<PCRManageSystemTGSAInfo> InsertTGSAs = new List<PCRManageSystemTGSAInfo>();
            PCRManageSystemTGSAInfo tem;
            // One record is built per talkgroup, in input order, and an empty input gives an empty
            // list. Only the pair's Value becomes the talkgroup ID, and the Key is ignored. Every
            // record gets queue priority 6, has priority monitor and preemption turned off, and
            // shares this context's Validator.
            foreach (var item in talkgroups)
            {
                tem = new PCRManageSystemTGSAInfo
                {
                    QueuePriority = 6,
                    TalkGroupID = item.Value,
                    SystemUuid = HandleIsCorrect,
                    PriorityMonitor = false,
                    TG_Preempt = false,
                    Validator = this.Validator
                };

                InsertTGSAs.Add(tem);
            }

            return InsertTGSAs;
        }
    }
}
