/*
 * Declares the managed entry points into IshController.dll, all with the cdecl calling convention,
 * so they can be called from C#. Native state is handed around as opaque IntPtr handles: one comes
 * from OpenIsh and the other from the export CreateMemory (called here as GetMemory), and managed
 * code passes them back into the other calls. Plain string parameters in the Unicode declarations
 * go out as UTF-16 pointers. Parameters marked AnsiBStr go out as ANSI BSTRs, and any character
 * with no ANSI equivalent throws instead of being best-fit replaced.
 */
using System;
using System.Runtime.InteropServices;
using TALVINOR.RadioFeatures.Consts;
using System.IO;

namespace TALVINOR.Upgrade.Operations
{
    internal class NativeMethods
    {
        #region for RM, Paradise etc.
        /// <summary>
        /// The size is marshaled as a 64-bit unsigned value, so the native parameter must be 64
        /// bits wide for the cdecl argument layout to match.
        /// </summary>
        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void initByteToWrite(IntPtr ishMem, ulong size);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr GetIshMemoryData(IntPtr ishMem);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ReleaseIshMemory(IntPtr ishMem);

        /// <summary>
        /// Because byteToCopy is passed by ref, native code receives a pointer to that single byte
        /// rather than the byte value itself.
        /// </summary>
        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void copyByteToBuff(IntPtr ishMem, ref byte byteToCopy, int offset);
        #endregion


        #region WAVE used
        /// <summary>
        /// EntryPoint binds this managed name to the native export CreateMemory, so searching
        /// callers for GetMemory finds every use.
        /// </summary>
        [DllImport("IshController.dll", EntryPoint = "CreateMemory", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetMemory();

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr OpenIsh();

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Close_Ish(IntPtr ish);

        /// <summary>
        /// Only the native pointer value and its length come back; the runtime does not copy the
        /// bytes behind data, so callers read them through the IntPtr, for example with
        /// Marshal.Copy.
        /// </summary>
        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReadISH(IntPtr ish, ushort ish_type, ushort ish_id, out IntPtr data, out ulong data_size);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void WriteISH(IntPtr ish, IntPtr ishMem, ushort ish_type, ushort ish_id, ulong data_size);

        /// <summary>
        /// By default a bool return is marshaled as a 4-byte Win32 BOOL, where any nonzero value
        /// becomes true.
        /// </summary>
        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool TerminateISH(IntPtr ish);

        /// <summary>
        /// The export name in EntryPoint must match the DLL exactly; any change to its spelling
        /// makes the call fail with EntryPointNotFoundException.
        /// </summary>
        [DllImport("IshController.dll", EntryPoint = "ReadVitualMemory", CallingConvention = CallingConvention.Cdecl)]
        public static extern void readVirtualFlashMemory(IntPtr ish, uint start_address, uint end_address, out IntPtr Output);

        [DllImport("IshController.dll", EntryPoint = "EraseVirtualMemory", CallingConvention = CallingConvention.Cdecl)]
        public static extern void EraseVirtualFlashMemory(IntPtr ish, uint start_address, uint end_address);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 initVirtualFlashMemory(IntPtr ish);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void initDefaultISHHeaderPartition(IntPtr ish, uint start_address);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void ReadAllIsh(IntPtr ish, string section_id);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern bool get_psdt_location(IntPtr ish, string section_id_str, out uint start_address, out uint end_address);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void WriteAllISH();

        /// <summary>
        /// Results come back through four start/end pairs of out parameters, and AddItems is called
        /// back from native code. The marshaler keeps the delegate's function pointer valid only
        /// for the duration of this call.
        /// </summary>
        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void read_psdt(IntPtr ish, DAddIshItemInfo AddItems, out ulong CPLGStart, out ulong CPLGEnd, out ulong SECPStart, out ulong SECPEnd, out ulong TUNEStart, out ulong TUNEEnd, out ulong UCLAStart, out ulong UCLAEnd, ulong baseaddress);

        /// <summary>
        /// Returns a single start/end pair for the partition named by partName, which is sent as an
        /// ANSI BSTR. Any character in partName that has no ANSI mapping throws before the native
        /// call runs.
        /// </summary>
        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern void read_partition(IntPtr ish, DAddIshItemInfo AddItems, out ulong CPLGStart, out ulong CPLGEnd,
            [MarshalAs(UnmanagedType.AnsiBStr)] string partName, ulong baseaddress);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern bool is_in_section(IntPtr ish, uint ISH_Type, string section_id);

        /// <summary>
        /// Both the output file path and the section name are sent as ANSI BSTRs, and the native
        /// result comes back as a 64-bit signed value.
        /// </summary>
        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern long WriteIshToSrec(IntPtr ish, [MarshalAs(UnmanagedType.AnsiBStr)] string File, [MarshalAs(UnmanagedType.AnsiBStr)] string targetSection);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern bool GetCheckSum(IntPtr ishMem, out uint result, ulong length);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern void PutPSDTInMemory(IntPtr ishMem, [MarshalAs(UnmanagedType.AnsiBStr)] string fileName, uint base_address);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern void PutCodeplugInMemory(IntPtr ishMem, [MarshalAs(UnmanagedType.AnsiBStr)] string fileName, [MarshalAs(UnmanagedType.AnsiBStr)] string section_id, int srcIshVersion);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetBlockISHVersion(IntPtr ishMem, ulong blockAdress, ulong baseaddress, int ishVersion);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void EraseCodeplugVirtualMemory(IntPtr ishMem);

        [DllImport("IshController.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void BuildDefaultISHHeaders(IntPtr ishMem);
        #endregion

        /// <summary>
        /// This managed overload returns false for every input and does not call into the DLL; the
        /// three-argument overload above is the native one.
        /// </summary>
        public static bool is_in_section(IntPtr ish, UInt32 ISH_Type)
        {
            return false;
        }
    }
}
