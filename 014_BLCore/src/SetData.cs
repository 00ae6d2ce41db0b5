using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using BL.Core.Interface;

namespace BL.Core
{
    /// <summary>
    /// External data to represent the set data for OM CPS, which indicate the set already constructed, just need to retrieve
    /// this may be used by ui to build physical node
    /// </summary>
    [DataContract]
    public class SetData
    {
        /// <summary>
        /// Set name
        /// </summary>
        [DataMember]
        public String SetName { get; set; }

        /// <summary>
        /// whether set is multiple(true) or single(false)
        /// </summary>
        [DataMember]
        private Boolean _isMultiple;

        /// <summary>
        /// wrapper prop for _isMulitple
        /// </summary>
        public Boolean IsMultiple
        {
            get { return _isMultiple; }
            set { _isMultiple = value; }
        }

        /// <summary>
        /// Constructor, to set name and isMulitple etc.
        /// </summary>
        /// <param name="setName">Set name</param>
        /// <param name="isMulitple">whether set is multiple(true) or single(false)</param>
        public SetData(String setName, Boolean isMulitple)
        {
            // No check is done here; a null name is stored as is.
            this.IsMultiple = isMulitple;
            this.SetName = setName;
        }
    }

    public class ConstructSetDataVisitor: Visitor
    {
        public override void VisitRecSet(IRecSet set)
        {
            // Multiple means more than one original record. For example, a MaxNumOriginal of 1 or
            // 0 gives single, and 2 gives multiple.
            SetData data = new SetData(set.Name, set.MaxNumOriginal > 1);
            // Each set is inserted at the front, so the result is in reverse visit order: visiting
            // A, B, C gives C, B, A.
            this.Result.Insert(0, data);
        }

        /// <summary>
        /// One list is kept for the visitor's lifetime, so running the visitor again adds to the
        /// earlier entries.
        /// </summary>
        public IList<SetData> Result { get; } = new List<SetData>();
    }
}
