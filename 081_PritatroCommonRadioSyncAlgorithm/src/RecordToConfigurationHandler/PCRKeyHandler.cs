namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Server.EntityModel;
	using System.Collections.Generic;

	/// <summary>
	/// Private Call (received) DataHandler
	/// </summary>
	internal class PCRKeyHandler : IMergeHandler
	{
		/// <summary>
		/// Merge handler for merging the data of record to block level data.
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
		}
	}
}
