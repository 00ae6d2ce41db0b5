/*
 * Declares an enum of the field types of a SAC record, from domain and site settings to call,
 * receive, kill and emergency permissions.
 */
namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum SACRecordFieldType
    {
        /// <summary>
        /// UserDomainID has no value set, so it is 0, and the last member, ViewableEmergencyAlarm,
        /// is 31. A member added anywhere but the end shifts all those after it.
        /// </summary>
        UserDomainID,
        Site,
        TelephoneGW,
        RecordingSite,
        EnableOnSystem,
        BroadcastVoiceCall,
        CallAlert,
        GroupDataCall,
        GroupVoiceCall,
        IndividualDataCall,
        IndividualVoiceCall,
        InitiateStunRevive,
        MultiSiteAllCall,
        QueuePriority,
        RadioCheckTX,
        StatusCall,
        SysAllCallTX,
        KillRX,
        KillTX,
        DgnaRX,
        Preempt,
        ReceiveIndividualVCall,
        ReceiveRemoteMonitor,
        ReceiveStunRevive,
        ReceiveTelphoneCall,
        EmergencyCall,
        RemoteMonitor,
        ShortDataCall,
        SiteAllCall,
        TelephoneCall,
        VoiceInterrupt,
        ViewableEmergencyAlarm,
    }
}
