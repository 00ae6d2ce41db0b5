/*
 * Copies a child record's fields onto the FNE radio system already stored for its parent.
 * MergerWithParent looks up the parent Uuid in the FNERadioSystemData dictionary and stamps
 * RefTrueRecordUUID_FNE with that Uuid. It then sets each field by its FieldID through the
 * accessor. If the type or the parent entry is absent, nothing changes.
 */
namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using System;
	using System.Collections.Generic;
	using Pritatro.CommonCPS.Server.EntityModel;
	using Pritatro.CommonCPS.Common.CommonUtility;

	/// <summary>
	/// FNEMergeHandler
	/// </summary>
	internal class FNEMergeHandler : IMergeHandler
	{
		/// <summary>
		/// MergerWithParent
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		/// <param name="parentUuid">parentUuid</param>
		internal override void MergerWithParent(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record, Guid parentUuid)
		{
			object fneRadioSystemsInSource;
			if (dataSource.TryGetValue(SyncDataTypes.FNERadioSystemData, out fneRadioSystemsInSource)
				&& fneRadioSystemsInSource != null)
			{
				var fneRadioSystems = fneRadioSystemsInSource as Dictionary<Guid, APXRadioSystem>;
				var accessor = AccessorFactory.BuildAccessor<APXRadioSystem>();
				APXRadioSystem fneRadioSystem;
				if (fneRadioSystems.TryGetValue(parentUuid, out fneRadioSystem))
				{
					fneRadioSystem.RefTrueRecordUUID_FNE = parentUuid.ToString();
					foreach (SyncData_FieldItem recordField in record.FieldItems)
					{
						accessor.SetValue(fneRadioSystem, recordField.FieldID, recordField.FieldValue);
					}
				}
			}
		}

		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
			// This handler has no stand-alone merge; it can only be used with a parent Uuid.
			throw new NotSupportedException();
		}
	}
}
