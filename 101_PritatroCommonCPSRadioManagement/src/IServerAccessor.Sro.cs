namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial interface IServerAccessor
    {
        /// <summary>
        /// Checks that this client's version works with the server before a job is scheduled.
        /// </summary>
        void CheckCompatibility();
    }
}
