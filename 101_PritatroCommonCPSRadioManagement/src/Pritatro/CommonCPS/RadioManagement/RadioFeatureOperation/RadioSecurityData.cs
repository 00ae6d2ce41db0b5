/*
 * Holds a radio's security settings behind IRadioSecurityData: protection option, owner
 * identifiers, ASK and write-protect flags, conventional and 800 MHz band flags, the ASK systems
 * and a program log. Every value comes in through the constructor and stays settable afterward,
 * and nothing is validated or derived.
 */
namespace Pritatro.CommonCPS.RadioManagement.RadioFeatureOperation
{
    using System.Collections.Generic;
    using ASK.Interface;

    public class RadioSecurityData : IRadioSecurityData
    {

        /// <summary>
        /// Parameters map to differently named properties: advKeyType fills OwnerAdvancedKeyType,
        /// bConvnOnly fills IsConventionalOnly and askProgramlog fills AskProgLog. askSystems is
        /// stored as the same list instance, so later changes by the caller show through Systems.
        /// </summary>
        public RadioSecurityData(ProtectionOption protectionOpt, int advKeyType,int ownerSystemId,int ownerWacnId,bool bASKRequired,bool bWriteProtected,bool bConvnOnly,bool bIs800MHZBandEnable,
            List<IAskSystem> askSystems,string askProgramlog)
        {
            this.ProtectionOptn = protectionOpt;
            this.ASKRequired = bASKRequired;
            this.OwnerAdvancedKeyType = advKeyType;
            this.OwnerSystemID = ownerSystemId;
            this.OwnerWACNID = ownerWacnId;
            this.WriteProtected = bWriteProtected;
            this.IsConventionalOnly = bConvnOnly;
            this.Is800MHzBandEnabled = bIs800MHZBandEnable;
            this.Systems = askSystems;
            this.AskProgLog = askProgramlog;
        }
        
        public ProtectionOption ProtectionOptn { get; set; }
        public bool ASKRequired { get; set; }
        public int OwnerAdvancedKeyType { get; set; }
        public int OwnerSystemID { get; set; }
        public int OwnerWACNID {get; set; }
        public bool WriteProtected { get; set; }
        public bool IsConventionalOnly { get; set; }
        public string AskProgLog { get; set; }
        public List<IAskSystem> Systems { get; set;}
        public bool Is800MHzBandEnabled { get; set; }
        }
}
