using System;
using System.IO;

namespace Pritatro.Common.Communication.CommonUtil
{   
    /// <summary>
    /// Class to create deep clone 
    /// </summary>
    public static class ObjectClone
    {
        /// <summary>
        /// Create deep clone of the passed object. It works only with classes and structure that are marked as serializable
        /// </summary>
        /// <param name="ob"></param>
        /// <returns></returns>
        public static Object Clone(Object ob)
        {
            // Every object in the graph must be serializable, or Serialize throws and the error is
            // only logged.
            System.Runtime.Serialization.IFormatter BinFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            Stream CloneStream = null;
            Object CloneObject = null;
            try
            {
                CloneStream = new MemoryStream();
                CloneStream.Position = 0;
                BinFormatter.Serialize(CloneStream, ob);
                CloneStream.Position = 0;
                // Rewinding is required; reading from the end of the stream would fail to
                // deserialize.
                CloneObject = BinFormatter.Deserialize(CloneStream);
            }
            catch (Exception ex)
            {
                // Failures are swallowed: the caller receives null, not an exception.
                TraceLogger.Instance.WriteError("Error in ObjectClone. {0}", ex.Message);
            }
            finally
            {
                if (CloneStream != null)
                {
                    CloneStream.Close();
                }
            }
            return CloneObject;
        }

        /// <summary>
        /// Make deep copy of the Device Info
        /// </summary>
        /// <param name="devInfo"></param>
        /// <returns>object that can be type cast to DeviceInfo</returns>
        public static DeviceInfo Copy(this DeviceInfo devInfo)
        {
            // Returns null if cloning failed, so callers must check before use.
            return (DeviceInfo)ObjectClone.Clone(devInfo);
        }
    }
}
