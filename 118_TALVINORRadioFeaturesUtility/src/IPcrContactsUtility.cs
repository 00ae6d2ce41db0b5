/*
 * Declares contact and call set checks over IRecord and IRecSet values, plus two lookups that
 * follow an IRefField to a call set or to its name.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using System;
    using System.Collections.Generic;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Contact and call set checks; PcrContactsUtil forwards to the current one.
    /// </summary>
    public interface IPcrContactsUtility
    {
        bool IsEmptyContact(IRecord contact);
        bool IsMinPoolValid(IRecSet contacts, string callSetName);
        bool CheckUniqueTypeValid(IRecSet callSet, string callSetName, string callTypeField, string callTypeKey);
        IRecSet GetRefferedCallSet(IRefField field);
        /// <summary>
        /// The name lookup can be given the caller's channel type comparison and field value
        /// utility; both default to null.
        /// </summary>
        string GetRefferedCallSetName(IRefField field, IChannelTypeComparison channelTypeComparison = null, IFieldValueRelatedUtility fieldValueRelatedUtility = null);
    }
}
