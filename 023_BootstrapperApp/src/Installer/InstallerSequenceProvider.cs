/*
 * Picks the injected builder for an installer type, builds its linked list of wizard pages, and
 * publishes English to the UI as the starting language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BootstrapperApp.InstallerSequence;
using Caliburn.Micro;

namespace BootstrapperApp.Installer
{
    public class InstallerSequenceProvider(IEnumerable<IInstallerSequenceBuilder> builders, IEventAggregator eventAggregator)
    {
        private readonly IEnumerable<IInstallerSequenceBuilder> _builders = builders;
        private readonly IEventAggregator _eventAggregator = eventAggregator;

        public LinkedList<IPage> BuildInstallerSequence(InstallerType installerType)
        {
            // First match wins when builders share a type; no match throws.
            var builder = _builders.FirstOrDefault(b => b.ApplicationInstallerType == installerType)
                ?? throw new InvalidOperationException($"No builder found for installer type {installerType}");

            var installerSequence = builder.Build();

            // Published without awaiting, so the list returns before handlers run.
            _ = _eventAggregator.PublishOnUIThreadAsync(Model.Language.English);

            return installerSequence;
        }
    }
}
