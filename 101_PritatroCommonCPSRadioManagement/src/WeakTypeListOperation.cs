/*
 * Gives the record types allowed in a record set for a dependent record. It takes the full type
 * list from the editor operations and removes the types that the business-layer weak-type
 * operations mark invalid. Only the PCR identifier gets a business-layer instance; for any other
 * identifier the full list comes back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.ConfigurationEditor.SpecialOperations;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public class WeakTypeListOperation : IWeakTypeListOperation
    {
        public WeakTypeListOperation(PACIdentifier pacType)
        {
            this.pactIdentifier = pacType;
        }

        private IWeakTypeListOperations BLWeakTypeListOperation
        {
            get
            {
                // Each read calls the factory again, so GetInvalidTypesOfSetBaseOnDependRecord
                // asks it twice.
                if (this.pactIdentifier == PACIdentifier.PCR)
                {
                    return OperationsFactory.GetWeakTypeListOperationsInstance();
                }
                else
                {
                    return null;
                }

            }
        }

        private PACIdentifier pactIdentifier
        {
            get;
            set;
        }

        public KeyValuePair<string, IList<string>> GetInvalidTypesOfSetBaseOnDependRecord(IBLDocument doc, IRecord depRec, IRecSet recSet)
        {
            // The default pair has null Key and null Value.
            KeyValuePair<string, IList<string>> list = new KeyValuePair<string, IList<string>>();
            if (this.BLWeakTypeListOperation != null)
            {
                list = this.BLWeakTypeListOperation.GetInvalidTypesOfSetBaseOnDependRecord(doc, depRec, recSet);
            }

            return list;
        }

        public KeyValuePair<string, IList<string>> GetTypesOfSetBaseOnDependRecord(
            IBLDocument doc,
            IRecord depRec,
            IRecSet recSet)
        {
            var keyValue = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetTypesOfSet(recSet);

            var set = GetInvalidTypesOfSetBaseOnDependRecord(doc, depRec, recSet);
            // Filtering applies only when both pairs name the same set key; a null or empty key,
            // as in the default pair, leaves the full list.
            if (
                !string.IsNullOrEmpty(set.Key) &&
                 keyValue.Key == set.Key)
            {
                // Example: types A, B, C with invalid B give A, C, in their original order.
                var Validlist = keyValue.Value.Where(a => !set.Value.Contains(a)).ToList();
                keyValue = new KeyValuePair<string, IList<string>>(keyValue.Key, Validlist);
            }

            return keyValue;
        }
    }
}
