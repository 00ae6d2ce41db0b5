using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Gives the radio feature operation of the mode the client runs in: the desktop program
    /// (Independent) works on its configurations itself (PcrConfigOperation, an IConfigOperation).
    /// </summary>
    public static class RadioFeatureOperationFactory
    {
        private static IRadioFeatureOperation instance;

        private static readonly IConfigSpecialOperation specialOperation = new PcrConfigSpecialOperation();

        public static IRadioFeatureOperation GetInstance()
        {
            if (instance == null && RuntimeInfo.OperationMode == OperationMode.Independent)
            {
                instance = new PcrConfigOperation();
            }

            return instance;
        }

        /// <summary>
        /// The set types a weak typed set may take, by the product line the client runs for.
        /// </summary>
        public static IWeakTypeListOperation GetWeakTypeListOperationInstance()
        {
            return new WeakTypeListOperation(RuntimeInfo.PACIdentifier);
        }

        /// <summary>
        /// The configuration editor's special operations (PCR's, over 110's reference list rules).
        /// </summary>
        public static IConfigSpecialOperation GetSpecialOperationInstance()
        {
            return specialOperation;
        }
    }
}
