/*
 * Holds only construction for a XAML-declared RMSetEditor subclass.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for PCRLanguageList.xaml
    /// </summary>
    public partial class PCRLanguageList : RMSetEditor
    {
        public PCRLanguageList()
        {
            // Generated from the XAML; it creates the child controls and wires any declared
            // handlers.
            InitializeComponent();
        }
    }
}
