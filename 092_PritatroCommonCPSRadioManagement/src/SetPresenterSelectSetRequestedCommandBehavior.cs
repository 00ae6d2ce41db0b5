/*
 * Runs the bound command when an RMSetPresenter raises SelectSetRequested. The parameter is the
 * event's OriginalSource.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class SetPresenterSelectSetRequestedCommandBehavior : CommandBehaviorBase<RMSetPresenter>
    {
        public SetPresenterSelectSetRequestedCommandBehavior(RMSetPresenter setPresenter)
            : base(setPresenter)
        {
            setPresenter.SelectSetRequested += new RoutedEventHandler(setPresenter_SelectSetRequested);

        }

        private void setPresenter_SelectSetRequested(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the element that first raised the routed event, not the presenter
            // that handles it.
            this.CommandParameter = e.OriginalSource;
            ExecuteCommand();
        }

    }
}
