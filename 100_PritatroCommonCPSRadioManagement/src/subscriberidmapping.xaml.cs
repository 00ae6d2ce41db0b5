/*
 * Partial class joined with XAML-generated code; construction loads the declared layout into this
 * RMSetEditor.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// SubscriberIDMapping.xaml 的交互逻辑
    /// </summary>
    public partial class SubscriberIDMapping : RMSetEditor
    {
        public SubscriberIDMapping()
        {
            // Populates the named element fields.
            InitializeComponent();
        }
    }
}
