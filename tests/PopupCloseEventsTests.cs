using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Events;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The desktop program closes a popup through its events: the popup's close command publishes
    /// ClosePopupWindowRequestedEvent with its view name, the host closes the window and publishes
    /// PopupWindowClosedEvent, and the popup leaves that event once it has seen its own name. No
    /// view model of the program that does this compiles yet, so Popup below plays its part.
    /// </summary>
    public class PopupCloseEventsTests
    {
        private sealed class Popup
        {
            private readonly IEventAggregator _eventAggregator;

            public Popup(IEventAggregator eventAggregator)
            {
                _eventAggregator = eventAggregator;
                CloseCommand = new DelegateCommand(() => _eventAggregator.GetEvent<ClosePopupWindowRequestedEvent>().Publish("PasswordView"));
                _eventAggregator.GetEvent<PopupWindowClosedEvent>().Subscribe(OnPopupWindowClosed);
            }

            public DelegateCommand CloseCommand { get; }

            public int ClosedCount { get; private set; }

            private void OnPopupWindowClosed(string viewName)
            {
                if (viewName != "PasswordView")
                {
                    return;
                }

                _eventAggregator.GetEvent<PopupWindowClosedEvent>().Unsubscribe(OnPopupWindowClosed);
                ClosedCount++;
            }
        }

        [Fact]
        public void CloseCommandReachesTheHostAndThePopupLeavesTheClosedEvent()
        {
            var eventAggregator = new EventAggregator();
            eventAggregator.GetEvent<ClosePopupWindowRequestedEvent>().Subscribe(
                viewName => eventAggregator.GetEvent<PopupWindowClosedEvent>().Publish(viewName), ThreadOption.PublisherThread, true);
            var popup = new Popup(eventAggregator);
            int canExecuteChanges = 0;
            popup.CloseCommand.CanExecuteChanged += (sender, e) => canExecuteChanges++;

            eventAggregator.GetEvent<PopupWindowClosedEvent>().Publish("OtherView");
            popup.CloseCommand.Execute();
            popup.CloseCommand.Execute();
            popup.CloseCommand.RaiseCanExecuteChanged();

            Assert.Equal(1, popup.ClosedCount);
            Assert.Equal(1, canExecuteChanges);
        }
    }
}
