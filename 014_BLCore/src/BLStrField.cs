/*
 * Keeps, for each key field of a record set, a set of distinct values and a list of repeated
 * values, so field validators can report duplicate keys. KeyFieldDocManager hands out one
 * KeyFieldSetManager per set name, and AddKey picks a KeyFieldData variant for each key field from
 * the set's type and limits. When the set changes, ValidateRecSetShallCheckKeyFields rebuilds
 * every variant's lists with consistency checking switched off, then runs the validity check for
 * each key field through the set's ConManager. The variants differ in scope: the set's own
 * records, per-parent lists, or every same-named set under TopRecSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace BL.Core
{
    //This is the specific  concrete iempremented class to handle the key field process
    [Serializable]
    [KnownType(typeof(KeyFieldDataMultipleSet))]
    [KnownType(typeof(KeyFieldDataSingleSet))]
    [KnownType(typeof(KeyFieldDataVirtualSet))]
    [DataContract(IsReference = true)]
    public abstract class KeyFieldData
    {
        //Leverage this function to construct the key field collection
        //and block invalid set name test
        public abstract void ConstructKeyData(BLRecSet recSet);

        //This is the dynamic method to retrieve dup key field value
        public abstract IList<object> GetDupValueList(IRecSet recSet);

        //This is the dynamic method to retrieve dist key field value
        public abstract HashSet<object> GetDistValueList(IRecSet recSet);

        /// <summary>
        /// Subclasses pass each record's key field, cast to BLNode, to
        /// recSet.ConManager.WillValidCheck together with a set; the virtual-set variant reaches
        /// records of every same-named set under TopRecSet.
        /// </summary>
        public abstract void WillValidateCheck(BLRecSet recSet);

        /// <summary>
        /// Looked up with GetField on every record, and matched ordinally by
        /// KeyFieldSetManager.RetrieveDupData and RetrieveDistData.
        /// </summary>
        [DataMember]
        public string KeyFieldName = string.Empty;

        public KeyFieldData(string fieldName)
        {
            KeyFieldName = fieldName;
        }
    }

    //This is the concrete data class for multiple set level..., rare usage......:)
    /// <summary>
    /// Implemented the base functions of  key field process
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class KeyFieldDataMultipleSet : KeyFieldData
    {
        //There should be some private data members be kept to construct the key field validation mechnism

        IDictionary<IRecSet, IList<object>> setDupKeyValueList;
        /// <summary>
        /// Both maps are keyed by the parent record set instance, so same-named sets under
        /// different parents keep separate lists; they are created on the first ConstructKeyData
        /// and are not DataMembers, unlike the single-set lists.
        /// </summary>
        IDictionary<IRecSet, HashSet<object>> setDistKeyValueList;

        public KeyFieldDataMultipleSet(string fieldName) : base(fieldName)
        {
        }

        public override void ConstructKeyData(BLRecSet recSet)
        {
            if (setDistKeyValueList == null)
                setDistKeyValueList = new Dictionary<IRecSet, HashSet<object>>();
            if (setDupKeyValueList == null)
                setDupKeyValueList = new Dictionary<IRecSet, IList<object>>();

            // Only this set's entries are emptied, so lists already built for other parent sets
            // stay as they are; the visitor then refills the cleared lists in place.
            if (setDistKeyValueList.Keys.Contains(recSet))
                setDistKeyValueList[recSet].Clear();
            if (setDupKeyValueList.Keys.Contains(recSet))
                setDupKeyValueList[recSet].Clear();

            // The visitor receives both dictionaries by reference, so every entry it adds lands
            // directly in this object's state; the using block disposes it after the walk.
            using (Visitor visitor = new KeyFieldVisitor(recSet.Name, KeyFieldName, setDistKeyValueList,
                setDupKeyValueList))
            {
                recSet.Accept(visitor);
            }
        }

        public override void WillValidateCheck(BLRecSet recSet)
        {
            // Unlike ConstructKeyData, this covers only recSet's own recArray and does not skip
            // records flagged IsDeleted.
            foreach (BLRecord record in recSet.recArray)
            {
                BLNode field = record.GetField(KeyFieldName) as BLNode;
                recSet.ConManager.WillValidCheck(field, recSet);
            }
        }

        public override IList<object> GetDupValueList(IRecSet recSet)
        {
            // Returns null when ConstructKeyData has never run or never met a record whose parent
            // is recSet.
            if (setDupKeyValueList == null || !setDupKeyValueList.Keys.Contains(recSet))
                return null;
            return setDupKeyValueList[recSet];
        }

        public override HashSet<object> GetDistValueList(IRecSet recSet)
        {
            if (setDistKeyValueList == null || !setDistKeyValueList.Keys.Contains(recSet))
                return null;
            return setDistKeyValueList[recSet];
        }

        //Only constructed for direct children records if is multiple set,
        //And construct and validate all records if is root/single set
        private class KeyFieldVisitor : Visitor
        {
            private readonly string _setName;
            private readonly string _fieldName;
            private readonly IDictionary<IRecSet, IList<object>> _setDupKeyValueList;
            private readonly IDictionary<IRecSet, HashSet<object>> _setDistKeyValueList;

            public KeyFieldVisitor(string setName, string fieldName,
                IDictionary<IRecSet, HashSet<object>> setDistKeyValueList,
                IDictionary<IRecSet, IList<object>> setDupKeyValueList)
            {
                _setName = setName;
                _fieldName = fieldName;
                _setDupKeyValueList = setDupKeyValueList;
                _setDistKeyValueList = setDistKeyValueList;
            }

            /// <summary>
            /// Records whose parent set has another name are ignored; for a match, the parent gets
            /// empty lists on first sight, the first occurrence of a value goes into the distinct
            /// set and every later one into the duplicate list. Example: values A, B, A, A give
            /// distinct {A, B} and duplicates [A, A].
            /// </summary>
            public override void VisitRecord(IRecord set)
            {
                var parentSet = set.Parent as IRecSet;
                if (set.Parent.Name != _setName)
                    return;
                if (!_setDistKeyValueList.Keys.Contains(parentSet))
                    _setDistKeyValueList.Add(parentSet, new HashSet<object>());
                if (!_setDupKeyValueList.Keys.Contains(parentSet))
                    _setDupKeyValueList.Add(parentSet, new List<object>());

                object keyFieldValue = GetKeyFieldValue(set);

                if (!_setDistKeyValueList[parentSet].Contains(keyFieldValue))
                    _setDistKeyValueList[parentSet].Add(keyFieldValue);
                else
                    _setDupKeyValueList[parentSet].Add(keyFieldValue);
            }

            private object GetKeyFieldValue(IRecord record)
            {
                // String, integer and reference fields give their Value; any other field type, or
                // no field of that name, leaves string.Empty, so all such records share one key
                // value and count as duplicates of each other.
                object fieldValue = string.Empty;
                IField retrivedField = record.GetField(_fieldName);
                if (retrivedField is IStrField)
                    fieldValue = ((IStrField)retrivedField).Value;
                else if (retrivedField is IIntegerField)
                    fieldValue = ((IIntegerField)retrivedField).Value;
                else if (retrivedField is IRefField)
                    fieldValue = ((IRefField)retrivedField).Value;
                return fieldValue;
            }
        }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class KeyFieldDataSingleSet : KeyFieldData
    {
        #region Private Data Members
        /// <summary>
        /// Unlike the other two variants, these lists are DataMembers and so travel with the object
        /// when it is serialized.
        /// </summary>
        [DataMember]
        List<object> dupKeyValueList;
        [DataMember]
        HashSet<object> distKeyValueList;

        #endregion
        public KeyFieldDataSingleSet(string fieldName) : base(fieldName)
        {
        }

        public override void ConstructKeyData(BLRecSet recSet)
        {
            ConstructKeyDataPerGlobal(recSet);
        }

        private void ConstructKeyDataPerGlobal(BLRecSet recSet)
        {

            // Both lists are created on first use and emptied; ConstructKeyDataForInputRecords
            // empties them again, so the result is the same either way.
            if (dupKeyValueList == null)
                dupKeyValueList = new List<object>();
            dupKeyValueList.Clear();
            if (distKeyValueList == null)
                distKeyValueList = new HashSet<object>();
            distKeyValueList.Clear();

            ConstructKeyDataForInputRecords(recSet, KeyFieldName, dupKeyValueList, distKeyValueList);
        }

        /// <summary>
        /// The recSet argument is ignored: this variant holds a single pair of lists per key field,
        /// and returns null until ConstructKeyData first runs.
        /// </summary>
        public override IList<object> GetDupValueList(IRecSet recSet)
        {
            return this.dupKeyValueList;
        }

        public override HashSet<object> GetDistValueList(IRecSet recSet)
        {
            return this.distKeyValueList;
        }

        public override void WillValidateCheck(BLRecSet recSet)
        {

            foreach (BLRecord record in recSet.recArray)
            {
                BLNode field = record.GetField(KeyFieldName) as BLNode;

                recSet.ConManager.WillValidCheck(field, recSet);
            }
        }

        /// <summary>
        /// Scans only recSet.recArray, skipping records flagged IsDeleted, and needs every record
        /// to be a BLRecord because IsDeleted is read through that cast. Example: values 5, 7, 5, 5
        /// with the last record deleted give distinct {5, 7} and duplicates [5].
        /// </summary>
        protected static void ConstructKeyDataForInputRecords(BLRecSet recSet, string keyField,
                                                              IList<object> dupValueList,
                                                              HashSet<object> distValueList)
        {
            dupValueList.Clear();

            distValueList.Clear();

            foreach (IRecord record in recSet.recArray)
            {
                if (!(record as BLRecord).IsDeleted)
                {
                    object fieldValue = String.Empty;
                    IField retrivedField = record.GetField(keyField);
                    if (retrivedField is IStrField)
                        fieldValue = (retrivedField as IStrField).Value;
                    else if (retrivedField is IIntegerField)
                        fieldValue = (retrivedField as IIntegerField).Value;
                    else if (retrivedField is IRefField)
                        fieldValue = (retrivedField as IRefField).Value;
                    // Values compare with object equality, so the first copy of each value lands
                    // in distValueList and every later copy is appended to dupValueList.
                    if (distValueList.Contains(fieldValue))
                        dupValueList.Add(fieldValue);
                    else
                        distValueList.Add(fieldValue);
                }
            }
        }
    }

    /// <summary>
    /// Gathers key values from every record, anywhere under TopRecSet, whose parent set has the
    /// given set's name, so uniqueness spans all instances of a repeated set in one pair of lists;
    /// neither list is a DataMember.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class KeyFieldDataVirtualSet : KeyFieldData
    {
        #region Private Data Members
        List<object> dupKeyValueList;
        HashSet<object> distKeyValueList;

        #endregion

        public KeyFieldDataVirtualSet(string fieldName) : base(fieldName)
        {
        }

        public override void ConstructKeyData(BLRecSet recSet)
        {
            // Starting from the top set rather than recSet lets the walk reach same-named sets in
            // other branches of the tree.
            IRecSet topRecSetNode = recSet.TopRecSet;

            if (dupKeyValueList == null)
                dupKeyValueList = new List<object>();
            dupKeyValueList.Clear();
            if (distKeyValueList == null)
                distKeyValueList = new HashSet<object>();
            distKeyValueList.Clear();

            using (Visitor visitor = new KeyFieldVisitor(recSet.Name, KeyFieldName, distKeyValueList, dupKeyValueList))
            {
                topRecSetNode.Accept(visitor);
            }
        }

        public override IList<object> GetDupValueList(IRecSet recSet)
        {
            return this.dupKeyValueList;
        }

        public override HashSet<object> GetDistValueList(IRecSet recSet)
        {
            return this.distKeyValueList;
        }

        /// <summary>
        /// Rechecks records in all same-named sets, not only recSet's own, so a value that became
        /// unique or duplicate elsewhere is revalidated too.
        /// </summary>
        public override void WillValidateCheck(BLRecSet recSet)
        {
            IRecSet topRecSetNode = recSet.TopRecSet;

            using (Visitor visitor = new KeyFieldValidateVisitor(recSet.Name, KeyFieldName, recSet))
            {
                topRecSetNode.Accept(visitor);
            }
        }

        private class KeyFieldVisitor : Visitor
        {
            private readonly string _setName;
            private readonly string _fieldName;
            private readonly IList<object> _dupKeyValueList;
            private readonly HashSet<object> _distKeyValueList;

            public KeyFieldVisitor(string setName, string fieldName, HashSet<object> distKeyValueList,
                IList<object> dupKeyValueList)
            {
                _setName = setName;
                _fieldName = fieldName;
                _dupKeyValueList = dupKeyValueList;
                _distKeyValueList = distKeyValueList;
            }

            public override void VisitRecord(IRecord set)
            {
                // Records from every matching set feed the same two lists, with no split by
                // parent.
                if (((set.Parent as IRecSet).Name != _setName))
                    return;

                object keyFieldValue = GetKeyFieldValue(set);
                if (!_distKeyValueList.Contains(keyFieldValue))
                    _distKeyValueList.Add(keyFieldValue);
                else
                    _dupKeyValueList.Add(keyFieldValue);
            }

            private object GetKeyFieldValue(IRecord record)
            {
                object fieldValue = string.Empty;
                IField retrivedField = record.GetField(_fieldName);
                if (retrivedField is IStrField)
                    fieldValue = ((IStrField)retrivedField).Value;
                else if (retrivedField is IIntegerField)
                    fieldValue = ((IIntegerField)retrivedField).Value;
                else if (retrivedField is IRefField)
                    fieldValue = ((IRefField)retrivedField).Value;
                return fieldValue;
            }
        }

        private class KeyFieldValidateVisitor : Visitor
        {
            private readonly string _setName;
            private readonly string _fieldName;
            private readonly BLRecSet _recSet;
            public KeyFieldValidateVisitor(string setName, string fieldName, BLRecSet recSet)
            {
                _setName = setName;
                _fieldName = fieldName;
                _recSet = recSet;
            }

            /// <summary>
            /// The set that started the check, not the visited record's own parent, is passed to
            /// WillValidCheck for every matching record.
            /// </summary>
            public override void VisitRecord(IRecord set)
            {
                if (((set.Parent as IRecSet).Name != _setName))
                    return;

                BLNode field = set.GetField(_fieldName) as BLNode;

                _recSet.ConManager.WillValidCheck(field, _recSet);
            }
        }
    }

    //This is the key field manager control and maintain all its private data members into the internal structure
    //It will be lot of details about the machanism handling the key field process, m..
    [DataContract(IsReference = true)]
    [Serializable]
    public class KeyFieldDocManager
    {
        /// <summary>
        /// One KeyFieldSetManager per set name, shared by every instance of that set in the
        /// document.
        /// </summary>
        [DataMember] private readonly IDictionary<string, KeyFieldSetManager> docSetKeyManagers =
            new Dictionary<string, KeyFieldSetManager>();

        /// <summary>
        /// Guards the look-up and insert in GetKeyManagerOfSet, so two threads asking for the same
        /// new name get the same manager.
        /// </summary>
        [DataMember] private readonly object lockObject = new object();

        /// <summary>
        /// Returns the stored manager for setName, or creates, stores and returns an empty one;
        /// names compare with the dictionary's default comparer, so matching is case-sensitive.
        /// </summary>
        internal KeyFieldSetManager GetKeyManagerOfSet(string setName)
        {
            lock (lockObject)
            {
                if (docSetKeyManagers.Keys.Contains(setName))
                    return docSetKeyManagers[setName];
                var setKeyFieldManager = new KeyFieldSetManager();
                docSetKeyManagers.Add(setName, setKeyFieldManager);
                return setKeyFieldManager;
            }
        }
    }


    //This is the key field manager control its private data members into the internal structure
    //It will be lot of details about the machanism handling the key field process
    [DataContract(IsReference = true)]
    [Serializable]
    public class KeyFieldSetManager
    {
        /// <summary>
        /// Null until the first AddKey; ShallCheck stays false while it is null or empty.
        /// </summary>
        [DataMember]
        private IList<KeyFieldData> keyFieldCollection;

        //This interface will be call when its doc structure is changed 
        //Properly leverage this function to validate all keyfields to reconstruct all keyfield manager based on current doc structure
        //The priority to adjusting this keyfield manager should be lower than IsParamFilled and IsCaseFilled
        //in validate procedure.
        public void ValidateRecSetShallCheckKeyFields(BLRecSet recSet, INode triggerNode = null)
        {
            // A document in NoOperation mode raises INVALID_OPERATION, so an operation mode must
            // be set before key fields are validated.
            if (recSet.DocOperationMode == OperationMode.NoOperation)
            {
                throw new LegacyCommonException(CommonErrorCode.INVALID_OPERATION, "calling sequence error.");
            }

            if (!ShallCheck)
                return;

            // A trigger that is neither the set itself nor one of its key fields cannot change key
            // values, so the rebuild is skipped; a null trigger always rebuilds.
            if ((triggerNode != null) && (triggerNode != recSet) && !AllKeyFields.Contains(triggerNode.Name))
                return;

            // The rebuild has to come first, because the field checks read the duplicate and
            // distinct lists it produces.
            ReInitializeSetKeyManagerIfHas(recSet);
            ValidateCheckForAllKeyFieldsOfSetIfHas(recSet);
        }

        public void ReInitializeSetKeyManagerIfHas(BLRecSet recSet)
        {
            if (!ShallCheck)
                return;

            ConstructKeyCollection(recSet);
        }

        public bool ShallCheck
        {
            get { return (keyFieldCollection != null && keyFieldCollection.Count > 0); }
        }

        /// <summary>
        /// Non-multiple sets and multiple sets with MaxNumOriginal 1 get the single-set variant;
        /// other multiple sets get the per-parent variant when limited, else the virtual one.
        /// Example: a multiple set with MaxNumOriginal 5 and limited false gets
        /// KeyFieldDataVirtualSet. Adding the same name twice stores two entries, and the later
        /// SingleOrDefault look-ups then throw.
        /// </summary>
        public void AddKey(IRecSet set, string name, bool limited)
        {
            if (keyFieldCollection == null)
                keyFieldCollection = new List<KeyFieldData>();

            KeyFieldData keyFieldAdd = null;
            if (set.RecSetType != SetType.Multiple)
            {
                keyFieldAdd = new KeyFieldDataSingleSet(name);
            }
            else if (set.RecSet.MaxNumOriginal == 1)
            {
                keyFieldAdd = new KeyFieldDataSingleSet(name);
            }
            else if (limited)
            {
                keyFieldAdd = new KeyFieldDataMultipleSet(name);
            }
            else
            {
                keyFieldAdd = new KeyFieldDataVirtualSet(name);
            }

            keyFieldCollection.Add(keyFieldAdd);
        }

        //This method will crash when no KeyField added, just test the database initialization 
        public IList<object> RetrieveDupData(string name, IRecSet curSet)
        {
            // Returns null when no key field has this name; matching is ordinal and
            // case-sensitive.
            var itemFound = keyFieldCollection.SingleOrDefault(item => string.Equals(item.KeyFieldName, name, StringComparison.Ordinal));
            return itemFound != null ? itemFound.GetDupValueList(curSet) : null;
        }

        //This method will return null when no KeyField added, just for test 
        public HashSet<object> RetrieveDistData(string name, IRecSet curSet)
        {
            if (keyFieldCollection == null)
                return null;

            var itemFound = keyFieldCollection.SingleOrDefault(item => string.Equals(item.KeyFieldName, name, StringComparison.Ordinal));
            return itemFound != null ? itemFound.GetDistValueList(curSet) : null;
        }

        public IList<string> AllKeyFields
        {
            get { return keyFieldCollection.Select(item => item.KeyFieldName).ToList(); }
        }

        private void ConstructKeyCollection(IRecSet recSet)
        {
            // recSet must be a BLRecSet; the finally block re-enables consistency checking even
            // when a ConstructKeyData call throws.
            IConsChecking consCheckObj = (recSet as BLRecSet).ConManager.ConsChecking;
            try
            {
                consCheckObj.DisableConsChecking();
                foreach (KeyFieldData keyFieldData in keyFieldCollection)
                {
                    keyFieldData.ConstructKeyData(recSet as BLRecSet);
                }
            }
            finally
            {
                consCheckObj.EnableConsChecking();
            }
        }

        private void ValidateCheckForAllKeyFieldsOfSetIfHas(BLRecSet recSet)
        {
            if (ShallCheck)
            {
                foreach (KeyFieldData keyFieldData in keyFieldCollection)
                {
                    keyFieldData.WillValidateCheck(recSet);
                }
            }
        }
    }
}
