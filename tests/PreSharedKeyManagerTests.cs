using System;
using System.Linq;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.MefExtensions;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.PreSharedKey;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 095's key manager as the desktop program starts it (PCR, the local key store, the bootstrapper's
    /// event aggregator behind the service locator): its Add runs 082's PrepareAddKeyCommand, whose
    /// dialog request the manager raises; the dialog's OK runs AddPreSharedKeyCommand into 036's store.
    /// </summary>
    public class PreSharedKeyManagerTests
    {
        private sealed class Host : MefBootstrapper
        {
            protected override DependencyObject CreateShell() => null;
        }

        private static MainViewModel Manager()
        {
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            RuntimeInfo.OperationMode = OperationMode.MainApp;
            new Host().Run();
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            InteractionFactory.CreateInstance(eventAggregator);
            return new MainViewModel(eventAggregator);
        }

        /// <summary>
        /// Adds a key through the manager's Add and the add dialog's OK, pressed only when enabled;
        /// returns the dialog.
        /// </summary>
        private static AddPreSharedKeyViewModel Add(MainViewModel manager, string alias, string value)
        {
            AddPreSharedKeyViewModel dialog = null;
            EventHandler<Microsoft.Practices.Prism.Interactivity.InteractionRequest.InteractionRequestedEventArgs> open = (s, e) =>
            {
                dialog = (AddPreSharedKeyViewModel)e.Context;
                dialog.AddKeyContext.PreSharedKey.Alias = alias;
                dialog.AddKeyContext.PreSharedKey.KeyValue = value;
                if (dialog.OKCommand.CanExecute())
                {
                    dialog.OKCommand.Execute();
                }
            };
            manager.ShowAddPreSharedKeyDialogRequest.Raised += open;
            manager.AddCommand.Execute();
            manager.ShowAddPreSharedKeyDialogRequest.Raised -= open;
            return dialog;
        }

        [Fact]
        public void TwoAddedKeysAreListed()
        {
            var manager = Manager();
            string first = "A" + Guid.NewGuid().ToString("N").Substring(0, 8), second = "B" + first.Substring(1);
            try
            {
                Add(manager, first, "0123456789ABCDEF0123456789ABCDEF");
                Add(manager, second, "FEDCBA9876543210FEDCBA9876543210");

                Assert.Equal("0123456789ABCDEF0123456789ABCDEF", manager.PreSharedKeys.Single(k => k.Alias == first).KeyValue);
                Assert.Equal("FEDCBA9876543210FEDCBA9876543210", manager.PreSharedKeys.Single(k => k.Alias == second).KeyValue);
            }
            finally
            {
                var store = new EltazoHandlerProvider(false).Instance;
                foreach (var key in store.GetKeys().Where(k => k.Id == first || k.Id == second).ToList())
                {
                    store.DeleteKey(key.Guid);
                }
            }
        }

        [Fact]
        public void AKeyWithAnEmptyNameIsRefused()
        {
            var manager = Manager();
            int count = manager.PreSharedKeys.Count;

            var dialog = Add(manager, string.Empty, "0123456789ABCDEF0123456789ABCDEF");

            Assert.False(dialog.OKCommand.CanExecute());
            Assert.Equal(ResourcesWrapper.GetResourceValue(nameof(CommonErrorCode.InvalidPreSharedKeyAlias), null),
                dialog.AddKeyContext.PreSharedKey.KeyAliasError);
            Assert.Equal(count, manager.PreSharedKeys.Count);
        }
    }
}
