/*
 * Keeps, for each registered set name, the chain of sets from its top set down to that set, and
 * uses it to build path strings, find set instances and count embedded-set pools. UpdateDicSet
 * must register sets first, because every path, lookup and pool method reads the map it fills.
 * Unknown names give an empty result, the name itself or null in most methods, but some lookups
 * throw. Pool totals are cached per set name by GetEmSetCurrentPoolNumber.
 * ReCalCulateSpeEmSetCurrentPoolNumber refreshes them, also recomputes sets that share record
 * numbers, and notifies the document when a threshold changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;

namespace BL.Core
{
	[Serializable]
	[DataContract(IsReference = true)]
    public class DocSetPathManager
    {
		/// <summary>
		/// Maps a set name to its path of SetData: element 0 is the top set and the last element is
		/// the set itself. A top set maps to a one-element list, so Count &gt; 1 marks an embedded
		/// set.
		/// </summary>
		[DataMember]
		private IDictionary<string, IList<SetData>> _dicSetData = new Dictionary<string, IList<SetData>>();
		/// <summary>
		/// Cached pool total per embedded set name, together with the top record number where the
		/// running total first passed the pool limit, or -1 if it never did.
		/// </summary>
		[DataMember]
		private readonly IDictionary<string, CurPoolData> _curDocPoolData = new Dictionary<string, CurPoolData>();
        /// <summary>
        /// Path fragments: [%d] stands for any index, while [0] and [-1] pick the first instance
        /// and the default record. [M] and [S] appear only in the test path string. /[%d] makes an
        /// index its own segment while relative paths are built.
        /// </summary>
        private const string FirstConfig = "/Configs[0]";
        private const string FirstItem = "[0]";
        private const string ItemAnyDigital = "[%d]";
        private const string ItemM = "[M]";
        private const string ItemS = "[S]";
        private const string ItemNegativeOne = "[-1]";
        private const string UpLevel = "../";
        private const string SlashItemAnyDigital = "/[%d]";
		/// <summary>
		/// Taken from the document of the first registered set. In Config mode, paths get a
		/// /Configs[0] prefix, except for the Radios top set.
		/// </summary>
		[DataMember]
		private DocMode _docMode; 
		
		/// <summary>
		/// Empties and drops the set path map only; the pool cache is left as it is.
		/// </summary>
		public void Clear()
		{
			_dicSetData.Clear();
			_dicSetData = null;
		}

        public void UpdateDicSet(IRecSet recSet)
        {
            // The doc mode is read only while the map is empty, that is, from the first set
            // registered.
            if (_dicSetData.Count == 0)
            {
                _docMode =  recSet.Document.DocMode;
            }
            // A name already registered keeps its first path; later registrations are ignored.
            if (_dicSetData.ContainsKey(recSet.Name))
            {
                return;
            }
			if (recSet.RecSetType == SetType.NULL)
			{
				return;
			}
			// For an embedded special set, the visitor walks the set's hierarchy and returns the
			// whole path list.
			if (recSet.RecSetType == SetType.SPEMBADDED)
			{
				using (var visitor = new ConstructSetDataVisitor())
				{
					recSet.AcceptFromLeaf2Top(visitor);
					_dicSetData.Add(recSet.Name, visitor.Result);
				}
			}
			else
			{
				// A top set gets a one-element path. IsMultiple is true when more than one record
				// was originally allowed, which makes ConstructPath put [%d] after it instead of
				// [0].
				var data = new SetData(recSet.Name, recSet.MaxNumOriginal > 1);
				_dicSetData.Add(recSet.Name, new List<SetData> { data });
			}
        }

		/// <summary>
		/// Removes the top set and every embedded set whose path starts at it, together with their
		/// cached pool data.
		/// </summary>
		public void RemoveTopSetFromDicSet(string setTypeName)
		{
			IList<string> listKeyDelete = new List<string>();
			foreach (var kp in _dicSetData)
			{
				if (kp.Value[0].SetName == setTypeName)
				{
					listKeyDelete.Add(kp.Key);
				}
			}
			foreach (var k in listKeyDelete)
			{
				_dicSetData.Remove(k);
				_curDocPoolData.Remove(k);
			}
		}

		/// <summary>
		/// Returns every registered set whose path contains parentSetName at any level, including
		/// parentSetName itself when it is registered.
		/// </summary>
		public IList<string> GeAlltEmSetstUnderParentSet(string parentSetName)
		{
			IList<string> listEmSetName = new List<string>();
			foreach (var kp in _dicSetData)
			{
				if (kp.Value.Any(item => item.SetName == parentSetName))
				{
					listEmSetName.Add(kp.Key);
				}
			}
			return listEmSetName;
		}

		/// <summary>
		/// Collects set instances below one top record. An unknown name gives an empty list; a top
		/// set name, or a record that does not belong to the path's top set, throws.
		/// </summary>
		public IList<IRecSet> GetEmbeddedSetFromTopRecord(IRecord topRecord,string setTypeName)
		{
			var collectionEmSet = new List<IRecSet>();
			IList<SetData> setDataList;
			if (_dicSetData.TryGetValue(setTypeName, out setDataList))
			{
				GetSetCollectionFromTopRecord(collectionEmSet, topRecord, setDataList);
			}
			return collectionEmSet;
		}

		/// <summary>
		/// A root node yields the instances across the whole document. Any other node must be a
		/// record, else this throws. An unknown set name gives an empty list.
		/// </summary>
		public IList<IRecSet> GetSetCollectionInternal(INode rootNode, string setName)
		{
			var set = new List<IRecSet>();
			IList<SetData> setDataList;
			if (_dicSetData.TryGetValue(setName, out setDataList))
			{
				if (rootNode.IsTheRootNode())
				{
					GetSetCollectionFromRoot(set, rootNode, setDataList);
				}
				else
				{
					var topRecord = rootNode as IRecord;
					if (topRecord != null)
					{
						GetSetCollectionFromTopRecord(set, topRecord, setDataList);
					}
					else
					{
						throw new LegacyCommonException(CommonErrorCode.UnknownError, "GetSetCollectionInternal Error");
					}

				}
			}
			return set;
		}

		/// <summary>
		/// Only embedded special sets are recalculated. For a weak-type pool, every embedded set
		/// name listed by the parent record is refreshed, not just this one.
		/// </summary>
		public void ReCalCulateSpeEmSetCurrentPoolNumber(IRecSet emSet)
		{
			if (emSet.RecSetType != SetType.SPEMBADDED)
			{
				return;
			}

            if (emSet.IsEmbeddedWeakTypePool)
            {
                var listEmSetName = (emSet.Parent as BLRecord).GetEmSetNameList();
                foreach (var emSetName in listEmSetName)
                {
					UpdateDicCurrentPool(emSet.Document.Root, emSetName);
                }
            }
            else
            {
			    UpdateDicCurrentPool(emSet.Document.Root, emSet.Name);
            }
		}

		/// <summary>
		/// Get Current pool number.
		/// </summary>
		/// <param name="root">Documenrt root item.</param>
		/// <param name="emSetName">The embedded set name.</param>
		/// <param name="topRecordThres">Output: The record number if the pool number is large than the threshold.</param>
		/// <returns>Pool number.</returns>
		public int GetEmSetCurrentPoolNumber(INode root,string emSetName, out int topRecordThres)
		{
			// A cached value is returned as it is. Only the first call per name computes it and
			// may notify; later changes arrive through ReCalCulateSpeEmSetCurrentPoolNumber.
			CurPoolData data;
			if (!_curDocPoolData.TryGetValue(emSetName, out data))
			{
				topRecordThres = -1;
				int newPool = CalculateCurrentPoolNumberOfEmSet(root, emSetName, ref topRecordThres);
				_curDocPoolData.Add(new KeyValuePair<string, CurPoolData>(emSetName, new CurPoolData(newPool, topRecordThres)));
                // -1 means the limit was not passed; otherwise the document is notified once, as
                // the entry is created.
                if (topRecordThres != -1)
                {
                    (root.Document as IBLDocumentHelper).NotifyNewEMSetExceedsMaxPoolNum(emSetName);
                }
				return newPool;
			}
			topRecordThres = data.TopRecordThreshold;
			return data.CurPoolNum;
		}

		/// <summary>
		/// True when every cached name is an embedded set. A cached name that is no longer in the
		/// set map makes IfSetIsEmbeddedSet throw.
		/// </summary>
		public bool CheckEmSetCurrentPoolData()
		{
			foreach (var kp in _curDocPoolData)
			{
				if (!IfSetIsEmbeddedSet(kp.Key))
				{
					return false;
				}	
			}
			return true;
		}

		/// <summary>
		/// Recomputes the set, then each set named in the ShareRecNumSetLst of its first instance,
		/// skipping unregistered names and the set itself.
		/// </summary>
		private void UpdateDicCurrentPool(INode root,string setName)
		{
			UpdateCurrentPoolPerSet(root, setName);
			var collectionSets = GetSetCollectionInternal(root, setName);
			if(collectionSets.Count > 0 && collectionSets[0].ShareRecNumSetLst != null)
			{
				foreach (var shareSet in collectionSets[0].ShareRecNumSetLst)
				{
					if (_dicSetData.ContainsKey(shareSet) && shareSet != setName)
					{
						UpdateCurrentPoolPerSet(root, shareSet);
					}
				}
			}
		}

		/// <summary>
		/// An existing entry is updated in place, and the document is notified when the threshold
		/// changed either way, for example from -1 to 12 or from 12 back to -1. A new entry is
		/// added without a notification.
		/// </summary>
		private void UpdateCurrentPoolPerSet(INode root, string setName)
		{
			int thres = -1;
			int newPool = CalculateCurrentPoolNumberOfEmSet(root, setName, ref thres);
			CurPoolData data;
			if (_curDocPoolData.TryGetValue(setName, out data))
			{
				data.CurPoolNum = newPool;
				if (data.TopRecordThreshold != thres)
				{
                    (root.Document as IBLDocumentHelper).NotifyNewEMSetExceedsMaxPoolNum(setName);
				}
				data.TopRecordThreshold = thres;
				return;
			}
			_curDocPoolData.Add(new KeyValuePair<string, CurPoolData>(setName, new CurPoolData(newPool, thres)));
		}

		/// <summary>
		/// Get current number of Set.
		/// </summary>
		/// <param name="root">Document root item.</param>
		/// <param name="emSetName">Embedded Set name.</param>
		/// <param name="topRecordThres">Output: Record number.</param>
		/// <returns></returns>
        private int CalculateCurrentPoolNumberOfEmSet(INode root, string emSetName, ref int topRecordThres)
        {
            // Sums the counts of every instance of the set and, in Config mode, of every instance
            // of the sets sharing record numbers with it. topRecordThres must come in as -1.
            // Example: two instances with 3 and 4 records and MaxPoolNum 5 give a running total of
            // 3, then 7 > 5, so the threshold becomes the second instance's top record number and
            // the result is 7.
            int totalNum = 0;
            var collectionSets = new List<IRecSet>();
            var masterEmSets = GetSetCollectionInternal(root, emSetName);
            collectionSets.AddRange(masterEmSets);

			if (collectionSets != null && masterEmSets.Count > 0 && root.Document.DocMode == DocMode.Config && masterEmSets[0].ShareRecNumSetLst != null)
			{
				foreach (var shareSet in masterEmSets[0].ShareRecNumSetLst)
				{
					// The sharing list may name the set itself; it is skipped so that its
					// instances are not counted twice.
					if (string.Compare(shareSet, emSetName, StringComparison.Ordinal) != 0)
					{
						collectionSets.AddRange(GetSetCollectionInternal(root, shareSet));
					}
				}
					
			}

            if (collectionSets != null)
            {
                foreach (var em in collectionSets)
                {
                    var emset = em as BLRecSet;
                    // A weak-type pool counts through GetTotalNumOfEmWeakTypeSetOfOneRecord
                    // instead of TotalNum.
                    if(emset.IsEmbeddedWeakTypePool)
                    {
                        totalNum += emset.GetTotalNumOfEmWeakTypeSetOfOneRecord();
                    }
                    else
                    {
                        totalNum += em.TotalNum;
                    }

                    // The running total is compared with each instance's own MaxPoolNum, and only
                    // while no threshold has been found, so the first crossing wins.
                    if (totalNum > emset.MaxPoolNum && topRecordThres == -1 && emset.RecSetType == SetType.SPEMBADDED)
                    {
                        try
                        {
                            topRecordThres = emset.TopRecord.RecNum;
                        }
                        catch
                        {
                            topRecordThres = 0; // The temp record's RecIndex is 0.
                        }
                    }
                }
            }
			
			return totalNum; 
        }

		/// <summary>
		/// Needs a record whose parent is the path's top set and a path longer than one; the walk
		/// starts at path element 1 below that record.
		/// </summary>
		private void GetSetCollectionFromTopRecord(List<IRecSet> output, IRecord topRecord,IList<SetData> setList)
		{
			if (topRecord.Parent.Name != setList[0].SetName || setList.Count == 1)
			{
                throw new LegacyCommonException(CommonErrorCode.UnknownError, "GetSetCollectionFromTopRecord: From top Record only");
			}
			GetSetCollectionInternal(output, topRecord, setList, 1);
		}

		/// <summary>
		/// For a top set alone, its single instance is the result. Otherwise every record of the
		/// top set is walked, starting at path element 1.
		/// </summary>
		private void GetSetCollectionFromRoot(List<IRecSet> output, INode rootNode, IList<SetData> setList)
		{
			var tmpSet = (rootNode as BLNode).GetTopRecSetOfCurrentDocument(setList[0].SetName);
			if(setList.Count == 1)
			{
				output.Add(tmpSet);
				return;
			}
			
			foreach (var it in (tmpSet as BLRecSet).recArray)
			{
				GetSetCollectionInternal(output, it, setList, 1);
			}
		}

		public bool IsSetInDocument(string setTypeName)
		{
			return _dicSetData.ContainsKey(setTypeName);
		}


		public bool IsEmSetUnderMasterSet(string masterSet, string emSet)
		{
			IList < SetData> setDataList;
			if (_dicSetData.TryGetValue(emSet, out setDataList))
			{
				return setDataList.Any(item => item.SetName == masterSet);
			}
			return false;
		}

		/// <summary>
		/// Count &gt; 1 means embedded. Unlike most lookups here, an unregistered name throws
		/// instead of returning a default.
		/// </summary>
		public bool IfSetIsEmbeddedSet(string setName)
		{
			IList<SetData> setDataList;
			if (_dicSetData.TryGetValue(setName, out setDataList))
			{
				return setDataList.Count > 1;
			}
            throw new LegacyCommonException(CommonErrorCode.UnknownError, " set name error");
		}

		/// <summary>
		/// Depth-first walk along the path. For [A, B, C] it takes set B under the given record,
		/// then set C under each record of B, and adds each C. A missing child set throws.
		/// </summary>
		private void GetSetCollectionInternal(List<IRecSet> output, IRecord pNode, IList<SetData> setPath, int index)
		{

			SetData data = setPath[index];
			IRecSet set = (pNode.GetChild(data.SetName)) as IRecSet;
			if(set == null)
			{
                throw new LegacyCommonException(CommonErrorCode.UnknownError, "Set name error");
			}
            		
			// The last level is added even when it holds no records.
			if (setPath.Count - index == 1)
			{
				output.Add(set);
				return;
			}
            // An empty intermediate set yields nothing below it, so that branch ends here.
            if(set.TotalNum == 0)
            {
                return;
            }
			++index;
			foreach (var it in (set as BLRecSet).recArray)
			{
				GetSetCollectionInternal(output, it, setPath, index);
			}
		}

		/// <summary>
		/// Each level's index marker is appended before the next name, so the last set gets none.
		/// Example: [A multiple, B single, C] gives /A[%d]/B[0]/C.
		/// </summary>
		private string ConstructPath(IList<SetData> lstData)
		{
			StringBuilder sbBuilder = new StringBuilder();
			string parentIndex = string.Empty;
			foreach (var data in lstData)
			{
				sbBuilder.Append(FormattableString.Invariant($"{parentIndex}/{data.SetName}"));
				if (data.IsMultiple)
				{
					parentIndex = ItemAnyDigital;
				}
				else
				{
					parentIndex = FirstItem;
				}
			}
			return sbBuilder.ToString();
		}

		/// <summary>
		/// Works like ConstructPath, but every level uses [%d]: [A, B, C] gives /A[%d]/B[%d]/C.
		/// </summary>
		private string ConstructDefaultPath(IList<SetData> lstData)
		{
			StringBuilder sbBuilder = new StringBuilder();
			string parentIndex = string.Empty;
			foreach (var data in lstData)
			{
				sbBuilder.Append(FormattableString.Invariant($"{parentIndex}/{data.SetName}"));
				parentIndex = ItemAnyDigital;
			}
			return sbBuilder.ToString();
		}

		/// <summary>
		/// An unknown name gives null, and an embedded set name throws. In Config mode, Radios sits
		/// under the root and other top sets sit under the first config node; the result is null
		/// when no config node exists.
		/// </summary>
		public IRecSet GetTopRecSet(INode rootNode, string setTypeName)
		{
			IRecSet foundedSet = null;
			IList<SetData> setDataList;
			if (!_dicSetData.TryGetValue(setTypeName, out setDataList))
			{
				return null;
			}
			if (setDataList.Count > 1)
			{
				throw new LegacyCommonException(CommonErrorCode.DocPathError,string.Format(CultureInfo.InvariantCulture, "{0} is not top set,   shall thrown exception", setTypeName));
			}
			if (_docMode == DocMode.Config)
			{
				if (setTypeName == "Radios")
				{
					foundedSet = rootNode.GetChild(setTypeName) as IRecSet;
				}
				else
				{
					var configNode = rootNode.GetFirstConfigNode();
					if (configNode == null)
					{
						return null;
					}
					foundedSet = configNode.GetChild(setTypeName) as IRecSet;
				}
			}
			else
			{
				foundedSet = rootNode.GetChild(setTypeName) as IRecSet;
			}
			return foundedSet;
		}

		/// <summary>
		/// Example: [A multiple, B single] gives A[M]B[S]. An unknown name gives an empty string.
		/// </summary>
		public string GetSetPathForTest(string setTypeName)
		{
			IList<SetData> setDataList;
			if(_dicSetData.TryGetValue(setTypeName,out setDataList))
			{
				StringBuilder sbBuilder = new StringBuilder();
				foreach (var data in setDataList)
				{
					sbBuilder.Append(data.SetName);
					if (data.IsMultiple)
					{
						sbBuilder.Append(ItemM);
					}
					else
					{
						sbBuilder.Append(ItemS);
					}
				}
				return sbBuilder.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// A top set returns its own name; an unknown name gives an empty string.
		/// </summary>
		public string GetTopSetNameOfEmSet(string emSetType)
		{
			IList<SetData> setDataList;
			if (_dicSetData.TryGetValue(emSetType, out setDataList))
			{
				return setDataList[0].SetName;
			}
			return string.Empty;
		}

		/// <summary>
		/// Build set full path, to access set's instances.
		/// </summary>
		/// <param name="setTypeName">Set type name.</param>
		/// <returns>Set full path.</returns>
		public string GetSetPath(string setTypeName)
		{
			IList<SetData> setDataList;
			// Unknown names come back unchanged. In Config mode the /Configs[0] prefix gives, for
			// example, /Configs[0]/A[%d]/B.
			if (_dicSetData.TryGetValue(setTypeName, out setDataList))
			{
				string path;
				if (_docMode == DocMode.Config)
				{
					if (setDataList[0].SetName == "Radios")
					{
						//remove leading Configs[0]
						path = ConstructPath(setDataList);
					}
					else
					{
						path = FirstConfig + ConstructPath(setDataList);
					}
				}
				else
				{
					path = ConstructPath(setDataList);
				}
				return path;
			}
			return setTypeName;
		}

		/// <summary>
		/// Get Default Record Of Set.
		/// </summary>
		/// <param name="rootNode"></param>
		/// <param name="setName"></param>
		/// <returns></returns>
		public IRecord GetDefaultRecordOfSet(INode rootNode, string setName)
		{
			// Example: /Configs[0]/A[%d]/B becomes /Configs[0]/A[-1]/B; the [0] of the config
			// prefix is left untouched.
			string setDefaultPath = GetSetDefaultRecordPath(setName);
			// Replace every ItemAnyDigital with item [-1].
			setDefaultPath = setDefaultPath.Replace(ItemAnyDigital, ItemNegativeOne);
			var result = (rootNode.GetNode(setDefaultPath) as IRecSet) as BLRecSet;
			return result.defRecord;
		}

		/// <summary>
		/// Get first embedded set instance of Set.
		/// </summary>
		/// <param name="rootNode"></param>
		/// <param name="setName"></param>
		/// <returns></returns>
		public IRecSet GetFirstRecordOfEmSet(INode rootNode, string setName)
		{
			// Uses [0] at every level, reaching the set under the first record of each parent.
			string setDefaultPath = GetSetDefaultRecordPath(setName);
			// Replace every ItemAnyDigital with item [0].
			setDefaultPath = setDefaultPath.Replace(ItemAnyDigital, FirstItem);
			return rootNode.GetNode(setDefaultPath) as IRecSet;
		}

		/// <summary>
		/// Get Set Default Record Path.
		/// </summary>
		/// <param name="setTypeName"></param>
		/// <returns></returns>
		public string GetSetDefaultRecordPath(string setTypeName)
		{
			// Uses the same prefix rule as GetSetPath, but with [%d] at every level.
			IList<SetData> setDataList;
			if (_dicSetData.TryGetValue(setTypeName, out setDataList))
			{
				string path;
				if (_docMode == DocMode.Config)
				{
					if (setDataList[0].SetName == "Radios")
					{
						//remove leading Configs[0]
						path = ConstructDefaultPath(setDataList);
					}
					else
					{
						path = FirstConfig + ConstructDefaultPath(setDataList);
					}
				}
				else
				{
					path = ConstructDefaultPath(setDataList);
				}
				return path;
			}
			return setTypeName;
		}

		/// <summary>
		/// Get Refer Field Default Refer Path.
		/// </summary>
		/// <param name="refField"></param>
		/// <param name="setName"></param>
		/// <returns></returns>
		public string GetReferFieldDefaultReferPath(IRefField refField, string setName)
		{
            // Unregistered set names are returned as they are.
            if (!IsSetInDocument(setName))
            {
                return setName;
            }

			// Three inputs: the default path of the target set, the path of the field's top set,
			// and the default-record path of the field's own set. In the last one, /Configs[%d] is
			// narrowed to /Configs[0] so it matches the config prefix.
			string topSetName = (refField as BLRefField).TopRecSet.Name;
			string setDefaultPath = GetSetDefaultRecordPath(setName);
			string parentSetPath = GetSetPath(topSetName);
			string referFullPath = ((refField as BLRefField).RecSet as BLRecSet).defRecord.FullRelPath;
			referFullPath = referFullPath.Replace("/Configs" + ItemAnyDigital, FirstConfig);
			// The arguments go by position: target path, then top set path, then field record
			// path; the callee's parameter names do not follow that order.
			string finalPath = UpdateForRelativeRerferPath(setDefaultPath, parentSetPath, referFullPath);
			// If an any-index marker is left, the set before the first marker is resolved from the
			// field. A set with one original record that is not embedded special can only have
			// index 0, so that marker becomes [0].
			var firstArrayElementWithAnyDigitalIndex = finalPath.IndexOf(ItemAnyDigital, StringComparison.Ordinal);
			if (firstArrayElementWithAnyDigitalIndex != -1)
			{
				var setPathWithoutAnyDigital = finalPath.Substring(0, firstArrayElementWithAnyDigitalIndex);
				var set = refField.GetNode(setPathWithoutAnyDigital) as IRecSet;
				if (set.MaxNumOriginal == 1 && set.RecSetType != SetType.SPEMBADDED)
				{
					finalPath = finalPath.Replace(FormattableString.Invariant($"{setPathWithoutAnyDigital}{ItemAnyDigital}"),
						FormattableString.Invariant($"{setPathWithoutAnyDigital}{FirstItem}"));
				}
			}
			return finalPath;
		}

		private static readonly char[] SlashSeperator = { '/' };

		/// <summary>
		/// When the first path contains the second, the first and third paths are split into
		/// segments, each [%d] becoming its own segment. The common prefix is then counted and a
		/// path relative to the third is built. Otherwise the first path is returned unchanged.
		/// </summary>
		private string UpdateForRelativeRerferPath(string referFullPath, string topSetName,string parentSetPath)
		{
			string finalReferPath = referFullPath;
			var tPath = new StringBuilder();
			if (referFullPath.Contains(topSetName))
			{
				referFullPath = referFullPath.Replace(ItemAnyDigital,SlashItemAnyDigital);
				parentSetPath = parentSetPath.Replace(ItemAnyDigital, SlashItemAnyDigital);
				string[] referSetPathArray;
				string[] fieldPathArray;
				try
				{
					referSetPathArray = referFullPath.Split(SlashSeperator);
				}
				catch (Exception e)
				{
					BlLogManager.GetLogger("Core_Logger").Error(e,"Failed to split",referFullPath);
					throw;
				}
				try
				{
					fieldPathArray = parentSetPath.Split(SlashSeperator);
				}
				catch (Exception e)
				{
				    var commonException = new LegacyCommonException(CommonErrorCode.GeneralError, FormattableString.Invariant($"Failed to split {parentSetPath}."), e);
					BlLogManager.GetLogger("Core_Logger").Error(commonException, null, null);
					throw commonException;
				}
				// Example: /A[%d]/C and /A[%d]/B split into ['', A, [%d], C] and ['', A, [%d], B],
				// which agree on 3 segments.
				int commonPartChecking = Math.Min(referSetPathArray.Length, fieldPathArray.Length);
				for (int i = 0; i < commonPartChecking; i++)
				{
					if (referSetPathArray[i] != fieldPathArray[i])
					{
						commonPartChecking = i;
						break;
					}
				}
				UpdateForRelativeRerferPathForCommonPart(tPath, referSetPathArray, fieldPathArray, commonPartChecking);
				// Moves the index markers back onto their set names.
				tPath = tPath.Replace(SlashItemAnyDigital, ItemAnyDigital);
				return tPath.ToString();
			}
			return finalReferPath;
		}

		/// <summary>
		/// Appends one ../ for each segment of the third path past the common part, plus one more,
		/// then the rest of the first path joined by /. Continuing the example: 4 + 1 - 3 = 2,
		/// giving ../../C.
		/// </summary>
		private static void UpdateForRelativeRerferPathForCommonPart(StringBuilder tPath,string[] referSetPathArray, string[] fieldPathArray, int commonPartChecking)
		{
			for (int i = commonPartChecking; i < fieldPathArray.Length + 1; i++)
			{
				tPath.Append(UpLevel);
			}
			for (int i = commonPartChecking; i < referSetPathArray.Length; i++)
			{
				// The first remaining segment needs no leading slash because the ../ run already
				// ends in one.
				if (i == commonPartChecking)
				{
					tPath.Append(referSetPathArray[i]);
				}
				else
				{
					tPath.Append(FormattableString.Invariant($"/{referSetPathArray[i]}"));
				}
			}
		}

		/// <summary>
		/// RegExp to check Variable Path like: @"/Hardware/ScreenTable\[%d\]/Screens\[%d\]"
		/// </summary>
		public static readonly Regex RegVariablePath = new Regex(@"(^/$)|(//)|(\./)|(\[(%d|M|S|\-1)\])",
			RegexOptions.Compiled);
	}
}
