/*
 * Zone set category whose available weak types depend on the zone's top-level record and on the
 * force-loaded personality record set, which it keeps from the constructor.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
	class SetCategoryZone : SetCategoryWeakTypeForceLoad
	{
		private readonly IRecSet PersonalityRecSet;

		public SetCategoryZone(IRecSet embeddedRecSet, IRecSet forceLoadRecSet, string refFieldName, List<string> ExtensionFeildNameList)
			: base(embeddedRecSet, forceLoadRecSet, refFieldName, ExtensionFeildNameList)
		{
			PersonalityRecSet = forceLoadRecSet;
		}

		/// <summary>
		/// Passes the top-level set's record and the personality set to the weak-type operation, so
		/// the offered types follow that record.
		/// </summary>
		protected override KeyValuePair<string, IList<string>> GetAvaWeakTypeList()
		{
			IRecord record = ConfigEditorUtility.GetTopLevelSet(this).BLRecord;
			return RadioFeatureOperationFactory.GetWeakTypeListOperationInstance().GetTypesOfSetBaseOnDependRecord(BLDocument, record, PersonalityRecSet);
		}
	}
}
