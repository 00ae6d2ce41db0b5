/*
 * Holds a site selection for one radio system. The item list is kept only as compressed bytes and
 * turned into objects on demand.
 */
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class PCRSiteSelection : IEntity
    {
        #region EntityModel Props

        [DataMember]
        public string DMR3SystemUUID { get; set; }

        [DataMember]
        public List<PCRSiteSelectionItem> PCRSiteSelectionItems
        {
            get
            {
                // Each read unzips and deserializes a fresh list, so changes to the returned list
                // are lost until the property is set again. Null bytes give a null list.
                return (PCRDMR3SiteSelectionCmpBytes == null
                    ? null
                    : ConfigurationDataModelUtils.DeserializeAndUnzip<List<PCRSiteSelectionItem>>(
                        PCRDMR3SiteSelectionCmpBytes));
            }
            set
            {
                // Each write replaces the stored bytes, and writing null clears them.
                PCRDMR3SiteSelectionCmpBytes = (value == null ? null : ConfigurationDataModelUtils.SerializeAndZip(value));
            }
        }

        /// <summary>
        /// These bytes are the only storage behind PCRSiteSelectionItems.
        /// </summary>
        [DataMember]
        public byte[] PCRDMR3SiteSelectionCmpBytes { get; set; }

        #endregion

        #region Navigation Props

        [DataMember]
        public Guid? CodeplugUuid { get; set; }

        #endregion

        #region Navigation Props Virtual

        [DataMember]
        public virtual MatrixCodeplug MatrixCodeplug { get; set; }

        #endregion
    }
}
