using Pritatro.CommonCPS.CommonContract;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    // Extension to be used to serialize/deserialize the class to from to/from XML string respectively
    [Serializable]
    [DataContract]
    public class SerializableClass<T>
    {
        /// <summary>
        /// Convert this instance of the class to an XML string.
        /// </summary>
        public string SerializeToXML()
        {
            // Serializes this instance, which should be the T of the base class, to an XML string.
            return Serializer.Serialize_ToXMLString(this);
        }

        /// <summary>
        /// Convert an XML string to an instance of T.
        /// </summary>
        public static T DeserializeFromXML(string xmlString)
        {
            // The cast throws if the deserialized object is not a T.
            return (T)Serializer.Deserialize_FromXMLString(xmlString, typeof(T));
        }
    }
}
