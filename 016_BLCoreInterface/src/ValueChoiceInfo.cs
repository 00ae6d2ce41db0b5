namespace BL.Core.Interface
{
    using System.Runtime.Serialization;

    [DataContract(IsReference = true)]
    public class ValueChoiceInfo
    {
        /// <summary>
        /// Display name of a choice; the same name can appear under several CP values with
        /// different visibility.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Visibility { get; set; }

        /// <summary>
        /// Equal when name and visibility match, but the hash code is per instance, so equal
        /// objects can land in different hash buckets.
        /// </summary>
        public override bool Equals(object obj)
        {
            var objValChoice = obj as ValueChoiceInfo;
            return objValChoice != null && this.Name == objValChoice.Name && this.Visibility == objValChoice.Visibility;
        }

        public override int GetHashCode()
        { 
            return base.GetHashCode();
        }
    }
}
