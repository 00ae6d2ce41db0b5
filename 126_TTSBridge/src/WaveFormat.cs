using System;
using System.IO;
using System.Media;

namespace TTSBridge {
	/// <summary>
	/// C# Implementation of Wav file format - used for building on the fly Wav Files
	/// </summary>
	public class WaveFormat : IAudioFormat {

		/// <summary>
		/// Output rate that the resampler converts to from the engine rate.
		/// </summary>
		private UInt32 mSamplingRate;
		private Int32 mSamplingQuality;

		/// <summary>
		/// All parameters required to create a Wave/WAV file
		/// </summary>
		/// <param name="samplingRate">UInt32 representing the sample rate of the output file</param>
		/// <param name="samplingQuality">Int32 representing the sample quality</param>
		public WaveFormat(UInt32 samplingRate, Int32 samplingQuality) {
			mSamplingQuality = samplingQuality;
			mSamplingRate = samplingRate;
		}

		/// <summary>
		/// <see cref="IAudioFormat.createAudioWriter(String)"/>
		/// </summary>
		public IAudioWriter createAudioWriter(string filename) {
			// Both overloads build the same writer and differ only in the target, a file path or a
			// stream.
			return new WaveStreamWriter(mSamplingRate, sizeof(byte), 16, filename);
		}

		/// <summary>
		/// <see cref="IAudioFormat.createAudioWriter(MemoryStream)"/>
		/// </summary>
		public IAudioWriter createAudioWriter(MemoryStream stream) {
			return new WaveStreamWriter(mSamplingRate, sizeof(byte), 16, stream);
		}

		/// <summary>
		/// <see cref="IAudioFormat.getSampleQuality"/>
		/// </summary>
		public int getSampleQuality() {
			return mSamplingQuality;
		}

		/// <summary>
		/// <see cref="IAudioFormat.getSampleRate"/>
		/// </summary>
		public UInt32 getSampleRate() {
			return mSamplingRate;
		}

		/// <summary>
		/// <see cref="IAudioFormat.getSampleSize"/>
		/// </summary>
		public UInt32 getSampleSize() {
			// Each PCM buffer data is obtained as 1024 samples
			// Each samples is 2 bytes, hence, each chunk of PCM data is 2048 bytes
			return 2048;
		}
	}
}
