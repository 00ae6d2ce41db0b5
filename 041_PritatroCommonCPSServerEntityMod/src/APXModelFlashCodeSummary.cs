/*
 * Carries one radio model number together with its flash code bytes as a serializable data
 * contract; it holds data only and has no behavior.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXModelFlashCodeSummary
    {
        /// <summary>
        /// Radio Model Number
        /// </summary>
        [DataMember]
        public string ModelNumber { get; set; }

        /// <summary>
        /// Flash Code
        /// </summary>
        [DataMember]
        public byte[] FlashCode { get; set; }
        
    }
}
