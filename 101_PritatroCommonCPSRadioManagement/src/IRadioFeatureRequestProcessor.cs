/*
 * Defines one step that processes a whole list of radio feature requests in a single call.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IRadioFeatureRequestProcessor
    {
        void Process(List<RadioFeatureRequest> radioLicenseRequestList);
    }
}
