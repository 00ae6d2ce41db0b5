using System.Windows;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// The template list: a data grid whose edit-mode ending is also raised as the routed
    /// EditModeEnding event, with the grid's EditModeEndingEventArgs as OriginalSource, so a
    /// command behaviour can reject the edit.
    /// </summary>
    public class RMTemplateList : XamDataGrid
    {
        public static readonly RoutedEvent EditModeEndingEvent =
            EventManager.RegisterRoutedEvent("EditModeEnding", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RMTemplateList));

        public RMTemplateList()
        {
            base.EditModeEnding += OnGridEditModeEnding;
        }

        public new event RoutedEventHandler EditModeEnding
        {
            add { AddHandler(EditModeEndingEvent, value); }
            remove { RemoveHandler(EditModeEndingEvent, value); }
        }

        private void OnGridEditModeEnding(object sender, EditModeEndingEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(EditModeEndingEvent, e));
        }
    }
}
