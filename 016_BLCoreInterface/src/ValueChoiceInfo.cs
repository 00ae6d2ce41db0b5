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
        /// Equal when name and visibility match, and the hash code is derived from those same
        /// two values.
        /// </summary>
        public override bool Equals(object obj)
        {
            var objValChoice = obj as ValueChoiceInfo;
            return objValChoice != null && this.Name == objValChoice.Name && this.Visibility == objValChoice.Visibility;
        }

        public override int GetHashCode()
        { 
            return ((this.Name != null ? this.Name.GetHashCode() : 0) * 397) ^ this.Visibility.GetHashCode();
        }
    }
}
