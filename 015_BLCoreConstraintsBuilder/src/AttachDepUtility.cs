/*
 * Checks constraint methods and attaches them to template fields, records and record sets of a
 * data model. Each entry point looks up the methods in the constraint map for the PAC type given
 * at construction, keyed by set name and attribute. For fields, the list is then narrowed to one
 * release version per attribute. Each method's signature is checked against the delegate type its
 * attribute needs, and rules on levels, product versions and single or multiple constraints are
 * enforced by throwing. Qualifying methods then register their dependency sets on the node.
 * AttachRecSet also attaches its default record, so the record-level rules run after the set-level
 * ones.
 */
using BL.RFHooks.Hooks;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Constructor.Attribute;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace BL.Core.ConstraintsBuilder
{
	public class AttachDepUtility
	{
		/// <summary>
		/// Picks which constraint map ConstraintMapManager returns for every lookup in this
		/// instance.
		/// </summary>
		private readonly PACType curPac;

		/// <summary>
		/// The release to build for; when null or empty, FilterCurrentReleaseVersionCons returns
		/// its input unchanged and no version narrowing happens.
		/// </summary>
		private readonly string curReleaseVersion;

		public AttachDepUtility(PACType pacType, string version = null)
		{
			curPac = pacType;
			curReleaseVersion = version;
		}

		public void AttachField(IField field)
		{
			// Only the template field, whose full name holds the "[%d]" index placeholder, takes
			// constraints; per-instance fields are rejected.
			if (!field.FullName.Contains("[%d]"))
			{
				throw new ArgumentException(FormattableString.Invariant($"Attach on non default fields: {field.FullName}"));
			}
			// The grandparent (the record's set) names the map entry, so constraints are looked up
			// per set name and field name.
			string name = field.Parent.Parent.Name;
			if (string.IsNullOrWhiteSpace(name))
			{
				return;
			}
			IList<KeyValuePair<string, ConsMethodInfo>> list = ConstraintMapManager.Instance.CurConstraingMap(curPac).RetreiveFieldConstraintMethods(name, field.Name);
			if (field.IsAskProtected)
			{
				// Ask-protected fields also get the shared constraints registered under the fixed
				// "IsASKProtected"/"Field" key; that entry must exist or the attach fails.
				IList<KeyValuePair<string, ConsMethodInfo>> askConstraints = ConstraintMapManager.Instance.CurConstraingMap(curPac).RetreiveFieldConstraintMethods("IsASKProtected", "Field");
				if (askConstraints == null)
				{
					throw new LegacyCommonException(CommonErrorCode.CommonObjectIsNull, "lstAskConMethods");
				}
				if (list == null)
				{
					list = askConstraints;
				}
				else
				{
					// ToList makes a new list, so AddRange does not grow the list that was looked
					// up.
					List<KeyValuePair<string, ConsMethodInfo>> mergedConstraints = list.ToList();
					mergedConstraints.AddRange(askConstraints);
					list = mergedConstraints;
				}
			}
			// Filtering runs after the merge, so ask-protected constraints are narrowed by release
			// version too.
			list = FilterCurrentReleaseVersionCons(list);
			if (list != null && list.Any())
			{
				// ConsData keeps the filtered list, including entries whose attribute is later
				// handled only by a signature check.
				field.ConsData = list;
				AttachFieldWithMethods(field, list);
			}
		}

		/// <summary>
		/// Collects the distinct keys of constraints that carry release-version data and notes
		/// whether any sit at or below State level ("set level") or above it. Each group present is
		/// then narrowed separately through FilterReleaseVersionCons, so one attribute can keep one
		/// version at set level and another above it.
		/// </summary>
		public IList<KeyValuePair<string, ConsMethodInfo>> FilterCurrentReleaseVersionCons(IList<KeyValuePair<string, ConsMethodInfo>> constrains)
		{
			if (constrains == null || string.IsNullOrEmpty(curReleaseVersion))
			{
				return constrains;
			}
			bool hasSetLevelCons = false;
			bool hasOtherLevelCons = false;
			// One key list serves both passes; a key with entries at only one level yields an
			// empty subset in the other pass, which removes nothing.
			IList<string> list = new List<string>();
			foreach (KeyValuePair<string, ConsMethodInfo> constrain in constrains)
			{
				if (constrain.Value.LstReleaseVersion != null)
				{
					if (constrain.Value.ConstraintLevel <= ConsGroup.State)
					{
						hasSetLevelCons = true;
						if (!list.Contains(constrain.Key))
						{
							list.Add(constrain.Key);
						}
					}
					else
					{
						hasOtherLevelCons = true;
						if (!list.Contains(constrain.Key))
						{
							list.Add(constrain.Key);
						}
					}
				}
			}
			if (hasSetLevelCons)
			{
				constrains = FilterReleaseVersionCons(constrains, list, setLevel: true);
			}
			if (hasOtherLevelCons)
			{
				constrains = FilterReleaseVersionCons(constrains, list, setLevel: false);
			}
			return constrains;
		}

		/// <summary>
		/// For each key, takes the entries at the chosen level and keeps only those whose version
		/// equals the latest one not newer than the current release. Example: current "R3", entries
		/// R1, R2, R4 and one with no version: R2 wins, and R1, R4 and the unversioned entry are
		/// removed. If no version qualifies, the latest is null, so only unversioned entries stay.
		/// </summary>
		private IList<KeyValuePair<string, ConsMethodInfo>> FilterReleaseVersionCons(IList<KeyValuePair<string, ConsMethodInfo>> constrains, IList<string> consAttributes, bool setLevel)
		{
			if (constrains == null || !consAttributes.Any() || string.IsNullOrEmpty(curReleaseVersion))
			{
				return constrains;
			}
			foreach (string attri in consAttributes)
			{
				// Key must match; then setLevel picks levels at or below State, otherwise levels
				// above it.
				IList<KeyValuePair<string, ConsMethodInfo>> list = constrains.Where((KeyValuePair<string, ConsMethodInfo> item) => (item.Key != attri) ? false : (!setLevel) ? (item.Value.ConstraintLevel > ConsGroup.State) : (item.Value.ConstraintLevel <= ConsGroup.State)).ToList();
				string text = FindMethodConsLatestReleaseVersion(list);
				// Iterates the ToList copy, so removing from constrains does not disturb this
				// loop.
				foreach (KeyValuePair<string, ConsMethodInfo> entry in list)
				{
					if (!string.Equals(entry.Value.LstReleaseVersion?.ReleaseVersion, text))
					{
						// Remove takes out the first equal entry, in place, from the list that was
						// passed in.
						constrains.Remove(entry);
					}
				}
			}
			return constrains;
		}

		/// <summary>
		/// Returns the highest release version that is not above curReleaseVersion, or null when
		/// none qualifies or the list is empty.
		/// </summary>
		private string FindMethodConsLatestReleaseVersion(IList<KeyValuePair<string, ConsMethodInfo>> methodCons)
		{
			string text = null;
			for (int i = 0; i < methodCons.Count; i++)
			{
				if (methodCons[i].Value.LstReleaseVersion != null)
				{
					// Versions are compared part by part on the dots, as numbers where a part is one
					// (after the release tag R), so "R10.0" sorts above "R9.0".
					if (ChoiceMapHelper<int>.CompareReleaseVer(methodCons[i].Value.LstReleaseVersion.ReleaseVersion, curReleaseVersion) <= 0)
					{
						if (text == null)
						{
							text = methodCons[i].Value.LstReleaseVersion.ReleaseVersion;
						}
						else if (ChoiceMapHelper<int>.CompareReleaseVer(methodCons[i].Value.LstReleaseVersion.ReleaseVersion, text) > 0)
						{
							text = methodCons[i].Value.LstReleaseVersion.ReleaseVersion;
						}
						// Nothing above the current release can qualify, so an exact match ends
						// the search early.
						if (text == curReleaseVersion)
						{
							break;
						}
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Handles each constraint in ConsMethodInfo's own sort order. It tries the attributes
		/// every node shares first, then the field attributes common to all value types, then the
		/// ones for the field's kind. Any attribute left unhandled throws.
		/// </summary>
		private void AttachFieldWithMethods(IField field, IList<KeyValuePair<string, ConsMethodInfo>> lstConMethods)
		{
			if (lstConMethods == null || !lstConMethods.Any())
			{
				return;
			}
			// OrderBy uses the default comparer of ConsMethodInfo, so that type's comparison
			// decides the order of checks.
			foreach (KeyValuePair<string, ConsMethodInfo> item in from p in lstConMethods
				orderby p.Value
				select p)
			{
				if (AttachForBLNodeConAttribute(field, item.Key, item.Value))
				{
					continue;
				}
				bool flag = false;
				// The first matching interface wins, so a field implementing several of these is
				// checked only as the earliest one listed.
				if (field is IBoolField)
				{
					// The type argument is the field's value type and builds the generic delegate
					// types, such as ConProperty<bool>, used for the signature checks.
					flag = AttachForCommonFieldConAttribute<bool>(field, item.Key, item.Value);
					if (!flag)
					{
						flag = AttachForBoolFieldConAttribute(field, item.Key, item.Value);
					}
				}
				else if (field is IIntegerField)
				{
					flag = AttachForCommonFieldConAttribute<int>(field, item.Key, item.Value);
					if (!flag)
					{
						flag = AttachForNumericFieldConAttributeInternal<int>(field, item.Key, item.Value);
					}
				}
				else if (field is IDecimalField)
				{
					flag = AttachForCommonFieldConAttribute<decimal>(field, item.Key, item.Value);
					if (!flag)
					{
						flag = AttachForNumericFieldConAttributeInternal<decimal>(field, item.Key, item.Value);
					}
				}
				else if (field is IListField)
				{
					flag = AttachForCommonFieldConAttribute<string>(field, item.Key, item.Value);
					if (!flag)
					{
						flag = AttachForListFieldConAttribute(field, item.Key, item.Value);
					}
				}
				else if (field is IRefField)
				{
					flag = AttachForCommonFieldConAttribute<string>(field, item.Key, item.Value);
					if (!flag)
					{
						flag = AttachForReferFieldConAttribute(field, item.Key, item.Value);
					}
				}
				else if (field is IStrField)
				{
					flag = AttachForCommonFieldConAttribute<string>(field, item.Key, item.Value);
					if (!flag)
					{
						flag = AttachForStringFieldConAttribute(field, item.Key, item.Value);
					}
				}
				// Also reached when the field is none of the listed kinds, since flag stays false.
				if (!flag)
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, " [ConsChecking - BC2009] {0}: Invalid delegation definition", item.Value.MethodInfo));
				}
			}
		}

		/// <summary>
		/// Attaches record-level constraints looked up under the parent set's name and the fixed
		/// "Record" key. Unlike fields, keys not listed in the switch are skipped without error. A
		/// null record, for example a set with no default record, does nothing.
		/// </summary>
		public void AttachRecord(IRecord record)
		{
			if (record == null)
			{
				return;
			}
			string name = record.Parent.Name;
			IList<KeyValuePair<string, ConsMethodInfo>> list = ConstraintMapManager.Instance.CurConstraingMap(curPac).RetreiveFieldConstraintMethods(name, "Record");
			if (list == null || !list.Any())
			{
				return;
			}
			record.ConsData = list;
			foreach (KeyValuePair<string, ConsMethodInfo> item in list)
			{
				ConsMethodInfo value = item.Value;
				if (AttachForBLNodeConAttribute(record, item.Key, value))
				{
					continue;
				}
				switch (item.Key)
				{
				// Valid constraints also register their dependency sets, so their dependencies are
				// tracked on the record.
				case "Valid":
					if (IsConMatchDelegation(typeof(ConState), value))
					{
						CheckIfMultipleCons(record.ConValid, value);
						AttachSensitiveDepSets(record, value);
					}
					break;
				case "ValidAll":
					if (IsConMatchDelegation(typeof(ConValidAllInOne), value))
					{
						(record as INodeInternal).ValidateAllCons_Initialize();
					}
					break;
				case "ActiveValueSetter":
					if (IsConMatchDelegation(typeof(ConActiveValueSetter), value))
					{
						CheckIfForSingleCons(record.ConActiveValueSetter, value);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Set constraints must be registered under the "RecSet" key. Any found under the set's own
		/// name as attribute are rejected outright. Keys that match no set or node attribute are
		/// ignored, because the return value of AttachForRecSetConAttribute is dropped. The default
		/// record is attached in every case that gets past the rejection, even when the set has no
		/// constraints.
		/// </summary>
		public void AttachRecSet(IRecSet set)
		{
			if (set == null)
			{
				return;
			}
			IList<KeyValuePair<string, ConsMethodInfo>> list = ConstraintMapManager.Instance.CurConstraingMap(curPac).RetreiveFieldConstraintMethods(set.Name, "RecSet");
			IList<KeyValuePair<string, ConsMethodInfo>> setNameConstraints = ConstraintMapManager.Instance.CurConstraingMap(curPac).RetreiveFieldConstraintMethods(set.Name, set.Name);
			if (setNameConstraints != null && setNameConstraints.Any())
			{
				throw new LegacyCommonException(CommonErrorCode.CommonInvalidData, "RecSet constraints shall use Attr.RecSet");
			}
			if (list != null && list.Any())
			{
				set.ConsData = list;
				foreach (KeyValuePair<string, ConsMethodInfo> item in list)
				{
					ConsMethodInfo value = item.Value;
					if (!AttachForBLNodeConAttribute(set, item.Key, value))
					{
						AttachForRecSetConAttribute(set, item.Key, value);
					}
				}
			}
			IRecord defRecord = (set as IRecSetInternal).DefRecord;
			AttachRecord(defRecord);
		}

		/// <summary>
		/// Handles the attributes any node kind can carry. It returns true when the attribute is
		/// one of these, even when nothing is recorded, and false to let the caller try
		/// type-specific handlers. Signature mismatches throw inside IsConMatchDelegation before
		/// true is returned.
		/// </summary>
		private bool AttachForBLNodeConAttribute(INode node, string attr, ConsMethodInfo conMethod)
		{
			switch (attr)
			{
			case "Applicable":
				if (IsConMatchDelegation(typeof(ConState), conMethod))
				{
					CheckIfMultipleCons(node.ConApplicable, conMethod);
				}
				break;
			case "Visible":
				if (IsConMatchDelegation(typeof(ConState), conMethod))
				{
					CheckIfMultipleCons(node.ConVisible, conMethod);
				}
				break;
			case "PackPBAUsed":
				// Only the signature is checked; nothing is recorded on the node.
				IsConMatchDelegation(typeof(ConState), conMethod);
				break;
			default:
				return false;
			}
			return true;
		}

        /// <summary>
        /// Allows several constraints per attribute only when their product versions keep them
        /// apart. New methods returning bool are exempt, as are lists with no earlier constraints.
        /// An earlier entry with the same method name is skipped.
        /// </summary>
        private void CheckIfMultipleCons(IReadOnlyList<ConsMethodInfo> cons, ConsMethodInfo consMethod)
		{
			if (cons == null || !cons.Any() || consMethod.MethodInfo.ReturnType == typeof(bool))
            {
                return;
			}
			foreach (ConsMethodInfo con in cons)
			{
				if (con.MethodName != consMethod.MethodName)
				{
                    CheckIfMultipleConsPerMethod(consMethod, con);
                }
			}
		}

        /// <summary>
        /// Example: an earlier {Product A, start 2} and a new {A, 2} collide (BC2011), {A, 3} does
        /// not, and two entries with no versions at all collide (BC2008). Exactly one side having
        /// versions passes. SingleOrDefault throws if the earlier list holds two matching sections.
        /// </summary>
        private static void CheckIfMultipleConsPerMethod(ConsMethodInfo consMethod, ConsMethodInfo oldConMethod)
        {
            if (oldConMethod.LstProductCPVersion == null && consMethod.LstProductCPVersion == null)
            {
                throw new InvalidOperationException(FormattableString.Invariant($" [ConsChecking - BC2008] Two constraints shall be in the same Product Version. <{oldConMethod}>, <{consMethod}>"));
			}
            if (oldConMethod.LstProductCPVersion != null && consMethod.LstProductCPVersion != null)
            {
                foreach (ProductCPVersionSection productCP in consMethod.LstProductCPVersion)
                {
                    if (oldConMethod.LstProductCPVersion.SingleOrDefault(item => item.Product == productCP.Product && item.StartVersion == productCP.StartVersion) != null)
                    {
                        throw new InvalidOperationException(FormattableString.Invariant($" [ConsChecking - BC2011] Two constraints shall be in the same Product Version. <{oldConMethod}>, <{consMethod}>"));
					}
                }
            }
		}

		/// <summary>
		/// Throws only when nothing is attached yet and the new method has a product-version list
		/// that exists but is empty; all other combinations pass.
		/// </summary>
		private void CheckIfForSingleCons(ConsMethodInfo cons, ConsMethodInfo consMethod)
		{
			if (cons == null && consMethod.LstProductCPVersion != null && !consMethod.LstProductCPVersion.Any())
			{
				throw new InvalidOperationException(FormattableString.Invariant($" [ConsChecking - BC2011] Document Error, {consMethod} is not  attached"));
			}
		}

		/// <summary>
		/// Returns true for any set attribute it knows, even when no check runs, so callers treat
		/// it as consumed.
		/// </summary>
		public bool AttachForRecSetConAttribute(IRecSet set, string attr, ConsMethodInfo conMethod)
		{
			switch (attr)
			{
			// MaxNum and MinNum get no signature check here, only the single-constraint rule.
			case "MaxNum":
				CheckIfForSingleCons(set.ConMaxNumConstraint, conMethod);
				break;
			case "MinNum":
				CheckIfForSingleCons(set.ConMinNumConstraint, conMethod);
				break;
			case "ActiveValueSetter":
				// Active value setters are checked only on embedded sets; on other set types the
				// attribute is accepted without checks.
				if (set.RecSetType == SetType.EmbeddedSet)
				{
					if (IsConMatchDelegation(typeof(ConActiveValueSetter), conMethod))
					{
						CheckIfForSingleCons(set.ConActiveValueSetter, conMethod);
					}
					// Product-version-specific setters are allowed only when the method has a
					// trigger naming an embedded set.
					if (conMethod.LstProductCPVersion != null && conMethod.LstProductCPVersion.Any() && !IsEmbeddedSetTriggeredConstraint(conMethod?.MethodInfo?.CustomAttributes))
					{
						throw new InvalidOperationException("Active Value setter shall not ProductCPVersion sensitive");
					}
				}
				break;
			default:
				return false;
			}
			return true;
		}

		/// <summary>
		/// Matches the attribute by simple type name, so any type named TriggerAttribute counts.
		/// EmbeddedSetName must be set explicitly as a named argument, since CustomAttributeData
		/// lists only arguments given in the attribute usage.
		/// </summary>
		private bool IsEmbeddedSetTriggeredConstraint(IEnumerable<CustomAttributeData> customAttributes)
		{
			if (customAttributes == null)
			{
				return false;
			}
			return customAttributes.Any((CustomAttributeData a) => a.AttributeType.Name.Equals("TriggerAttribute") && a.NamedArguments.Any((CustomAttributeNamedArgument n) => n.MemberName.Equals("EmbeddedSetName")));
		}

		private bool AttachForCommonFieldConAttribute<V>(IField field, string attr, ConsMethodInfo conMethod)
		{
			switch (attr)
			{
			case "Valid":
				if (IsConMatchDelegation(typeof(ConState), conMethod))
				{
					// The signature is checked before this rule, so a list or reference field with
					// a mismatched Valid method fails with the signature error instead.
					if (field is IListField || field is IRefField)
					{
						throw new InvalidOperationException("Valid cons shall not apply for list or refer field");
					}
					CheckIfMultipleCons(field.ConValid, conMethod);
					AttachSensitiveDepSets(field, conMethod);
				}
				break;
			case "ValidAll":
				// Here the field kind is rejected before the signature check, unlike Valid above.
				if (field is IRefField || field is IListField)
				{
					throw new InvalidOperationException("not supported yet");
				}
				if (IsConMatchDelegation(typeof(ConValidAllInOne), conMethod))
				{
					(field as INodeInternal).ValidateAllCons_Initialize();
				}
				break;
			case "Editable":
				if (IsConMatchDelegation(typeof(ConState), conMethod))
				{
					CheckIfMultipleCons(field.ConEditable, conMethod);
				}
				break;
			case "WeakTypeTieredOut":
				if (IsConMatchDelegation(typeof(ConValidateItem<string>), conMethod))
				{
					CheckIfForSingleCons(field.ConWeakTypeTieredOut, conMethod);
					// Levels above State (cross-set) are rejected, so this value must be settable
					// from set-level data.
					if (conMethod.ConstraintLevel > ConsGroup.State)
					{
						throw new InvalidOperationException("Weak type Tiered Out must be static fixed data");
					}
				}
				break;
			case "Default":
				if (IsConMatchDelegation(typeof(ConProperty<V>), conMethod))
				{
					CheckIfForSingleCons(field.ConDefaultValue, conMethod);
				}
				break;
			case "ValueMask":
				if (IsConMatchDelegation(typeof(ConProperty<V>), conMethod))
				{
					CheckIfForSingleCons(field.ConValueMask, conMethod);
				}
				break;
			case "PreCheck4SetValue":
			{
				// Both checks run without throwing so either signature can be accepted: the typed
				// form taking V or the untyped form taking object. Only when both fail is this
				// separate error raised.
				if (!IsConMatchDelegation(typeof(ConPreCheckValue<V>), conMethod, bThrowException: false) && !IsConMatchDelegation(typeof(ConPreCheckValue<object>), conMethod, bThrowException: false))
				{
					throw new InvalidOperationException("Cons mismatch");
				}
				CheckIfMultipleCons(field.ConPreCheck4SetValue, conMethod);
				break;
			}
			case "ValueConverterToSetValue":
                {
                    if (IsConMatchDelegation(typeof(ConValueConvertBack<V>), conMethod))
                    {
                        CheckIfForSingleCons(field.ConValueConvertBack, conMethod);
                    }
                    // A mismatched signature has already thrown, so this level rule applies only
                    // to methods that bind.
                    if (conMethod.ConstraintLevel > ConsGroup.State)
                    {
                        throw new InvalidOperationException(FormattableString.Invariant($" [ConsChecking - BC1011] {conMethod} is cross top set value converter"));
                    }
                    break;
                }
            case "PassiveValueSetter":
				if (IsConMatchDelegation(typeof(ConPassiveValueSetter), conMethod))
				{
					// On non-virtual fields, enforced setters may not depend on product versions,
					// and cross-level setters must carry the CrossTopMarkSetValue exception flag.
					// Virtual fields and non-enforced setters skip both rules.
					if (!field.IsVirtual && conMethod.LstProductCPVersion != null && conMethod.LstProductCPVersion.Any() && conMethod.Enforced)
					{
						throw new InvalidOperationException("Non-Virtual field's Passive value setter with Product CP Version data");
					}
					// The flag test uses a bitwise AND, so the check holds however many other
					// exception flags are set.
					if (conMethod.ConstraintLevel > ConsGroup.State && !field.IsVirtual && (conMethod.ConstraintExceptionType & ExceptionTypeEnum.CrossTopMarkSetValue) == 0 && conMethod.Enforced)
					{
						throw new InvalidOperationException(FormattableString.Invariant($" [ConsChecking - BC1011] {conMethod} is cross top set value setter"));
					}
					CheckIfForSingleCons(field.ConPassiveValueSetter, conMethod);
				}
				break;
			default:
				return false;
			}
			return true;
		}

		/// <summary>
		/// Bool fields have no type-specific attributes, so anything not already handled falls
		/// through to the invalid-delegation error.
		/// </summary>
		private bool AttachForBoolFieldConAttribute(IField field, string attr, ConsMethodInfo conMethod)
		{
			return false;
		}

		/// <summary>
		/// V is the field's value type, int or decimal; Min, Max and RangeSection only check the
		/// signature and register dependency sets, while Step also allows just one constraint.
		/// </summary>
		private bool AttachForNumericFieldConAttributeInternal<V>(IField field, string attr, ConsMethodInfo conMethod)
		{
			INumericField numField = field as INumericField;
			switch (attr)
			{
			case "Min":
				if (IsConMatchDelegation(typeof(ConProperty<V>), conMethod))
				{
					AttachSensitiveDepSets(field, conMethod);
				}
				break;
			case "Max":
				if (IsConMatchDelegation(typeof(ConProperty<V>), conMethod))
				{
					AttachSensitiveDepSets(field, conMethod);
				}
				break;
			case "Step":
				if (IsConMatchDelegation(typeof(ConProperty<V>), conMethod))
				{
					CheckIfForSingleCons(numField.ConStepConstraint, conMethod);
					AttachSensitiveDepSets(field, conMethod);
				}
				break;
			case "RangeSection":
				// Range sections return jagged arrays of V, one inner array per section.
				if (IsConMatchDelegation(typeof(ConProperty<V[][]>), conMethod))
				{
					AttachSensitiveDepSets(field, conMethod);
				}
				break;
			default:
				return false;
			}
			return true;
		}

		private bool AttachForListFieldConAttribute(IField field, string attr, ConsMethodInfo conMethod)
		{
			IListField item = field.Cast<IListField>();
			// Valid_ItemValue is the only list-specific attribute; it validates choice item values
			// as strings whatever the field's value type.
			if (attr == "Valid_ItemValue")
			{
				if (IsConMatchDelegation(typeof(ConValidateItem<string>), conMethod))
				{
					CheckIfMultipleCons(item.ConValidChoiceItemValue, conMethod);
					AttachSensitiveDepSets(field, conMethod);
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		private bool AttachForReferFieldConAttribute(IField field, string attr, ConsMethodInfo conMethod)
		{
			IRefField refField = field as IRefField;
			// Reference fields can validate the selected record, validate the prepended text, or
			// supply the list of referenced set types.
			switch (attr)
			{
			case "Valid_Record":
				if (IsConMatchDelegation(typeof(ConValidateItem<IRecord>), conMethod))
				{
					CheckIfMultipleCons(refField.ConValidSelRecord, conMethod);
					AttachSensitiveDepSets(field, conMethod);
				}
				break;
			case "Valid_PrependValue":
				if (IsConMatchDelegation(typeof(ConValidateItem<string>), conMethod))
				{
					CheckIfMultipleCons(refField.ConValidPrependValue, conMethod);
					AttachSensitiveDepSets(field, conMethod);
				}
				break;
			case "RefeSetTypeList":
				if (IsConMatchDelegation(typeof(ConProperty<IList<string>>), conMethod))
				{
					AttachSensitiveDepSets(field, conMethod);
				}
				break;
			default:
				return false;
			}
			return true;
		}

		private bool AttachForStringFieldConAttribute(IField field, string attr, ConsMethodInfo conMethod)
		{
			IStrField strField = field as IStrField;
			// MaxLength always binds as ConProperty<int>, because a length is an integer even
			// though the field holds strings.
			if (attr == "MaxLength")
			{
				if (IsConMatchDelegation(typeof(ConProperty<int>), conMethod))
				{
					CheckIfForSingleCons(strField.ConMaxLengthConstraint, conMethod);
					AttachSensitiveDepSets(field, conMethod);
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only constraints at State level or above register their dependency sets, so lower,
		/// set-level ones leave the node's sensitive sets unchanged.
		/// </summary>
		private void AttachSensitiveDepSets(INode node, ConsMethodInfo conMethod)
		{
			if (conMethod.ConstraintLevel >= ConsGroup.State)
			{
				node.AddSensitiveSet(conMethod.LstDepSets);
			}
		}

		/// <summary>
		/// Walks up parents recursively until one is a record set and returns that set's name, or
		/// an empty string on reaching a node with no parent.
		/// </summary>
		private string getSetName(INode node)
		{
			if (node.Parent == null)
			{
				return string.Empty;
			}
			if (node.Parent is IRecSet)
			{
				return node.Parent.Name;
			}
			return getSetName(node.Parent);
		}

		/// <summary>
		/// Binding is tried with throwOnBindFailure false, so CreateDelegate returns null instead
		/// of throwing when the method's signature or return type does not fit the delegate type.
		/// The result is then turned into a BC2009 error unless the caller asks to get false back.
		/// </summary>
		private bool IsConMatchDelegation(Type conDelegation, ConsMethodInfo conMethodInfo, bool bThrowException = true)
		{
			bool flag = Delegate.CreateDelegate(conDelegation, conMethodInfo.MethodInfo, throwOnBindFailure: false) != null;
			if (!flag & bThrowException)
			{
				throw new InvalidOperationException(FormattableString.Invariant($" [ConsChecking - BC2009] {conMethodInfo}: Invalid delegation definition"));
			}
			return flag;
		}
	}
}
