/*
 * A Matrix configuration template that extends Template with CFS data, region, firmware type and
 * Bluetooth flags. It links to an OTAP key and to lists of language packs, voice announcements,
 * text-to-speech entries and three kinds of key. The RAS and symmetric key entities each hold a
 * MatrixTemplates list that points back here, so those key lists are one side of collections on
 * both ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable()]
    public class MatrixTemplate : Template
    {
        /// <summary>
        /// Creates all six lists empty, so items can be added to a new template without null
        /// checks.
        /// </summary>
        public MatrixTemplate()
        {
            PCRLanguagePacks = new List<PCRLanguagePack>();
            PCRVoiceAnnouncements = new List<PCRVoiceAnnouncement>();
            PCRTextToSpeechs = new List<PCRTextToSpeech>();
            MatrixPrivacyKeys = new List<MatrixPrivacyKey>();
            MatrixRASKeys = new List<MatrixRASKey>();
            MatrixSymmetricKeys = new List<MatrixSymmetricKey>();
        }

        /// <summary>
        /// Excluded from mapping by NotMapped but still serialized; CFSEncrypt below carries no
        /// NotMapped attribute.
        /// </summary>
        [NotMapped]
        [DataMember]
        public string CFS { get; set; }

        [DataMember]
        public string CFSEncrypt { get; set; }

        /// <summary>
        /// Nullable, like the MatrixOTAPKey navigation below, so a template may have no OTAP key.
        /// </summary>
        [DataMember]
        public Guid? MatrixOTAPKeyUuid { get; set; }

        [DataMember]
        public bool? BluetoothEnable { get; set; }

        [DataMember]
        public string TanapaNo { get; set; }

        [DataMember]
        public int? LanguagePackFamily { get; set; }

        [DataMember]
        public RegionName? RegionName { get; set; }

        [DataMember]
        public string CFSApplicationInformation { get; set; }

        /// <summary>
        /// A plain int, so an unset template reports firmware type 0.
        /// </summary>
        [DataMember]
        public int FirmwareType { get; set; }

        [DataMember]
        public bool? RadioIdCAIEanble { get; set; }

        [DataMember]
        public virtual MatrixOTAPKey MatrixOTAPKey { get; set; }

        [DataMember]
        public virtual List<PCRLanguagePack> PCRLanguagePacks { get; set; }

        [DataMember]
        public virtual List<PCRVoiceAnnouncement> PCRVoiceAnnouncements { get; set; }

        [DataMember]
        public virtual List<PCRTextToSpeech> PCRTextToSpeechs { get; set; }

        [DataMember]
        public virtual List<MatrixPrivacyKey> MatrixPrivacyKeys { get; set; }

        [DataMember]
        public virtual List<MatrixRASKey> MatrixRASKeys { get; set; }

        [DataMember]
        public virtual List<MatrixSymmetricKey> MatrixSymmetricKeys { get; set; }
    }
}
