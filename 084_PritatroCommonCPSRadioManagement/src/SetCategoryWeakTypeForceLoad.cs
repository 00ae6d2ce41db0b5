/*
 * Presents the wrapper records of a force-load record set as sets. Each record in a separate
 * embedded record set points at one wrapper through a reference field. A dictionary keyed by
 * wrapper UUID pairs each wrapper with its embedded record. The constructor creates any missing
 * wrappers. The add and copy paths create paired records and record the pairs, and removal drops
 * them. BuildSets rebuilds the pairing from the embedded records' reference fields, reuses
 * matching SetForceload objects and attaches each set's embedded record. Move and copy checks act
 * on a set rebuilt from the embedded record, and add limits take the smaller threshold of the two
 * record sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using BL.Core.Interface;
using RMCBLL;
using RMCBLL.Interfaces;
using System.Diagnostics.CodeAnalysis;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// The base class is given the force-load record set, so the inherited RecSet holds the wrapper
    /// records. Every override here also keeps the embedded record set and the pairing dictionary
    /// in step.
    /// </summary>
    internal class SetCategoryWeakTypeForceLoad : SetCategoryWeakTypeNormal
    {
        /// <summary>
        /// Key is a wrapper record UUID, value is the UUID of the embedded record that refers to
        /// it. Dictionary.Add throws on a duplicate key, which is why RefreshMappingTable checks
        /// ContainsKey before adding.
        /// </summary>
        protected Dictionary<string, string> forceRecordToEmbeddedRecordMap;
        /// <summary>
        /// Wrapper records in the order their embedded records are visited. RefreshMappingTable
        /// rebuilds this list, and GetRecords hands it to BuildSets as the records to show.
        /// </summary>
        private readonly List<IRecord> wrapForceloadRecords;
        private readonly IRecSet embeddedRecSet;
        /// <summary>
        /// Field of each embedded record whose IRefField value holds the UUID of its wrapper
        /// record.
        /// </summary>
        private readonly string refFieldName;        
        /// <summary>
        /// Not read here except to pass unchanged into every SetForceload that BuildSets creates.
        /// </summary>
        private readonly List<string> expendFieldNameList;

        //override all method in SetCategorWeakType

        //IRecSet forceLoadRecSet contains everything by default, IRecSet embeddedRecSet only contains those to be wrapped
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SetCategoryWeakTypeForceLoad(IRecSet embeddedRecSet, IRecSet forceLoadRecSet, string refFieldName, List<string> ExpendFeildNameList)
            : base(forceLoadRecSet)
        {
            // The base constructor has already run by this point, so embeddedRecSet and the
            // dictionary were still null during it; UITotalNum and UIName test embeddedRecSet for
            // null.
            this.embeddedRecSet = embeddedRecSet;
            this.refFieldName = refFieldName;
            this.expendFieldNameList = ExpendFeildNameList;
            // The dictionary must exist before the loop below, because AddForceLoadRecordAndSelect
            // adds each new pair to it.
            forceRecordToEmbeddedRecordMap = new Dictionary<string, string>();
            wrapForceloadRecords = new List<IRecord>();
            // Only embedded records whose reference field
            // SetCategoryForceLoad.ShouldCreateNewForceLoadRecord accepts get a new wrapper. A
            // failure to add one throws out of the constructor.
            foreach (IRecord record in embeddedRecSet.Children.OfType<IRecord>())
            {
                IRefField rf = record[refFieldName] as IRefField;

                if (SetCategoryForceLoad.ShouldCreateNewForceLoadRecord(rf))
                {
                    AddForceLoadRecordAndSelect(rf, record);
                }
            }           
        }

        public override int UITotalNum
        {
            get
            {
                // Counts sets through the embedded record set, not the wrapper record set held by
                // the base.
                return embeddedRecSet == null ? 0 : embeddedRecSet.UITotalNum;
            }
        }

        public override string UIName
        {
            get
            {
                if ((embeddedRecSet != null) && (!string.IsNullOrEmpty(embeddedRecSet.Name)))
                {
                    // The resource key is the embedded set's name with an "ID_Set_" prefix, so a
                    // set named Zone is looked up as "ID_Set_Zone".
                    return PacResourceFactory.Instance().GetStringByResourceID("ID_Set_" + embeddedRecSet.Name, null);
                }

                return base.UIName;
            }
        }

        public override AddSetsContext PreAddOneSet()
        {
            List<CPSMessage> errorList;

            // Goes on to the base when the category is single-instance at its maximum, or when the
            // pool check allows one more embedded record. The error text is only built after both
            // tests failed, so the pool check has filled errorList.
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this)
                || ConfigEditorUtility.CanAddSetForMaxPoolNumber(embeddedRecSet, 1, out errorList))
            {
                return base.PreAddOneSet();
            }

            string msg = ConfigEditorUtility.GenerateErrorInfo(errorList, CPSMessage.ErrorLevel.Error);
            throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RadioCPSCantAddOneSet, UIName, msg));
        }

        public override bool CanAddOneSet(AddSetsContext context)
        {
            return SetCategoryForceLoad.CanAddSet(this, embeddedRecSet, context);
        }
               
        public override void AddOneSet(AddSetsContext context = null)
        {
            // Kept so a failed add can restore the selection after the sets are refreshed.
            Set backupActiveSet = ActiveSet;

            AddSetWithWeakTypeContext addSetWithWeakTypeContext = context as AddSetWithWeakTypeContext;

            // A count of zero or less does nothing and leaves the modify flag untouched.
            if (addSetWithWeakTypeContext.SetCount > 0)
            {
                // Set before any record is added, so the document stays marked as modified even if
                // adding fails part way.
                RecSet.Document.SetModifyFlag();

                try
                {
                    for (int i = 0; i < addSetWithWeakTypeContext.SetCount; i++)
                    {
                        // The wrapper is created first, with SetKey mapped to the key found for
                        // the chosen display name. Its UUID is then written into a new embedded
                        // record's reference field, and the pair is recorded.
                        IRecord wrapRecord = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecordWithInputData(
                                RecSet, new List<KeyValuePair<string, object>>()
                                {
                                    new KeyValuePair<string, object>(
                                        addSetWithWeakTypeContext.SetKey, addSetWithWeakTypeContext.DisplayNameToKeyMapList[addSetWithWeakTypeContext.SelectedSetType] )
                                });

                        IRecord embeddedRecord = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(embeddedRecSet);

                        ((embeddedRecord as IRecord)[refFieldName] as IRefField).Value = wrapRecord.UUID;

                        //fill mapping table
                        forceRecordToEmbeddedRecordMap.Add(wrapRecord.UUID, embeddedRecord.UUID);
                    }

                    // Names are given once, for all SetCount new wrapper records together.
                    InitAddedSetName(RecSet, addSetWithWeakTypeContext.SetCount);
                }
                catch (CommonException)
                {
                    // Refresh(false) rebuilds the sets from the current records before the old
                    // selection is restored. CommonException passes through unchanged, while any
                    // other exception is replaced by an adding-set error.
                    Refresh(false);
                    ActiveSet = backupActiveSet;
                    throw;
                }
                catch (Exception)
                {
                    Refresh(false);
                    ActiveSet = backupActiveSet;
                    throw new LegacyCommonException(CommonErrorCode.RMCAddingSetFailed, Resources.RMC_Title_AddSet);
                }
            }
        }

        public override bool CanPreAddMultipleSets()
        {
            if (!base.CanPreAddMultipleSets())
            {
                return false;
            }

            // A shareable category only needs the base check. Otherwise the target set type found
            // for Name must exist and support adding several sets.
            if (!IsShareable)
            {
                var tINormalSetType = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfoByTargetSet(Name);

                return tINormalSetType != null && tINormalSetType.IsSupportAddMultiSets;
            }

            return true;
        }

        public override AddSetsContext PreAddMultipleSets()
        {
            List<CPSMessage> errorList;
            

            // Same test as PreAddOneSet, again checking room for only one embedded record.
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this)
                || ConfigEditorUtility.CanAddSetForMaxPoolNumber(embeddedRecSet, 1, out errorList))
            {
                return base.PreAddMultipleSets();
            }

            string msg = ConfigEditorUtility.GenerateErrorInfo(errorList, CPSMessage.ErrorLevel.Error);
            throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RadioCPSCantAddOneSet, UIName, msg));
        }

        public override int AddMultipleSets(AddMultipleSetsContext context)
        {
            int addedMultipleSetsNumber = 0;

            Set backupActiveSet = ActiveSet;

            if (context.AddSetsNumber.HasValue && context.AddSetsNumber.Value > 0)
            {
                RecSet.Document.SetModifyFlag();

                try
                {
                    // Caps the loop. For example, 10 requested sets with a threshold of 4 add at
                    // most 4.
                    int maxSetsNumThresold = GetPossbileAddMultipleSetsNumThreshold();

                    for (int i = 0; i < context.AddSetsNumber.Value && i < maxSetsNumThresold; i++)
                    {
                        // Any failure inside one iteration ends the loop quietly. The sets added
                        // so far stay and are counted.
                        try
                        {
                            List<KeyValuePair<string, object>> inputTypes
                                = new List<KeyValuePair<string, object>>()
                                {
                                    new KeyValuePair<string, object>(context.SetKey, context.DisplayNameToKeyMapList[context.SelectedSetType])
                                };

                            // Stops before creating anything once the wrapper record set refuses
                            // another record of the chosen type.
                            if (!RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecordWithInputType(RecSet, inputTypes[0]))
                            {
                                break;
                            }

                            // Unlike AddOneSet, the embedded record is created before the wrapper
                            // here. They are then linked the same way.
                            IRecord embeddedRecord = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(embeddedRecSet);

                            IRecord wrapRecord = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecordWithInputData(RecSet, inputTypes);

                            ((embeddedRecord as IRecord)[refFieldName] as IRefField).Value = wrapRecord.UUID;

                            //fill mapping table
                            forceRecordToEmbeddedRecordMap.Add(wrapRecord.UUID, embeddedRecord.UUID);

                            addedMultipleSetsNumber++;
                        }
                        catch
                        {
                            break;
                        }
                    }

                    // Names only as many wrapper records as were actually added.
                    InitAddedSetName(RecSet, addedMultipleSetsNumber);
                }
                catch (CommonException)
                {
                    Refresh(false);
                    ActiveSet = backupActiveSet;
                    throw;
                }
                catch (Exception)
                {
                    Refresh(false);
                    ActiveSet = backupActiveSet;
                    throw new LegacyCommonException(CommonErrorCode.RMCAddingMultipleSetsFailed, Resources.RMC_Title_AddSet);
                }
            }

            // Runs even when no sets were requested: sets are rebuilt and the last one becomes
            // active.
            Refresh(false);
            ActiveSet = Sets.Last();
            return addedMultipleSetsNumber;
        }

        public override bool CanRemoveSet(IList<Set> setList)
        {
            return SetCategoryForceLoad.CanRemoveSet(this, embeddedRecSet, setList);
        }
        
        public override void RemoveSet(IList<Set> setList)
        {
            try
            {
                List<string> removeLinkedOriginalSetInRecordHashUUIDList;

                //remove from embedded recset
                if (SetCategoryForceLoad.RemoveSet(this, embeddedRecSet, setList, out removeLinkedOriginalSetInRecordHashUUIDList))
                {
                    foreach (string lstrHashUUID in removeLinkedOriginalSetInRecordHashUUIDList)
                    {
                        forceRecordToEmbeddedRecordMap.Remove(lstrHashUUID);
                    }
                }
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Non-CommonException failures are wrapped with the original exception kept as the
                // inner exception.
                throw new LegacyCommonException(CommonErrorCode.RMCRemovingSetFailed, Resources.RMC_Title_DeleteSets, e);
            }
        }

        public override bool CanMoveSet(Set set, int offSet)
        {
            // Only a SetForceload that already has its embedded record attached can be moved.
            SetForceload forceLoadSet = set as SetForceload;
            if (forceLoadSet == null)
            {
                return false;
            }

            if (forceLoadSet.RelatedBLRecord == null)
            {
                return false;
            }

            // The move is checked on a set built from the embedded record. It is parented to this
            // category so the base check treats it as one of its own.
            var correspondingSet = ConfigEditorUtility.ConvertToSetWithBLRecord(forceLoadSet.RelatedBLRecord);
            correspondingSet.Parent = this;

            return base.CanMoveSet(correspondingSet, offSet);
        }

        public override void MoveSet(Set set, int offSet)
        {
            // Unlike CanMoveSet, this neither checks the cast nor checks RelatedBLRecord, so it
            // expects a set that CanMoveSet accepted.
            SetForceload forceLoadSet = set as SetForceload;

            var correspondingSet = ConfigEditorUtility.ConvertToSetWithBLRecord(forceLoadSet.RelatedBLRecord);
            correspondingSet.Parent = this;
            base.MoveSet(correspondingSet, offSet);
        }

        public override bool CanPreAddOneSetCopies(Set set)
        {
            // Copies need the approval of both the base and the shared force-load rules.
            return base.CanPreAddOneSetCopies(set)
                && SetCategoryForceLoad.CanPreAddOneSetCopies(this, set);
        }

        public override bool PreAddOneSetCopies(Set set)
        {
            SetForceload originSetForceload = set as SetForceload;
            List<CPSMessage> errorList;

            // The pool check uses the origin set's embedded record and asks for room for one copy.
            // The cast expects a SetForceload.
            if (ConfigEditorUtility.CanAddLocalSetCopiesForMaxPoolNumber(originSetForceload.RelatedBLRecord, 1, out errorList))
            {
                return base.PreAddOneSetCopies(set);
            }

            string msg = ConfigEditorUtility.GenerateErrorInfo(errorList, CPSMessage.ErrorLevel.Error);
            throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RadioCPSCantAddOneSetWithOtherCopies, (set.Parent as SetCategory).UIName, msg));
        }

        public override AddSetCopiesContext PreAddOneSetCopiesContext(Set set)
        {
            return SetCategoryForceLoad.PreAddOneSetCopiesContext(this, set);
        }

        public override int AddOneSetCopies(AddSetCopiesContext context)
        {
            int createdSetCopiesNum = 0;

            // Finds the origin's embedded record from the referenced set's ID. The dictionary
            // indexer throws KeyNotFoundException if that wrapper has no pair.
            string embeddedRecordUUID = forceRecordToEmbeddedRecordMap[context.ReferencedSet.ID.Value.ToString()];
            IRecord originEmbeddedRecord = embeddedRecSet.GetRecord(embeddedRecordUUID);

            List<KeyValuePair<string, string>> forceToEmbeddedRecordMap;

            // The helper returns the new wrapper-to-embedded pairs through the out list, and they
            // are merged into the dictionary. A key already present would make Add throw.
            createdSetCopiesNum = SetCategoryForceLoad.AddOneSetCopies(this, originEmbeddedRecord, refFieldName, context, out forceToEmbeddedRecordMap);
            foreach (KeyValuePair<string, string> kvp in forceToEmbeddedRecordMap)
            {
                forceRecordToEmbeddedRecordMap.Add(kvp.Key, kvp.Value);
            }

            // Sets are rebuilt so the new copies appear, and the last set becomes active.
            Refresh(false);
            ActiveSet = Sets.Last();

            return createdSetCopiesNum;
        }

        public override int GetPossbileAddMultipleSetsNumThreshold()
        {
            // With either record set missing, no sets can be added.
            if ((embeddedRecSet == null) || (RecSet == null))
            {
                return 0;
            }

            // Each limit takes the smaller value over both record sets, because every added set
            // needs one record in each. For example, 8 and 5 from here and 3 and 6 from the next
            // limit give min(5, 3) = 3.
            var numThresFromEmbeddedRecSet = Math.Min(
                (RMCBLLFactory.Get_EditorOperations_SingleInstance() as IEditorOperations).GetNewNumThresOfRecSet(embeddedRecSet),
                (RMCBLLFactory.Get_EditorOperations_SingleInstance() as IEditorOperations).GetNewNumThresOfRecSet(RecSet));

            var numThresFromUR = Math.Min(
                RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForAdd(embeddedRecSet),
                RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForAdd(RecSet));

            return Math.Min(numThresFromEmbeddedRecSet, numThresFromUR);
        }

        public override int GetPossbileAddOneSetCopiesNumThreshold(IRecord targetRecord)
        {
            // Limited by room in both record sets and by the local copy threshold of the target
            // record, whichever is smallest.
            var numThresFromEmbedded = Math.Min(
                (RMCBLLFactory.Get_EditorOperations_SingleInstance() as IEditorOperations).GetNewNumThresOfRecSet(embeddedRecSet),
                (RMCBLLFactory.Get_EditorOperations_SingleInstance() as IEditorOperations).GetNewNumThresOfRecSet(RecSet));

            bool needCopyForceLoad = ConfigEditorUtility.IsNeedCopyForceLoadSet(targetRecord);
            var numThresFromLocal = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetThresholdNumForLocalCopy(targetRecord, needCopyForceLoad);

            return Math.Min(numThresFromEmbedded, numThresFromLocal);
        }

        protected override void BuildSets(ObservableCollection<Set> sets)
        {
            if (RecSet == null)
            {
                return;
            }

            // GetRecords rebuilds the pairing dictionary as a side effect, even when the method
            // then returns without changes.
            var records = GetRecords();
            if (!SetCategorNormal.IsSetCollectionChanged(sets, records))
            {
                return;
            }

            // Position of each existing set, so reused sets can be taken out of the candidates as
            // they are matched.
            var setMap = new Dictionary<int, SetForceload>();
            for (int i = 0; i < sets.Count; i++)
            {
                setMap.Add(i, sets[i] as SetForceload);
            }

            var retSets = new ObservableCollectionFast<Set>();
            for (int i = 0; i < records.Count; i++)
            {
                var record = records[i];
                // Candidate for reuse: an existing set whose ID equals the wrapper record's UUID.
                var foundExistItem = setMap
                    .Where(rc => rc.Value.ID.Value.ToString() == record.UUID).FirstOrDefault();

                // A candidate whose attached embedded record is no longer a value in the
                // dictionary is dropped, and the search repeats. The loop stops at a candidate
                // that is still paired or has no embedded record.
                while (foundExistItem.Value != null && foundExistItem.Value.RelatedBLRecord != null)
                {
                    var isFoundCorrespondingRecord 
                        = forceRecordToEmbeddedRecordMap
                        .Where(rc => rc.Value == foundExistItem.Value.RelatedBLRecord.UUID)
                        .FirstOrDefault();
                    if (isFoundCorrespondingRecord.Key != null)
                    {
                        break;
                    }

                    setMap.Remove(foundExistItem.Key);
                    foundExistItem = setMap
                    .Where(rc => rc.Value.ID.Value.ToString() == record.UUID).FirstOrDefault();
                }                

                // Only candidates with an attached embedded record are reused; any other case gets
                // a fresh set.
                if (foundExistItem.Value != null && (sets[foundExistItem.Key] as SetForceload).RelatedBLRecord != null)
                // 2)if new record is same as sets[i], keep the existing sets[i]
                {
                    retSets.Add(sets[foundExistItem.Key]);
                    setMap.Remove(foundExistItem.Key);
                }
                else
                //3)if new record is diffrent from sets[i], create a new set according to the recordp
                {
                    // New sets start without an embedded record. The loop after Reset attaches
                    // one.
                    var set = new SetForceload(refFieldName, expendFieldNameList) { TelePortMode = TelePortMode, IsEditable = Editable };
                    SetCategorNormal.BuildSet(set, record, TelePortMode);

                    retSets.Add(set);
                    set.Parent = this;
                }
            }

            // Only ObservableCollectionFast is accepted, because it provides Reset and
            // notification suppression.
            var observableSetCollection = sets as ObservableCollectionFast<Set>;
            if (observableSetCollection == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentIsNull, "sets");
            }

            if (SuppressNotification.HasValue)
            {
                observableSetCollection.SuppressNotification = SuppressNotification.Value;
            }

            // Replaces the whole collection at once with the rebuilt list.
            observableSetCollection.Reset(retSets);
            foreach (var set in sets.OfType<SetForceload>())
            {
                if (set.RelatedBLRecord == null)
                {
                    // The embedded record is found by the set's ID string, the same key form
                    // matched against wrapper UUIDs above.
                    string embeddedRecordUUID = forceRecordToEmbeddedRecordMap[set.ID.Value.ToString()];
                    set.RelatedBLRecord = embeddedRecSet.GetRecord(embeddedRecordUUID);
                }
            }
    
            // Reset may have changed whether the category has any sets.
            RaisePropertyChanged("IsEmpty");
        }

        private void RefreshMappingTable()
        {
            // Rebuilt from scratch on every call, so the embedded records' reference fields are
            // the only source of the pairing.
            forceRecordToEmbeddedRecordMap.Clear();
            wrapForceloadRecords.Clear();
            foreach (IRecord record in embeddedRecSet.Children.OfType<IRecord>())
            {
                string wrapRecordUUID = (record[refFieldName] as IRefField).Value;

                // Reference values that do not match the UUID format are skipped, so those
                // embedded records get no set.
                if (ConfigEditorUtility.IsMatchUUIDFormat(wrapRecordUUID))
                {
                    IRecord referedRecord = base.RecSet.GetRecord(wrapRecordUUID);

                    //join correct embedded record and wrap record, remove incorrect wrap record from blreader
                    if ((referedRecord != null) && !forceRecordToEmbeddedRecordMap.ContainsKey(wrapRecordUUID))
                    {
                        wrapForceloadRecords.Add(referedRecord);
                        forceRecordToEmbeddedRecordMap.Add(wrapRecordUUID, record.UUID);
                    }
                }
            }
        }

        private List<IRecord> GetRecords()
        {
            RefreshMappingTable();

            if (wrapForceloadRecords == null)
            {
                return new List<IRecord>();
            }

            return wrapForceloadRecords;
        }

        private void AddForceLoadRecordAndSelect(IRefField refField, IRecord embeddedRecord)
        {
            // Creates one wrapper record for an existing embedded record and writes the wrapper's
            // UUID into that record's reference field.
            IEditorOperations op = RMCBLLFactory.Get_EditorOperations_SingleInstance() as IEditorOperations;

            if (op.CanAddOneRecord(RecSet))
            {
                // Takes the first type offered for the wrapper record set as the new record's
                // input value.
                KeyValuePair<string, IList<string>> dataFeature = op.GetTypesOfSet(RecSet);

                IRecord newRecord = op.AddOneRecordWithInputData(RecSet,
                    new List<KeyValuePair<string, object>>()
                    {
                    new KeyValuePair<string, object>(
                        dataFeature.Key, dataFeature.Value[0])
                    });

                refField.Value = newRecord.UUID;

                //fill mapping table
                forceRecordToEmbeddedRecordMap.Add(newRecord.UUID, embeddedRecord.UUID);

                // Names the single wrapper record just added.
                InitAddedSetName(RecSet, 1);
            }
            else
            {
                // Raised when the wrapper record set has no room. When called from the
                // constructor, this stops construction.
                CommonExceptionData ex = CommonExceptionDataFactory.Create(CommonErrorCode.RMCAddOneSetMaxNumReached, UIName);
                throw new LegacyCommonException(ex);
            }
        }
    }
}
