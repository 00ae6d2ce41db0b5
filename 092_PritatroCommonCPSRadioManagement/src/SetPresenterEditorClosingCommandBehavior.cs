/*
 * Runs the bound command on an RMSetPresenter's EditorClosing event. The event args themselves are
 * the parameter.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class SetPresenterEditorClosingCommandBehavior : CommandBehaviorBase<RMSetPresenter>
    {
        public SetPresenterEditorClosingCommandBehavior(RMSetPresenter setPresenter)
            : base(setPresenter)
        {
            setPresenter.EditorClosing += new RoutedEventHandler(setPresenter_EditorClosing);

        }

        private void setPresenter_EditorClosing(object sender, RoutedEventArgs e)
        {
            // The command gets the whole RoutedEventArgs, including Source and OriginalSource, not
            // a value taken from them.
            this.CommandParameter = e;
            ExecuteCommand();
        }

    }
}
