/*
 * Adds PCR checks for CAI and radio ID strings, each returning a pass flag plus an out error
 * message.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IPcrValidationService : IValidationServiceBase
    {
        bool ValidateCAI(String Cai, out String error);
        bool ValidateRadioID(string RadioId, out String error);
    }
}
