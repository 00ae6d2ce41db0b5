/*
 * Serializable holder for one hardware identifier string, null until set.
 */
using System;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    public class CSAReadData
    {
        public string CFSHardwareId { get; set; }

        public CSAReadData()
        {
        }
    }
}
