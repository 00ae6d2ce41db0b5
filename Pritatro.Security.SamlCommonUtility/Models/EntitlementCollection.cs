using System.Collections.Generic;

namespace Pritatro.Security.SamlCommonUtility.Models
{
    /// <summary>
    /// The entitlements (EIDs) the feature admin service holds for an agency, one document each.
    /// </summary>
    public class EntitlementCollection
    {
        public List<Entitlement> Docs { get; set; }
    }

    /// <summary>
    /// One entitlement of an EntitlementCollection; its Id is the EID.
    /// </summary>
    public class Entitlement
    {
        public string Id { get; set; }
    }
}
