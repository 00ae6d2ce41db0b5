namespace Pritatro.Security.SamlCommonUtility.Models
{
    /// <summary>
    /// An agency the signed-in user may work in, as the agency service returns it (by id); the
    /// role is the user's role there.
    /// </summary>
    public class AgencyInfo
    {
        public string provAgencyId { get; set; }

        public string provAgencyName { get; set; }

        public string provAgencyRole { get; set; }
    }
}
