using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Xunit;

public class CommandProxyTests
{
    /// <summary>
    /// A view binds to a proxy command before the owning module registers its handler: the bound
    /// command stays disabled until then, and afterwards follows and runs the registered handler.
    /// </summary>
    [Fact]
    public void CommandBoundBeforeRegistrationRunsTheHandlerRegisteredLater()
    {
        CommandProxy proxy = CommandProxy.GetInstance();
        DelegateCommand bound = proxy.DeleteGroupCommand;
        Assert.False(bound.CanExecute());

        int changes = 0;
        bound.CanExecuteChanged += (s, e) => changes++;
        bool enabled = false;
        bool ran = false;
        var handler = new DelegateCommand(() => ran = true, () => enabled);
        proxy.DeleteGroupCommand = handler;
        Assert.False(bound.CanExecute());

        enabled = true;
        handler.RaiseCanExecuteChanged();
        Assert.True(bound.CanExecute());
        bound.Execute();
        Assert.True(ran);
        Assert.Equal(2, changes);
        Assert.Same(bound, proxy.DeleteGroupCommand);
    }
}
