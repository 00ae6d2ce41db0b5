using System.Collections.Generic;
using BL.Core.ConstraintsBuilder;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Constructor.Interface;
using BL.Core.Interface;

namespace BL.Constructor.Service
{
    /// <summary>
    /// Test-only access to the constraint map of one PAC type. The map is fetched once, in the
    /// constructor, and is not refreshed afterwards.
    /// </summary>
    internal class BLLoaderForTest : IBLLoaderForTest
    {
        PACType _curPac;

        private readonly IConstraintMap constraintMap;

        public BLLoaderForTest(PACType pacType)
        {
            _curPac = pacType;
            this.constraintMap = ConstraintMapManager.Instance.CurConstraingMap(_curPac);
        }

        /// <summary>
        /// Retrieve the per set pair (set, methodinfo) associated with setName
        /// </summary>
        /// <param name="setName"></param>
        /// <returns></returns>
        public IReadOnlyList<ConsMethodInfo> RetrievePerSetDepMethodInfo(string setName)
        {
            return constraintMap.RetrievePerSetDepMethodInfo(setName);
        }

        /// <summary>
        /// Retrive the all method's name whose split logic depends on specified set
        /// </summary>
        /// <param name="setName"></param>
        /// <returns></returns>
        public IList<string> RetrieveSplitLogicMethodInfo(string setName)
        {
            return constraintMap.RetrieveSplitLogicData(setName);
        }

        /// <summary>
        /// Return constraint methodinfo for specified uuid 
        /// </summary>
        /// <param name="TestClass"></param>
        /// <param name="TestConstraint"></param>
        /// <returns></returns>
        public ConsMethodInfo GetConsMethodInfo(string TestClass, string TestConstraint)
        {
            return constraintMap.GetConsMethodInfo(TestClass, TestConstraint);
        }

        /// <summary>
        /// Return the constraint dictionary in the order of set/field/methodinfo
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, IDictionary<string, IList<KeyValuePair<string, ConsMethodInfo>>>> GetConstraintMap()
        {
            return this.constraintMap.DicSetFieldMethodMethodInfo;
        }
    }
}
