namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Editor of the extended feature sets beside the feature sets (the root set), in its plainest
    /// form: the feature sets editor. No file shows a look of its own.
    /// </summary>
    public class RMExtendedFeatureSetsEditor : RMFeatureSetsEditor
    {
    }
}
