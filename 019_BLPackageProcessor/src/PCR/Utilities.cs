namespace BL.PackageProcessor.PCR
{
    public static class Utilities
    {
        /// <summary>
        /// Size of the RIFF/WAVE header (RIFF, fmt and data chunk headers) before a file's samples.
        /// </summary>
        private const int WaveHeaderSize = 44;

        /// <summary>
        /// Samples per second times bytes per sample of a voice announcement file.
        /// </summary>
        private const int BytesPerSecond = 8000 * 2;

        /// <summary>
        /// Audio duration in milliseconds of voice announcement files of fileSize bytes in all
        /// (callers pass one file's size with fileCount 1; a file holds WaveHeaderSize bytes of
        /// header). The callers know only the size, so the format is fixed: no file shows it, and
        /// 8 kHz 16-bit mono PCM with the plain 44-byte header is this build's own choice.
        /// </summary>
        public static int CalculateMvaFilesDurantion(int fileSize, int fileCount)
        {
            long audioBytes = fileSize - (long)WaveHeaderSize * fileCount;
            return audioBytes <= 0 ? 0 : (int)(audioBytes * 1000 / BytesPerSecond);
        }
    }
}
