using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Media;

namespace TTSBridge {
	/// <summary>
	/// Vocalizer TTS and audio resampling, encoding for generated audio
	/// </summary>
	public class Vocalizer : IDisposable {
		/// <summary>
		/// Native handles filled by the constructor in setup order and released by Dispose in
		/// reverse.
		/// </summary>
		private TTSFunctions.VE_INSTALL install;
		private TTSFunctions.VE_HSPEECH speech;
		private TTSFunctions.VE_HSAFE ttsInstance;
		private TTSFunctions.VPLATFORM_RESOURCES stResources;
		private TTSFunctions.VE_OUTDEVINFO info;
		/// <summary>
		/// Engine output rate, used as the resampler input rate; play also uses it as the output
		/// rate.
		/// </summary>
		private static UInt32 DEFAULT_SAMPLING_RATE = 22000;
		/* 1KB of PCM Data is 2048 bytes */
		private static Dictionary<OUTPUT_FORMAT, UInt32> SAMPLE_MAP = new Dictionary<OUTPUT_FORMAT, UInt32> {
			{ OUTPUT_FORMAT.WAV, 2048 },
			{ OUTPUT_FORMAT.AMRNB, 440 }
		};

		private IntPtr languagePathPtr;
		/// <summary>
		/// Set by saveToFile and saveToBuffer just before synthesis, because PCMNotify writes
		/// through this field. Only one synthesis per instance may run at a time.
		/// </summary>
		private IAudioWriter outputFile;
		private Resampler mResampler;
		private IAudioFormat mFormat;
		private DirectoryInfo mTempDirectory;
		// Buffer receiving PCM data from the engine.
		private IntPtr pcmBufferPtr = IntPtr.Zero;

		/// <summary>
		/// Output format types
		/// </summary>
		public enum OUTPUT_FORMAT : int {
			WAV, AMRNB
		};

		/// <summary>
		/// Builder-pattern initialized object to contract Vocalizer allocations and freeing.
		/// </summary>
		public class Builder {
			/// <summary>
			/// Default voice used when setVoice is not called; it must exist in the data directory
			/// passed to build.
			/// </summary>
			private String mVoiceName = "samantha";
			/// <summary>
			/// Default WAV output at the engine rate, so the resampler keeps the same rate.
			/// </summary>
			private IAudioFormat mFormat = new WaveFormat(DEFAULT_SAMPLING_RATE, 10);
			private DirectoryInfo mTempDirectory = new DirectoryInfo(Directory.GetCurrentDirectory());

			/// <summary>
			/// Sets the temporary play directory if file needs to be play from this file directly.
			/// Option only required, if using the `play()` function of the object.
			/// Use the 
			/// <see cref="setOuputFormat"/>
			/// to instantiate
			/// </summary>
			/// <param name="tempDirectory">Directory object representing a folder directory without filename</param>
			/// <returns></returns>
			public Builder setTemporaryPlayDirectory(DirectoryInfo tempDirectory) {
				this.mTempDirectory = tempDirectory;
				return this;
			}

			/// <summary>
			/// Voice name string must match to the voice pack requested in the language path
			/// </summary>
			/// <param name="voiceName">Vocalizer ReadModes/Speaker/Voice name (Not TTS Speaker nickname)</param>
			/// <returns></returns>
			public Builder setVoice(string voiceName) {
				this.mVoiceName = voiceName;
				return this;
			}

			/// <summary>
			/// <see cref="WaveFormat"/>
			/// Output format object (Supports WAV), future to support more formats
			/// </summary>
			/// <param name="format">Object that specifies sample rate, sample size, etc.</param>
			/// <returns></returns>
			public Builder setOuputFormat(IAudioFormat format) {
				mFormat = format;
				return this;
			}

			/// <summary>
			/// Initializes all required TTS engine APIss to setup the voice with configurations, etc.
			/// </summary>
			/// <param name="vocalizerData">Directory initialized to Vocalizer data directory</param>
			/// <returns></returns>
			/// <exception cref="VocalizerException">Initialization Exception which can occur during engine startup</exception>
			public Vocalizer build(DirectoryInfo vocalizerData) {
				return new Vocalizer(vocalizerData, mVoiceName, mFormat, mTempDirectory);
			}
		}

		/// <summary>
		/// Private so instances only come from Builder.build.
		/// </summary>
		private Vocalizer() {
			// Empty
		}

