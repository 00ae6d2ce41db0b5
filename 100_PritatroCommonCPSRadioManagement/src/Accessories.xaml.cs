/*
 * Declares a set-library editor deriving from RMSetEditor, whose only setup is loading the
 * controls from its XAML markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for Accessories.xaml
    /// </summary>
    public partial class Accessories : RMSetEditor
    {
        public Accessories()
        {
            InitializeComponent();
        }
    }
}
