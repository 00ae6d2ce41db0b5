namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Server.EntityModel;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// ZoneMergeHandler
	/// </summary>
	internal class ZoneMergeHandler : IMergeHandler
	{
		/// <summary>
		/// Merger
		/// </summary>
		/// <param name="dataSource">zone always has parent</param>
		/// <param name="record">record</param>
		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
		}

		/// <summary>
		/// MergerWithParent
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		/// <param name="parentUuid">parentUuid</param>
		internal override void MergerWithParent(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record, Guid parentUuid)
		{
		}
	}
}
