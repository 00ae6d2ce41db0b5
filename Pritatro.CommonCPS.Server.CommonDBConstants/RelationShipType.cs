namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// How a record set's structure (DBNode.RelationshipType) relates to the sets around it. The
    /// constructor treats Normal and ExtensionType sets as top sets, and NONE and DEPTH_ONE_ONEWAY
    /// sets as normal sets (any other is a weak-type set). No data shows the numbers; 084 relies on
    /// the order (every kind below EmbeddedListObject is a top-level instance), so the top-level
    /// kinds come first and the embedded kinds after it; EMBEDDED is Embedded.
    /// </summary>
    public enum RelationShipType
    {
        NONE,
        DEPTH_ONE_ONEWAY,
        Normal,
        ExtensionType,
        Independent,
        TopLevel,
        SingleTopLevel,
        MultipleTopLevel,
        Shared,
        OptionalOne,
        MandatoryOne,
        OWN,
        EmbeddedListObject,
        Embedded,
        EMBEDDED = Embedded,
        Child,
    }
}
