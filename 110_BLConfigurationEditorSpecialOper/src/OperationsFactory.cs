using System.Collections.Generic;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// Gives the configuration editor's special operations.
    /// </summary>
    public static class OperationsFactory
    {
        /// <summary>
        /// The reference list rules by the reference field of the list's records that each one checks.
        /// </summary>
        private static readonly Dictionary<string, BaseSpecialOperations> specialOperations = new Dictionary<string, BaseSpecialOperations>
        {
            { "DATAREVERT_PERSIT", new CapacityPlusDataListSpecialOperations() },
            { "TP_PERSIT", new CapacityPlusVoiceListSpecialOperations() },
            { "CAPPLUS_RXTG_UCLCOMP", new CapacityPlusGroupListItemsSpecialOperation() },
            { "RXTG_DGUCLCOMP", new DigitalRXGroupListItemsSpecialOperation() },
            { "FLEXIBLECAPPLUSRXTGDLL_LEDITEM", new FlexibleCapacityPlusRXGroupListItemsSpecialOperation() },
            { "SSP_CNVPERCOMP", new RoamSpecialOperations() },
            { "SP_CNVPERCOMP", new ScanSpecialOperations() },
        };

        /// <summary>
        /// The rule of the reference list whose records refer through refFieldName; null where no rule
        /// limits what the list may take.
        /// </summary>
        public static BaseSpecialOperations GetSpecialOperationsInstance(string refFieldName)
        {
            BaseSpecialOperations operations;
            return refFieldName != null && specialOperations.TryGetValue(refFieldName, out operations) ? operations : null;
        }

        /// <summary>
        /// PCR's weak type list rules: the channel types that a zone rules out for its items.
        /// </summary>
        public static IWeakTypeListOperations GetWeakTypeListOperationsInstance()
        {
            return new ZoneWeakTypeListOperations();
        }
    }
}
