using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Runtime.Serialization;

namespace BL.Core {
    /// <summary>
    /// Field Tiered Data Item.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FieldTieredDataItem
    {
        /// <summary>
        /// The field checked status.
        /// </summary>
        public bool isChecked;

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldTieredDataItem"/> class.
        /// </summary>
        /// <param name="uriName">The field URIName.</param>
        /// <param name="family">The product family.</param>
        /// <param name="version">The CPversion.</param>
        public FieldTieredDataItem(string uriName, ProductFamily family, string version)
        {
            URIName = uriName;
            ProductFamily = family;
            // The version string is parsed here, so a string BLVersion rejects will fail the
            // constructor.
            CPVersion = new BLVersion(version);
        }

        /// <summary>
        /// Gets or sets the URIName.
        /// </summary>
        [DataMember]
        public string URIName { get; set; }

        /// <summary>
        /// Gets or sets product family.
        /// </summary>
        [DataMember]
        public ProductFamily ProductFamily { get; set; }

        /// <summary>
        /// Gets or sets CPVersion.
        /// </summary>
        [DataMember]
        public BLVersion CPVersion { get; set; }

        /// <summary>
        /// Gets or sets models for the known data error.
        /// </summary>
        [DataMember]
        public string Models { get; set; }

        /// <summary>
        /// Gets or sets comments for known data error.
        /// </summary>
        [DataMember]
        public string Comments { get; set; }
    }
}
