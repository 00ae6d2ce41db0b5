/*
 * Keeps a node's named children in a dictionary keyed by child name, with lookups, typed views and
 * tree traversal over that map. Children enter through the private AddChild, which sets each
 * child's Parent and caches the children named "Configs" and "Radios". From outside, a child can
 * only be added while the document helper is in construct mode. Visitors see a header call, every
 * child, then a closing call. Clone builds a deep copy with a fresh identifier, and Dispose
 * disposes all children and drops the map.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Utility;

namespace BL.Core {
    [System.Serializable]
    [DataContract(IsReference = true),System.Diagnostics.DebuggerDisplay("{FullRelPath} {UIName} {Identifier} TieredOut<{TieredOut}>") ]
    public class BLNodeSet : BLNode, INodeSet {
        #region identifier
        private System.Guid _identifier;		
        /// <summary>
        /// Created on first read when still empty, so callers never see Guid.Empty.
        /// </summary>
        public System.Guid Identifier { get
		{
			if (System.Guid.Empty == _identifier) {
				_identifier = System.Guid.NewGuid();
			}
			return _identifier;
		} }	

		/// <summary>
		/// change identifier
		/// </summary>
		public void ResetIdentifier()
		{
			// Clone calls this so a copy never shares the source's identifier.
			_identifier = System.Guid.NewGuid();
		}
		#endregion

        #region Node property
        [DataMember]
        internal bool _IsRootNode;


        #endregion

        [DataMember]
        private BLNode _cacheConfigsSet;
        /// <summary>
        /// Null until a child named "Configs" passes through the private AddChild.
        /// </summary>
        public BLNode ConfigsSet
        {
            get
            {
                return _cacheConfigsSet;
            }
        }
        [DataMember]
        private BLNode _cacheRadiosSet;
        public BLNode RadiosSet
        {
            get
            {
                return _cacheRadiosSet;
            }
        }

        #region construct

        internal IDictionary<string, BLNode> ChildrenMap
        {
            get { return childrenMap; }
            set { childrenMap = value; }
        }

        /// <summary>
        /// Only the field reference is volatile; Dispose sets it to null, which is why readers
        /// below check for null.
        /// </summary>
        [DataMember] private volatile IDictionary<string, BLNode> childrenMap = new Dictionary<string, BLNode>();
        #endregion

        public BLNodeSet(string name) : base(name)
        {
        }
		
		~BLNodeSet()
		{
			Dispose(false);
		}

        #region INode

        public override bool IsTheRootNode()
        {
            return _IsRootNode;
        }

        public override INode[] Children
        {
            get
            {
                INode[] children = null;

                // A disposed set has a null map and yields an empty array here.
                if (childrenMap == null)
                {
                    return new INode[0];
                }
                
                children = new INode[childrenMap.Count];
                int index = 0;
                IEnumerator itor = childrenMap.GetEnumerator();

                // Order follows the dictionary's enumeration, not any name order.
                while (itor.MoveNext())
                {
					var k = (KeyValuePair<string, BLNode>)itor.Current;
					children[index] = k.Value;
                    index++;
                }

                return children;
            }
        }

        public override INode GetChild(string name)
        {
            return GetChildByName(name);
        }

        public override TNode GetChildNotNull<TNode>(string name)
        {
            BLNode node = GetChildByName(name);
            // Missing names give a NullValueError that carries this set's FullPath.
            if (node == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullValueError, $"Unable to find child {name} in {FullPath}");
            }
            else
            {
                return node.Cast<TNode>();
            }
        }

        private BLNode GetChildByName(string name)
        {
            BLNode node = null;
            // With a null map TryGetValue is skipped, so the result stays null.
            childrenMap?.TryGetValue(name, out node);
            return node;
        }

        public override bool IsExistingChild(string name)
        {
            return childrenMap != null && childrenMap.ContainsKey(name);
        }


        //------add child

        public override void AddChild(INode child)
        {
            // Only the document helper's construct mode allows this public entry.
            if (!_documentHelper.IsInConstruct)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidUsedMethod, "you could not add child if not in construct mode to recSet");
            }

            BLNode node = child as BLNode;
            AddChild(node);

            // Record-set children are also registered with the document helper, after they are
            // added to the map.
            if (child is IRecSet)
            {
                _documentHelper.UpdateDicSet(child as IRecSet);
            }
        }
        #endregion

        public IDictionary<string, IField> FieldsCollection {
            get {
                // A new filtered copy is built on each read, so adding to or removing from it
                // leaves the children unchanged.
                IDictionary<string, IField> retMap = new Dictionary<string, IField>();
                if (ChildrenMap != null) {
                    foreach (KeyValuePair<string, BLNode> k in ChildrenMap) {
                        if (k.Value is IField) {
                            retMap.Add(k.Key, k.Value as IField);
                        }
                    }
                }                             
                return retMap;
            }
        }
        public IDictionary<string, IRecSet> SetsCollection {
            get {
                IDictionary<string, IRecSet> retMap = new Dictionary<string, IRecSet>();
                if (ChildrenMap != null) {
                    foreach (KeyValuePair<string, BLNode> k in ChildrenMap) {
                        if (k.Value is IRecSet) {
                            retMap.Add(k.Key, k.Value as IRecSet);
                        }
                    }
                }
                return retMap;
            }
        }

        public override void Accept(Visitor v)
        {
            // The header comes first and VisitRootNode comes after every child has been visited.
            v.VisitRootNodeHeader(this);            

            if (v.InParallel)
            {
                // Parallel.ForEach returns only when all children are done, so the closing call
                // still comes last; the one visitor is shared by children running at the same
                // time.
                Parallel.ForEach(ChildrenMap.Values, item => {
                    item.Accept(v);
                });

            }
            else {
                // encapsulate loop
                foreach (BLNode item in ChildrenMap.Values) {
                    item.Accept(v);
                }
            }

            v.VisitRootNode(this);
        }

        /// <summary>
        /// from deep to top
        /// </summary>
        public override void AcceptFromLeaf2Top(Visitor v)
        {
            // Only the root passes this check, and it then does nothing.
            if (!_IsRootNode)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidNodePath, "enter unknown path");
            }   
        }

        public IField this[string key] {
            get {
                // Gives null both when the name is missing and when the child is not an IField.
                return GetChildByName(key) as IField;
            }
        }

        #region user define constraint method
        [Constraint("ActiveValueSetter")]
        public ConsMethodInfo ConActiveValueSetter
        {
            get {
                return RetrieveSingleConsMethodInfo("ActiveValueSetter");
            }
        }
        #endregion

        public override object Clone() {
            BLNodeSet newNodeSet = base.Clone() as BLNodeSet;
            newNodeSet.ResetIdentifier();
            // A fresh map keeps the copy from sharing children with the source.
            newNodeSet.childrenMap = new Dictionary<string, BLNode>();
            foreach (BLNode item in ChildrenMap.Values) {                
                // Going through the private AddChild skips the construct-mode check, sets each
                // copy's Parent to the new set and re-caches copies named "Configs" or "Radios".
                newNodeSet.AddChild(item.Clone() as BLNode);
            }
            return newNodeSet;
        }

        public override bool UIValid
        {
            get { return true; }
        }

        //only used by operation clone， do not call it elsewhere
        public override void AcceptStructureOnly(Visitor v) {
            // Records are visited before their children (pre-order), with no header or closing
            // call.
            if (this is IRecord) {
                v.VisitRecord(this as IRecord);
            }
            foreach (BLNode item in ChildrenMap.Values) {
                item.AcceptStructureOnly(v);
            }
        }

        private void AddChild(BLNode part)
        {
            try
            {
                // Dictionary.Add throws on a duplicate name before Parent or the caches change.
                // Example: adding a second "Radios" fails and _cacheRadiosSet keeps the first one.
                childrenMap.Add(part.Name, part);
                part.Parent = this;
                switch (part.Name)
                {
                    case "Configs":
                        _cacheConfigsSet = part;
                        break;
                    case "Radios":
                        _cacheRadiosSet = part;
                        break;
                    default: break;
                }
            }catch(System.Exception e)
            {
                // The duplicate or other failure is wrapped as AddExistedElementToCollection,
                // logged, then rethrown.
                LegacyCommonException e2 = new LegacyCommonException(CommonErrorCode.AddExistedElementToCollection, $"Part.Name: \'{part.Name}\'", e); // the last parameter is inner exception
                BlLogManager.GetLogger("Exception_Logger").Error(e2, "AddChild Failed");
                throw e2;
            }
        }

        //encapsulate logic which is only for next node 
        protected override BLNode GoToNextNodeByName(string name) {
            // Path walking moves only to direct children, by exact name.
            return GetChildByName(name);
        }

        protected override void Dispose(bool disposing)
        {
			if(childrenMap != null)
			{
				// Children are disposed whatever the disposing flag is, including when the
				// finalizer calls this.
				foreach(BLNode node in childrenMap.Values)
				{
					node.Dispose();
				}

				childrenMap.Clear();
				// After this, Children is empty and lookups return null.
				childrenMap = null;
			}
			
			base.Dispose(disposing);
        }

        public void Clean()
        {
            // Empties the map without disposing children or clearing the Configs/Radios caches.
            childrenMap?.Clear();
        }
    }
}
