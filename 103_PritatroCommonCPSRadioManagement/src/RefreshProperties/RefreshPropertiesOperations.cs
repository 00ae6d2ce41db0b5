namespace Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties
{
    /// <summary>
    /// What a UI refresh of a set, set category or field is for. None (0) is the plain refresh
    /// the callers default to; the other members are numbered in the order of first use.
    /// </summary>
    public enum RefreshPropertiesOperations
    {
        None,
        RefreshInvisibleRigion,
        Default,
        Refresh,
        Values,
        Visibility,
        Show,
    }

    /// <summary>
    /// How sets and set categories read an operation. A refresh for Values (the active set
    /// changed and its children's values are re-read) leaves the set and category properties
    /// alone; a refresh for Visibility, Show or RefreshInvisibleRigion also recomputes what is
    /// visible.
    /// </summary>
    public static class RefreshPropertiesOperationsExtensions
    {
        public static bool SkipRefreshing(this RefreshPropertiesOperations operations)
        {
            return operations == RefreshPropertiesOperations.Values;
        }

        public static bool RefreshVisibility(this RefreshPropertiesOperations operations)
        {
            return operations == RefreshPropertiesOperations.Visibility
                || operations == RefreshPropertiesOperations.Show
                || operations == RefreshPropertiesOperations.RefreshInvisibleRigion;
        }
    }
}
