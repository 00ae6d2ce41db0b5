namespace BL.Core.Interface
{
    /// <summary>
    /// Kind of a record set. Callers write some kinds under several spellings (Embed, EmbededSet,
    /// EMBEDDED_SET; TopSet, TopLevel; POOL_SET): those stand for the same kind. No caller shows
    /// numbers, so the kinds are numbered in order.
    /// </summary>
    public enum SetType
    {
        root,
        normalType,
        weakType,
        General,
        TopLevelSet,
        EmbeddedSet,
        Pool,
        Dynamic,
        Duplicative,
        Additive,
        BLAddSet,
        BLDeleteSet,
        SPEMBADDED,
        VirtualCP,
        REGULAR,
        Radio,
        RECSET,
        NBRECSET,
        NULL,
        Single,
        Multiple,
        TopSingle,
        TopMulti,
        TopRecords,
        Nested,
        HeaderAndDetail,
        StrongLinkedSet,
        CollectionGroup,
        EmbeddedLevel,
        Embed = EmbeddedSet,
        EmbededSet = EmbeddedSet,
        Embeded = EmbeddedSet,
        EMBEDDED_SET = EmbeddedSet,
        EMBEDDED = EmbeddedSet,
        TopSet = TopLevelSet,
        TopLevel = TopLevelSet,
        TOP = TopLevelSet,
        POOL_SET = Pool,
        MULTIPLE = Multiple,
        VIRTUAL = VirtualCP,
    }

    /// <summary>
    /// Nature of a record set, parsed by name from the set's structure (DBNode.Nature): Virtual,
    /// RadioSpecific, GlobalRef, Lookup and the others callers name. No caller shows numbers, so
    /// they are numbered in order.
    /// </summary>
    public enum NatureType
    {
        Nature00,
        Virtual,
        VirtualSet,
        RadioSpecific,
        RADIO,
        Global,
        GlobalRef,
        GlobalShared,
        GlobalDisconnect,
        GlobalDisconnectShared,
        Lookup,
        MASTER,
        Cloned,
        SYSMODULE,
        MDControl,
        ForceLoad,
        WithForceLoad,
        Force,
        ForceLoad_Weak,
        FIXED_SET_WITH_DB_WRITE,
        FIXED_SET_NO_DB_WRITE,
    }
}
