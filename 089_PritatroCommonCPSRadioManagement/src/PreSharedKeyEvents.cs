namespace Pritatro.CommonCPS.RadioManagement.Events {
    using System;
    using Microsoft.Practices.Prism.Events;

    /// <summary>A pre-shared key was added to the local key store; carries its Uuid.</summary>
    public class AddedPreSharedKeyEvent : CompositePresentationEvent<Guid> { }

    /// <summary>A pre-shared key was deleted from the local key store; carries its Uuid.</summary>
    public class DeletedPreSharedKeyEvent : CompositePresentationEvent<Guid> { }

    /// <summary>A pre-shared key of the local key store was edited; carries its Uuid.</summary>
    public class EditedPreSharedKeyEvent : CompositePresentationEvent<Guid> { }

    /// <summary>The key list was reloaded from the local key store; views showing it refresh. No payload.</summary>
    public class RequestedPreSharedKeysRefreshEvent : CompositePresentationEvent<object> { }
}
