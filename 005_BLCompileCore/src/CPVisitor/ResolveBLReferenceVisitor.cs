/*
 * Turns the raw CP value of each reference field into a ReferenceValue that records what the field
 * points at and how far it was resolved. The raw value can be a not-exist marker, a sync marker,
 * an IshItemName, an integer index or an IndexReferenceField. Names are looked up in the
 * ReferenceTracker, first among the field's allowed ref set types and then anywhere. A name that
 * leads nowhere falls back to the field's prepend values through TryResolvePrependValue. The
 * checkFieldExistence flag decides whether a target that has disappeared is accepted as skipped or
 * left UnResolved or Unacceptable. A non-reference field that holds the sync marker is set to 0.
 */
using System;
using BL.Compile.Definitions;
using BL.Compile.Core.Ish.Fields;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using System.Linq;
using System.Globalization;

namespace BL.Compile.Core.CPVisitor
{
    /// <summary>
    /// Visitor that resolves all blcp reference field value appropriately
    /// </summary>
    internal class ResolveBLReferenceVisitor : Visitor
    {
        private ReferenceTracker _referenceTrack = null;
        private bool _checkFieldExistence = true;

        internal ResolveBLReferenceVisitor(ReferenceTracker referenceTrack, bool checkFieldExistence) : base()
        {
            _referenceTrack = referenceTrack;
            // Output is called on the tracker once, here, before any field is visited.
            _referenceTrack.Output();

            _checkFieldExistence = checkFieldExistence;
        }

