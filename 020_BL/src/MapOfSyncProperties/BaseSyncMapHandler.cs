/*
 * Loads every embedded XML resource whose name contains MapOfSyncFieldsTag from the derived
 * class's assembly into a dictionary keyed by each map's BLRecSetName, then answers lookups
 * against it. Queries pick items by bitwise AND with a DataUsage mask, and the change checks walk
 * a BL record up to its top-set ancestor before asking whether that record set's map lists the
 * changed child. The constructor fills the dictionary first and only then builds
 * syncTypesDescription from it, so that order must be kept. GetAllRecSets reparses the same
 * resources on each call and leaves the dictionary untouched.
 */
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using BL.RFHooksInterfaces;
using Pritatro.Common.CommonLib;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace BL.MapOfSyncProperties
{
	public abstract class BaseSyncMapHandler : ISyncMapHandler, IRFHandler
	{
		/// <summary>
		/// Matched as a substring of manifest resource names, so any resource whose name merely
		/// contains it is parsed as a map.
		/// </summary>
		private const string MapOfSyncFieldsTag = "MapOfSyncFields";

		protected abstract PACType CurrentPAC { get; }

		//BL RecordSet name as the key word
		private readonly ConcurrentDictionary<string, MapOfOneTypeOfRecset> DicOf_RecSet_MapItems = new ConcurrentDictionary<string, MapOfOneTypeOfRecset>();

		protected BaseSyncMapHandler()
		{
			// Must run before InitSyncTypesDescription, which reads the dictionary this call
			// fills.
			this.GenerateMapFromXMLFile();
			InitSyncTypesDescription();
		}

		/// <summary>
		/// List capabilities.
		/// </summary>
		private void InitSyncTypesDescription()
		{
			syncTypesDescription = new SyncTypesDescription();
			// Groups property names by EmType across entry record sets that share a flag with
			// SyncEMOperation; a name listed twice is kept twice.
			foreach (MapOfSyncItem mapOfSyncItem in Find_MapOfSyncItemList_OfEntryRecSet(DataUsage.SyncEMOperation))
			{
				if (!syncTypesDescription.TypesFieldsItems.ContainsKey(mapOfSyncItem.EmType))
					syncTypesDescription.TypesFieldsItems.Add(mapOfSyncItem.EmType, new List<string>());
				syncTypesDescription.TypesFieldsItems[mapOfSyncItem.EmType].Add(mapOfSyncItem.PropertyInfoName);
			}
			foreach (SyncDataTypes syncDataType in syncTypesDescription.TypesFieldsItems.Keys)
			{
				bool ifMandatory = false;
				// Only GeneralData is marked mandatory; every other type found gets false.
				if (syncDataType == SyncDataTypes.GeneralData)
					ifMandatory = true;
				syncTypesDescription.Types_IfMandatory.Add(syncDataType, ifMandatory);
			}
		}

		/// <summary>
		/// Get the PCI field list. 
		/// </summary>
		/// <returns></returns>
		public List<string> GetPCIFieldList()
		{
			var pciRecordSetMap = this.Search_MapOfOneRecSet("VirtualRadioOptions");
			if (pciRecordSetMap != null)
			{
				var mapItems = pciRecordSetMap.ItemsList.Where(item => item.PropertyInfoName == "PCIOptionFields");
				if ((mapItems != null) && mapItems.Any())
				{
					return mapItems.First().ChildItemNames;
				}
			}
			// An empty list, not null, when the record set or the PCIOptionFields item is missing.
			return new List<string>();
		}

		protected void GenerateMapFromXMLFile()
		{
			Assembly assembly = Assembly.GetAssembly(this.GetType());
			var names = new List<string>(assembly.GetManifestResourceNames().Where(name => name.Contains(MapOfSyncFieldsTag)));
			foreach (string name in names)
			{
				using (var stream = EmbeddedResourceManager.GetStream(assembly, name))
				{
					var map = MapOfOneTypeOfRecset.DeserializeFromXmlStream(stream);
					// Maps with no items get no key, so later lookups treat their record set as
					// unmapped.
					if (!map.ItemsList.Any()) continue;
					var recsetName = map.BLRecSetName;
					// The indexer overwrites, so when two resources share a BLRecSetName the one
					// enumerated last wins.
					this.DicOf_RecSet_MapItems[recsetName] = map;
				}
			}
		}

		public MapOfOneTypeOfRecset Search_MapOfOneRecSet(string RecSetName)
		{
			// Keys are unique, so the count is 0 or 1; returns null when absent, unlike the list
			// searches, which return empty lists.
			var thisPairs = this.DicOf_RecSet_MapItems.Where((pair => pair.Key == RecSetName));
			if (thisPairs.Count() == 1)
			{
				return thisPairs.First().Value;
			}
			return null;
		}

		public IList<MapOfOneTypeOfRecset> Search_MapOfRecSetList_ContainsRadioSpecific()
		{
			var thisPairs = this.DicOf_RecSet_MapItems.Where((pair => pair.Value.NeedSyncBackRadioSpecificFields));
			IList<MapOfOneTypeOfRecset> resultList = new List<MapOfOneTypeOfRecset>();
			foreach (var thisPair in thisPairs)
			{
				resultList.Add(thisPair.Value);
			}
			return resultList;
		}

		/// <summary>
		/// Search the mapped item for relevant node recordset
		/// </summary>
		/// <param name="recSetName">relevant node recordset</param>
		/// <param name="childItemName">Field Name</param>
		/// <param name="dataUsageOption">match with this option</param>
		/// <returns>Returned matched result</returns>
		public IList<MapOfSyncItem> SearchMapItem(string recSetName, string childItemName, DataUsage dataUsageOption)
		{
			if (!this.DicOf_RecSet_MapItems.ContainsKey(recSetName)) return new List<MapOfSyncItem>();

			var thisMapItems = this.DicOf_RecSet_MapItems[recSetName].ItemsList.Where(
									delegate(MapOfSyncItem MapItem)
									{
										// An item matches when it shares at least one flag with
										// the option, e.g. option A|B matches an item marked B but
										// not one marked C.
										return (dataUsageOption & MapItem.DataUsage) > 0;
									});

			var results = new List<MapOfSyncItem>();
			foreach (MapOfSyncItem map in thisMapItems)
			{
				foreach (string name in map.ChildItemNames)
				{
					if (name == childItemName)
					{
						results.Add(map);
						// Stops after the first matching name, so an item is added at most once
						// even if its ChildItemNames repeats the name.
						break;
					}
				}

			}

			if (results.Any())
				return results;
			return new List<MapOfSyncItem>();
		}

		/// <summary>
		/// Search all to be sync MapItem, used in Get Record process.
		/// Get need sync data by matching the flag
		/// </summary>
		/// <param name="DataUsageOption">match with this option</param>
		/// <returns>Returned matched result</returns>
		public IList<MapOfSyncItem> Find_MapOfSyncItemList_OfEntryRecSet(DataUsage DataUsageOption)
		{
			List<MapOfSyncItem> MapOfSyncItemList = new List<MapOfSyncItem>();

			foreach (KeyValuePair<string, MapOfOneTypeOfRecset> keyValuePair in this.DicOf_RecSet_MapItems)
			{
				// Only record sets flagged IsEntryForSyncData contribute items.
				if (keyValuePair.Value.IsEntryForSyncData)
				{
					var thisMapItems = keyValuePair.Value.ItemsList.Where(
									delegate(MapOfSyncItem MapItem)
									{
										return (DataUsageOption & MapItem.DataUsage) > 0;
									});

					MapOfSyncItemList.AddRange(thisMapItems);
				}
			}

			return MapOfSyncItemList;
		}

		public IList<MapOfSyncItem> FindMapOfSyncItemList(string RecSetName, DataUsage DataUsageOption)
		{
			if (!DicOf_RecSet_MapItems.ContainsKey(RecSetName))
				return new List<MapOfSyncItem>();

			// Returns a new list, so callers can change it without touching the map.
			return new List<MapOfSyncItem>(DicOf_RecSet_MapItems[RecSetName].ItemsList.Where(
							delegate(MapOfSyncItem MapItem)
							{
								return (DataUsageOption & MapItem.DataUsage) > 0;
							}));
		}

		public IList<string> GetBlRecSets()
		{
			return DicOf_RecSet_MapItems.Keys.ToList();
		}

		public bool IfRecSetContainsNeedSyncData(string TopRecSetName, DataUsage dataUsage = DataUsage.SyncEMOperation)
		{
			IList<MapOfSyncItem> mapItems = FindMapOfSyncItemList(TopRecSetName, dataUsage);
			return mapItems != null && mapItems.Any();
		}

		/// <summary>
		/// The base rule is simply whether the record set has any item matching the usage; derived
		/// handlers can override it.
		/// </summary>
		public virtual bool IfRecordModificationImpactWholeConfigurationSync(string TopRecSetName, DataUsage dataUsage = DataUsage.SyncEMOperation)
		{
			return IfRecSetContainsNeedSyncData(TopRecSetName, dataUsage);
		}

		public bool IfModifiedNodeNeedSync(ref IRecord CurrentRecord, string CurrentChildNodeName, DataUsage dataUsage = DataUsage.SyncEMOperation)
		{
			string nodeName = CurrentChildNodeName;
			// Climbs to the top-set record; nodeName ends as the name of the record set directly
			// under it. E.g. a change to field F in a record of set S whose parent is top record
			// T: one pass sets nodeName to S and CurrentRecord to T, then T's map is searched for
			// child S. Because CurrentRecord is ref, the caller's variable ends on that top
			// record.
			while (CurrentRecord.RecSet.RecSetType != SetType.TopSet)
			{
				nodeName = CurrentRecord.RecSet.Name;
				CurrentRecord = CurrentRecord.RecSet.Parent as IRecord;
				// The chain broke before a top set, so the caller's record is left null and no
				// sync is reported.
				if (CurrentRecord == null)
					return false;
			}
			return IfMapItemExist(CurrentRecord, nodeName, dataUsage);
		}

		private bool IfMapItemExist(IRecord CurrentRecord, string CurNodeName, DataUsage dataUsage)
		{
			IList<MapOfSyncItem> mapItems = SearchMapItem(CurrentRecord.RecSet.Name, CurNodeName, dataUsage);
			return mapItems != null && mapItems.Any();
		}

		public bool IfModifiedTopRecord_NeedSync(DocChangedLog changedLog, KeyValuePair<string, List<INode>> ValueChangedChild)
		{
			// Precondition: the keyed record must belong to a top set, otherwise
			// ArgumentException.
			if (changedLog.ValueChangeRecords[ValueChangedChild.Key].RecSet.RecSetType != SetType.TopSet)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
					"'{0}': ValueChangedChild.Key.RecSet.RecSetType != SetType.TopSet",
					changedLog.ValueChangeRecords[ValueChangedChild.Key].RecSet?.Name));
			}
			foreach (INode changedNode in ValueChangedChild.Value)
			{
				IRecord topRecord = changedLog.ValueChangeRecords[ValueChangedChild.Key];
				// True on the first changed node that the top record's map lists under
				// SyncEMOperation; false if none or the list is empty.
				if (IfMapItemExist(topRecord, changedNode.Name, DataUsage.SyncEMOperation))
					return true;
			}
			return false;
		}

		public IList<MapOfSyncItem> Search_RadioConvert_Items()
		{
			IList<MapOfOneTypeOfRecset> recSets = Search_RadioConvert_RecSets();
			List<MapOfSyncItem> resultList = new List<MapOfSyncItem>();
			foreach (MapOfOneTypeOfRecset recSet in recSets)
			{
				resultList.AddRange(recSet.ItemsList);
			}
			return resultList;
		}

		public IList<MapOfOneTypeOfRecset> Search_RadioConvert_RecSets()
		{
			IList<MapOfOneTypeOfRecset> resultList = new List<MapOfOneTypeOfRecset>();
			foreach (KeyValuePair<string, MapOfOneTypeOfRecset> keyValuePair in DicOf_RecSet_MapItems)
			{
				MapOfOneTypeOfRecset recSet = keyValuePair.Value;
				// Only record sets that are radio-specific and not also config-specific.
				if (recSet.ContainsRadioSpecific && !recSet.ContainsConfigSpecific)
				{
					resultList.Add(recSet);
				}
			}
			return resultList;
		}

		public List<MapOfSyncItem> Search_EmbeddedRecSetItemsOfConfigNode()
		{
			List<MapOfSyncItem> resultList = new List<MapOfSyncItem>();
			foreach (KeyValuePair<string, MapOfOneTypeOfRecset> keyValuePair in DicOf_RecSet_MapItems)
			{
				// Items of the "Radios" record set are excluded; only EmbeddedRecSet items from
				// the others are collected.
				if (keyValuePair.Value.BLRecSetName != "Radios")
				{
					var thisMapItems = keyValuePair.Value.ItemsList.Where(
									delegate(MapOfSyncItem MapItem)
									{
										return MapItem.ItemType == MapItemType.EmbeddedRecSet;
									});

					resultList.AddRange(thisMapItems);
				}
			}
			return resultList;
		}

		public List<MapOfOneTypeOfRecset> GetAllRecSets()
		{
			// Keyed by resource name rather than record set name, so two resources with the same
			// BLRecSetName are both returned here.
			Assembly assembly = Assembly.GetAssembly(this.GetType());
			var names = new List<string>(assembly.GetManifestResourceNames().Where(name => name.Contains(MapOfSyncFieldsTag)));
			var maps = new Dictionary<string, MapOfOneTypeOfRecset>();
			foreach (string name in names)
			{
				using (var stream = EmbeddedResourceManager.GetStream(assembly, name))
				{
					var map = MapOfOneTypeOfRecset.DeserializeFromXmlStream(stream);
					if (map.ItemsList.Any())
					{
						maps[name] = map;
					}
				}
			}
			return maps.Select(pair => pair.Value).ToList();
		}

		public string Name => "SyncMapHandler";

		/// <summary>
		/// Set only by the constructor through InitSyncTypesDescription.
		/// </summary>
		public SyncTypesDescription syncTypesDescription
		{
			get; private set;
		}
	}
}
