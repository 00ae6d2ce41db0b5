using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CommonLib;

namespace BL.Compile.Interface
{
    /// <summary>
    /// CompileUtility.SetupCompileReference fills only ReferRecord and ResolveStatus. The rest keep
    /// defaults: ReferenceIndex is 0 and IshItemName equals IshItemName.Null.
    /// </summary>
    public class ReferenceValue
    {
        /// <summary>
        /// Determines the ReferenceType
        /// </summary>
        public ReferenceType ReferenceType { get; set; }

        /// <summary>
        /// the actual record refered
        /// </summary>
        public BL.Core.Interface.IRecord ReferRecord { get; set; }

        /// <summary>
        /// Determine whether this field exist in structure.
        /// sometimes people may mis-typed.
        /// </summary>
        public bool FieldNotExistInCP { get; set; }
        
        /// <summary>
        /// Determine the ResolveStatus
        /// </summary>
        public ResolvedStatus ResolveStatus { get; set; }

        
        /// <summary>
        /// Determine if we should prepend a value, i.e. Scan-List --> Conv-Channel, 
        /// in the music definition, if a scanlist referred a conv channel, we should prepend a value with 0, 
        /// which means conv channel will be treated as a "One-Channel" scanlist
        /// </summary>
        public bool IsPrependValue { get; set; }


        /// <summary>
        /// Determines the Index!
        /// </summary>
        public int ReferenceIndex { get; set; }

        /// <summary>
        /// Determines the IshItemName!
        /// </summary>
        public IshItemName IshItemName { get; set; }

    }
}