		/// <summary>
		/// Each native step depends on the one before. A nonzero result throws VocalizerException
		/// carrying the engine code, and later steps are not attempted.
		/// </summary>
		private Vocalizer(DirectoryInfo languagePath, String voiceName,
				IAudioFormat format, DirectoryInfo tempDirectory) {
			mFormat = format;
			mTempDirectory = tempDirectory;
			UInt32 err = 0;

			install.fmtVersion = 0x520;
			stResources.fmtVersion = 0x200;
			stResources.u16NbrOfDataInstall = 1;
			stResources.apDataInstall = Marshal.AllocCoTaskMem(IntPtr.Size);
			languagePathPtr = Marshal.StringToCoTaskMemUni(languagePath.FullName);
			stResources.apDataInstall = Marshal.StringToCoTaskMemUni(languagePath.FullName);
			Marshal.StructureToPtr(languagePathPtr, stResources.apDataInstall, false);

			// Fills install, whose hHeap and hLog are needed by ve_ttsOpen below.
			err = TTSFunctions.vplatform_GetInterfaces(ref install, ref stResources);

			if (err != 0) {
				throw new VocalizerException("Could not setup platform interfaces", err);
			}

			err = TTSFunctions.ve_ttsInitialize(ref install, ref speech);

			if (err != 0) {
				throw new VocalizerException("Could not initialize TTS", err);
			}

			err = TTSFunctions.ve_ttsOpen(speech, install.hHeap, install.hLog, ref ttsInstance);

			if (err != 0) {
				throw new VocalizerException("Could not start TTS", err);
			}

			// The voice entry uses the string value, while the second entry uses only the numeric
			// value.
			TTSFunctions.VE_PARAM[] stParams = new TTSFunctions.VE_PARAM[2];
			stParams[0].eID = TTSFunctions.VE_PARAMID.VE_PARAM_VOICE;
			stParams[0].uValue.usValue = 0;
			stParams[0].uValue.szStringValue = voiceName;
			stParams[1].eID = TTSFunctions.VE_PARAMID.VE_PARAM_TYPE_OF_CHAR;
			stParams[1].uValue.usValue = 1;
			err = TTSFunctions.ve_hardcodeParams(ttsInstance, stParams, (UInt16) stParams.Length);

			if (err != 0) {
				throw new VocalizerException("Failed to set TTS parameters", err);
			}

			info.pUserData = new IntPtr(0);
			// Stored in the instance field info, so the delegate lives as long as this object and
			// is not collected while the engine holds its pointer.
			info.pfOutNotify = PCMNotify;

			err = TTSFunctions.ve_ttsSetOutDevice(ttsInstance, ref info);

			if (err != 0) {
				throw new VocalizerException("Failed to configure output device", err);
			}
		}

		/// <summary>
		/// Plays the synthesized text immediately.
		/// </summary>
		/// <param name="synthesize">Text string</param>
		public void play(String synthesize) {
			// Output format is swapped for WAV only for this call and restored afterwards.
			IAudioFormat prevFormat = mFormat;
			// Must use wave format due to limitation of SoundPlayer
			mFormat = new WaveFormat(DEFAULT_SAMPLING_RATE, 10);
			// Fixed file name, so each call overwrites the same file in the temporary directory.
			String tempFile = Path.Combine(mTempDirectory.FullName, "tmp.wav");

			try {
				saveToFile(synthesize, tempFile);
			} finally {
				// Restore what was previously set
				mFormat = prevFormat;
			}

			SoundPlayer player = new SoundPlayer(tempFile);

			player.Play();
		}

		/// <summary>
		/// Saves the synthesized text to a MemoryStream without saving a file locally.
		/// </summary>
		/// <param name="synthesize">Text string</param>
		/// <returns>Raw data of the requested data in byte[] type</returns>
		public byte[] saveToBuffer(String synthesize) {
			MemoryStream outputStream = new MemoryStream();

			// The writer is set before synthesis, and its finish call on the end message completes
			// the stream before ToArray reads it.
			outputFile = mFormat.createAudioWriter(outputStream);
			performTTS(synthesize);

			return outputStream.ToArray();
		}

		/// <summary>
		/// Saves synthesized audio to given file.
		/// </summary>
		/// <param name="synthesize">Text string</param>
		/// <param name="fileName">Full File path name</param>
		public void saveToFile(String synthesize, String fileName) {
			outputFile = mFormat.createAudioWriter(fileName);
			performTTS(synthesize);
		}

		private void performTTS(String synthesize) {
			TTSFunctions.VE_INTEXT inText;

			inText = new TTSFunctions.VE_INTEXT();
			inText.szInText = Marshal.StringToCoTaskMemUni(synthesize);
			inText.eTextFormat = TTSFunctions.VE_TEXTFORMAT.VE_NORM_TEXT;
			// Length is in bytes of UTF-16, two per char, so "hello" gives 10.
			inText.cntTextLength = new UIntPtr((UInt32) (synthesize.Length * 2));
			UInt32 err = TTSFunctions.ve_ttsProcessText2Speech(ttsInstance, ref inText);
			// Freed right after the call, so the engine must not keep the text pointer past
			// processing.
			Marshal.FreeCoTaskMem(inText.szInText);

			if (err != 0) {
				outputFile.finish();
				throw new VocalizerException("Failed to synthesize text", err);
			}
		}

