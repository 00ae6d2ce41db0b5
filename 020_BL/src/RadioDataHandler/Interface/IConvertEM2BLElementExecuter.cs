using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// Converts one sync map item between the entity model value and the BL nodes it maps to.
    /// ConvertFromEM2BL sets the nodes and returns the values set, by field name.
    /// </summary>
    public interface IConvertEM2BLElementExecuter
    {
        Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance);

        object ConvertFromBL2EM(List<INode> blNodes);
    }
}
