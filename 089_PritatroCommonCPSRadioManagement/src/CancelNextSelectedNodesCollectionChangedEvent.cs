using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	/// <summary>
	/// Cancel the next request of handling SelectedNodesCollectionChanged in properties panel.
	/// The next one SelectedNodesCollectionChanged event will be skipped if it is the 
	/// replacement instead of original one which doesn't by user generated.
	/// </summary>
	public class CancelNextSelectedNodesCollectionChangedEvent : CompositePresentationEvent<bool>
	{
	}
}
