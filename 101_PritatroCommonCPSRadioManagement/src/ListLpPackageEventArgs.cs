/*
 * Event data carrying a list of Package entries as language packs; reading the list creates it if
 * absent, so the property never returns null and callers can add items directly.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    [Serializable]
    [DataContract]
    public class ListLpPackageEventArgs : EventArgs
    {
        [DataMember]
        private List<Package> languagePacks;

        [DataMember]
        public List<Package> LanguagePacks
        {
            get 
            {
                if (this.languagePacks == null)
                {
                    this.languagePacks = new List<Package>();
                }

                return this.languagePacks; 
            }
            set { this.languagePacks = value; }
        }
    }
}
