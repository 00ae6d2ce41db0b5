/*
 * Constraint data a node carries. ConsData pairs string keys with ConsMethodInfo entries, and
 * ConValid, ConApplicable and ConVisible expose read-only lists of ConsMethodInfo.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;

namespace BL.Core.Interface
{
    public interface INodeConstraint
    {
        IList<KeyValuePair<string, ConsMethodInfo>> ConsData { get; set; } 

        IReadOnlyList<ConsMethodInfo> ConValid{get;}
        IReadOnlyList<ConsMethodInfo> ConApplicable { get;}
        IReadOnlyList<ConsMethodInfo> ConVisible { get;}

        ConsMethodInfo ConPackPBAUsed { get; }

        void AddSensitiveSet(IList<string> depSet);
        List<INode> DependList { get; }
        List<string> RefreshDependList { get; }
    }
}
