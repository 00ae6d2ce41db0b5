/*
 * Exposes CSV unit-ID-to-alias data. Unlike the dictionary forms, the NameValueCollection form
 * allows several values per key.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface ICsvProvider
    {
        IDictionary<string, string> getUnitIdAndAliasDict();

        IDictionary<string, string> getUnitIdAndSortedAliasDict();

        bool isCsvValid();

        NameValueCollection getUnitIdAndAliasList();
    }
}
