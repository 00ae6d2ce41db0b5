/*
 * RMSetEditor-derived view whose constructor only loads its XAML markup.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// SiteAnnouncement.xaml 的交互逻辑
    /// </summary>
    public partial class SiteAnnouncement : RMSetEditor
    {
        public SiteAnnouncement()
        {
            // Named XAML elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
