/*
 * Filter over sets that keeps a set only when the call type of its first DigitalCalls record is
 * one of the four names in DependCalls; IsFilterOut returns true, meaning drop, in every other
 * case, including a set with no fields or no digital call records.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    class FilterTgsaContact : IFilter<Set>
    {
        private const string DigitalCalls = "DigitalCalls";
        private const string CallType = "DU_CALLTYPE";
        private readonly List<string> DependCalls = new List<string>()
            { "GRPCALL", "DGTLALLSYSCALL", "MULTISITECALL", "SITECALL" };


        /// <summary>
        /// The category argument is accepted but nothing from it is kept.
        /// </summary>
        public FilterTgsaContact(SetCategory originalSetCategory)
        {
        }


        public bool IsFilterOut(Set item)
        {
            if (item.Fields.Any())
            {
                IRecSet digital = item.BLRecord.GetChild(DigitalCalls) as IRecSet;

                if (digital.Any())
                {
                    // Only the first record's DU_CALLTYPE value is compared.
                    string digType = (digital[0].GetField(CallType) as IListField).Value;

                    if (DependCalls.Exists(a => a == digType))
                    {
                        return false;
                    }
                }               
            }

            return true;
        }
    }
}
