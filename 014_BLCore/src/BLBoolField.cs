using System;
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Core
{
    /// <summary>
    /// A yes/no field. Any bool is in range, so it is invalid only through its constraints.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public class BLBoolField : BLField<bool>, IBoolField
    {
        public override IField Make()
        {
            return new BLBoolField();
        }

        /// <summary>
        /// Takes "True"/"False" in any case, and "1"/"0".
        /// </summary>
        public override bool TryParseStringValueToValue(string strValue, out bool tValue)
        {
            if (bool.TryParse(strValue, out tValue))
            {
                return true;
            }
            if (strValue == "1" || strValue == "0")
            {
                tValue = strValue == "1";
                return true;
            }
            return false;
        }

        public override IDictionary<string, object> ComparablePropertyInfo()
        {
            var infos = base.ComparablePropertyInfo();
            infos.Add("Value", Value);
            return infos;
        }
    }
}
