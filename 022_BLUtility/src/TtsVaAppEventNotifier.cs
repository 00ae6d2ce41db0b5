namespace BL.Utility
{
    /// <summary>
    /// The one notifier of text-to-speech voice announcement events (TtsVaAppEventArgs), shared
    /// through RMCBLLFactory.GetAppTtsVoiceAnnouncementCreated_SingleInstance.
    /// </summary>
    public class TtsVaAppEventNotifier
    {
        public static TtsVaAppEventNotifier Instance { get; } = new TtsVaAppEventNotifier();

        private TtsVaAppEventNotifier()
        {
        }
    }
}
