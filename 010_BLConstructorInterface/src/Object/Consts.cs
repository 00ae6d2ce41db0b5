/*
 * Shared constants: XML file names, MTF info codes, MTF option attribute names and two option-list
 * keys. Because they are const, their values are compiled into each calling assembly. Callers in
 * other assemblies therefore keep the old value until they are rebuilt.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Constructor.Interface.Object
{
	public static class Consts
	{	
		#region Global Constants

		// Note that, colon can not be used for constraint string as it is the key word separator for the constraint
		public const char RefSetNameSplitChar = ';';

		#endregion

		#region Files

		/// <summary>
		/// These are bare file names with no directory part, so any directory has to be joined to
		/// them before the files can be opened.
		/// </summary>
		public const string AliasMap = @"AliasMap.xml";
		public const string HOptions = @"HOptions.xml";
		public const string Fields = @"Fields.xml";
        public const string PCIFields = @"PCIFields.xml";
        public const string RecordSets = @"RecordSets.xml";
		public const string SupportedVersion = @"SupportedVersions.xml";

		#endregion

		#region MTF info codes (keep them in sync with xml specification)
		public const string MTFMaxRecord = @"MaxRecord";
		public const string MTFMinRecord = @"MinRecord";
		public const string MTFDefaultRecord = @"DefaultRecord";
		public const string MTFMaxPoolRecord = @"MaxPoolRecord";
		#endregion

		#region MTF option related info codes

		public const string MTFOptionAttribute = @"option";
		public const string MTFValueAttribute = @"value";
		#endregion

		#region FPS Model Number
        public const string FPSModelNumber = @"SupportedFPSOptions";
		public const string DepotModelNumber = @"SupportedDepotOptions";
		#endregion
	}
}
