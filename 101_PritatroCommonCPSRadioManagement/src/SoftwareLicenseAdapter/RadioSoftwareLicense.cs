namespace Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter
{
    /// <summary>
    /// One software licence of a radio as the licence server knows it, by its activation ID.
    /// </summary>
    public class RadioSoftwareLicense
    {
        public string AID { get; set; }
    }

    /// <summary>
    /// A radio licence named by its feature name, with the notice shown with it.
    /// </summary>
    public class NameStyleRadioSoftwareLicense : RadioSoftwareLicense
    {
        public string Name { get; set; }

        public string Notice { get; set; }
    }

    /// <summary>
    /// A radio licence bound to the radio's flash code rather than named by a feature.
    /// </summary>
    public class FlashcodeRadioSoftwareLicense : RadioSoftwareLicense
    {
    }

    /// <summary>
    /// A licence bought under an entitlement (EID): how many were bought and how many are left.
    /// </summary>
    public class RadioEntitledLicense
    {
        public string EID { get; set; }

        public int TotalLicenseCount { get; set; }

        public int AvailableLicenseCount { get; set; }

        public RadioSoftwareLicense License { get; set; }
    }

    /// <summary>
    /// The state of a radio feature licence, compared with RadioFeature.DisplayStatus. No caller,
    /// comment or data shows their numbers, so the members are numbered in the order of first use.
    /// </summary>
    public enum RadioFeatureState
    {
        Active_PendingRevoke,
        Pending_PendingRevoke
    }

    /// <summary>
    /// Further display states of RadioFeature.DisplayStatus; they continue RadioFeatureState's
    /// numbers, as nothing shows theirs.
    /// </summary>
    public enum FeatureDisplayStatus
    {
        FeatureDisplayStatus_Registered = RadioFeatureState.Pending_PendingRevoke + 1
    }
}
