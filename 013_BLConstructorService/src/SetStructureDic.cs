namespace BL.Constructor.Service
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    using BL.Constructor.Attribute;
    using BL.DBNodeOperation;
    using BL.RFHooks;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Utility;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Refset structure
    /// </summary>
    [Serializable]
    public class SetStructureDic : Dictionary<string, DBNode>
    {
        /// <summary>
        /// Synchronization object
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Initializes a new instance of the SetStructureDic class.
        /// </summary>
        public SetStructureDic()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SetStructureDic class.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected SetStructureDic(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets or sets the element with the specified key.
        /// </summary>
        /// <param name="key">Key value</param>
        /// <param name="curPac">current PAC</param>
        /// <returns>Node instance</returns>
        public DBNode this[string key, PACType curPac]
        {
            get
            {
                DBNode retValue;

                lock (lockObj)
                {
                    // Missing keys are loaded on first access, given the common fields, and
                    // stored, so later reads of the same key return the cached node.
                    if (!this.ContainsKey(key))
                    {
                        DBNode structure = StructureCache.GetStructureFromEmbeddedResource(curPac, key);
                        StructureCache.AppendCommonProperty(structure);
                        base.Add(key, structure);
                        return structure;
                    }

                    // Existing entries are read under the lock.
                    base.TryGetValue(key, out retValue);
                }

                return retValue;
            }

            set
            {
                lock (lockObj)
                {
                    base[key] = value;
                }
            }
        }
    }
}
