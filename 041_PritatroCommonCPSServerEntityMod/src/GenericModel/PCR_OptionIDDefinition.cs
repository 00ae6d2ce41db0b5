/*
 * Option definition for one PCR_CFSFeatureCode value, with an optional register count and notice,
 * serialized to XML as element PO with attributes v, c and n. The ShouldSerialize methods let
 * XmlSerializer drop c when the count is 0, and drop n when the notice is null or whitespace.
 * Dispose adds clearing the notice to the base cleanup.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Globalization;


namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel
{
    #region DataContract - v 2.155.0.0

    [Serializable, DataContract, XmlType("PO")]
    public class PCR_OptionIDDefinition : OptionIDDefinition
    {
        [DataMember, XmlAttribute("v")]
        public PCR_CFSFeatureCode OptionID { get; set; }
        
        
        [DataMember, XmlAttribute("c")]
        public int OptionRegisterCount { get; set; }
        public bool ShouldSerializeOptionRegisterCount() { return OptionRegisterCount != 0; }
        
        [DataMember, XmlAttribute("n")]
        public string OptionNotice { get; set; }
        public bool ShouldSerializeOptionNotice() { return !String.IsNullOrWhiteSpace(OptionNotice); }
       
        // For Reflection used for PSB transformation
        public PCR_OptionIDDefinition() { }

        
        /// <summary>
        /// Neither constructor sets the count, so it stays 0 and is left out of XML until it is
        /// assigned.
        /// </summary>
        public PCR_OptionIDDefinition(PCR_CFSFeatureCode OptionID, string OptionNotice = null)
        {
            this.OptionID = OptionID;
            this.OptionNotice = OptionNotice;
        }

        
        public PCR_OptionIDDefinition(string String_OptionID, string OptionNotice = null)
        {
            PCR_CFSFeatureCode tmpOptionID;
            // Names are case-sensitive and any numeric string parses. A failure, including null,
            // throws InvalidCastException before the notice is assigned.
            if (!Enum.TryParse(String_OptionID, out tmpOptionID))
            {
                throw new InvalidCastException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Cannot parse Enum {0} from String_OptionID {1}", "PCR_CFSFeatureCode", String_OptionID) );
            }

            this.OptionID = tmpOptionID;
            this.OptionNotice = OptionNotice;
        }

        public override string ResourceID { get { return OptionID.ToString(); } }

        public override int OptionInt
        {
            get
            {
                return (int)OptionID;
           }
        }

        /// <summary>
        /// Base cleanup runs first. The notice is cleared only when disposing is true and the flag
        /// is still false; then the flag is set, so later calls skip this block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!DisposedValue)
            {
                if (disposing)
                {
                    this.OptionNotice = null;
                }
                DisposedValue = true;
            }
        }
    }
    #endregion DataContract - v 2.155.0.0
}
