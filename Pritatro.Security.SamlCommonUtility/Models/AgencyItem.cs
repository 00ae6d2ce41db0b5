namespace Pritatro.Security.SamlCommonUtility.Models
{
    /// <summary>
    /// An agency the authorization service lists for a user (DmServiceAccessor.GetAgencyIdsForUser):
    /// its id and the user's role there, which GetAgencyInfoById copies into the AgencyInfo.
    /// </summary>
    public class AgencyItem
    {
        public string provAgencyId { get; set; }

        public AgencyRole provAgencyRole { get; set; }
    }
}
