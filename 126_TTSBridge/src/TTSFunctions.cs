/*
 * Binds a native text-to-speech engine, its platform layer and a helper DLL through P/Invoke. Each
 * native function is imported twice, once from the x64 folder and once from the x86 folder, and a
 * public wrapper picks one at run time from IntPtr.Size, which is 8 only in a 64-bit process. The
 * nested enums and sequential structs mirror the native layouts that these calls fill or read.
 * Call order follows from the parameters. vplatform_GetInterfaces fills VE_INSTALL.
 * ve_ttsInitialize turns that into a VE_HSPEECH, and ve_ttsOpen turns that into the VE_HSAFE
 * instance used by the output-device, synthesis and close calls. ve_ttsUnInitialize and
 * vplatform_ReleaseInterfaces then undo the earlier steps in reverse.
 */
using System;
using System.Runtime.InteropServices;

namespace TTSBridge {
	public static class TTSFunctions {
		/// <summary>
		/// Used as SizeConst for VE_PARAM_VALUE.szStringValue, so the string is marshaled inline as
		/// a fixed 128-character ANSI field. Changing it changes the struct size the native side
		/// sees.
		/// </summary>
		private const int VE_MAX_STRING_LENGTH = 128;

		/* Main API */
		[DllImport("speech\\components\\x64\\VeWrapper.dll", EntryPoint = "printDebug")]
		private static extern void vw64_printDebug();

		/// <summary>
		/// The x86 imports declare Cdecl explicitly, while the x64 imports keep the default. On x64
		/// Windows there is only one calling convention, so the default matches there.
		/// </summary>
		[DllImport("speech\\components\\x86\\VeWrapper.dll", EntryPoint = "printDebug", CallingConvention = CallingConvention.Cdecl)]
		private static extern void vw32_printDebug();

		/// <summary>
		/// Returns a raw pointer from the helper DLL; the managed side does not interpret it.
		/// </summary>
		[DllImport("speech\\components\\x64\\VeWrapper.dll", EntryPoint = "getCallbackPtr")]
		private static extern IntPtr vw64_getCallbackPtr();

