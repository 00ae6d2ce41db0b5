/*
 * Option definition holding one ASTRO_OptionIDs value. It is serialized as a data member and, for
 * XML, as element type AO with the value in attribute v. ResourceID exposes the enum member's name
 * and OptionInt its numeric value.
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

    [Serializable, DataContract, XmlType("AO")]
    public class ASTRO_OptionIDDefinition : OptionIDDefinition
    {
        [DataMember, XmlAttribute("v")]
        public ASTRO_OptionIDs OptionID { get; set; }
        
        
        // For Reflection used for PSB transformation
        public ASTRO_OptionIDDefinition() { }

        
        public ASTRO_OptionIDDefinition(ASTRO_OptionIDs OptionID)
        {
            this.OptionID = OptionID;
        }

        
        public ASTRO_OptionIDDefinition(string String_OptionID)
        {
            ASTRO_OptionIDs tmpOptionID;
            // Enum.TryParse is case-sensitive and also accepts numeric strings, even ones that
            // match no member. Any other input, including null, throws InvalidCastException.
            if (!Enum.TryParse(String_OptionID, out tmpOptionID))
            {
                throw new InvalidCastException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Cannot parse Enum {0} from String_OptionID {1}", "ASTRO_OptionIDs", String_OptionID) );
            }

            this.OptionID = tmpOptionID;
        }

        /// <summary>
        /// For a value with no named member, ToString returns the number instead.
        /// </summary>
        public override string ResourceID { get { return OptionID.ToString(); } }

        public override int OptionInt
        {
            get
            {
                return (int)OptionID;
           }
        }
    }

    
    #endregion DataContract - v 2.155.0.0
}
