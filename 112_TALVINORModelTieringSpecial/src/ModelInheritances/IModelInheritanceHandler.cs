using System.Collections.Generic;
using BL.Constructor.ModelTiering.Engine;

namespace TALVINOR.ModelTiering.Special.ModelInheritances
{
    /// <summary>
    /// Lets a model take the tiering of the model it inherits from (ModelInherits.xml) in a
    /// release's model tiering engine.
    /// </summary>
    public interface IModelInheritanceHandler
    {
        /// <summary>
        /// Turns on, in the options of the release's engine, the models that the current model
        /// inherits from in that release.
        /// </summary>
        void InsertPrecursorOptions(SupportVersion version, Dictionary<string, bool> optionsForVersion);
    }
}
