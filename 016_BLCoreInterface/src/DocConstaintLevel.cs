using System;
using System.Runtime.Serialization;

namespace BL.Core.Interface
{
    /// <summary>
    /// Flags enum with powers of two from 1 to 64, so reasons combine with bitwise OR. For example,
    /// 1 | 4 = 5 is a large-set dependency plus self-controlled dependent sets. Test None (0) by
    /// equality, because HasFlag(None) is always true.
    /// </summary>
    [DataContract]
    [Flags]
    public enum ConsExceptionType
    {
        [EnumMember]
        None = 0,
        /// <summary>
        /// the field or the set we are accessing has constraint depending on large rent sets, accessing it will cause in performance
        /// </summary>
        [EnumMember]
        LowPerformance_HostAndDependLargeSet = 1,
        /// <summary>
        /// the host set of the field or the set being accessed has constrintes that depending on other set, when we access it, it would lead to calculation of those constraints, 
        /// if we access it within certain place(not actived), is does not matters.
        /// </summary>
        [EnumMember]
        LowPerformance_AccessNotSetData = 2,

        /// <summary>
        /// when we operate on the set or it's fields, it will lead to update of other sets which have dependence relationship with this set, this scenairo sometimes cannot be skipped, but it deserves to be tracked
        /// </summary>
        [EnumMember]
        DependSetsAreSelfControlled = 4,
        /// <summary>
        /// when construct the virtual radio dynamic field, we try to access a vistual field witch has value setter, as result the value accessed are wrong value
        /// </summary>
        [EnumMember]
        AccessValueOfVirtualFieldWiValueSetter =8,
        /// <summary>
        /// when we construct the value setter of a certain field, we try to set the value of other field, when we access the filed, it does not reflect the right value
        /// </summary>
        [EnumMember]
        FieldValueSetterTrySetOtherFieldsValue=16,

        /// <summary>
        /// One particular senario which may cause value/constraint setter not suspend, it should be excluded from ConsSuspendAccessException.
        /// </summary>
        [EnumMember]
        WarningMessage_FromValidation = 32,
        /// <summary>
        /// One particular senario that value setter triggered from .Default(Default is a fixup value setter) or from FIxupValueWhenEnterEdit 
        /// set value cross top set, should be excluded from ConsSuspendAccessException
        /// </summary>
        [EnumMember]
        CrossTopSet_ValueSetter = 64,

        // The names ConsChecking tests these exemptions by.
        MayDependsOnLargeSet = LowPerformance_HostAndDependLargeSet,
        FlowThroughDependsSet = DependSetsAreSelfControlled,
        AccessVirtualValueField = AccessValueOfVirtualFieldWiValueSetter,
        UpdateRelatedValue = FieldValueSetterTrySetOtherFieldsValue,
        Warning = WarningMessage_FromValidation,

        // Sources TALVINOR constraints name that are none of the reasons above: the engine
        // exempts only those reasons, so these exempt nothing.
        Both = None, CE_SELF = None, CPS = None, ComputationException = None, ConventionalMode = None, Decision = None, DomainException = None, Equations = None, External = None, General = None, INTERNAL = None, Ignore = None, LogMessage = None, LowerReference = None, MemberOnly = None, MultiRecord = None, PseudocodeInvalid = None, RECORD_MERGE = None, REFINTEGRITY = None, REF_FIELDS = None, Record = None, ReferSet = None, Row = None, SELF = None, Save = None, Self = None, SourceConstraint = None, SourceFeatureFallback = None, UseMVODefault = None,

    }
    /// <summary>
    /// Not a flags enum; the levels are ordered from None (0) to Full (5), then the document
    /// levels UnitTestOnly and TraceConstraints. DataContract
    /// serialization writes member names, so renaming a member changes the serialized form and
    /// renumbering does not.
    /// </summary>
    [DataContract]
    public enum ConstraintLevel
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Set = 1,
        [EnumMember]
        IntraTopSet = 2,
        [EnumMember]
        CrossSet = 3,
        [EnumMember]
        CrossMVOSet = 4,
        [EnumMember]
        Full = 5,
        // Document levels above Full: constraint unit tests and the default level, which also
        // traces.
        [EnumMember]
        UnitTestOnly = 6,
        [EnumMember]
        TraceConstraints = 7,

        // The levels a constraint class declares ([ConstraintSettingClass]) under the names the
        // engine compares them by: Internal constraints stay within their own set, External
        // ones refer to other sets; IntraSETALLOWED is the highest level that still stays within
        // the top set, and constraints from ExternalAllowedWithinRec on refer outside it.
        Internal = Set,
        IntraSELFINSET = Set,
        IntraSETALLOWED = IntraTopSet,
        External = CrossSet,
        ExternalAllowedWithinRec = CrossSet,
        MVOApplicable = CrossMVOSet,
        // Node and Record: the names some families' constraint classes write for Internal and External.
        Node = Set,
        Record = CrossSet,

        // The levels by number, as ConsChecking and some constraints write them.
        L1 = Set,
        L2 = IntraTopSet,
        L3 = CrossSet,
        Level5 = Full,

        // The level a node asks for when it runs a constraint: it runs when the document level
        // is at least this, so not at None (Off).
        Off = None,
        Element = Set,
        Change = Set,
        CTR_UPDATE = Set,
        RecordLevel = Set,
        Recordset = Set,

        // The names the common (ASTRO-shared) constraint classes write: BindingReferRecord reads
        // fields of its own record, BindingReferSet refers to other sets.
        BindingReferRecord = Set,
        BindingReferSet = CrossSet,

        // The other names TALVINOR constraint classes give their level: those of classes that
        // stay within their own set (the *Internal classes) stand for Internal, those of the
        // *External classes, which refer to other sets, for External.
        ApplicationField = Set, Assignment = Set, BOARD = Set, CHANNEL = Set, CONSTRAINTLEVEL_ENTITY = Set, CSC = Set, Device = Set, Feature = Set, Field = Set, InterProduct = Set, InternalConstraint = Set, InternalInField = Set, InternalOperation = Set, InternalSubset = Set, LocalLevel = Set, Local = Set, Mandatory = Set, ONSETVALUE = Set, Object = Set, PCR = Set, Personality = Set, ProductFamily = Set, Profile = Set, RULE = Set, RadioFeatures = Set, RecordSet = Set, SubProductFamily = Set, Subset_Internal = Set, Unit_Internal = Set, _1_0_NodeInternal = Set, ConstraintChannelLevel = Set, EquipmentLevel = Set, PLUGIN = Set, SystemWide = Set, CPSNR = Set, Global = Set,
        ALL = CrossSet, CONSTRAINTLEVEL_DISPLAYMODEL = CrossSet, CPS = CrossSet, CPSLevel = CrossSet, Children = CrossSet, Data = CrossSet, Equipment = CrossSet, ExternalConstraint = CrossSet, ExternalOperation = CrossSet, ExternalRemote = CrossSet, ExternalSubset = CrossSet, FLOW = CrossSet, InterPackage = CrossSet, InterRow = CrossSet, MultiProductConstraint = CrossSet, Normal = CrossSet, PACKAGE = CrossSet, Product = CrossSet, Public = CrossSet, Radio_Feature = CrossSet, RecSet = CrossSet, ReferenceField = CrossSet, Site = CrossSet, Transfer_External = CrossSet, Unit_External = CrossSet, Variant = CrossSet, ZoneChannelConventionalGroup = CrossSet, _3_2_ArchitectureExternal = CrossSet, Channel = CrossSet, RCDML3 = CrossSet, Zone = CrossSet, Cloning = CrossSet,
    }
}
