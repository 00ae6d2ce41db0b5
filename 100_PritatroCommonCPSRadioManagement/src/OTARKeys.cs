/*
 * Derives from RMSetEditor and adds just a constructor, in which InitializeComponent builds the
 * XAML controls before anything else can use them.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for OTARKeys.xaml
    /// </summary>
    public partial class OTARKeys : RMSetEditor
    {
        public OTARKeys()
        {
            InitializeComponent();
        }


    }
}
