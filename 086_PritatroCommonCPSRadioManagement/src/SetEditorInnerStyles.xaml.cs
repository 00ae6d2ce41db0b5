using System.Windows;
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Class SetEditorStyles.
    /// </summary>
    public partial class SetEditorStyles : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetEditorStyles"/> class.
        /// </summary>
        public SetEditorStyles()
        {
        }
    }
}
