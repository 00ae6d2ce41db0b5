/*
 * Clears the node-to-peer cache inside a XamDataTreeAutomationPeer, reaching its private
 * _peersCache field through reflection. If that field is missing or has another type, the
 * reference stays null and ClearCachedData does nothing.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Automation.Peers;
using Infragistics.AutomationPeers;
using Infragistics.Controls.Menus;

namespace Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers
{
    public class RMDataTreeAutomationPeerManager
    {
        private readonly Dictionary<XamDataTreeNode, AutomationPeer> _peersCache;

        public RMDataTreeAutomationPeerManager(XamDataTreeAutomationPeer automationPeer)
        {
            var underliningField = automationPeer.GetType().GetField("_peersCache", BindingFlags.Instance | BindingFlags.NonPublic);
            _peersCache = underliningField?.GetValue(automationPeer) as Dictionary<XamDataTreeNode, AutomationPeer>;
        }

        public void ClearCachedData()
        {
            _peersCache?.Clear();
        }
    }
}
