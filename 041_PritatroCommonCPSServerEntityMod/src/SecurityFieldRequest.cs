/*
 * Gathers a codeplug's security settings into a serializable request. Built from an APX codeplug,
 * it copies write protection, owner key type, WACN, home system, the ASK flag, radio systems and
 * the key log. Built from any other codeplug, or from null, every field stays null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
	[Serializable]
	[DataContract(IsReference = true)]
	public class SecurityFieldRequest
	{
	    public SecurityFieldRequest()
	    {
	    }

	    public SecurityFieldRequest(Codeplug codeplug) :this()
	    {
            // The is-test is false for null, so a null codeplug gives an empty request with no
            // exception.
            if (codeplug is APXCodeplug)
	        {
                var apxCodeplug = codeplug as APXCodeplug;
	            this.DisableWriteProtect = apxCodeplug.DisableWriteProtect;
                this.OwnerAdvKeyType = apxCodeplug.OwnerAdvKeyType;
                this.OwnerWacnId = apxCodeplug.OwnerWacnId;
                this.HomeSystemId = apxCodeplug.HomeSystemId;
                this.AskRequired = apxCodeplug.AskRequired;
                // The list reference is shared with the codeplug, not copied, so later edits to
                // either list show in both.
                this.APXRadioSystems = apxCodeplug.APXRadioSystems;
                this.AstroSysKeyLog = apxCodeplug.AstroSysKeyLog;
                this.RadWideLabtoolRadioPassword_A8837 = null;
	        }
	    }
		[DataMember]
		public bool? DisableWriteProtect { get; set; }

		[DataMember]
		public int? OwnerAdvKeyType { get; set; }

		[DataMember]
		public int? OwnerWacnId { get; set; }

		[DataMember]
		public int? HomeSystemId { get; set; }

		[DataMember]
		public bool? AskRequired { get; set; }

		[DataMember]
		public List<APXRadioSystem> APXRadioSystems { get; set; }

		[DataMember]
		public DateTime? LastProgrammedDate { get; set; }

		[DataMember]
		public string AstroSysKeyLog { get; set; }

		[DataMember]
		public string RadWideLabtoolRadioPassword_A8837 { get; set; }

		[DataMember]
		public ASTROPasswordPolicy ASTROPasswordPolicy { get; set; }

        [DataMember]
        public string PCRKeysIdAndValue { get; set; }
    }
}
