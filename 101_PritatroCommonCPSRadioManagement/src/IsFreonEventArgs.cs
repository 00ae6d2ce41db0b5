/*
 * Event data carrying a radio model number and a settable IsFreon flag. The private model-number
 * field and the flag are data-contract members, and the class is also marked Serializable.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    [Serializable]
    [DataContract]
    public class IsFreonEventArgs : EventArgs
    {
        [DataMember]
        string modelNumber;

        public IsFreonEventArgs(string modelNumber)
        {
            this.modelNumber = modelNumber;
        }

        public string ModelNumber
        { 
            get { return modelNumber; }
            set { modelNumber = value; } 
        }

        [DataMember]
        public bool IsFreon
        { get; set; }

    }
}
