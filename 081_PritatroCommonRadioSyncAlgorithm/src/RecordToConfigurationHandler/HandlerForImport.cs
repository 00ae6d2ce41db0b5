/*
 * Resolves child Uuids for the base class's traversal by looking them up in the same dictionary
 * given to the constructor, so a child is found only if it is in that dictionary too.
 */
namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Server.CommonDBConstants;
	using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// HandlerForImport
	/// </summary>
	public class HandlerForImport : RecordToConfigurationHandler
	{
		/// <summary>
		/// HandlerForImport
		/// </summary>
		/// <param name="recordData">recordData</param>
		/// <param name="ConfigurationProductFamily">ConfigurationProductFamily</param>
		public HandlerForImport(Dictionary<Guid, SyncDataSourceOfRecord> recordData, ProductFamily ConfigurationProductFamily) : base(recordData, ConfigurationProductFamily)
		{
		}

		/// <summary>
		/// GetRecordDataById
		/// </summary>
		/// <param name="recordUuid">recordUuid</param>
		/// <returns>SyncDataSourceOfRecord</returns>
		protected override SyncDataSourceOfRecord GetRecordDataById(Guid recordUuid)
		{
			// A missing Uuid returns null, which the base class treats as a child to skip rather
			// than as an error.
			if (this.recordData.ContainsKey(recordUuid))
			{
				return this.recordData[recordUuid];
			}

			return null;
		}
	}
}
