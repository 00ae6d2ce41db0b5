namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A set of the configuration editor whose cached position can be dropped after its records
    /// are renumbered.
    /// </summary>
    public interface ISetEdit
    {
        void ResetSetPosition();
    }
}