        public override void VisitField(IField field)
        {
            if (field is IRefField)
            {
                IRefField refField = field as IRefField;
                // A reference field whose CPValue is null is left untouched.
                if (refField.CPValue != null)
                {
                    if (refField.CPValue == BL.Compile.Interface.CPValue.CPValue.NotExist)
                    {
                        // Field doesn't exist in the CP.
                        refField.CPValue = new ReferenceValue()
                        {
                            FieldNotExistInCP = true
                        };
                    }
                    else if (refField.CPValue == Definitions.CPRefConst.CPSyncRefField)
                    {
                        // Record with CPSyncRefIndex field
                        refField.CPValue = new ReferenceValue()
                        {
                            ReferenceType = ReferenceType.CPSyn
                        };
                    }
                    else if (refField.CPValue is IshItemName)
                    {
                        //IshItemName has been resolved to the IshItem pointer
                        ReferenceValue refValue = new ReferenceValue()
                        {
                            ReferenceType = ReferenceType.NameReference,
                            ResolveStatus = ResolvedStatus.Resolved
                        };
                        // The value starts as Resolved and is only downgraded below. A null name
                        // skips the tracker and goes straight to the prepend lookup.
                        IshItemName ishItemName = (IshItemName)refField.CPValue;

                        refValue.IshItemName = ishItemName;
                        bool needResolvePrependValue = false;

                        if (ishItemName == IshItemName.Null)
                        {
                            needResolvePrependValue = true;
                        }
                        else
                        {
                            // The first lookup is limited to the set types this field may refer
                            // to. A hit completes the reference, and CompileUtility links the
                            // field to that record.
                            IRecord referRecord = _referenceTrack.FindReferenceMap(ishItemName, refField.AvaiRefSetTypeLstOriginal.ToArray<string>());
                            if (referRecord != null)
                            {
                                refValue.ReferRecord = referRecord;
                                CompileUtility.SetupBLReference(refField, referRecord);
                                Loger.Debug("Resolved BL/CP Reference field-" + refField.FullName + " => " + referRecord.FullName);
                            }
                            else
                            {
                                // The second lookup ignores the allowed set types. If the name
                                // exists in a set this field may not refer to, the record is kept
                                // but the status becomes UnResolved, or
                                // SkipResolvedAsFieldDisappeared when existence checks are off.
                                referRecord = _referenceTrack.FindReferenceMap(ishItemName);
                                if (referRecord != null)
                                {
                                    Loger.Debug("RefField " + refField.FullName + " refer to nowhere " + ishItemName.Type.ToString());
                                    refValue.ReferRecord = referRecord;

                                    if (!_checkFieldExistence)
                                    {
                                        refValue.ResolveStatus = ResolvedStatus.SkipResolvedAsFieldDisappeared;
                                    }
                                    else
                                    {
                                        refValue.ResolveStatus = ResolvedStatus.UnResolved;
                                    }
                                }
                                else
                                {
                                    // The tracker does not know the name at all.
                                    needResolvePrependValue = true;
                                }
                            }
                        }

                        if (needResolvePrependValue)
                        {
                            // BL disapperaed from CP, trying to resolve its prepend value.
                            int attemptedBLTargetType = ishItemName.Type;
                            // The name's type number is used as the CP value searched among the
                            // prepend values. A false result, which comes only when existence
                            // checks are on and nothing matches, marks the reference Unacceptable.
                            if (!TryResolvePrependValue(refField, refValue, attemptedBLTargetType, _checkFieldExistence))
                            {
                                // Prepend value resolving failed
                                refValue.ResolveStatus = ResolvedStatus.Unacceptable;
                            }
                        }

                        refField.CPValue = refValue;
                    }
                    else if (refField.CPValue is long || refField.CPValue is ulong)
                    {
                        // IshItemName has been resolved to the record index value in IndexReference case
                        ReferenceValue refValue = new ReferenceValue()
                        {
                            ReferenceType = ReferenceType.IndexReference
                        };
                        // Convert.ToInt32 throws OverflowException for a long or ulong outside the
                        // Int32 range, for example 3000000000.
                        refValue.ReferenceIndex = Convert.ToInt32(refField.CPValue, CultureInfo.InvariantCulture);

                        // The index itself is tried as a prepend CP value, and the result is not
                        // used here. On a hit, the field's Value takes the prepend string; on a
                        // miss with checks on, ResolveStatus keeps whatever ReferenceValue starts
                        // with.
                        TryResolvePrependValue(refField, refValue, refValue.ReferenceIndex, _checkFieldExistence);
                        refField.CPValue = refValue;
                    }
                    else if (refField.CPValue is IndexReferenceField)
                    {
                        ReferenceValue refValue = new ReferenceValue()
                        {
                            ReferenceType = ReferenceType.NameIndexReference,
                            ResolveStatus = ResolvedStatus.Resolved
                        };
                        // An IndexReferenceField carries a target name and a zero-based position
                        // inside the set that holds the named record.
                        IndexReferenceField refIndexField = refField.CPValue as IndexReferenceField;
                        IshItemName ishItemName = refIndexField.Name;

                        refValue.IshItemName = ishItemName;
                        refValue.ReferenceIndex = refIndexField.Value;
                        bool needResolvePrependValue = ishItemName == IshItemName.Null;

                        if (ishItemName != IshItemName.Null)
                        {
                            IRecord referRecord = _referenceTrack.FindReferenceMap(ishItemName, refField.AvaiRefSetTypeLstOriginal.ToArray<string>());
                            if (referRecord != null)
                            {
                                // The record found by name only identifies the set; the target is
                                // the entry at the given index in that record's parent set. Index
                                // 3 needs at least 4 entries; with fewer, an exception stops the
                                // visit.
                                IRecSet referRecSet = referRecord.Parent as IRecSet;
                                if (referRecSet.Count() < refIndexField.Value + 1)
                                {
                                    throw new LegacyCommonException(
                                        Pritatro.Common.LegacyCustomException.CommonErrorCode.ParameterValueInvalidException,
                                        string.Format(CultureInfo.InvariantCulture, "Referred target recset is too small for index reference field: {0}. {1} < {2}", refField?.FullName, referRecSet.Count(), refIndexField.Value + 1
                                    ));
                                }
                                refValue.ReferRecord = referRecSet[refIndexField.Value];
                                CompileUtility.SetupBLReference(refField, refValue.ReferRecord);
                                Loger.Debug("Resolved BL/CP Index Reference field-" + refField.FullName + " => " + refValue.ReferRecord.FullName);
                            }
                            else
                            {
                                // This falls back as name references do: the indexed record is
                                // kept and marked UnResolved. Unlike the name case, turning off
                                // existence checks does not soften the status here.
                                referRecord = _referenceTrack.FindReferenceMap(ishItemName);
                                if (referRecord != null)
                                {
                                    Loger.Debug("Index RefField " + refField.FullName + " refer to nowhere<Unresolved> " + ishItemName.Type.ToString());
                                    IRecSet referRecSet = referRecord.Parent as IRecSet;
                                    if (referRecSet.Count() < refIndexField.Value + 1)
                                    {
                                        throw new LegacyCommonException(
                                        Pritatro.Common.LegacyCustomException.CommonErrorCode.ParameterValueInvalidException,
                                        string.Format(CultureInfo.InvariantCulture, "Referred target recset is too small for index reference field: {0}. {1} < {2}", refField?.FullName, referRecSet.Count(), refIndexField.Value + 1
                                    ));
                                    }
                                    refValue.ReferRecord = referRecSet[refIndexField.Value];
                                    refValue.ResolveStatus = ResolvedStatus.UnResolved;
                                }
                                else
                                {
                                    needResolvePrependValue = true;
                                }
                            }
                        }

                        if (needResolvePrependValue)
                        {
                            // BL disapperaed from CP, trying to resolve its prepend value.
                            int attemptedBLTargetType = ishItemName.Type;
                            if (!TryResolvePrependValue(refField, refValue, attemptedBLTargetType, _checkFieldExistence))
                            {
                                // Prepend value resolving failed
                                refValue.ResolveStatus = ResolvedStatus.Unacceptable;
                            }
                        }

                        refField.CPValue = refValue;
                    }
                    else if (!(refField.CPValue is ReferenceValue && (refField.CPValue as ReferenceValue).ResolveStatus == ResolvedStatus.Resolved))
                    {
                        string errmsg = string.Format(CultureInfo.InvariantCulture, "Unresolved Reference field {0}, RefField.CPValue={1}", refField.FullName, refField.CPValue);
                        Loger.Error(new LegacyCommonException(
                                Pritatro.Common.LegacyCustomException.CommonErrorCode.UnresolvedRefFld, errmsg),
                                "Unresolved Reference field");
                    }
                }
            }
            else if (field.CPValue == Definitions.CPRefConst.CPSyncRefField)
            {
                // A non-reference field that holds the sync marker gets the number 0 instead.
                field.CPValue = 0;
            }
        }

