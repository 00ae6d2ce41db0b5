/*
 * Carries one handler's input: the sync data type, an untyped source dictionary, the radio and the
 * pac context identifier.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class SyncDataHandlerContract
    {
        public SyncDataTypes SyncDataType { get; set; }

        public IDictionary DataSource { get; set; }

        public Radio Radio { get; set; }
        /// <summary>
        /// context pac identifier
        /// </summary>
        public PacIdentifier Pac { get; set; }
    }

}
