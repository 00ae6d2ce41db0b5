using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel.ParameterClasses
{
    /// <summary>
    /// What the configurations offered for the selected radios must match: their portable or
    /// mobile kind, model number, flash code and the sets they must hold. The server lists and
    /// counts the matching configurations by it.
    /// </summary>
    [Serializable]
    public class FilterParameter_OfListCompatibleConfiguration
    {
        public PortableOrMobileEnum NeedPortableOrMobile { get; set; }

        public string ModelNumber { get; set; }

        public string FlashCode { get; set; }

        public List<string> MandatorySetsList { get; set; }
    }
}
