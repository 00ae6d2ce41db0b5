/*
 * Supplies MVO handlers through one static factory instance. A handler is cached for each pair of
 * feature test mode and PAC type in a static two-level dictionary.
 */
using System.Collections.Generic;

using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using BL.RFHooks;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Constructor.Service
{
    public class MVOHandlerFactory : IMVOHandlerFactory
    {
        public static IMVOHandlerFactory Instance()
        {
            return _mvoHandlerFactory;
        }

        private readonly object locker = new object();

        public MVOHandlerFactory()
        {
           
        }

        private static readonly Dictionary<TestModeEnum, Dictionary<PACType, IMVOHanlder>> MvoHandlerDic = new Dictionary<TestModeEnum,Dictionary<PACType,IMVOHanlder>>();

        public IMVOHanlder GetMvoHanlder(PACType pacType)
        {
            // Lookups and inserts run under a lock. The outer key is read from
            // GlobalUtility.FeatureTestMode on each call, so changing the test mode yields a
            // separate handler for the same PAC type.
            lock (this.locker)
            {
                if (!MvoHandlerDic.ContainsKey(GlobalUtility.FeatureTestMode))
                {
                    MvoHandlerDic.Add(GlobalUtility.FeatureTestMode,new Dictionary<PACType, IMVOHanlder>());
                }

                if (!MvoHandlerDic[GlobalUtility.FeatureTestMode].ContainsKey(pacType))
                {
                    MvoHandlerDic[GlobalUtility.FeatureTestMode][pacType] = new MVOHandler(pacType, RFHandlerFactory.Instance());
                }

               return MvoHandlerDic[GlobalUtility.FeatureTestMode][pacType];
            }
        }

        private static readonly IMVOHandlerFactory _mvoHandlerFactory = new MVOHandlerFactory();
    }
}
