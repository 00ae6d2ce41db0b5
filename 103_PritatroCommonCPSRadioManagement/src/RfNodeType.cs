namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Kind of node a GUI path step names. Numbered in order of first use.
    /// </summary>
    public enum RfNodeType
    {
        Field,
        Set,
        RecordNode,
        SetNode,
        FieldNode,
    }
}
