using System;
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
        /// No part holds an IConfigSpecialOperation: 110 has only some reference list rules, internal,
        /// and nothing shows the other members' answers, so none is given.
        /// </summary>
        public static IConfigSpecialOperation GetSpecialOperationInstance()
        {
            throw new NotSupportedException("No part holds the configuration editor's special operations.");
        }
    }
}