		/// <summary>
		/// Engine callback for one synthesis: begin allocates, buffer request hands out the buffer,
		/// buffer done resamples and writes, end frees and finishes. Other messages are ignored.
		/// </summary>
		private UInt32 PCMNotify(TTSFunctions.VE_HSAFE hTtsInst,
				IntPtr pUserData,
				ref TTSFunctions.VE_CALLBACKMSG pcbMessage) {
			TTSFunctions.VE_MSG message = pcbMessage.eMessage;
			switch (message) {
				case TTSFunctions.VE_MSG.VE_MSG_BEGINPROCESS:
					mResampler = new Resampler(DEFAULT_SAMPLING_RATE, 
							mFormat.getSampleRate(), 
							mFormat.getSampleQuality(),
							mFormat.getSampleSize());
					// Sized in bytes as getSampleSize() * 2; with WaveFormat that is 2048 * 2 =
					// 4096 bytes.
					pcmBufferPtr = Marshal.AllocCoTaskMem((int)mFormat.getSampleSize() * 2);
					break;
				case TTSFunctions.VE_MSG.VE_MSG_OUTBUFREQ:
					TTSFunctions.VE_OUTDATA req =
						Marshal.PtrToStructure<TTSFunctions.VE_OUTDATA>(pcbMessage.pParam);
					// Must equal the allocation above so the engine never writes past
					// pcmBufferPtr.
					req.cntPcmBufLen = new UIntPtr(mFormat.getSampleSize() * 2);
					req.pOutPcmBuf = pcmBufferPtr;
					Marshal.StructureToPtr(req, pcbMessage.pParam, true);
					break;
				case TTSFunctions.VE_MSG.VE_MSG_OUTBUFDONE:
					TTSFunctions.VE_OUTDATA newAudio =
						Marshal.PtrToStructure<TTSFunctions.VE_OUTDATA>(pcbMessage.pParam);
					Resampler.ResampledBuffer buffer =
						mResampler.writeSample(pcmBufferPtr, newAudio.cntPcmBufLen.ToUInt32() / 2);
					outputFile.writePCMChunk(buffer.buffer, 0, (int) buffer.size);
					break;
				case TTSFunctions.VE_MSG.VE_MSG_ENDPROCESS:
					// Zeroed after freeing so Dispose does not free it a second time.
					Marshal.FreeCoTaskMem(pcmBufferPtr);
					pcmBufferPtr = IntPtr.Zero;
					mResampler.Dispose();
					outputFile.finish();
					break;
			}

			return 0;
		}

		private bool isDisposed = false;
		/// <summary>
		///
		/// <see cref="IDisposable"/>
		/// Frees all unmanaged resources
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) {
			if (isDisposed) {
				return;
			}

			// Reverse of constructor order: the instance is closed before the class it came from,
			// and the platform is released last.
			TTSFunctions.ve_ttsClose(ttsInstance);
			TTSFunctions.ve_ttsUnInitialize(speech);
			TTSFunctions.vplatform_CleanupInterfaces(ref install);

			// Nonzero only if synthesis began without reaching its end message.
			if (pcmBufferPtr != IntPtr.Zero) {
				Marshal.FreeCoTaskMem(pcmBufferPtr);
				pcmBufferPtr = IntPtr.Zero;
			}

			Marshal.FreeCoTaskMem(languagePathPtr);

			Marshal.FreeCoTaskMem(stResources.apDataInstall);

			isDisposed = true;
		}

		/// <summary>
		/// <see cref="Dispose()"/>
		/// Disposes if Dispose() method has not been explicitly called. 
		/// </summary>
		~Vocalizer() {
			// Also runs the native teardown when Dispose was never called.
			Dispose(false);
		}
	}

	class VocalizerException : Exception {
		private UInt32 mErrCode;
		public VocalizerException(string message) : base(message) { }
		/// <summary>
		/// The constructor without an error code leaves the code at 0.
		/// </summary>
		public VocalizerException(string message, UInt32 err) : base(message) {
			this.mErrCode = err;
		}

		/// <summary>
		/// Returns the error code of the exception
		/// </summary>
		/// <returns>UInt32 value of the native Vocalizer engine exception</returns>
		public UInt32 getErrorCode() {
			return mErrCode;
		}
	}
}
