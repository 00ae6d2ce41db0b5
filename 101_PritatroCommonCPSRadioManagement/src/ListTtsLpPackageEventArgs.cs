/*
 * Event data carrying a list of Package entries; the data contract serializes the backing field,
 * since the property has no DataMember attribute.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    [Serializable]
    [DataContract]
    public class ListTtsLpPackageEventArgs : EventArgs
    {
        [DataMember]
        private List<Package> ttslanguagePacks;

        public List<Package> TTSLanguagePacks
        {
            get
            {
                // Null is replaced by a new empty list, so the getter never returns null.
                if (this.ttslanguagePacks == null)
                {
                    this.ttslanguagePacks = new List<Package>();
                }

                return this.ttslanguagePacks;
            }
            set { this.ttslanguagePacks = value; }
        }
    }
}
