/*
 * Evaluates model-tiering settings for one named recordset or field against the current option map
 * and version, and exposes the matching results as properties. The constructor stores the options,
 * version, field collection and recordset collection; the optional setters supply alias expansions
 * and the option, model and FPS symbol sets that the condition-classification helpers read.
 * GetData or TryGetData first resets every result property, then walks the node lists for the
 * named item, testing each entry's condition through EvaluateOptions. Most lists take the first
 * entry that matches, while the FPS default helpers collect every matching entry. Results stay in
 * the instance until the next GetData or TryGetData call overwrites them, so callers read them
 * between calls.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace BL.Constructor.ModelTiering.Engine
{
    /// <summary>
    /// Holds the results of the latest GetData or TryGetData call as properties, so one instance
    /// serves many items in sequence, but only one at a time.
    /// </summary>
    public class CModelTieringData : BL.Constructor.ModelTiering.Engine.ITornevanModelTieringData
    {
        /// <summary>
        /// Option name to flag map that is passed to ExpEvaluator on every condition test; the
        /// constructor rejects null, and ResetAllOptionsForTest can replace it later.
        /// </summary>
        private Dictionary<string, bool> m_AllOptions;
        /// <summary>
        /// Looked up by name when GetData or TryGetData is asked for a field rather than a
        /// recordset; ResetFields swaps it for later calls.
        /// </summary>
        private Fields m_ModelTieringFields;
        /// <summary>
        /// Passed to the evaluator together with the options, so a condition can also test the
        /// version.
        /// </summary>
        private readonly string m_Version;
        /// <summary>
        /// Looked up by name for recordset requests; unlike the field collection it cannot be
        /// replaced after construction.
        /// </summary>
        private readonly Recordsets m_ModelTieringRecsets;
        /// <summary>
        /// Filled once by the static constructor and shared by all instances; IsProductFamily tests
        /// symbols against it by exact match, so only upper-case symbols can count as a product
        /// family.
        /// </summary>
        private static readonly HashSet<string> ProductFamilies = new HashSet<string>();
        /// <summary>
        /// Alias symbol to expansion text, read by ExpandCondition; it stays null until
        /// SetExpandAliasMap is called.
        /// </summary>
        private Dictionary<string, string> _expandAliasMaps;
        /// <summary>
        /// Symbols in this set are classified as ControlByOption; while it is null no symbol gets
        /// that flag from it.
        /// </summary>
        private HashSet<string> _allSupportedOptions;
        /// <summary>
        /// Symbols in this set, along with the literals PORTABLE and MOBILE, are classified as
        /// ControlByModel.
        /// </summary>
        private HashSet<string> _allModels;
        /// <summary>
        /// When this set is null, IsFPSControl returns false for every condition.
        /// </summary>
        private HashSet<string> _fpsOptions;

        static CModelTieringData()
        {
            foreach(ProductFamily f in Enum.GetValues(typeof(ProductFamily)))
            {
                // Upper-cased with the invariant culture, so the stored names do not depend on the
                // machine's culture.
                ProductFamilies.Add(f.ToString().ToUpperInvariant());
            }
        }

        /// <summary>
        /// Set only on field requests and not cleared by ResetData, so after a recordset request it
        /// still holds the last field that was read.
        /// </summary>
        public Field FieldDefinition { get; private set; }
        /// <summary>
        /// Holds -1 after a reset, which means no MaxLengthValues entry matched; it has a public
        /// setter, so callers can also change it directly.
        /// </summary>
        public int MaxLength {get; set;}
        public string CurrentRecordsetOrFieldName {get; private set;}
        public string MaxValue { get; private set; }
        public string StepValue { get; private set; }
        public string MinValue { get; private set; }
        /// <summary>
        /// True when the field has at least one default-value entry at field, record or
        /// embedded-record level, whether or not any of them matched.
        /// </summary>
        public bool IsPossbileMVODynamic {get; private set;}
        public MVODynamicType IsDefaultValueMVODynamic {get; private set;}
        public bool IsContainResetToDefaultNode { get; private set; }
        public int ResetToDefault { get; private set; }
        public string DefaultValue { get; private set; }
        /// <summary>
        /// Keys are "Visibility", "RecordsetVisibility" or a value-list value, and each maps to the
        /// ExpressType of the entry that matched. The code fills it with Add, so the same key added
        /// twice in one call throws.
        /// </summary>
        public Dictionary<string, ConditionType> ConditionTypes { get; private set; } = new Dictionary<string, ConditionType>();
        /// <summary>
        /// Outer key is the record number and inner key is the embedded-record number; a record's
        /// own default value is stored under inner key 1.
        /// </summary>
        public Dictionary<int, Dictionary<int, string>> DefaultValuesPerRecords { get; } = new Dictionary<int, Dictionary<int, string>>();
        /// <summary>
        /// Key -1 holds the field-level FPS defaults and the other keys are record or
        /// embedded-record numbers; it is null when nothing matched.
        /// </summary>
        public Dictionary<int, List<string>> PossibleFPSDefaultValue { get; private set; }
        public int MaxPoolRecords { get; private set; }
        public bool IsVisible { get; private set; }
        public bool IsFamilyVisible { get; private set; }
        /// <summary>
        /// True only when the field's visibility list has at least one entry whose condition is not
        /// exactly "DEFAULT".
        /// </summary>
        public bool HasVisibility { get; private set; }
        /// <summary>
        /// Set to true by the default visibility evaluator when an entry matched; the public setter
        /// lets a replacement evaluator set it too.
        /// </summary>
        public bool IsVisibilityMatched { get; set; }
        public bool IsTieredByOptions { get; private set; }
        /// <summary>
        /// Maps the minimum of each sub-range to its maximum; RemovedRangeSections marks, by the
        /// same minimum, the sub-ranges flagged for removal.
        /// </summary>
        public Dictionary<double, double> RangeSections { get; private set; } = new Dictionary<double,double>();
        public Dictionary<double, bool> RemovedRangeSections { get; private set; } = new Dictionary<double, bool>();
        /// <summary>
        /// Maps each value-list value to its enabled flag; a value whose conditions all fail is
        /// stored as true.
        /// </summary>
        public Dictionary<string, bool> ValueList { get; } = new Dictionary<string, bool>();
        /// <summary>
        /// Contains only the values whose visibility condition matched, each mapped to true, so a
        /// missing key means the default was used.
        /// </summary>
        public Dictionary<string, bool> IsValueListMatched { get; } = new Dictionary<string, bool>();
        public Dictionary<string, int> ValueListCPValue { get; } = new Dictionary<string, int>();        
        public int DefaultRecords { get; private set; }
        public int NewRecords { get; private set; }
        public Dictionary<int, int> NewRecordPerRecord { get; } = new Dictionary<int, int>();
        public int MaxRecords { get; private set; }
        public int MinRecords { get; private set; }

        public CModelTieringData(string version, Dictionary<string,bool> allOptions, Fields modelTieringFields, Recordsets modelTieringRecsets)
        {
            // The evaluator receives this map on every test, so null is rejected here rather than
            // on the first evaluation.
            if (allOptions == null)
            {
                throw new ArgumentNullException("allOptions", "AllOptions is null, a null AllOptions is not allowed.");
            }
            m_AllOptions = allOptions;
            m_Version = version;
            m_ModelTieringFields = modelTieringFields;
            m_ModelTieringRecsets = modelTieringRecsets;
            // Installs the built-in visibility logic; the property is public, so a caller may
            // replace it before GetData runs.
            ProcessMTFNodeForVisibility = ProcessMTFNodeForVisibilityInner;
        }
        
        /// <summary>
        /// Replaces the option map for every later evaluation; results already computed are not
        /// recomputed until GetData is called again.
        /// </summary>
        public void ResetAllOptionsForTest(Dictionary<string,bool> options)
        {
            m_AllOptions=options;
        }
        
        /// <summary>
        /// Only later field requests see the new collection; the current results are left as they
        /// are.
        /// </summary>
        public void ResetFields(Fields modelTieringFields)
        {
            m_ModelTieringFields = modelTieringFields;
        }

        /// <summary>
        /// Must be called before CalculateConditionTypes, IsFPSControl or IsIgnoredOptionControl
        /// sees a symbol shaped like an alias, because ExpandCondition reads this map without a
        /// null check.
        /// </summary>
        public void SetExpandAliasMap(Dictionary<string, string> val)
        {
            _expandAliasMaps = val;
        }

        /// <summary>
        /// Builds a set from the list, so a null list throws and duplicate names collapse into one
        /// entry.
        /// </summary>
        public void SetSupportedOptions(List<string> allOptions)
        {
            _allSupportedOptions = new HashSet<string>(allOptions);
        }

        public void SetSupportedModels(List<string> allModels)
        {
            _allModels = new HashSet<string>(allModels);
        }

        /// <summary>
        /// A null list leaves any earlier set in place instead of clearing it.
        /// </summary>
        public void SetFPSOptions(List<string> fpsOptions)
        {
            if (fpsOptions == null)
            {
                return;
            }
            _fpsOptions = new HashSet<string>(fpsOptions);
        }

        /// <summary>
        /// get the matched values for recordset or field.
        /// please manual to clear all field and recordset value before get these nodes.
        /// </summary>
        /// <param name="recordsetOrFieldName">The name of the recordset or field</param>
        /// <param name="isRecset">True if it is a recordset, false if it is a field</param>
        public void GetData(string recordsetOrFieldName, bool isRecset)
        {
            // An empty name is rejected before any state changes, so the previous results stay
            // intact.
            if (string.IsNullOrEmpty(recordsetOrFieldName))
            {
                throw new ArgumentNullException("recordsetOrFieldName", "Recordset or Field name is empty, no empty recordset or field names are allowed.");
            }

            // Runs before the lookup, so a name that is not found still leaves the properties at
            // their reset defaults when the exception is thrown.
            ResetData();
            CurrentRecordsetOrFieldName = recordsetOrFieldName;
            
            if (isRecset)
            {
                // An unknown recordset name is reported as ArgumentNullException carrying the name
                // in its message.
                Recordset recordsets = m_ModelTieringRecsets.Get(recordsetOrFieldName);
                if (recordsets == null)
                {
                    throw new ArgumentNullException("recordsetOrFieldName", string.Format(CultureInfo.InvariantCulture, "No Recordset nodes with name: {0}", recordsetOrFieldName));
                }
                ProcessRecordsetNodes(recordsets);
            }
            else
            {
                Field field = m_ModelTieringFields.Get(recordsetOrFieldName);
                if (field == null)
                {
                    throw new ArgumentNullException("recordsetOrFieldName", string.Format(CultureInfo.InvariantCulture, "No Field nodes with name: {0}", recordsetOrFieldName));
                }
                // Set before the nodes are processed, so the definition is available even if
                // processing throws part way.
                FieldDefinition = field;
                ProcessFieldNodes(field);
            }
        }

        /// <summary>
        /// Same flow as GetData, but returns false for an empty or unknown name instead of
        /// throwing. An empty name returns before ResetData, so the earlier results survive; an
        /// unknown name returns after it, so the properties hold their defaults. Exceptions raised
        /// while processing nodes still propagate.
        /// </summary>
        public bool TryGetData(string recordsetOrFieldName, bool isRecset)
        {
            if (string.IsNullOrEmpty(recordsetOrFieldName))
            {
                return false;
            }

            ResetData();
            CurrentRecordsetOrFieldName = recordsetOrFieldName;

            if (isRecset)
            {
                Recordset recordsets = m_ModelTieringRecsets.Get(recordsetOrFieldName);
                if (recordsets == null)
                {
                    return false;
                }
                ProcessRecordsetNodes(recordsets);
            }
            else
            {
                Field field = m_ModelTieringFields.Get(recordsetOrFieldName);
                if (field == null)
                {
                    return false;
                }
                FieldDefinition = field;
                ProcessFieldNodes(field);
            }
            return true;
        }

        /// <summary>
        /// Each section runs only when its wrapper and list are present, and stores the first
        /// matching value parsed with TryParseEx. When the list exists but nothing matches,
        /// MaxRecords and MaxPoolRecords keep the -1 from the reset, while MinRecords,
        /// DefaultRecords and NewRecords become 0. For example, a MinRecords list with no matching
        /// entry sets MinRecords to 0, while an unmatched MaxRecords list leaves MaxRecords at -1.
        /// </summary>
        private void ProcessRecordsetNodes(Recordset recordsetNodes)
        {
            if (recordsetNodes.MaxRecords != null && recordsetNodes.MaxRecords.MaxRecord != null)
            {
                string maxRecords = ProcessMTFNode(recordsetNodes.MaxRecords.MaxRecord, "MaxRecords");
                if (!string.IsNullOrEmpty(maxRecords))
                {
                    MaxRecords = maxRecords.TryParseEx<int>();
                }
            }

            if (recordsetNodes.MinRecords != null && recordsetNodes.MinRecords.MinRecord != null)
            {
                string minRecords = ProcessMTFNode(recordsetNodes.MinRecords.MinRecord, "MinRecords");
                if (!string.IsNullOrEmpty(minRecords))
                {
                    MinRecords = minRecords.TryParseEx<int>();
                }
                else
                {
                    MinRecords = 0;
                }
            }

            if (recordsetNodes.DefaultRecords != null && recordsetNodes.DefaultRecords.DefaultRecord != null)
            {
                string defaultRecords = ProcessMTFNode(recordsetNodes.DefaultRecords.DefaultRecord, "DefaultRecords");
                if (!string.IsNullOrEmpty(defaultRecords))
                {
                    DefaultRecords = defaultRecords.TryParseEx<int>();
                }
                else
                {
                    DefaultRecords = 0;
                }
            }

            if (recordsetNodes.NewRecords != null && recordsetNodes.NewRecords.NewRecordsNewRecord != null)
            {
                string newRecords = ProcessMTFNode(recordsetNodes.NewRecords.NewRecordsNewRecord, "NewRecords");
                if (!string.IsNullOrEmpty(newRecords))
                {
                    NewRecords = newRecords.TryParseEx<int>();
                }
                else
                {
                    NewRecords = 0;
                }
            }

            if(recordsetNodes.NewRecordPerRecords != null && recordsetNodes.NewRecordPerRecords.NewRecordPerRecord != null)
            {
                ProcessRecordsetNewRecordPerRecordsNodes(recordsetNodes.NewRecordPerRecords.NewRecordPerRecord);
            }

            if (recordsetNodes.MaxpoolRecords != null && recordsetNodes.MaxpoolRecords.MaxpoolRecord != null)
            {
                string maxpoolRecord = ProcessMTFNode(recordsetNodes.MaxpoolRecords.MaxpoolRecord, "MaxpoolRecords");
                if (!string.IsNullOrEmpty(maxpoolRecord))
                {
                    MaxPoolRecords = maxpoolRecord.TryParseEx<int>();
                }
            }

            // Evaluated twice from the same node: IsVisible tests each entry's full condition, and
            // IsFamilyVisible tests only its family condition.
            if(recordsetNodes.RecordsetVisibility != null && recordsetNodes.RecordsetVisibility.RecordsetIsVisible != null)
            {
                IsVisible = ProcessMTRecsetNodeForRecordsetVisibility(recordsetNodes.RecordsetVisibility, false);
                IsFamilyVisible = ProcessMTRecsetNodeForRecordsetVisibility(recordsetNodes.RecordsetVisibility, true);
            }

            if (recordsetNodes.RecsetResetToDefaultRecords != null && recordsetNodes.RecsetResetToDefaultRecords.RecsetResetToDefaultRecord != null)
            {
                ProcessResetToDefaultNodes(recordsetNodes.RecsetResetToDefaultRecords.RecsetResetToDefaultRecord);
            }
        }

        /// <summary>
        /// For each NewRecordPerRecord entry, the first inner entry whose condition matches
        /// supplies the count. If no inner entry matches, or the parsed count is negative,
        /// newRecord stays below zero and the entry is skipped. For example, number 2 whose
        /// matching inner value is "3" adds 2 → 3. The map is filled with Add, so two matching
        /// entries with the same number throw.
        /// </summary>
        private void ProcessRecordsetNewRecordPerRecordsNodes(List<NewRecordPerRecord> newRecordPerRecordsNodes)
        {
            foreach (var v in newRecordPerRecordsNodes)
            {
                if(string.IsNullOrEmpty(v.number.ToString(CultureInfo.InvariantCulture)))
                {
                    throw new ArgumentNullException("newRecordPerRecordsNodes", "NewRecordPerRecord value attribute empty.");
                }
                int number = v.number;
                int newRecord = -1;
                foreach (var t in v.NewRecordPerRecordNewRecord)
                {
                    try
                    {
                        if (EvaluateOptions(t.FullCondition))
                        {
                            if(string.IsNullOrEmpty(t.Value))
                            {
                                throw new ArgumentNullException("newRecordPerRecordsNodes", "NewRecords value attribute empty.");
                            }
                            newRecord = t.Value.TryParseEx<int>();
                            break;
                        }
                    }
                    catch(Exception e)
                    {
                        // A null-reference exception, identified by its standard message text, is
                        // wrapped to report a missing tag or attribute; any other exception,
                        // including the empty-value exception above, is rethrown unchanged.
                        if(e.Message.Equals("Object reference not set to an instance of an object."))
                        {
                            throw new LegacyCommonException("NewRecords tag, option or value attribute not found.", e);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                if(newRecord >= 0)
                {
                    // Entries are added only here, so NewRecordPerRecord lists just the numbers
                    // that produced a count of zero or more.
                    NewRecordPerRecord.Add(number, newRecord);
                }
            }
        }

        /// <summary>
        /// get matched node value node matched options
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        private string ProcessMTFNode(List<MTFSetting> nodes, string nodeName)
        {
            // Returns the trimmed value of the first entry whose condition matches, or null when
            // none matches. An empty matching value throws except for "DefaultValues", where an
            // empty string comes back as an empty string and a null value as null. The empty-value
            // exception is thrown inside the try, so the catch below rethrows it unchanged.
            foreach (var t in nodes)
            {
                try
                {
                    if (EvaluateOptions(t.FullCondition))
                    {
                        if (string.IsNullOrEmpty( t.Value) && nodeName != "DefaultValues")
                        {
                            throw new ArgumentOutOfRangeException("nodeName", string.Format(CultureInfo.InvariantCulture, "{0} value attribute empty.", nodeName));
                        }
                        else
                        {
                            // Records the condition type only for this node name, so that
                            // ConditionTypes["RecordsetVisibility"] shows which kind of condition
                            // decided the result.
                            if(nodeName == "RecordsetVisibility")
                            {
                                ConditionTypes.Add("RecordsetVisibility", t.ExpressType);
                            }
                            return t.Value?.Trim();
                        }
                    }
                }
                catch(Exception e)
                {
                    if(e.Message.Equals("Object reference not set to an instance of an object."))
                    {
                        throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "{0} tag, option or value attribute not found.", nodeName), e);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike ProcessMTFNode, this collects every matching entry instead of stopping at the
        /// first one, and it considers only entries flagged IsFPSOptionControl. Values are trimmed,
        /// and an empty list comes back when nothing matches.
        /// </summary>
        private List<string> ProcessPossibleFPSDefaultValue(List<MTFSetting> Nodes, string nodeName)
        {
            List<string> res = new List<string>();
            foreach (var t in Nodes)
            {
                try
                {
                    if (t.IsFPSOptionControl && EvaluateOptions(t.FullCondition))
                    {
                        if (string.IsNullOrEmpty(t.Value) && nodeName != "DefaultValues")
                        {
                            throw new ArgumentOutOfRangeException("nodeName", string.Format(CultureInfo.InvariantCulture, "{0} value attribute empty.", nodeName));
                        }
                        else
                        {
                            res.Add(t.Value.Trim());
                        }
                    }
                }
                catch (Exception e)
                {
                    if (e.Message.Equals("Object reference not set to an instance of an object."))
                    {
                        throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "{0} tag, option or value attribute not found.", nodeName), e);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// ProcessFieldNodes calls this for field visibility; the constructor points it at
        /// ProcessMTFNodeForVisibilityInner, and callers can swap in another evaluator.
        /// </summary>
        public Func<Visibility, bool> ProcessMTFNodeForVisibility { get; set; }

        /// <summary>
        /// The first entry whose condition matches returns the opposite of node.Default; if none
        /// matches, the result is node.Default. For example, with Default false, a matching entry
        /// makes the field visible, and with no match it stays hidden. A match also records the
        /// condition type under "Visibility" and sets IsVisibilityMatched.
        /// </summary>
        private bool ProcessMTFNodeForVisibilityInner(Visibility node)
        {
            foreach (var t in node.IsVisible)
            {
                try
                {
                    if (EvaluateOptions(t.FullCondition))
                    {
                        ConditionTypes.Add("Visibility", t.ExpressType);
                        IsVisibilityMatched = true;
                        return !node.Default;
                    }
                }
                catch (Exception e)
                {
                    if (e.Message.Equals("Object reference not set to an instance of an object."))
                    {
                        throw new LegacyCommonException("Visibility tag, default or option attribute not found.", e);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return node.Default;
        }

        /// <summary>
        /// With onlyFamilyCondition set, only each entry's family condition is tested, entries with
        /// an empty one are skipped, and no condition type is recorded. Otherwise the full
        /// condition is tested and the matching type is stored. In both modes a match returns the
        /// opposite of node.Default, and no match returns node.Default.
        /// </summary>
        private bool ProcessMTRecsetNodeForRecordsetVisibility(RecordsetVisibility node, bool onlyFamilyCondition)
        {
            foreach (var t in node.RecordsetIsVisible)
            {
                try
                {
                    if (onlyFamilyCondition)
                    {
                        if (!string.IsNullOrEmpty(t.familycondition) && EvaluateOptions(t.familycondition))
                        {
                            return !node.Default;
                        }
                    }
                    else if (EvaluateOptions(t.FullCondition))
                    {
                        ConditionTypes.Add("RecordsetVisibility", t.ExpressType);
                        return !node.Default;
                    }
                }
                catch (Exception e)
                {
                    if (e.Message.Equals("Object reference not set to an instance of an object."))
                    {
                        throw new LegacyCommonException("RecordsetVisibility tag, default or option attribute not found.", e);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return node.Default;
        }

        /// <summary>
        /// Sets IsTieredByOptions to true only when every entry's ExpressType is ControlByOption
        /// alone or ControlByOption combined with ControlByOther or ControlByProductFamily. Entries
        /// with the one family condition named in the check are skipped. An exception while
        /// checking an entry is ignored, so that entry does not change the flag, and an empty list
        /// yields true.
        /// </summary>
        private void SetIsOnlyControlByOption(List<MTFSetting> nodes)
        {
            bool flag = true;
            foreach (var t in nodes)
            {
                try
                {
                    if (t.familycondition != null && t.familycondition.ToUpperInvariant() == "DENALI")
                    {
                        continue;
                    }
                    if (t.ExpressType != BL.Constructor.ModelTiering.Engine.ConditionType.ControlByOption && t.ExpressType != (BL.Constructor.ModelTiering.Engine.ConditionType.ControlByOption | BL.Constructor.ModelTiering.Engine.ConditionType.ControlByOther)
                        && t.ExpressType != (BL.Constructor.ModelTiering.Engine.ConditionType.ControlByOption | BL.Constructor.ModelTiering.Engine.ConditionType.ControlByProductFamily) && t.ExpressType != (BL.Constructor.ModelTiering.Engine.ConditionType.ControlByOption | BL.Constructor.ModelTiering.Engine.ConditionType.ControlByOther))
                    {
                        flag = false;
                    }
                }
                catch
                {
                    // ignore exceptions in this evalution.
                }
            }
            IsTieredByOptions = flag;
        }

        /// <summary>
        /// Expands aliases in the condition, then returns true as soon as any symbol of any
        /// expanded piece is in the FPS option set. For example, if the set contains OPT_A, the
        /// condition "OPT_A &amp;&amp; X" returns true.
        /// </summary>
        public bool IsFPSControl(string condition)
        {
            var calculatedConditions = ExpandCondition(condition);
            foreach (var item in calculatedConditions)
            {
                var symbols = ExpEvaluator.GetSymbols(item);
                foreach (var symbol in symbols)
                {
                    if (_fpsOptions != null && _fpsOptions.Contains(symbol))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same scan as IsFPSControl but against the caller's set; ignoredOptions must not be null
        /// once a symbol is reached.
        /// </summary>
        public bool IsIgnoredOptionControl(string condition, HashSet<string> ignoredOptions)
        {
            var calculatedConditions = ExpandCondition(condition);
            foreach (var item in calculatedConditions)
            {
                var symbols = ExpEvaluator.GetSymbols(item);
                foreach (var symbol in symbols)
                {
                    if (ignoredOptions.Contains(symbol))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Treats as version symbols those of at least five characters that begin with 'G' or 'E',
        /// or that begin with "A_VER". The length check comes first, so the index reads never go
        /// past the end of the string.
        /// </summary>
        private bool IsSymbolVersion(string symbol)
        {
            return symbol.Length >= 5 && (symbol[0] == 'G' || symbol[0] == 'E' || (symbol[0] == 'A' && (symbol[1] == '_' && symbol[2] == 'V' && symbol[3] == 'E' && symbol[4] == 'R')));
        }

        /// <summary>
        /// Matches any symbol starting with "A_", including the "A_VER" form that IsSymbolVersion
        /// also accepts.
        /// </summary>
        private bool IsSymbolAlias(string symbol)
        {
            return symbol.Length >= 2 && symbol[0] == 'A' && symbol[1] == '_';
        }

        private bool IsSymbolNestedAlias(string symbol)
        {
            return symbol.Length >= 3 && symbol[0] == 'A' && symbol[1] == 'E' && symbol[2] == '_';
        }

        /// <summary>
        /// ORs together one flag per symbol across all expanded pieces, so the result shows every
        /// kind of control in the condition. For example, a supported option combined with a listed
        /// model gives ControlByOption | ControlByModel, and a lone "DEFAULT" gives None.
        /// </summary>
        public ConditionType CalculateConditionTypes(string condition)
        {
            var res = ConditionType.None;
            var calculatedConditions = ExpandCondition(condition);
            foreach(var item in calculatedConditions)
            {
                var symbols = ExpEvaluator.GetSymbols(item);
                foreach(var symbol in symbols)
                {
                    res = CalculateConditionTypesPerSymbol(res, symbol);
                }
            }
            return res;
        }

        /// <summary>
        /// The checks run in a fixed order and each symbol takes only the first category it meets,
        /// so a name that is both a supported option and a model counts only as an option.
        /// "DEFAULT" adds nothing, and any symbol left unrecognised adds ControlByOther.
        /// </summary>
        private ConditionType CalculateConditionTypesPerSymbol(ConditionType res, string str)
        {
            if (_allSupportedOptions != null && _allSupportedOptions.Contains(str))
            {
                res |= ConditionType.ControlByOption;
            }
            else if ((_allModels != null && _allModels.Contains(str)) || str == "PORTABLE" || str == "MOBILE")
            {
                res |= ConditionType.ControlByModel;
            }
            else if (IsSymbolVersion(str))
            {
                res |= ConditionType.ControlByVersion;
            }
            else if (IsProductFamily(str))
            {
                res |= ConditionType.ControlByProductFamily;
            }
            else if (str != "DEFAULT")
            {
                res |= ConditionType.ControlByOther;
            }
            return res;
        }

        private bool IsProductFamily(string str)
        {
            return ProductFamilies.Contains(str);
        }

        /// <summary>
        /// Returns one string per symbol of the condition. A symbol starting with "A_" that is in
        /// the map is replaced by its expansion text. A symbol starting with "AE_" that is in the
        /// map becomes its expansion's symbols joined with " &amp;&amp; ", and any "A_" alias among
        /// those symbols is expanded one more level. For example, if AE_X maps to "A_Y &amp;&amp;
        /// Z" and A_Y maps to "P || Q", then AE_X yields the symbols of "P || Q" followed by Z.
        /// </summary>
        private string[] ExpandCondition(string condition)
        {
            var symbols = ExpEvaluator.GetSymbols(condition);
            var calculatedConditions = symbols.ToArray();
            for (int i = 0; i < calculatedConditions.Length; i++)
            {
                if (IsSymbolAlias(calculatedConditions[i]) && _expandAliasMaps.ContainsKey(calculatedConditions[i]))
                {
                    calculatedConditions[i] = _expandAliasMaps[calculatedConditions[i]];
                }

                // Tests the element after the first replacement, so alias expansion text that
                // itself begins with "AE_" is then expanded as a nested alias.
                if (IsSymbolNestedAlias(calculatedConditions[i]) && _expandAliasMaps.ContainsKey(calculatedConditions[i]))
                {
                    var sns = ExpEvaluator.GetSymbols(_expandAliasMaps[calculatedConditions[i]]);
                    var sb = new StringBuilder();
                    for (int s = 0; s < sns.Count; s++)
                    {
                        if (IsSymbolAlias(sns[s]) && _expandAliasMaps.ContainsKey(sns[s]))
                        {
                            sb.Append(" && " + string.Join(" && ", ExpEvaluator.GetSymbols(_expandAliasMaps[sns[s]])));
                        }
                        else
                        {
                            sb.Append(" && " + sns[s]);
                        }
                    }
                    calculatedConditions[i] = sb.ToString();
                }
            }
            return calculatedConditions;
        }

        /// <summary>
        /// Process field nodes
        /// </summary>
        /// <param name="fieldNode"></param>
        private void ProcessFieldNodes(Field fieldNode)
        {
            //process DefaultValues nodes
            if (fieldNode.DefaultValues != null && fieldNode.DefaultValues.DefaultValue != null)
            {
                // Any entry at all marks the field as possibly dynamic, even if no condition
                // matches later.
                if (fieldNode.DefaultValues.DefaultValue.Any())
                {
                    IsPossbileMVODynamic = true;
                }

                IsDefaultValueMVODynamic = fieldNode.DefaultValues.IsDefaultValueMVODynamic;
                string defaultValue = ProcessMTFNode(fieldNode.DefaultValues.DefaultValue, "DefaultValues");
                if (defaultValue != null)
                {
                    DefaultValue = defaultValue;
                }
                // Field-level FPS defaults go under key -1, so they stay apart from the per-record
                // keys added later.
                List<string> possibleFPSDefaultValues = ProcessPossibleFPSDefaultValue(fieldNode.DefaultValues.DefaultValue, "DefaultValues");
                if (possibleFPSDefaultValues != null && possibleFPSDefaultValues.Any())
                {
                    PossibleFPSDefaultValue = new Dictionary<int, List<string>> { { -1, possibleFPSDefaultValues } };
                }
            }

            //process Visibility nodes
            if (fieldNode.Visibility != null && fieldNode.Visibility.IsVisible != null)
            {
                if (fieldNode.Visibility.IsVisible.Any())
                {
                    // Compares how many entries are exactly "DEFAULT" with the total; if every
                    // entry is "DEFAULT", for example two out of two, HasVisibility and
                    // IsTieredByOptions keep their reset value false.
                    if (fieldNode.Visibility.IsVisible.Count((MTFSetting t) => (t.FullCondition == "DEFAULT")) != fieldNode.Visibility.IsVisible.Count)
                    {
                        SetIsOnlyControlByOption(fieldNode.Visibility.IsVisible);
                        HasVisibility = true;
                    }
                }
                // Runs even for an empty list, in which case the default evaluator returns
                // node.Default.
                IsVisible = ProcessMTFNodeForVisibility(fieldNode.Visibility);
            }

            //process ResetToDefaultValues nodes

            if (fieldNode.ResetToDefaultValues != null && fieldNode.ResetToDefaultValues.ResetToDefaultValue != null)
            {
                IsContainResetToDefaultNode = fieldNode.ResetToDefaultValues.ResetToDefaultValue.Any<RecsetResetToDefaultRecord>();
                ProcessResetToDefaultNodes(fieldNode.ResetToDefaultValues.ResetToDefaultValue);
            }

            //process DefaultValuePerRecords nodes
            if (fieldNode.DefaultValuePerRecords != null && fieldNode.DefaultValuePerRecords.DefaultValuePerRecord != null && fieldNode.DefaultValuePerRecords.DefaultValuePerRecord.Record != null)
            {
                // Overwrites the value taken from the DefaultValues section whenever this section
                // is present.
                IsDefaultValueMVODynamic = fieldNode.DefaultValuePerRecords.IsDefaultValueMVODynamic;
                ProcessFieldDefaultValuePerRecordsNodes(fieldNode.DefaultValuePerRecords.DefaultValuePerRecord.Record);
                foreach (Record record in fieldNode.DefaultValuePerRecords.DefaultValuePerRecord.Record)
                {
                    if (record.EmbeddedRecord != null)
                    {
                        foreach (EmbeddedRecord embeddedRecord in record.EmbeddedRecord)
                        {
                            if (embeddedRecord.DefaultValueEmbeddedRecord != null && embeddedRecord.DefaultValueEmbeddedRecord.Any())
                            {
                                IsPossbileMVODynamic = true;
                            }
                        }
                    }
                    if (record.DefaultValueRecord != null && record.DefaultValueRecord.Any<MTFSetting>())
                    {
                        IsPossbileMVODynamic = true;
                    }
                }
                // Per-record FPS defaults are merged into the same map as the field-level entry
                // under -1; because the merge uses Add, a record or embedded number of -1 would
                // throw.
                var fpsDefaultValue = GetFieldFPSDefaultValuePerRecordsNodes(fieldNode.DefaultValuePerRecords.DefaultValuePerRecord.Record);
                if (fpsDefaultValue != null && fpsDefaultValue.Any())
                {
                    if (PossibleFPSDefaultValue == null)
                    {
                        PossibleFPSDefaultValue = new Dictionary<int, List<string>>();
                    }
                    foreach(var item in fpsDefaultValue.Keys)
                    {
                        PossibleFPSDefaultValue.Add(item, fpsDefaultValue[item]);
                    }
                }
            }

            //process MinValues nodes
            if (fieldNode.MinValues != null && fieldNode.MinValues.MinValue != null)
            {
                string minValuesPerRecord = ProcessMTFNode(fieldNode.MinValues.MinValue, "MinValues");
                if (!string.IsNullOrEmpty(minValuesPerRecord))
                {
                    MinValue = minValuesPerRecord;
                }
            }

            //process MaxValues nodes
            if(fieldNode.MaxValues != null && fieldNode.MaxValues.MaxValue != null)
            {
                string maxValuesPerRecord = ProcessMTFNode(fieldNode.MaxValues.MaxValue, "MaxValues");
                if (!string.IsNullOrEmpty(maxValuesPerRecord))
                {
                    MaxValue = maxValuesPerRecord;
                }
            }

            //process ValueLists nodes
            if(fieldNode.ValueLists != null && fieldNode.ValueLists.ValueList != null)
            {
                ProcessFieldValueListsNodes(fieldNode.ValueLists.ValueList);
            }

            //process StepValue nodes
            if (fieldNode.StepValues != null && fieldNode.StepValues.StepValue != null)
            {
                string stepValue = ProcessMTFNode(fieldNode.StepValues.StepValue, "StepValues");
                if(!string.IsNullOrEmpty(stepValue))
                {
                    StepValue = stepValue;
                }
            }

            //process range exclude value list node
            if (fieldNode.RangeSectionLists != null && fieldNode.RangeSectionLists.RangeSection != null)
            {
                ProcessFieldRangeExcludeListsNodes(fieldNode.RangeSectionLists.RangeSection);
            }

            //process MaxLength nodes
            if (fieldNode.MaxLengthValues != null && fieldNode.MaxLengthValues.MaxLengthValue != null)
            {
                string maxLengthValue = ProcessMTFNode(fieldNode.MaxLengthValues.MaxLengthValue, "MaxLengthValues");
                if(!string.IsNullOrEmpty(maxLengthValue))
                {
                    MaxLength = maxLengthValue.TryParseEx<int>();
                }
            }
        }

        /// <summary>
        /// For each value, the first visibility entry that matches stores its parsed flag, the
        /// condition type and a matched marker; when none matches, the value is stored as true.
        /// Then the first matching CP entry stores its parsed integer. For example, value "5" with
        /// a matching visibility value "false" and CP value "2" gives ValueList["5"] = false,
        /// IsValueListMatched["5"] = true and ValueListCPValue["5"] = 2. Every map is filled with
        /// Add, so a repeated value string throws.
        /// </summary>
        private void ProcessFieldValueListsNodes(List<ValueList> valueListsNodes)
        {
            foreach(var v in valueListsNodes)
            {
                bool isHit = false;

                foreach (var t in v.ValueListIsVisible)
                {
                    try
                    {
                        if(EvaluateOptions(t.FullCondition))
                        {
                            if (string.IsNullOrEmpty(t.Value))
                            {
                                throw new LegacyCommonException("Field ValueList Value value attribute empty.");
                            }
                            if (string.IsNullOrEmpty(v.value))
                            {
                                throw new LegacyCommonException("Field ValueList value attribute empty.");
                            }
                            // Added before the flag parse, so a parse exception is thrown after
                            // the condition type is already recorded.
                            ConditionTypes.Add(v.value, t.ExpressType);
                            ValueList.Add(v.value, t.Value.TryParseEx<bool>());
                            IsValueListMatched.Add(v.value, true);
                            isHit = true;
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        if (e.Message.Equals("Object reference not set to an instance of an object."))
                        {
                            throw new LegacyCommonException("Field ValueLists tag, option or value attribute not found.", e);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                if(!isHit)
                {
                    ValueList.Add(v.value, true);
                }

                foreach (var t in v.ValueListCPValue)
                {
                    try
                    {
                        if(EvaluateOptions(t.FullCondition))
                        {
                            if (string.IsNullOrEmpty(t.Value))
                            {
                                throw new ArgumentNullException("valueListsNodes", "Field ValueList CP Value value attribute empty.");
                            }
                            ValueListCPValue.Add(v.value.ToString(CultureInfo.InvariantCulture), t.Value.ToString(CultureInfo.InvariantCulture).TryParseEx<int>());
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        if (e.Message.Equals("Object reference not set to an instance of an object."))
                        {
                            throw new LegacyCommonException("Field ValueLists tag, option or value attribute not found.", e);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the first section whose condition matches is used. It replaces both dictionaries
        /// with new instances, so references taken before this call keep their old contents. For
        /// example, sub-ranges 0–10 and 20–30, the second marked Remove, give RangeSections {0:10,
        /// 20:30} and RemovedRangeSections {20:true}. Two sub-ranges with the same minimum throw,
        /// because both maps use Add.
        /// </summary>
        private void ProcessFieldRangeExcludeListsNodes(List<RangeSection> excludeListsValueNode)
        {
            foreach(var v in excludeListsValueNode)
            {
                try
                {
                    if(EvaluateOptions(v.FullCondition))
                    {
                        RangeSections = new Dictionary<double, double>();
                        RemovedRangeSections = new Dictionary<double, bool>();
                        foreach (SubRange t in v.SubRange)
                        {
                            if(string.IsNullOrEmpty(t.Min.Value.ToString(CultureInfo.InvariantCulture)) || string.IsNullOrEmpty(t.Max.Value.ToString(CultureInfo.InvariantCulture)))
                            {
                                throw new ArgumentNullException("excludeListsValueNode", "Exclude min or max value is empty.");
                            }
                            double min = t.Min.Value;
                            double max = t.Max.Value;
                            // A reversed pair is rejected rather than swapped; equal bounds, such
                            // as 5 and 5, are accepted.
                            if (min > max)
                            {
                                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Min value is great than max value. {0} > {1}", min, max));
                            }
                            RangeSections.Add(min, max);
                            if (t.Remove)
                            {
                                RemovedRangeSections.Add(min, true);
                            }
                        }
                        // Returns after the first match, so later sections are not evaluated even
                        // if their conditions also hold.
                        return;
                    }
                }
                catch (Exception e)
                {
                    if (e.Message.Equals("Object reference not set to an instance of an object."))
                    {
                        throw new LegacyCommonException("StepValues tag, option or value attribute not found.", e);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// For each record, the first matching record-level entry is stored under inner key 1, then
        /// the first matching entry of each embedded record is stored under that embedded record's
        /// number. For example, record 3 with a matching value "A" and embedded record 2 with a
        /// matching value "B" give {3: {1:"A", 2:"B"}}. An embedded record numbered 1 collides with
        /// the record-level value, and both inner inserts use Add, so that throws.
        /// </summary>
        private void ProcessFieldDefaultValuePerRecordsNodes(List<Record> defaultValuePerRecordsNodes)
        {
            foreach (Record defValuePerRecordNode in defaultValuePerRecordsNodes)
            {
                int number;
                try
                {
                    number = defValuePerRecordNode.number;
                    if (string.IsNullOrEmpty(number.ToString(CultureInfo.InvariantCulture)))
                    {
                        throw new ArgumentNullException("defaultValuePerRecordsNodes", "DefaultValuePerRecord number attribute empty.");
                    }
                    number = defValuePerRecordNode.number;
                }
                catch(Exception e)
                {
                    if(e.Message.Equals("Object reference not set to an instance of an object."))
                    {
                        throw new LegacyCommonException(CommonErrorCode.InvalidParameters, "DefaultPerRecord tag, number attribute not found.", e);
                    }
                    else
                    {
                        throw;
                    }
                }
                
                foreach (var t in defValuePerRecordNode.DefaultValueRecord)
                {
                    try
                    {
                        if (EvaluateOptions(t.FullCondition))
                        {
                            if (string.IsNullOrEmpty(t.Value))
                            {
                                throw new ArgumentNullException("defaultValuePerRecordsNodes", "DefaultValueRecord value attribute empty.");
                            }

                            // Creates the inner map with Add, so two records with the same number
                            // that both match throw.
                            DefaultValuesPerRecords.Add(number, new Dictionary<int, string>());
                            DefaultValuesPerRecords[number].Add(1, t.Value);
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        if (e.Message.Equals("Object reference not set to an instance of an object."))
                        {
                            throw new LegacyCommonException("DefaultValueRecord tag, option or value attribute not found.", e);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                foreach (EmbeddedRecord embeddedRecordNode in defValuePerRecordNode.EmbeddedRecord)
                {
                    int embeddedRecordNumber;
                    try
                    {
                        int checkedNumber = embeddedRecordNode.number;
                        if (string.IsNullOrEmpty(checkedNumber.ToString(CultureInfo.InvariantCulture)))
                        {
                            throw new ArgumentException("Embedded Record tag number attribute empty.");
                        }
                        embeddedRecordNumber = embeddedRecordNode.number;
                    }
                    catch (Exception e)
                    {
                        if (e.Message.Equals("Object reference not set to an instance of an object."))
                        {
                            throw new LegacyCommonException(CommonErrorCode.InvalidParameters, "Embedded Record tag, number attribute not found.", e);
                        }
                        else
                        {
                            throw;
                        }
                    }
                    foreach (var t in embeddedRecordNode.DefaultValueEmbeddedRecord)
                    {
                        try
                        {
                            if (EvaluateOptions(t.FullCondition))
                            {
                                if (string.IsNullOrEmpty(t.Value))
                                {
                                    throw new ArgumentNullException("defaultValuePerRecordsNodes", "DefaultValuePerEmbeddedRecord value attribute empty.");
                                }
                                // Needed because the record-level loop creates the inner map only
                                // when one of its own entries matched.
                                if(!DefaultValuesPerRecords.ContainsKey(number))
                                {
                                    DefaultValuesPerRecords.Add(number, new Dictionary<int, string>());
                                }
                                DefaultValuesPerRecords[number].Add(embeddedRecordNumber, t.Value);
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            if (e.Message.Equals("Object reference not set to an instance of an object."))
                            {
                                throw new LegacyCommonException(CommonErrorCode.InvalidParameters, "DefaultValuePerEmbeddedRecord tag, option or value attribute not found.", e);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects every matching FPS-controlled value rather than the first one. Record-level
        /// values go under the record number, while embedded values go under the embedded number in
        /// the same flat map, appended when that key already exists. For example, record 1 with
        /// ["X"] followed by its embedded record 1 with ["Y"] gives {1: ["X","Y"]}. A later record
        /// whose number is already a key throws on Add.
        /// </summary>
        private Dictionary<int, List<string>> GetFieldFPSDefaultValuePerRecordsNodes(List<Record> defaultValuePerRecordsNodes)
        {
            Dictionary<int, List<string>> res = new Dictionary<int, List<string>>();
            foreach (Record defValuePerRecordNode in defaultValuePerRecordsNodes)
            {
                int number;
                number = defValuePerRecordNode.number;
                if (string.IsNullOrEmpty(number.ToString(CultureInfo.InvariantCulture)))
                {
                    throw new ArgumentNullException("defaultValuePerRecordsNodes", "DefaultValuePerRecord number attribute empty.");
                }
                number = defValuePerRecordNode.number;

                List<string> fpl_values = new List<string>();
                foreach (var t in defValuePerRecordNode.DefaultValueRecord)
                {
                    if (t.IsFPSOptionControl && EvaluateOptions(t.FullCondition))
                    {
                        if (string.IsNullOrEmpty(t.Value))
                        {
                            throw new ArgumentNullException("defaultValuePerRecordsNodes", "DefaultValueRecord value attribute empty.");
                        }
                        fpl_values.Add(t.Value);
                    }
                }
                if (fpl_values.Any())
                {
                    res.Add(number, fpl_values);
                }

                foreach (EmbeddedRecord embeddedRecordNode in defValuePerRecordNode.EmbeddedRecord)
                {
                    // Reuses number only for the check; the key actually used is
                    // embeddedRecordNumber.
                    number = embeddedRecordNode.number;
                    if (string.IsNullOrEmpty(number.ToString(CultureInfo.InvariantCulture)))
                    {
                        throw new ArgumentException("Embedded Record tag number attribute empty.");
                    }
                    var embeddedRecordNumber = embeddedRecordNode.number;
                    List<string> embedded_values = new List<string>();
                    foreach (var t in embeddedRecordNode.DefaultValueEmbeddedRecord)
                    {
                        if (t.IsFPSOptionControl && EvaluateOptions(t.FullCondition))
                        {
                            if (string.IsNullOrEmpty(t.Value))
                            {
                                throw new ArgumentException("DefaultValuePerEmbeddedRecord value attribute empty.");
                            }
                            embedded_values.Add(t.Value);
                        }
                    }
                    if (embedded_values.Any())
                    {
                        if (res.TryGetValue(embeddedRecordNumber, out List<string> existingValues))
                        {
                            existingValues.AddRange(embedded_values);
                        }
                        else
                        {
                            res.Add(embeddedRecordNumber, embedded_values);
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Tests each entry's option attribute and applies the first match: "OpenOnly" sets 1,
        /// "OpenAndUpgrade" sets 3, and any other operation sets 0. Names are compared ordinally
        /// and case-sensitively, so "openonly" gives 0. When nothing matches, ResetToDefault keeps
        /// its current value, which is 0 after a reset.
        /// </summary>
        private void ProcessResetToDefaultNodes(List<RecsetResetToDefaultRecord> resetToDefaultNodes)
        {
            foreach(var t in resetToDefaultNodes)
            {
                try
                {
                    if (EvaluateOptions(t.option))
                    {
                        if(string.IsNullOrEmpty(t.operation))
                        {
                            throw new ArgumentNullException("resetToDefaultNodes", "ResetToDefault operation attribute empty.");
                        }
                        if (t.operation.Equals(ResetToDefaultType.OpenOnly.ToString()))
                        {
                            ResetToDefault = 1;
                        }
                        else if (t.operation.Equals(ResetToDefaultType.OpenAndUpgrade.ToString()))
                        {
                            ResetToDefault = 3;
                        }
                        else
                        {
                            ResetToDefault = 0;
                        }
                        return;
                    }
                }
                catch (Exception e)
                {
                    if (e.Message.Equals("Object reference not set to an instance of an object."))
                    {
                        throw new LegacyCommonException(CommonErrorCode.InvalidParameters, "ResetToDefault tag, option or operation attribute not found.", e);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }
        
        /// <summary>
        /// Counts and MaxLength use -1 to mean that no matching node set them, ResetToDefault
        /// returns to 0, and both visibility flags default to true. Most collections are cleared in
        /// place, so references callers hold see them empty, but ConditionTypes is replaced with a
        /// new instance. FieldDefinition is not touched here.
        /// </summary>
        private void ResetData()
        {
            MinRecords = -1;
            MaxRecords = -1;
            MaxPoolRecords = -1;
            DefaultRecords = -1;
            NewRecords = -1;
            MaxLength = -1;
            StepValue = null;
            RangeSections.Clear();
            DefaultValue = null;
            ResetToDefault = 0;
            IsVisible = true;
            IsFamilyVisible = true;
            HasVisibility = false;
            IsVisibilityMatched = false;
            IsTieredByOptions = false;
            IsValueListMatched.Clear();
            NewRecordPerRecord.Clear();
            ValueList.Clear();
            ValueListCPValue.Clear();
            MinValue = null;
            MaxValue = null;
            DefaultValuesPerRecords.Clear();
            IsPossbileMVODynamic = false;
            IsDefaultValueMVODynamic = MVODynamicType.NotSupport;
            IsContainResetToDefaultNode = false;
            ConditionTypes = new Dictionary<string, ConditionType>();
            PossibleFPSDefaultValue = null;
            RemovedRangeSections.Clear();
        }
       
        /// <summary>
        /// Public, so callers can test any condition against the same option map and version that
        /// drive the node processing.
        /// </summary>
        public bool EvaluateOptions(string strOptions)
        {
            return ExpEvaluator.Evaluate(strOptions, m_AllOptions, m_Version);
        }

        /// <summary>
        /// Passes straight through to the evaluator; it uses none of the instance's option or
        /// version state.
        /// </summary>
        public IReadOnlyList<int> EvaluteAvailableVerRange(string verCondition, List<int> supportedVersions, Dictionary<string, string> expandAlias)
        {
            return ExpEvaluator.EvaluateAvailableVerRange(verCondition, supportedVersions, expandAlias);
        }


        /// <summary>
        /// The numeric values match the integers that ProcessResetToDefaultNodes stores, so
        /// ResetToDefault can be cast to this enum.
        /// </summary>
        public enum ResetToDefaultType
        {
            Unknown = 0,
            OpenOnly = 1,
            OpenAndUpgrade = 3
        }
        
        /// <summary>
        /// Lets callers override individual results after GetData. Each value is unboxed to the
        /// property's exact type, so a boxed long given for MaxLength throws InvalidCastException.
        /// Keyed properties use the dictionary indexer, which adds or overwrites the entry, and
        /// they need a non-null key.
        /// </summary>
        public void SetPropertyValue(PropertyName propertyName, object value, object key = null)
        {
            switch (propertyName)
            {
                case PropertyName.IsVisible:
                    IsVisible = (bool)value;
                    break;
                case PropertyName.HasVisiblity:
                    HasVisibility = (bool)value;
                    break;
                case PropertyName.DefaultValue:
                    DefaultValue = (string)value;
                    break;
                case PropertyName.DefaultValuesPerRecords:
                // These three properties have no setter path here and always throw, so they can
                // only be filled by GetData.
                case PropertyName.RemovedRangeSections:
                case PropertyName.PossibleFPSDefaultValue:
                    throw new LegacyCommonException(CommonErrorCode.Unsupported, FormattableString.Invariant($"{propertyName} is not supported!"));
                case PropertyName.MaxLength:
                    MaxLength = (int)value;
                    break;
                case PropertyName.MaxValue:
                    MaxValue = (string)value;
                    break;
                case PropertyName.MinValue :
                    MinValue = (string)value;
                    break;
                case PropertyName.ResetToDefault:
                    ResetToDefault = (int)value;
                    break;
                case PropertyName.StepValue:
                    StepValue = (string)value;
                    break;
                case PropertyName.ValueList:
                    // Unlike the Add calls used during processing, the indexer overwrites an
                    // existing value instead of throwing.
                    ValueList[(string)key] = (bool)value;
                    break;
                case PropertyName.ValueListCPValue:
                    ValueListCPValue[(string)key] = (int)value;
                    break;
                case PropertyName.RangeSections:
                    // Sets the maximum for the sub-range whose minimum is the key;
                    // RemovedRangeSections is left unchanged.
                    RangeSections[(double)key] = (double)value;
                    break;
                case PropertyName.IsPossbileMVODynamic:
                    IsPossbileMVODynamic = (bool)value;
                    break;
                case PropertyName.IsDefaultValueMVODynamic:
                    IsDefaultValueMVODynamic = (MVODynamicType)value;
                    break;
                case PropertyName.IsContainResetToDefaultNode:
                    IsContainResetToDefaultNode = (bool)value;
                    break;
                case PropertyName.TieredoutByOptions:
                    IsTieredByOptions = (bool)value;
                    break;
                case PropertyName.ConditionTypes:
                    ConditionTypes[(string)key] = (ConditionType)value;
                    break;
                default:
                    // Any PropertyName without a case above ends here, including values added to
                    // the enum later.
                    throw new ArgumentOutOfRangeException(nameof(propertyName));
            }
        }
    }
}
