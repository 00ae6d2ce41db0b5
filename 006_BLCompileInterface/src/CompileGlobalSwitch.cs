using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using Pritatro.Common.Communication.Pba;

namespace BL.Compile.Interface
{
    /// <summary>
    /// All compile related global static switch is here
    /// </summary>
    public static class CompileGlobalSwitch
    {
        /// <summary>
        /// Set this switch to turn on/off embedded set adding-defaults feature
        /// Don't add default/ignore-adding-default due to WI 502008
        /// </summary>
        public static bool WhetherAppendDefaultRecordsForNewEmbeddedSet { get; set; } = true;

        /// <summary>
        /// Set this switch to turn on/off labtoool embedded set adding-defaults feature
        /// Don't add default/ignore-adding-default due to WI 502008
        /// </summary>
        public static bool WhetherAppendDefaultRecordsForLabtoolEmbeddedSet { get; set; } = true;

    }
}
