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
    }
}