        /// <summary>
        /// Try to resolve the reference as the prepend value matching the given CP value.
        /// </summary>
        /// <param name="refFld">The reference field which referrs to a blcp value.</param>
        /// <param name="refValue">The field's ReferenceValue structure.</param>
        /// <param name="refCPValue">The CP value to look up among the prepend values.</param>
        /// <param name="checkFieldExistence">False to accept a missing prepend value as skipped.</param>
        /// <returns>True if could resolve this reference as the prepend value, false otherwise.</returns>
        private bool TryResolvePrependValue(
            IRefField refFld,
            ReferenceValue refValue,
            int refCPValue,
            bool checkFieldExistence)
        {
            // The CP value is looked up in the field's prepend key/value list; a result equal to
            // ChoiceNotFound's key means no match.
            string prependValue = refFld.PrependKeyValueList.FindStringValueByCPValue(refCPValue);
            if (prependValue == BlElementsConst.ChoiceNotFound.Key)
            {
                // With existence checks off, a missing prepend value counts as handled and is
                // marked SkipResolvedAsFieldDisappeared. With checks on, false is returned and the
                // status is left to the caller.
                if (!checkFieldExistence)
                {
                    refValue.ResolveStatus = ResolvedStatus.SkipResolvedAsFieldDisappeared;
                    return true;
                }

                return false;
            }
            else
            {
                // On a match, the field's Value is overwritten with the prepend string and the
                // reference is marked Resolved, whatever status it had before.
                refFld.Value = prependValue;
                refValue.IsPrependValue = true;
                refValue.ResolveStatus = ResolvedStatus.Resolved;
                Loger.Debug("Ref field " + refFld.FullName + " refer to prepend value " + prependValue);
                return true;
            }
        }
    }
}
