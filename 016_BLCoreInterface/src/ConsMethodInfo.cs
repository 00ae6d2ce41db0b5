/*
 * Describes one constraint method and the attributes that mark constraint classes and methods with
 * a set, a level, host fields, referred sets, triggers and a release version. The ConsMethodInfo
 * constructor normalises the level from the dependency list, and it throws for a cross-set
 * constraint that names no sets. MethodInfo cannot be serialized, so the serialization hooks store
 * it as an "assembly/type/method" string and resolve it again after deserialization. Instances
 * sort by level and can be cloned shallowly.
 */
namespace BL.Core.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.EntityModel;
    using BL.Core.Interface.Enums;

    [Serializable]
    [DataContract(IsReference = true)]
    public class ConsMethodInfo : IComparable<ConsMethodInfo>, ICloneable
    {
        /// <summary>
        /// Backs RecordPos and is -1 until a position is assigned; it is serialized directly even
        /// though it is private.
        /// </summary>
        [DataMember]
        private int _recordPos = -1;

        [DataMember]
        public bool Overwritable;

        /// <summary>
        /// Enforced starts true and EnabledInProgram starts Both; HostNodeAttribute uses the same
        /// defaults.
        /// </summary>
        [DataMember]
        public bool Enforced = true;
        
        [DataMember]
        public ProgramModes EnabledInProgram = ProgramModes.Both;

        [DataMember]
        public ConsExceptionType ConstraintExceptionType;

        /// <summary>
        /// lstDepList becomes LstDepSets and mustLstDepSets becomes MustLstDepSets, and the level
        /// passed in may be replaced by the checks below.
        /// </summary>
        public ConsMethodInfo(ConstraintLevel level, List<string> mustLstDepSets, List<string> lstDepList, MethodInfo method, string className, string setName)
        {
            ConstraintLevel = level;

            LstDepSets = lstDepList;

            MustLstDepSets = mustLstDepSets;

            // have ref set no meanings for inter-top-set constraints. So if a set level constraint has lstdeps=list of set, we need to reset to IntraTopSet  level 
            if (ConstraintLevel == ConstraintLevel.Set && LstDepSets != null && LstDepSets.Any())
            {
                // Example: level Set with LstDepSets ["Zones"] is stored as IntraTopSet; Set with
                // a null or empty list stays Set.
                ConstraintLevel = ConstraintLevel.IntraTopSet;
            }

            // for crossset we need to differentiate crossSet versus crossMVOSet since we handle these differentyly
            if (ConstraintLevel == ConstraintLevel.CrossSet)
            {
                // A CrossSet level needs at least one referred set. The message uses method?.Name,
                // so the exception can still be built when method is null.
                if (LstDepSets == null || !LstDepSets.Any())
                {
                    throw new LegacyCommonException(CommonErrorCode.ERROR_CS_REFERSET_OF_CROSS_SET_NULL,
                        FormattableString.Invariant($"ReferSet of CrossSet constraint {className}.{method?.Name} is null or empty"));
                }

                // Example: CrossSet with ["Zones", "Radios"] becomes CrossMVOSet because "Radios"
                // is in the set; ["Zones"] alone stays CrossSet. The match is exact and
                // case-sensitive.
                if (LstDepSets.Any(item => _crossMVOSets.Contains(item)))
                {
                    ConstraintLevel = ConstraintLevel.CrossMVOSet;
                }
            }

            MethodInfo = method;
            ClassName = className;
            SetName = setName;
        }

        /// <summary>
        /// Static, so it is initialised before any instance constructor runs, even though it is
        /// declared after the constructor.
        /// </summary>
        private static readonly HashSet<string> _crossMVOSets = new HashSet<string> { "VirtualRadioModel", "VirtualRadioOptions", "Radios" };

        /// <summary>
        /// Example: class "ZoneRules" with method "CheckMax" gives "ZoneRules_CheckMax"; without a
        /// MethodInfo the result is "ZoneRules_", with the underscore kept.
        /// </summary>
        public string MethodName
        {
            get
            {
                if (this.MethodInfo != null)
                {
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", this.ClassName, this.MethodInfo.Name);
                }
                else
                {
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_", this.ClassName);
                }

            }
        }

        #region Serialization and Deserialization

        [OnSerializing]
        private void OnSerializedMethodInfo(StreamingContext context)
        {
            // Cleared first, so a missing method or declaring type serializes as null and no stale
            // string from an earlier call is sent.
            this.MethodInfoData = null;

            if (this.MethodInfo == null || this.MethodInfo.DeclaringType == null)
            {
                return;
            }

            string assemblyFullName = this.MethodInfo.DeclaringType.Assembly.FullName;
            string className = this.MethodInfo.DeclaringType.FullName;
            string methodName = this.MethodInfo.Name;

            // Splitting on '/' when reading this back works only if none of the three parts
            // contains a slash.
            this.MethodInfoData = assemblyFullName + "/" + className + "/" + methodName;
        }

        [OnDeserialized]
        private void OnDeserializedMethodInfo(StreamingContext context)
        {
            // A null or empty string means no method was recorded, and MethodInfo stays null.
            if (string.IsNullOrEmpty(this.MethodInfoData))
            {
                return;
            }

            string[] strValueArray = this.MethodInfoData.Split('/');
            System.Reflection.Assembly assemblyObject;

            try
            {
                assemblyObject = Assembly.Load(strValueArray[0]);
            }
            catch
            {
                // AssemblyName parses the full display name, and loading by the simple name alone
                // can succeed when the exact version, culture or key token cannot be found.
                assemblyObject = Assembly.Load(new AssemblyName(strValueArray[0]).Name);
            }

            // If the type is not found, GetType returns null and the next line throws
            // NullReferenceException.
            Type typeObject = assemblyObject.GetType(strValueArray[1]);

            // A lookup by name alone finds only public methods, and it throws
            // AmbiguousMatchException when the type has several overloads with that name.
            this.MethodInfo = typeObject.GetMethod(strValueArray[2]);
        }
        #endregion

        /// <summary>
        /// Written by the serializing hook and read by the deserialized hook; ordinary code has no
        /// need to set it.
        /// </summary>
        [DataMember]
        public string MethodInfoData { get; set; }

        /// <summary>
        /// Not a data member; after deserialization it is rebuilt from MethodInfoData.
        /// </summary>
        public MethodInfo MethodInfo { get; set; }

        /// <summary>
        /// Holds the level after the constructor's adjustments; CompareTo orders instances by it.
        /// </summary>
        [DataMember]
        public ConstraintLevel ConstraintLevel { get; set; }

        [DataMember]
        public List<string> MustLstDepSets { get; set; }

        [DataMember]
        public List<string> LstDepSets { get; set; }

        [DataMember]
        public string ClassName { get; set; }

        [DataMember]
        public string SetName { get; set; }

        [DataMember]
        public IList<TriggerData> TriggerNames { get; set; }

        [DataMember]
        public List<ProductCPVersionSection> LstProductCPVersion { get; set; }

        [DataMember]
        public ReleaseVersionSection LstReleaseVersion { get; set; }

        public int RecordPos
        {
            get
            {
                return this._recordPos;
            }

            set
            {
                this._recordPos = value;
            }
        }

        /// <summary>
        /// Creates the list on first use. Sections are appended in call order, and duplicates are
        /// kept.
        /// </summary>
        public void AddProductCPVersionSection(ProductCPVersionSection section)
        {
            if (this.LstProductCPVersion == null)
            {
                this.LstProductCPVersion = new List<ProductCPVersionSection>();
            }

            this.LstProductCPVersion.Add(section);
        }

        /// <summary>
        /// Holds only one section, so each call replaces the previous one.
        /// </summary>
        public void AddReleaseVersionSection(ReleaseVersionSection section)
        {
            this.LstReleaseVersion = section;
        }

        /// <summary>
        /// Orders only by the underlying value of ConstraintLevel, so two methods with the same
        /// level compare as 0, and List.Sort, which is unstable, may put them in any order.
        /// </summary>
        public int CompareTo(ConsMethodInfo other)
        {
            return ConstraintLevel.CompareTo(other.ConstraintLevel);
        }

        public object Clone()
        {
            // A shallow copy: the clone shares the same dependency lists, TriggerNames, version
            // sections and MethodInfo, so a change made through one is seen by the other.
            return MemberwiseClone();
        }

        public override string ToString()
        {
            // Example: "Zones - ZoneRules.CheckMax"; when MethodInfo is null, nothing follows the
            // dot.
            return FormattableString.Invariant(
                $"{SetName} - {ClassName}.{MethodInfo?.Name}");
        }
    }

    /// <summary>
    /// ConstraintSettingClassAttribute class indicate a set name and a constraint level which all methods inside 
    /// this class.
    /// Only classes can be applied with this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class ConstraintSettingClassAttribute : Attribute
    {
        /// <summary>
        /// Leaves SetName null and ConLevel at Internal from its initializer; named arguments in
        /// the attribute usage can set either one.
        /// </summary>
        public ConstraintSettingClassAttribute()
        {
        }

        /// <summary>
        /// A level given here overrides the Internal default.
        /// </summary>
        public ConstraintSettingClassAttribute(string setName, ConstraintLevel constraintLevel)
        {
            this.SetName = setName;
            this.ConLevel = constraintLevel;
        }

        /// <summary>
        /// A class that gives no level stays within its set (Internal).
        /// </summary>
        public ConstraintSettingClassAttribute(string setName)
            : this(setName, ConstraintLevel.Internal)
        {
        }

        public string SetName { get; set; }

        public ConstraintLevel ConLevel { get; set; } = ConstraintLevel.Internal;

        /// <summary>
        /// The same as SetName.
        /// </summary>
        public string RecSet
        {
            get { return this.SetName; }
            set { this.SetName = value; }
        }

        /// <summary>
        /// The same as ConLevel.
        /// </summary>
        public ConstraintLevel Level
        {
            get { return this.ConLevel; }
            set { this.ConLevel = value; }
        }

        /// <summary>
        /// The same as ConLevel.
        /// </summary>
        public ConstraintLevel ConstraintLevel
        {
            get { return this.ConLevel; }
            set { this.ConLevel = value; }
        }
    }

    /// <summary>
    /// Can be applied several times to one method and is inherited by overrides, so a single
    /// constraint can have several hosts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    [DataContract(IsReference = true)]
    public class HostNodeAttribute : Attribute
    {
        [DataMember]
        public bool Overwritable;
        
        /// <summary>
        /// -1 until RecordPos is assigned.
        /// </summary>
        [DataMember]
        private int _recordPos = -1;
        
        /// <summary>
        /// Same defaults as ConsMethodInfo: enforced, and enabled for Both.
        /// </summary>
        [DataMember]
        public bool Enforced = true;
        
        [DataMember]
        public ProgramModes EnabledInProgram = ProgramModes.Both;
        
        public HostNodeAttribute()
        {
        }

        public HostNodeAttribute(string conType)
        {
            this.ConType = conType;
        }

        public HostNodeAttribute(string conType, string fieldName)
        {
            this.ConType = conType;
            this.FieldName = fieldName;
        }

        public HostNodeAttribute(string conType, string fieldName, ProgramModes access)
        {
            this.ConType = conType;
            this.FieldName = fieldName;
            // The mode given here replaces the Both default.
            this.EnabledInProgram = access;
        }

        /// <summary>
        /// Takes the same values as the constructor above with the mode first, and passes them on
        /// to it.
        /// </summary>
        public HostNodeAttribute(ProgramModes programMode, string conType, string fieldName)
            : this(conType, fieldName, programMode)
        {
        }

        /// <summary>
        /// One constraint hosted on several fields: FieldName is the first, FieldNames all of them.
        /// </summary>
        /// <summary>
        /// One constraint hosted on each of the fields given.
        /// </summary>
        public HostNodeAttribute(string conType, string[] fieldNames)
            : this(conType, fieldNames[0])
        {
            // fieldNames must hold at least one name, because the chained call reads fieldNames[0]
            // before this line runs; an empty array throws IndexOutOfRangeException and null
            // throws NullReferenceException.
            this.FieldNames = fieldNames;
        }

        public HostNodeAttribute(string conType, string fieldName, params string[] moreFieldNames)
            : this(conType, fieldName)
        {
            // Example: ("Limit", "A", "B", "C") gives FieldName "A" and FieldNames ["A", "B",
            // "C"]. A call with only two strings binds to the two-string constructor, which leaves
            // FieldNames null.
            this.FieldNames = new[] { fieldName }.Concat(moreFieldNames).ToArray();
        }
        
        [DataMember]
        public string ConType { get; set; }

        [DataMember]
        public string FieldName { get; set; }

        [DataMember]
        public string[] FieldNames { get; set; }

        /// <summary>
        /// The same as FieldName.
        /// </summary>
        public string Field
        {
            get { return this.FieldName; }
            set { this.FieldName = value; }
        }

        /// <summary>
        /// The set that holds the host node, where it is not the constraint class's own set.
        /// </summary>
        [DataMember]
        public string RecSet { get; set; }

        [DataMember]
        public string CategoryName { get; set; }

        [DataMember]
        public string FieldId { get; set; }

        /// <summary>
        /// The same as EnabledInProgram.
        /// </summary>
        public ProgramModes Mode
        {
            get { return this.EnabledInProgram; }
            set { this.EnabledInProgram = value; }
        }

        /// <summary>
        /// Whether EnabledInProgram holds RM; false takes RM out of it.
        /// </summary>
        public bool EnabledInRMMode
        {
            get { return (this.EnabledInProgram & ProgramModes.RM) == ProgramModes.RM; }
            // Only the RM flag is set or cleared; any other flags in EnabledInProgram are kept.
            set { this.EnabledInProgram = value ? this.EnabledInProgram | ProgramModes.RM : this.EnabledInProgram & ~ProgramModes.RM; }
        }

        /// <summary>
        /// Whether EnabledInProgram holds CPS; false takes CPS out of it.
        /// </summary>
        public bool EnabledInCPSMode
        {
            get { return (this.EnabledInProgram & ProgramModes.CPS) == ProgramModes.CPS; }
            // Only the CPS flag is set or cleared; any other flags are kept.
            set { this.EnabledInProgram = value ? this.EnabledInProgram | ProgramModes.CPS : this.EnabledInProgram & ~ProgramModes.CPS; }
        }

        public int RecordPos
        {
            get
            {
                return this._recordPos;
            }

            set
            {
                this._recordPos = value;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    [DataContract(IsReference = true)]
    public class ConsExceptionAttribute : Attribute
    {
        /// <summary>
        /// The private field is the member that is serialized; Source only reads and writes it.
        /// </summary>
        [DataMember]
        private ConsExceptionType consExceptionType;

        public ConsExceptionType Source 
        {
            get
            {
                return this.consExceptionType;
            }

            set
            {
                this.consExceptionType = value;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    [DataContract(IsReference = true)]
    public class ReferSetAttribute : Attribute
    {
        /// <summary>
        /// False unless Optional is set.
        /// </summary>
        [DataMember]
        private bool _optional;

        public ReferSetAttribute(String setName)
        {
            this.SetName = setName;
        }

        public ReferSetAttribute()
        {
        }

        /// <summary>
        /// The set, for the programs given; the map reads every [ReferSet] alike, so the
        /// programs do not narrow it.
        /// </summary>
        public ReferSetAttribute(Enums.ProgramModes programModes, String setName)
            : this(setName)
        {
        }

        /// <summary>
        /// The same as SetName.
        /// </summary>
        public string FieldName
        {
            get { return this.SetName; }
            set { this.SetName = value; }
        }

        [DataMember]
        public string SetName { get; set; }

        public bool Optional
        {
            get
            {
                return this._optional;
            }

            set
            {
                this._optional = value;
            }
        }
    }

    /// <summary>
    /// Can be applied several times to one method, one trigger per use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    [DataContract(IsReference = true)]
    public class TriggerAttribute : Attribute
    {
        [DataMember]
        public String SetName { get; set; }

        [DataMember]
        public String EmbeddedSetName { get; set; }

        [DataMember]
        public String FieldName { get; set; }
    }
}

namespace BL.Core.Interface
{
    /// <summary>
    /// The release from which a constraint applies; the constraint map reads Version.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class ReleaseVersionAttribute : System.Attribute
    {
        public string Version { get; set; }
    }
}