		[DllImport("speech\\components\\x86\\VeWrapper.dll", EntryPoint = "getCallbackPtr", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr vw32_getCallbackPtr();

		/// <summary>
		/// Dispatches on pointer size: 8 bytes loads the x64 DLL, any other size the x86 one.
		/// Loading a DLL built for the other architecture would fail.
		/// </summary>
		public static void printDebug() {
			if (IntPtr.Size == 8) {
				vw64_printDebug();
			} else {
				vw32_printDebug();
			}
		}

		public static IntPtr getCallbackPtr() {
			return (IntPtr.Size == 8) ?
				vw64_getCallbackPtr() :
				vw32_getCallbackPtr();
		}

		/* Main APIs */
		[DllImport("speech\\components\\x64\\vplatform.dll", EntryPoint = "vplatform_GetInterfaces")]
		private static extern UInt32
			vplatform64_GetInterfaces(ref VE_INSTALL pInstall, ref VPLATFORM_RESOURCES pResources);

		/// <summary>
		/// Both structs are passed by reference, so the native call writes into the caller's
		/// copies. VE_INSTALL comes back with handles such as hHeap and hLog that later calls need.
		/// </summary>
		[DllImport("speech\\components\\x86\\vplatform.dll", EntryPoint = "vplatform_GetInterfaces", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32
			vplatform32_GetInterfaces(ref VE_INSTALL pInstall, ref VPLATFORM_RESOURCES pResources);

		/// <summary>
		/// Takes the same VE_INSTALL that GetInterfaces filled, so that struct must be kept until
		/// release.
		/// </summary>
		[DllImport("speech\\components\\x64\\vplatform.dll", EntryPoint = "vplatform_ReleaseInterfaces")]
		private static extern UInt32
			vplatform64_ReleaseInterfaces(ref VE_INSTALL pInstall);

		[DllImport("speech\\components\\x86\\vplatform.dll", EntryPoint = "vplatform_ReleaseInterfaces", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32
			vplatform32_ReleaseInterfaces(ref VE_INSTALL pInstall);

		/// <summary>
		/// Fills phTtsCl with the engine-class handle; a zeroed VE_HSPEECH goes in and the native
		/// side writes the result.
		/// </summary>
		[DllImport("speech\\components\\x64\\ve.dll", EntryPoint = "ve_ttsInitialize")]
		private static extern UInt32
			ve64_ttsInitialize(ref VE_INSTALL pResources, ref VE_HSPEECH phTtsCl);

		[DllImport("speech\\components\\x86\\ve.dll", EntryPoint = "ve_ttsInitialize", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32
			ve32_ttsInitialize(ref VE_INSTALL pResources, ref VE_HSPEECH phTtsCl);

		/// <summary>
		/// hTtsCl is passed by value as a copy of its pointer and check word. phTtsInst is the
		/// output instance handle that every later per-instance call takes.
		/// </summary>
		[DllImport("speech\\components\\x64\\ve.dll", EntryPoint = "ve_ttsOpen")]
		private static extern UInt32
			ve64_ttsOpen(VE_HSPEECH hTtsCl, IntPtr hHeap, IntPtr hLog, ref VE_HSAFE phTtsInst);

		[DllImport("speech\\components\\x86\\ve.dll", EntryPoint = "ve_ttsOpen", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32
			ve32_ttsOpen(VE_HSPEECH hTtsCl, IntPtr hHeap, IntPtr hLog, ref VE_HSAFE phTtsInst);

		/// <summary>
		/// The delegate inside VE_OUTDEVINFO is marshaled as a function pointer. The caller must
		/// keep the delegate referenced for as long as the engine may call it, or the garbage
		/// collector can reclaim it.
		/// </summary>
		[DllImport("speech\\components\\x64\\ve.dll", EntryPoint = "ve_ttsSetOutDevice")]
		private static extern UInt32
			ve64_ttsSetOutDevice(VE_HSAFE hTtsInst, ref VE_OUTDEVINFO pOutDevInfo);

		[DllImport("speech\\components\\x86\\ve.dll", EntryPoint = "ve_ttsSetOutDevice", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32
			ve32_ttsSetOutDevice(VE_HSAFE hTtsInst, ref VE_OUTDEVINFO pOutDevInfo);

		/// <summary>
		/// VE_INTEXT carries only a pointer to the text, so the caller owns that memory and must
		/// keep it valid for the duration of this call.
		/// </summary>
		[DllImport("speech\\components\\x64\\ve.dll", EntryPoint = "ve_ttsProcessText2Speech")]
		private static extern UInt32
			ve64_ttsProcessText2Speech(VE_HSAFE hTtsInst, ref VE_INTEXT pInText);

		[DllImport("speech\\components\\x86\\ve.dll", EntryPoint = "ve_ttsProcessText2Speech", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32
			ve32_ttsProcessText2Speech(VE_HSAFE hTtsInst, ref VE_INTEXT pInText);

		/// <summary>
		/// Closes the instance from ve_ttsOpen. It is called before ve_ttsUnInitialize, which
		/// releases the class handle the instance came from.
		/// </summary>
		[DllImport("speech\\components\\x64\\ve.dll", EntryPoint = "ve_ttsClose")]
		private static extern UInt32
			ve64_ttsClose(VE_HSAFE hTtsInst);

		[DllImport("speech\\components\\x86\\ve.dll", EntryPoint = "ve_ttsClose", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32
			ve32_ttsClose(VE_HSAFE hTtsInst);

		[DllImport("speech\\components\\x64\\ve.dll", EntryPoint = "ve_ttsUnInitialize")]
		private static extern UInt32
			ve64_ttsUnInitialize(VE_HSPEECH hTtsCl);

		[DllImport("speech\\components\\x86\\ve.dll", EntryPoint = "ve_ttsUnInitialize", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32
			ve32_ttsUnInitialize(VE_HSPEECH hTtsCl);

		/* Custom DLLs */
		[DllImport("speech\\components\\x64\\VeWrapper.dll", EntryPoint = "ve_hardcodeParams")]
		private static extern UInt32
			ve64_hardcodeParams(VE_HSAFE hTtsInst, VE_PARAM[] pTtsParam, ushort usNbrOfParam);

		/// <summary>
		/// The array is marshaled as contiguous VE_PARAM structs, each carrying its inline
		/// 128-character string. usNbrOfParam tells the native side how many elements to read, so
		/// it must not exceed the array length.
		/// </summary>
		[DllImport("speech\\components\\x86\\VeWrapper.dll", EntryPoint = "ve_hardcodeParams", CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32
			ve32_hardcodeParams(VE_HSAFE hTtsInst, VE_PARAM[] pTtsParam, ushort usNbrOfParam);

		/* New API */
		[DllImport("speech\\components\\x64\\VeWrapper.dll", EntryPoint = "spx_resamplerInit")]
		private static extern IntPtr spx64_resamplerInit(
			UInt32 channels,
			UInt32 sampleIn,
			UInt32 sampleOut,
			Int32 quality,
			out Int32 err);

		/// <summary>
		/// err is an out parameter, so the native status arrives even when the returned state
		/// pointer is zero.
		/// </summary>
		[DllImport("speech\\components\\x86\\VeWrapper.dll", EntryPoint = "spx_resamplerInit", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr spx32_resamplerInit(
			UInt32 channels,
			UInt32 sampleIn,
			UInt32 sampleOut,
			Int32 quality,
			out Int32 err);

		/// <summary>
		/// in_len and out_len are passed by reference, so the native side can report how many
		/// samples it read and wrote. Int16 is blittable, so the output array is pinned and the
		/// native writes land directly in it.
		/// </summary>
		[DllImport("speech\\components\\x64\\VeWrapper.dll", EntryPoint = "spx_resamplerWriteIntSample")]
		private static extern Int32 spx64_resamplerWriteIntSample(
			IntPtr st,
			UInt32 channel_index,
			IntPtr input,
			ref UInt32 in_len,
			Int16[] output,
			ref UInt32 out_len);

		[DllImport("speech\\components\\x86\\VeWrapper.dll", EntryPoint = "spx_resamplerWriteIntSample", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 spx32_resamplerWriteIntSample(
			IntPtr st,
			UInt32 channel_index,
			IntPtr input,
			ref UInt32 in_len,
			Int16[] output,
			ref UInt32 out_len);

		/// <summary>
		/// Takes the state pointer returned by spx_resamplerInit; each state is destroyed once.
		/// </summary>
		[DllImport("speech\\components\\x64\\VeWrapper.dll", EntryPoint = "spx_resamplerDestroy")]
		private static extern void spx64_resamplerDestroy(IntPtr st);

		[DllImport("speech\\components\\x86\\VeWrapper.dll", EntryPoint = "spx_resamplerDestroy", CallingConvention = CallingConvention.Cdecl)]
		private static extern void spx32_resamplerDestroy(IntPtr st);

		/// <summary>
		/// Returns an opaque encoder state pointer that is later passed to amr_EncoderWriteSample
		/// and amr_EncoderDestroy.
		/// </summary>
		[DllImport("speech\\components\\x64\\VeWrapper.dll", EntryPoint = "amr_EncoderInit")]
		private static extern IntPtr amr64_EncoderInit();

		[DllImport("speech\\components\\x86\\VeWrapper.dll", EntryPoint = "amr_EncoderInit", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr amr32_EncoderInit();

		/// <summary>
		/// speech and encoded are blittable arrays, pinned during the call. Their sizes are not
		/// passed, so the native side relies on fixed lengths.
		/// </summary>
		[DllImport("speech\\components\\x64\\VeWrapper.dll", EntryPoint = "amr_EncoderWriteSample")]
		private static extern Int32 amr64_EncoderWriteSample(
			IntPtr amrEnc,
			Int16[] speech,
			Byte[] encoded);

		[DllImport("speech\\components\\x86\\VeWrapper.dll", EntryPoint = "amr_EncoderWriteSample", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 amr32_EncoderWriteSample(
			IntPtr amrEnc,
			Int16[] speech,
			Byte[] encoded);

		[DllImport("speech\\components\\x64\\VeWrapper.dll", EntryPoint = "amr_EncoderDestroy")]
		private static extern void amr64_EncoderDestroy(IntPtr amrEnc);

		[DllImport("speech\\components\\x86\\VeWrapper.dll", EntryPoint = "amr_EncoderDestroy", CallingConvention = CallingConvention.Cdecl)]
		private static extern void amr32_EncoderDestroy(IntPtr amrEnc);

		/// <summary>
		/// Public entry point; see the import pair above for what the ref arguments receive.
		/// </summary>
		public static uint
			vplatform_GetInterfaces(ref VE_INSTALL pInstall, ref VPLATFORM_RESOURCES pResources) {
			return (IntPtr.Size == 8) ?
				vplatform64_GetInterfaces(ref pInstall, ref pResources)
				: vplatform32_GetInterfaces(ref pInstall, ref pResources);
		}

		/// <summary>
		/// Returns the native status unchanged; nonzero values are passed back to the caller, not
		/// thrown.
		/// </summary>
		public static uint vplatform_ReleaseInterfaces(ref VE_INSTALL pInstall) {
			return (IntPtr.Size == 8) ?
				vplatform64_ReleaseInterfaces(ref pInstall) :
				vplatform32_ReleaseInterfaces(ref pInstall);
		}

		/// <summary>
		/// Alias that forwards to vplatform_ReleaseInterfaces, so both names give the same result.
		/// </summary>
		public static uint vplatform_CleanupInterfaces(ref VE_INSTALL pInstall) {
			return vplatform_ReleaseInterfaces(ref pInstall);
		}

		/// <summary>
		/// Same pointer-size dispatch as the other wrappers; ref semantics pass through unchanged,
		/// so the caller's phTtsCl is updated.
		/// </summary>
		public static uint
			ve_ttsInitialize(ref VE_INSTALL pResources, ref VE_HSPEECH phTtsCl) {
			return (IntPtr.Size == 8) ?
				ve64_ttsInitialize(ref pResources, ref phTtsCl) :
				ve32_ttsInitialize(ref pResources, ref phTtsCl);
		}

		/// <summary>
		/// hHeap and hLog are expected to come from the VE_INSTALL filled by
		/// vplatform_GetInterfaces.
		/// </summary>
		public static uint
			ve_ttsOpen(VE_HSPEECH hTtsCl, IntPtr hHeap, IntPtr hLog, ref VE_HSAFE phTtsInst) {
			return (IntPtr.Size == 8) ?
				ve64_ttsOpen(hTtsCl, hHeap, hLog, ref phTtsInst) :
				ve32_ttsOpen(hTtsCl, hHeap, hLog, ref phTtsInst);
		}

		/// <summary>
		/// pOutDevInfo is passed by reference to the selected import.
		/// </summary>
		public static uint
			ve_ttsSetOutDevice(VE_HSAFE hTtsInst, ref VE_OUTDEVINFO pOutDevInfo) {
			return (IntPtr.Size == 8) ?
				ve64_ttsSetOutDevice(hTtsInst, ref pOutDevInfo) :
				ve32_ttsSetOutDevice(hTtsInst, ref pOutDevInfo);
		}

		/// <summary>
		/// Returns the engine status; zero is treated as success by callers in this program.
		/// </summary>
		public static uint
			ve_ttsProcessText2Speech(VE_HSAFE hTtsInst, ref VE_INTEXT pInText) {
			return (IntPtr.Size == 8) ?
				ve64_ttsProcessText2Speech(hTtsInst, ref pInText) :
				ve32_ttsProcessText2Speech(hTtsInst, ref pInText);
		}

		/// <summary>
		/// Dispatches close by pointer size.
		/// </summary>
		public static uint ve_ttsClose(VE_HSAFE hTtsInst) {
			return (IntPtr.Size == 8) ?
				ve64_ttsClose(hTtsInst) :
				ve32_ttsClose(hTtsInst);
		}

		/// <summary>
		/// Dispatches uninitialize by pointer size.
		/// </summary>
		public static uint ve_ttsUnInitialize(VE_HSPEECH hTtsCl) {
			return (IntPtr.Size == 8) ?
				ve64_ttsUnInitialize(hTtsCl) :
				ve32_ttsUnInitialize(hTtsCl);
		}

		/// <summary>
		/// The count is a ushort, so callers cast the array length. Arrays longer than 65535 would
		/// wrap.
		/// </summary>
		public static uint ve_hardcodeParams
			(VE_HSAFE hTtsInst, VE_PARAM[] pTtsParam, ushort usNbrOfParam) {
			return (IntPtr.Size == 8) ?
				ve64_hardcodeParams(hTtsInst, pTtsParam, usNbrOfParam) :
				ve32_hardcodeParams(hTtsInst, pTtsParam, usNbrOfParam);
		}

		/// <summary>
		/// out err is assigned by whichever import runs.
		/// </summary>
		public static IntPtr spx_resamplerInit(
			UInt32 channels,
			UInt32 sampleIn,
			UInt32 sampleOut,
			Int32 quality,
			out Int32 err) {
			return (IntPtr.Size == 8) ?
				spx64_resamplerInit(channels, sampleIn, sampleOut, quality, out err) :
				spx32_resamplerInit(channels, sampleIn, sampleOut, quality, out err);
		}

		/// <summary>
		/// Forwards both ref counts so the caller sees the native updates.
		/// </summary>
		public static Int32 spx_resamplerWriteIntSample(
			IntPtr st,
			UInt32 channel_index,
			IntPtr input,
			ref UInt32 in_len,
			Int16[] output,
			ref UInt32 out_len) {
			return (IntPtr.Size == 8) ?
				spx64_resamplerWriteIntSample(st, channel_index, input, ref in_len, output, ref out_len) :
				spx32_resamplerWriteIntSample(st, channel_index, input, ref in_len, output, ref out_len);
		}

		/// <summary>
		/// Void dispatch; no status is returned.
		/// </summary>
		public static void spx_resamplerDestroy(IntPtr st) {
			if (IntPtr.Size == 8) {
				spx64_resamplerDestroy(st);
			} else {
				spx32_resamplerDestroy(st);
			}
		}

		/// <summary>
		/// Returns the encoder state pointer from the matching DLL.
		/// </summary>
		public static IntPtr amr_EncoderInit() {
			return (IntPtr.Size == 8) ?
				amr64_EncoderInit() :
				amr32_EncoderInit();
		}

		/// <summary>
		/// Returns the native Int32 result as is.
		/// </summary>
		public static Int32 amr_EncoderWriteSample(IntPtr amrEnc, Int16[] speech, Byte[] encoded) {
			return (IntPtr.Size == 8) ?
				amr64_EncoderWriteSample(amrEnc, speech, encoded) :
				amr32_EncoderWriteSample(amrEnc, speech, encoded);
		}

		/// <summary>
		/// Void dispatch; the pointer is not reset here.
		/// </summary>
		public static void amr_EncoderDestroy(IntPtr amrEnc) {
			if (IntPtr.Size == 8) {
				amr64_EncoderDestroy(amrEnc);
			} else {
				amr32_EncoderDestroy(amrEnc);
			}
		}

		/// <summary>
		/// Values match the native integer codes; the enum is marshaled as a 4-byte int inside
		/// VE_OUTDATA.
		/// </summary>
		public enum VE_AUDIOFORMAT {
			VE_16LINEAR = 0,
			VE_MU_LAW = 1,
			VE_A_LAW = 2,
		}

		/// <summary>
		/// Each value is a distinct power of two. The callback handles begin, output-buffer
		/// request, output-buffer done and end.
		/// </summary>
		public enum VE_MSG {
			VE_MSG_BEGINPROCESS = 0x1, VE_MSG_ENDPROCESS = 0x2, VE_MSG_PROCESS = 0x4,
			VE_MSG_OUTBUFREQ = 0x8, VE_MSG_OUTBUFDONE = 0x10,
			VE_MSG_STOP = 0x20, VE_MSG_PAUSE = 0x40, VE_MSG_RESUME = 0x80,
			VE_MSG_TAIBEGIN = 0x100, VE_MSG_TAIEND = 0x200,
			VE_MSG_TAIBUFREQ = 0x400, VE_MSG_TAIBUFDONE = 0x800,
		}

		/// <summary>
		/// IDs run consecutively from 0x0001 to 0x0016 and must match the native numbering, since
		/// they are passed as raw ints in VE_PARAM.
		/// </summary>
		public enum VE_PARAMID {
			VE_PARAM_LANGUAGE = 0x0001, VE_PARAM_VOICE = 0x0002,
			VE_PARAM_VOICE_OPERATING_POINT = 0x0003,
			VE_PARAM_FREQUENCY = 0x0004, VE_PARAM_EXTRAESCLANG = 0x0005, VE_PARAM_EXTRAESCTN = 0x0006,
			VE_PARAM_TYPE_OF_CHAR = 0x0007, VE_PARAM_VOLUME = 0x0008, VE_PARAM_SPEECHRATE = 0x0009,
			VE_PARAM_PITCH = 0x000A,
			VE_PARAM_WAITFACTOR = 0x000B, VE_PARAM_READMODE = 0x000C, VE_PARAM_TEXTMODE = 0x000D,
			VE_PARAM_MAX_INPUT_LENGTH = 0x000E,
			VE_PARAM_LIDSCOPE = 0x000F, VE_PARAM_LIDVOICESWITCH = 0x0010, VE_PARAM_LIDMODE = 0x0011,
			VE_PARAM_LIDLANGUAGES = 0x0012,
			VE_PARAM_MARKER_MODE = 0x0013, VE_PARAM_INITMODE = 0x0014, VE_PARAM_VOP_VERSION = 0x0015,
			VE_PARAM_DISABLE_FINAL_SILENCE = 0x0016,
		}

		/// <summary>
		/// Selects plain text (0) or SSML (1) for VE_INTEXT.eTextFormat.
		/// </summary>
		public enum VE_TEXTFORMAT {
			VE_NORM_TEXT = 0,
			VE_SSML_TEXT = 1,
		}

		/// <summary>
		/// The caller sets fmtVersion before vplatform_GetInterfaces. The remaining pointer fields
		/// are filled natively, and sequential layout pads after the UInt16 to pointer alignment.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct VE_INSTALL {
			public UInt16 fmtVersion;
			public IntPtr pBinBrokerInfo;
			public IntPtr pIHeap;
			public IntPtr hHeap;
			public IntPtr pICritSec;
			public IntPtr hCSClass;
			public IntPtr pIDataStream;
			public IntPtr pIDataMapping;
			public IntPtr hDataClass;
			public IntPtr pILog;
			public IntPtr hLog;
			public IntPtr pIClock;
			public IntPtr hClock;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct VE_HSPEECH {
			public IntPtr pHandleData;
			public UInt32 u32Check;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct VE_HSAFE {
			public IntPtr pHandleData;
			public UInt32 u32Check;
		}

		/// <summary>
		/// Function-pointer tables held as IntPtr; these interface structs are declared but not
		/// referenced by the imports here.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct VE_DATA_MAPPING_INTERFACE {
			public IntPtr pfOpen;
			public IntPtr pfClose;
			public IntPtr pfMap;
			public IntPtr pfUnmap;
			public IntPtr pfFreeze;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct VE_CRITSEC_INTERFACE {
			public IntPtr pfOpen;
			public IntPtr pfClose;
			public IntPtr pfEnter;
			public IntPtr pfLeave;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct VE_HEAP_INTERFACE {
			public IntPtr pfMalloc;
			public IntPtr pfCalloc;
			public IntPtr pfRealloc;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct VE_LOG_INTERFACE {
			public IntPtr pfError;
			public IntPtr pfDiagnostic;
			public IntPtr pfOutEvent;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct VE_CLOCK_INTERFACE {
			public IntPtr pfGetRelativeTime;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct VE_DATA_STREAM_INTERFACE {
			public IntPtr pfOpen;
			public IntPtr pfClose;
			public IntPtr pfRead;
			public IntPtr pfSeek;
			public IntPtr pfGetSize;
			public IntPtr pfError;
			public IntPtr pfWrite;
		}

		/// <summary>
		/// eID is marshaled as a 4-byte int followed by the nested value struct. usValue and
		/// szStringValue occupy separate space in sequence.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct VE_PARAM {
			public VE_PARAMID eID;
			public VE_PARAM_VALUE uValue;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct VE_PARAM_VALUE {
			public UInt16 usValue;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = VE_MAX_STRING_LENGTH)]
			public String szStringValue;
		}

		/// <summary>
		/// cntTextLength is pointer-sized and given in bytes. For UTF-16 text a caller passes
		/// length times two, so "hi" gives 4.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct VE_INTEXT {
			public VE_TEXTFORMAT eTextFormat;
			public UIntPtr cntTextLength;
			public IntPtr szInText;
		}

		/// <summary>
		/// pUserData is handed back as the callback's second argument; pfOutNotify is the managed
		/// callback.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct VE_OUTDEVINFO {
			public IntPtr pUserData;
			public CallbackOutNotify pfOutNotify;
		}

		/// <summary>
		/// Declared Cdecl so the native engine can call it correctly in a 32-bit process. The value
		/// it returns goes back to the engine.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate UInt32 CallbackOutNotify(
				VE_HSAFE hTtsInst,
				IntPtr pUserData,
				ref VE_CALLBACKMSG pcbMessage);

		/// <summary>
		/// For buffer request and done messages, pParam points to a VE_OUTDATA that the callback
		/// reads and, for requests, writes back.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct VE_CALLBACKMSG {
			public VE_MSG eMessage;
			public Int32 lValue;
			public IntPtr pParam;
		}

		/// <summary>
		/// Lengths are pointer-sized unsigned counts. On a buffer request the callback supplies
		/// pOutPcmBuf and cntPcmBufLen; on buffer done cntPcmBufLen holds the byte count produced.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct VE_OUTDATA {
			public VE_AUDIOFORMAT eAudioFormat;
			public UIntPtr cntPcmBufLen;
			public IntPtr pOutPcmBuf;
			public UIntPtr cntMrkListLen;
			public IntPtr pMrkList;
		}

		/* Not exposed to end user */
		[StructLayout(LayoutKind.Sequential)]
		private struct VPLATFORM_DATA_CLASS_S {
			/// <summary>
			/// Private struct, not referenced by any import in this class.
			/// </summary>
			public IntPtr hHeap;
			public IntPtr pPlatformInfo;
			public IntPtr szBrokerInfo;
			public IntPtr pFileList;
			public IntPtr pStreamClassData;
			public UInt32 bErrorCheck;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct VPLATFORM_MEMBLOCK {
			/// <summary>
			/// Describes a memory block by start pointer, byte count and flags.
			/// </summary>
			public IntPtr pStart;
			public UIntPtr cByte;
			public UInt32 cFlags;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct VPLATFORM_RESOURCES {
			/// <summary>
			/// u16NbrOfDataInstall gives the number of entries the native side reads through
			/// apDataInstall. The caller sets both, along with fmtVersion, before
			/// vplatform_GetInterfaces.
			/// </summary>
			public UInt16 fmtVersion;
			public UInt16 u16NbrOfDataInstall;
			public IntPtr apDataInstall;
			public VPLATFORM_MEMBLOCK stHeap;
			public IntPtr pDatPtr_Table;
			public IntPtr szBinaryBrokerFile;
			public IntPtr szFileListFile;
			public UInt32 bFlags;
			public UInt32 rfu1;
		}
	}
}
