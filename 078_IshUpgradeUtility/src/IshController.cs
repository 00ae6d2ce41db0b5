/*
 * Binds the native ISH library that reads and writes codeplug memory. Managed code holds its
 * objects only as IntPtr handles: the one from OpenIsh goes back in as ish, the one from GetMemory
 * as ishMem. Partition reading reports each item through the DAddIshItemInfo callback and returns
 * the partition bounds through out parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace IshUpgradeUtility
{
    /// <summary>
    /// Called by the native library once for each ISH item it finds, with the item's 16-bit value.
    /// </summary>
    internal delegate void DAddIshItemInfo(ushort ishInfo);

    /// <summary>
    /// P/Invoke declarations for the native IshController.dll, which the program ships and these
    /// sources do not hold. Every import uses Cdecl; strings go as ANSI BSTRs.
    /// </summary>
    internal static class IshController
    {
        /// <summary>
        /// The loader resolves the library at the first call to any import, so a missing DLL
        /// surfaces as DllNotFoundException at that call, not when the class loads.
        /// </summary>
        private const string Dll = "IshController.dll";

        /// <summary>
        /// EntryPoint maps the managed name GetMemory to the native export CreateMemory; every
        /// other import binds by its own method name.
        /// </summary>
        [DllImport(Dll, EntryPoint = "CreateMemory", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr GetMemory();

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr OpenIsh();

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr Close_Ish(IntPtr ish);

        /// <summary>
        /// The bool result is marshalled as a 4-byte Win32 BOOL by default. data comes back as a
        /// raw native pointer with data_size as its length, so its bytes have to be copied into
        /// managed memory, for example with Marshal.Copy, before use.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool ReadISH(IntPtr ish, ushort ish_type, ushort ish_id, out IntPtr data, out ulong data_size);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool WriteISH(IntPtr ish, IntPtr ishMem, ushort ish_type, ushort ish_id, ulong data_size);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void initByteToWrite(IntPtr ishMem, ulong size);

        /// <summary>
        /// Because byteToCopy is passed by ref, the native side gets the address of one managed
        /// byte, which stays pinned for the call.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void copyByteToBuff(IntPtr ishMem, ref byte byteToCopy, int offset);

        /// <summary>
        /// The delegate is marshalled as a function pointer that stays valid only while the
        /// delegate object is alive, so the caller has to keep it referenced while the native side
        /// may still call it.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern void read_partition(IntPtr ish, DAddIshItemInfo AddItems, out ulong CPLGStart, out ulong CPLGEnd,
            [MarshalAs(UnmanagedType.AnsiBStr)] string partName, ulong baseaddress);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern long WriteIshToSrec(IntPtr ish, [MarshalAs(UnmanagedType.AnsiBStr)] string File, [MarshalAs(UnmanagedType.AnsiBStr)] string targetSection);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern void PutPSDTInMemory(IntPtr ishMem, [MarshalAs(UnmanagedType.AnsiBStr)] string fileName, uint base_address);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern void PutCodeplugInMemory(IntPtr ishMem, [MarshalAs(UnmanagedType.AnsiBStr)] string fileName, [MarshalAs(UnmanagedType.AnsiBStr)] string section_id, int srcIshVersion);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void SetBlockISHVersion(IntPtr ishMem, ulong blockAdress, ulong baseaddress, int ishVersion);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void EraseCodeplugVirtualMemory(IntPtr ishMem);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void BuildDefaultISHHeaders(IntPtr ishMem);
    }
}
