/*
 * Another RMSetEditor subclass whose constructor calls InitializeComponent to create its
 * XAML-declared controls and holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for PCRContacts.xaml
    /// </summary>
    public partial class PCRContacts : RMSetEditor
    {
        public PCRContacts()
        {
            InitializeComponent();
        }
    }
}
