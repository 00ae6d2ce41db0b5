/*
 * Event data pairing a model number with a language-pack support flag; the private fields rather
 * than the wrapper properties are the data-contract members.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    [Serializable]
    [DataContract]
    public class ModelTierEventArgs : EventArgs
    {
        [DataMember]
        private string modelNumber;

        [DataMember]
        private bool supportLanguagePack;

        public string ModelNumber
        {
            get { return this.modelNumber; }
            set { this.modelNumber = value; }
        }

        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public bool SupportLanguagePack
        {
            get { return this.supportLanguagePack; }
            set { this.supportLanguagePack = value; }
        }
    }
}
