/*
 * Data contract for a stored template: file link, dates, names, product family, model, firmware
 * and codeplug version strings, a reserved status, an RMFile and a list of Codeplugs. The
 * KnownType attributes let DataContractSerializer accept APXTemplate and MatrixTemplate instances
 * wherever a Template is declared.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(APXTemplate))]
    [KnownType(typeof(MatrixTemplate))]
    public class Template : IEntity
    {
        /// <summary>
        /// Starts Codeplugs as an empty list. DataContractSerializer does not run constructors when
        /// it deserializes, so a received Template can still have a null Codeplugs if that member
        /// is absent.
        /// </summary>
        public Template()
        {
            Codeplugs = new List<Codeplug>();
        }

        [DataMember]
        public Guid? FileUuid { get; set; }

        [DataMember]
        public DateTime? CreatedDate { get; set; }

        [DataMember]
        public DateTime? ModifiedDate { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string TemplateBaseName { get; set; }

        [DataMember]
        public int? ProductFamily { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        [DataMember]
        public string FirmwareVersion { get; set; }

        [DataMember]
        public string BBFBundleVersion { get; set; }

        [DataMember]
        public string CodeplugVersion { get; set; }

        [DataMember]
        public string HardwareUuid { get; set; }

        [DataMember]
        public int ReservedStatus { get; set; }

        [DataMember]
        public virtual RMFile RMFile { get; set; }

        [DataMember]
        public virtual List<Codeplug> Codeplugs { get; set; }
    }
}
