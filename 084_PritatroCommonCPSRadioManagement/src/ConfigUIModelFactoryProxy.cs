/*
 * Creates a new PcrConfigUIModelFactory on each access when the runtime identifier is PCR; any
 * other identifier throws NotImplementedException.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class ConfigUIModelFactoryProxy
    {
        public static ConfigUIModelFactory Instance
        {
            get
            {
                if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
                {
                    return new PcrConfigUIModelFactory();
                }
                throw new NotImplementedException("shall not come to here");
            }
        }
    }
}
