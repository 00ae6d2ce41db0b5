/*
 * Links an APX codeplug to a list of OTAR profiles through the APXCodeplug reference and the
 * APXCodeplugID key. The profile uuids are held as one delimited string in Profile.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class APXOtarProfile : IEntity
    {

        [DataMember]
        public APXCodeplug APXCodeplug { get; set; }

        /// <summary>
        /// The key and the APXCodeplug reference are set independently; nothing here makes them
        /// agree.
        /// </summary>
        [DataMember]
        public Nullable<Guid> APXCodeplugID { get; set; }

        [DataMember]
        public Nullable<int> OtarID { get; set; }

        /// <summary>
        /// save the otar profile uuids with the split char ';' 
        /// </summary>
        [DataMember]
        public string Profile { get; set; }

        [DataMember]
        public Nullable<bool> IndependentList { get; set; }
    }
}
