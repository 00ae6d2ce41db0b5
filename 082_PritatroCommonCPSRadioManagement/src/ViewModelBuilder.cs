/*
 * Provides extension methods that turn a radio's codeplug content into lists of UI models. The
 * public methods return an empty list for a null radio, a radio without a current codeplug, or any
 * radio that is not a MatrixRadio. MatrixRadio instances go to private overloads.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal static class ViewModelBuilder
    {
        public static List<object> GetDataProfile(this Radio radio)
        {
            if (radio == null || radio.CurrentCodeplug == null)
            {
                return new List<object>();
            }

            if (radio is MatrixRadio)
            {
                // The cast makes the call bind to the private MatrixRadio overload instead of
                // calling this method again.
                return GetDataProfile((MatrixRadio)radio);
            }

            return new List<object>();
        }

        public static List<object> GetSystem(this Radio radio)
        {
            if (radio == null || radio.CurrentCodeplug == null)
            {
                return new List<object>();
            }

            if (radio is MatrixRadio)
            {
                return GetSystem((MatrixRadio)radio);
            }

            return new List<object>();
        }

        #region Matrix

        private static List<object> GetDataProfile(this MatrixRadio radio)
        {
            // For Matrix radios the data profile list is always empty.
            return new List<object>();
        }

        private static List<object> GetSystem(this MatrixRadio radio)
        {
            List<object> list = new List<object>();
            var matrixCP = radio.CurrentCodeplug as MatrixCodeplug;
            // An empty list is returned when the codeplug is not a MatrixCodeplug.
            if (matrixCP != null)
            {
                foreach (var system in matrixCP.PCRRadioSystems)
                {
                    // Adds one UI model per PCR radio system, in the codeplug's order.
                    list.Add(ModelConverter.ToUiModel(system, radio));
                }
            }
            return list;
        }

        #endregion
    }
}
