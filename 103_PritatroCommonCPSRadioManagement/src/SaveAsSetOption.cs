namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// What "save set as" does with the current set. Numbered in order of first use.
    /// </summary>
    public enum SaveAsSetOption
    {
        NewOne,
        CurrentAndSaveUnderTargetCategory,
        OnlyCurrent,
        OnlyCurrentAndCopyUnderTargetCategory,
    }
}
