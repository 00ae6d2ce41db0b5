/*
 * Base classes through which a PAC supplies its sync behaviour. BasePACSpecialLogic leaves the
 * building of EM entities abstract and turns a top BL record into sync data by finding its record
 * set map and handing it to a record handler made by an ICE_Creater. BaseCECreater makes those
 * handlers and the field converters by reflection from class names stored in the map, and
 * constructs each with itself and the map entry. The CE_ classes convert single values between EM
 * and BL nodes, and SyncDataUtility supplies the child lookup and single-node check they rely on.
 */
using BL.RadioDataHandler.Interface;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BL.RadioDataHandler.Interface
{
    public abstract class BasePACSpecialLogic : IPACSpecialLogic, IRFHandler
    {
        #region IPACSpecialLogic:RFHook Member

        public abstract Pritatro.CommonCPS.Server.EntityModel.Configuration EmptyEMConfiguration(ProductFamily productFamily);

        public abstract KeyValuePair<Pritatro.CommonCPS.Server.EntityModel.Radio, Pritatro.CommonCPS.Server.EntityModel.Codeplug> EmptyEMRadio();

        public abstract void UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(BL.Core.Interface.IBLDocument Doc_C_R_MVO);

        public abstract void SetCFSProperty(KeyValuePair<Radio, Codeplug> emRadio, OptionsCollection options);

        public abstract MVOEntry RetrievePureMVOFromRadio(KeyValuePair<Radio, Codeplug> emRadio);

        public abstract MVOEntry RetrievePureMVOForFlashport(KeyValuePair<Radio, Codeplug> emRadio,
            OptionsCollection optionsCollection, string codeplugVersion);

        public abstract Pritatro.CommonCPS.Server.EntityModel.GenericModel.MultipleFieldsXML GetPCIFields(KeyValuePair<Radio, Codeplug> emRadio);

        public string Name => "SyncSpecialLogic";

        public SyncData_Record GenerateSyncDataFromBLRecord(Core.Interface.IRecord TopRecord, DataUsage DataUsageOption,
            ICE_Creater _CE_Creater, ISyncMapHandler _SyncMapHandler)
        {
            // Returns null when the top record's set has no map, so callers must handle a missing
            // result.
            MapOfOneTypeOfRecset recSetMap = _SyncMapHandler.Search_MapOfOneRecSet(TopRecord.RecSet.Name);
            if (recSetMap == null)
                return null;
            // The handler class comes from the map's RecordSyncHandler name; it receives the same
            // creater and map handler for its own lookups.
            return _CE_Creater.CreateRecordSyncHandler(recSetMap)
                .GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption, _CE_Creater, _SyncMapHandler);
        }

        #endregion
    }

	/// <summary>
	/// Builds converters and record handlers by name: "{ClassNamespace}.{class}",
	/// looked up without regard to case in the derived class's assembly.
	/// </summary>
	public abstract class BaseCECreater : ICE_Creater, IRFHandler
	{
		private const string CeCreater = "CECreater";

		/// <summary>
		/// Set by the derived class; ClassNamespace is built from it, so it must be assigned before
		/// any Create call.
		/// </summary>
		protected PACType CurrentPAC;

		public PACType PAC => CurrentPAC;

		/// <summary>
		/// The namespace the classes are looked up in: "{CurrentPAC}.RadioDataOperation", unless a
		/// PAC's classes stand in a namespace of another name.
		/// </summary>
		protected virtual string ClassNamespace => CurrentPAC + ".RadioDataOperation";

		#region ICE_Creater Members

		public IConvertEM2BLElementExecuter CreateFieldValueConverter(MapOfSyncItem thisMapOfSyncItem)
		{
            string fileName = thisMapOfSyncItem.BL2EMConverter;

            // E.g. namespace N.RadioDataOperation and converter name C give
            // N.RadioDataOperation.C.
            string fullQualifiedName = string.Format(CultureInfo.InvariantCulture,
                "{0}.{1}",
                ClassNamespace,
                fileName);

            // GetType with throwOnError and ignoreCase throws when no type of that name exists and
            // matches the name regardless of case.
            System.Type t = System.Reflection.Assembly.GetAssembly(this.GetType())
				                    .GetType(fullQualifiedName, true, true);
            // The type needs a public constructor taking the creater and the map item; as yields
            // null if it does not implement IConvertEM2BLElementExecuter.
            IConvertEM2BLElementExecuter it = Activator.CreateInstance(t, new object[] { this, thisMapOfSyncItem }) as IConvertEM2BLElementExecuter;
            if (it == null)
            {
                Type requestedType = t.GetTypeFromAppDomain();
                var curConvert = Activator.CreateInstance(t, new object[] { this, thisMapOfSyncItem }) as IConvertEM2BLElementExecuter;
				// If it still does not implement the interface, a DllNotFoundException naming the
				// type is thrown, so null is never returned.
				it = curConvert ?? throw new System.DllNotFoundException(FormattableString.Invariant($"Failed to instantiate object of {requestedType.FullName}"));
            }
            return it;
		}

		public IRecordSyncHandler CreateRecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
		{
			string fileName = thisMapOfRecSet.RecordSyncHandler;

			string fullQualifiedName = string.Format(CultureInfo.InvariantCulture,
				"{0}.{1}",
				ClassNamespace,
				fileName);

			// The handler type needs a constructor taking the record set map; as gives null,
			// unchecked here, if the type is not an IRecordSyncHandler.
			return Activator.CreateInstance(
				System.Reflection.Assembly.GetAssembly(this.GetType())
					.GetType(fullQualifiedName, true, true),
				new object[] { thisMapOfRecSet }) as IRecordSyncHandler;
		}

		#endregion

		#region IRFHook Members

		public string Name => CeCreater;

		#endregion
	}

	#region ConvertFieldsClasses

	public abstract class CE_Base : IConvertEM2BLElementExecuter
	{
		/// <summary>
		/// Kept so a converter can build further converters with the same creater, as CE_Default
		/// does for list fields.
		/// </summary>
		protected ICE_Creater My_CE_Creater;
		protected MapOfSyncItem ThisMapOfSyncItem;
		protected CE_Base(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
		{
			My_CE_Creater = ce_Creater;
			ThisMapOfSyncItem = thisMapOfSyncItem;

		}

		#region IConvertEM2BLElementExecuter Members

		public abstract Dictionary<String, object> ConvertFromEM2BL(
								object emValue,
								List<Core.Interface.INode> blNodes,
								object entityInstance);

		public abstract object ConvertFromBL2EM(List<Core.Interface.INode> blNodes);

		#endregion
	}

	/// <summary>
	/// Before normal save BLDefault, need update some field by mapping from EM to BL radio, for example channel from 1 to 16
	/// </summary>
	public abstract class CE_Base_OneWay : CE_Base
	{
		protected CE_Base_OneWay(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
			: base(ce_Creater, thisMapOfSyncItem)
		{
		}

		/// <summary>
		/// Sealed to an empty result, so converters of this kind only ever work BL to EM.
		/// </summary>
		public sealed override Dictionary<string, object> ConvertFromEM2BL(
						object emValue,
						List<Core.Interface.INode> blNodes,
						object entityInstance)
		{
			return new Dictionary<string, object>();
		}

		public override abstract object ConvertFromBL2EM(List<Core.Interface.INode> blNodes);
	}

	public class CE_Default : CE_Base
	{
		public CE_Default(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
			: base(ce_Creater, thisMapOfSyncItem)
		{
		}

		#region IConvertEM2BLElementExecuter Members

		public override Dictionary<string, object> ConvertFromEM2BL(
			 object emValue,
			 List<Core.Interface.INode> blNodes,
			 object entityInstance)
		{
			// A null EM value writes nothing and returns an empty dictionary.
			if (emValue == null)
				return new Dictionary<String, Object>();

			if (blNodes != null)
			{
				// With nodes given, exactly one is required; none or several throw
				// ArgumentException.
				SyncDataUtility.AssertOnlyOne(blNodes);
				Core.Interface.INode blNode = blNodes[0];
				// List fields are handed to CE_ListField with the same creater and map item.
				if (blNode is Core.Interface.IListField)
				{
					return new CE_ListField(My_CE_Creater, ThisMapOfSyncItem)
						.ConvertFromEM2BL(emValue, new List<Core.Interface.INode>() { blNode }, entityInstance);
				}

				//Assume a field
				(blNode as Core.Interface.IField).SetFieldValue(emValue);
				// The value has been written into the node; the result maps the node's name to it.
				return new Dictionary<string, object>() { { blNode.Name, emValue } };
			}
			//Simple value                                             
			return new Dictionary<string, object>() { { ThisMapOfSyncItem.ChildItemNames[0], emValue } };
		}

		public override object ConvertFromBL2EM(List<Core.Interface.INode> blNodes)
		{
			// Also requires exactly one node; a null or longer list throws ArgumentException.
			SyncDataUtility.AssertOnlyOne(blNodes);
			Core.Interface.INode blNode = blNodes[0];
			if (blNode is Core.Interface.IListField)
			{
				return new CE_ListField(My_CE_Creater, ThisMapOfSyncItem)
									.ConvertFromBL2EM(new List<Core.Interface.INode>() { blNode });
			}

			//Assume a field
			return (blNode as Core.Interface.IField).GetFieldValue();
		}

		#endregion
	}
	#endregion
}

namespace BL.RadioDataHandler
{
	public static class SyncDataUtility
	{
		public static List<Core.Interface.INode> GetChildren(Core.Interface.IRecord BLRecord,
										MapOfSyncItem mapItem)
		{
			// Children missing from the record are skipped, so the result can be shorter than
			// ChildItemNames and keeps its order.
			var result = new List<Core.Interface.INode>();

			foreach (string name in mapItem.ChildItemNames)
			{
				var node = BLRecord.GetChild(name);
				if (node != null)
				{
					result.Add(node);
				}
			}

			return result;
		}

		public static void AssertOnlyOne(List<Core.Interface.INode> blNodes)
		{
			// Each failure writes its message to the console before throwing, and null or empty is
			// told apart from more than one.
			if (blNodes == null || !blNodes.Any())
			{
				string msg = "blNodes shall not be null or empty.";
				Console.WriteLine(msg);
				throw new ArgumentException(msg);
			}
			if (blNodes.Count != 1)
			{
				string msg = "blNodes.count shall be only one.";
				Console.WriteLine(msg);
				throw new ArgumentException(msg);
			}
		}
	}

}
