namespace Pritatro.Security.SamlCommonUtility.Models
{
    /// <summary>
    /// The role of the signed-in user in the agency (RuntimeInfo.AgencyRole). No caller shows
    /// their numbers, so they are numbered in order.
    /// </summary>
    public enum AgencyRole
    {
        Administrator,
        Technician,
        Reader,
    }
}
