/*
 * Converts reference fields. Packing turns a selected record, or a string naming a prepended
 * choice, into a ReferenceValue stored as the field's CPValue. Unpacking turns a resolved
 * ReferenceValue index back into the referenced record's UUID. Index mapping in both directions
 * and the record lookup are virtual, so subclasses can shift the numbering. Unpack resets fields
 * the CP lacks, raises logged errors for missing or unresolved values, and only for successful
 * BLRef2CPInt references looks the record up in the field's record set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Interface.Converters
{
	public class BLRefFieldConverter : AbstractBLValueConverter, IStdBLValueConverter<IRefField>
	{
		public override void Pack(IField dlField)
		{
			IRefField refField = dlField.Cast<IRefField>();
			if (refField != null)
			{
				object value = refField.Value;
				// A selected record wins over Value, so the typed Pack takes its record branch.
				if (refField.SelRecord != null)
				{
					value = refField.SelRecord;
				}
				this.Pack(refField, value);
			}
		}

		public void Pack(IRefField blRef, object value)
		{
			var refValue = new ReferenceValue();

			// Anything that is not a record must be a string naming a prepended choice; any other
			// type throws.
			var refRec = value as IRecord;

			if (refRec == null)
			{
				//Refer to prepended value

				if (value is string)
				{
					// Example: a string found under key 3 gives IsPrependValue true and
					// ReferenceIndex 3. A string not found throws, with every key:value pair
					// listed in the message.
					int cpValue = blRef.PrependKeyValueList.FindCPValueByStringValue(value as string);
					if (cpValue != BlElementsConst.ChoiceNotFound.Value)
					{
						refValue.IsPrependValue = true;
						refValue.ReferenceIndex = cpValue;
					}
					else
					{
						var availCpValues = new StringBuilder();
						foreach (KeyValuePair<int, ValueChoiceInfo> pair in blRef.PrependKeyValueList)
						{
							availCpValues.Append(string.Format("{0}:{1};", pair.Key, pair.Value));
						}
						string availabelCPValues = availCpValues.ToString();
						throw new ArgumentOutOfRangeException(nameof(blRef), FormattableString.Invariant($"Unexpected value for ref field : {blRef?.FullName} with CP {cpValue}. Value: {value}. Available CP Values: {availabelCPValues}"));
					}
				}
				else
				{
					throw new ArgumentOutOfRangeException(nameof(blRef), FormattableString.Invariant($"Incorrect value, the value is not string: {blRef?.FullName}"));
				}
			}
			else
			{
				refValue.IsPrependValue = false;
				refValue.ReferRecord = refRec;

				// By default record number 4 packs as index 4.
				refValue.ReferenceIndex = GetPackingRefIndex(refRec);
			}

			blRef.CPValue = refValue;
		}

		protected virtual int GetPackingRefIndex(IRecord rec)
		{
			return rec.RecNum;
		}

		public override void UnPack(IField dlField)
		{
			IRefField refField = dlField.Cast<IRefField>();
			Unpack(refField, dlField.CPValue);
		}

		public void Unpack(IRefField refFld, object cpValue)
		{
			var refValue = cpValue as ReferenceValue;

			if (refValue != null)
			{
				// A field absent from the CP, or a non-CPS-programmable field whose reference did
				// not resolve, is reset and logged rather than raising an error; Loger must be set
				// by then.
				if (refValue.FieldNotExistInCP ||
				    (refFld.IsNotCPSProgrammableField() && refValue.ResolveStatus == ResolvedStatus.Unexpected))
				{
					// Here refValue.FieldNotExistInCP may be a false positive in case when
					// multiple pseudo-s contain equal refField
					// This happens when in blockType R0 there are refFields for both TX and RX
					// When in CP they have same names (_1 -> _0ToD etc..) - collision happens

					refFld.Reset(true);
					Loger.Log("Reset refer field: " + refFld.FullName);
					return;
				}
			}

			// refValue is null when cpValue was not a ReferenceValue; that case and an unexpected
			// status are both logged and thrown as an unknown error.
			if ((refValue == null) || refValue.ResolveStatus == ResolvedStatus.Unexpected)
			{
				string errMsg =
					FormattableString.Invariant($"Unpack(), Field '{refFld.FullName}' meets an Internal Error.\n");
				if (refValue == null)
				{
					errMsg += "Unpack(), refValue == null\n";
				}
				else if (refValue.ResolveStatus == ResolvedStatus.Unexpected)
				{
					errMsg +=
						FormattableString.Invariant($"Unpack(), refValue.ResolveStatus == ResolvedStatus.Unexpected. IsPrependValue: {refValue.IsPrependValue}. ISH Type: {refValue.IshItemName.Type}\n");
				}
				var exceptionLogger = BlLogManager.GetLogger("Exception_Logger");
				exceptionLogger.Error("Unpack", errMsg);
				throw new LegacyCommonException(CommonErrorCode.UnknownError, errMsg);
			}

			// Any other status or reference type falls through and leaves the field unchanged.
			if (refValue != null && refValue.ResolveStatus == ResolvedStatus.Success &&
			    refValue.ReferenceType == ReferenceType.BLRef2CPInt)
			{
				int refIndex = this.GetUnpackingRefIndex(refValue.ReferenceIndex);
				// this workaround was required for proper logic in implant bl libraries.
				// took out for base library. port maintained with implant
				if (refFld.MasterField != null)
				{
					// The returned value is ignored; the call goes through the delegate passed to
					// Init, which must have been set.
					GetBLValueOfOtherField(refFld.MasterField);
				}
				IRecSet refSet = refFld.GetRecSetByAbsOrRelPath(refFld.RecSetPath);
				if (refSet != null)
				{
					UnpackRecordIndex(refSet, refFld, refIndex);
				}
			}
		}

		protected virtual void UnpackRecordIndex(IRecSet refSet, IRefField refFld, int refIndex)
		{
			// Example: with TotalNum 5, indexes 0 to 4 resolve and index 5 throws out of range.
			if (refSet.TotalNum > refIndex)
			{
				IRecord refRec = refSet[refIndex];
				if (refRec != null)
				{
					refFld.Value = refRec.UUID;
					Trace.WriteLine("[Compile] Resolved BL Reference field-" + refFld.FullName + " => " + refRec.FullName);
				}
				else
				{
					throw new ArgumentNullException(nameof(refFld),
						FormattableString.Invariant($"Null ref record {refFld?.FullName}"));
				}
			}
			else
			{
				throw new ArgumentOutOfRangeException(nameof(refIndex),
					FormattableString.Invariant(
						$"Out of range for reference field: {refFld?.FullName}, count {refSet.TotalNum} > index {refIndex}"));
			}
		}
		protected virtual int GetUnpackingRefIndex(int index)
		{
			return index;
		}
	}
}
