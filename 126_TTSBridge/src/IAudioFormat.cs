namespace TTSBridge
{
    public interface IAudioFormat
    {
        uint getSampleRate();

        /// <summary>
        /// Used to identify and compare different sample qualities of the same codec. 
        /// </summary>
        int getSampleQuality();

        uint getSampleSize();

        /// <summary>
        /// The file and memory overloads should produce the same audio layout.
        /// </summary>
        IAudioWriter createAudioWriter(string filename);
        IAudioWriter createAudioWriter(System.IO.MemoryStream stream);
    }
}
