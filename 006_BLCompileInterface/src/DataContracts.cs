/*
 * Holds data carried between compile steps: a memory-stream byte value that can be appended to and
 * shown as hex, a serializable wrapper for one field value with typed access, and a bag of prepack
 * inputs grouped by package.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Interface
{
    [SuppressMessage("Microsoft.Naming", "CA1717")]
    public class ByteArrayValue
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public MemoryStream Data { get; set; }

        /// <summary>
        /// return the readable content for debugging
        /// </summary>
        /// <returns>string representation</returns>
        public override string ToString()
        {
            return "MemoryStream(" + new Pritatro.Common.CommonLib.DataCvt().ConvertByteArrayToHexString(Data.ToArray()) + ")";
        }

        /// <summary>
        /// append data to the end of the stream
        /// </summary>
        /// <param name="newData"></param>
        public void AppendData(ByteArrayValue newData)
        {
            // Seeking to the end first makes the new bytes follow the existing content instead of
            // overwriting it from the current position. WriteTo copies all of newData's buffer,
            // whatever its own Position is.
            Data.Position = Data.Length;
            newData.Data.WriteTo(Data);
        }
    }

    [DataContract]
    public class CPFieldData : ICPFieldData
    {
        [DataMember]
        public object Value { get; set; }

        public bool IsNull
        {
            get
            {
                return Value == null;
            }
        }

        public T GetFieldValue<T>()
        {
            // Plain cast: a stored value of another type throws InvalidCastException, and a null
            // Value throws for non-nullable value types.
            return (T)Value;
        }
    }

    public class PrepackData
    {
        public Dictionary<Package, byte[]> VAContent { get; set; }

        public KeyValuePair<Radio, Codeplug> EMRadioOnServer { get; set; }

        public PbaObject lastPba { get; set; }

        public bool IsUpgrade { get; set; }

        public Dictionary<Package, byte[]> CACertificateContent { get; set; }

        public Dictionary<Package, byte[]> TtsVAContent { get; set; }
    }
}
