namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Handler of RMPathNavigator.SectionClick: the args carry the Key of the clicked section.
    /// </summary>
    public delegate void SectionClickEventHandler(object sender, PathNavigatorSectionClickEventArgs e);
}
