/*
 * Routes speech compression and decompression calls to a native library, with one pair of calls
 * for files and one for byte buffers. Each public method checks the platform recorded at type load
 * and calls the .so import on Unix or the .dll import on any other platform. The native status
 * code is returned unchanged. The static constructor adds an architecture-specific folder to PATH
 * before the first call into the library.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ElsaNo
{
    public static class TORNEVANVoiceCompression
    {
        private const string PathVariable = "PATH";
        /// <summary>
        /// Read once when the type initializes, so every later call branches on the same value.
        /// </summary>
        private static readonly PlatformID pid = Environment.OSVersion.Platform; 
        
        /// <summary>
        /// Windows imports marshal path strings as UTF-16 (CharSet.Unicode), while the .so imports
        /// use CharSet.Ansi for the same entry points.
        /// </summary>
        [DllImport("TORNEVANVoiceCompressionLib.dll", EntryPoint = "DeflateMain_FileInterface", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DeflateMain_FileInterface_dll(Int32 mode, string speech_file, string bitstream_file);

        /// <summary>
        /// The memory imports take an explicit size after each buffer, and the public wrappers fill
        /// these sizes from the array lengths.
        /// </summary>
        [DllImport("TORNEVANVoiceCompressionLib.dll", EntryPoint = "DeflateMain_MemoryInterface", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int DeflateMain_MemoryInterface_dll(Int32 mode, byte[] speech_stream, Int32 speech_size, byte[] bitstream_stream, Int32 bitstream_size, ref Int32 bitstream_length);

        [DllImport("TORNEVANVoiceCompressionLib.dll", EntryPoint = "InflateMain_FileInterface", CharSet = CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int InflateMain_FileInterface_dll(string bitstream_file, string speech_file);      

        [DllImport("TORNEVANVoiceCompressionLib.dll", EntryPoint = "InflateMain_MemoryInterface", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int InflateMain_MemoryInterface_dll(byte[] bitstream_stream, Int32 bitstream_size, byte[] speech_stream, Int32 speech_size, ref Int32 speech_stream_length);           

        [DllImport("TORNEVANVoiceCompressionLib.so", EntryPoint = "DeflateMain_FileInterface", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DeflateMain_FileInterface_so(Int32 mode, string speech_file, string bitstream_file);

        [DllImport("TORNEVANVoiceCompressionLib.so", EntryPoint = "DeflateMain_MemoryInterface", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int DeflateMain_MemoryInterface_so(Int32 mode, byte[] speech_stream, Int32 speech_size, byte[] bitstream_stream, Int32 bitstream_size, ref Int32 bitstream_length);

        [DllImport("TORNEVANVoiceCompressionLib.so", EntryPoint = "InflateMain_FileInterface", CharSet = CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int InflateMain_FileInterface_so(string bitstream_file, string speech_file);      

        [DllImport("TORNEVANVoiceCompressionLib.so", EntryPoint = "InflateMain_MemoryInterface", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int InflateMain_MemoryInterface_so(byte[] bitstream_stream, Int32 bitstream_size, byte[] speech_stream, Int32 speech_size, ref Int32 speech_stream_length);


        /// <summary>
        /// Both paths go to the native library unchanged, and its integer result is passed back to
        /// the caller.
        /// </summary>
        public static int DeflateMain_FileInterface(Int32 mode, string speech_file, string bitstream_file)
        {
            switch (pid)
            {
                case PlatformID.Unix:
                    return DeflateMain_FileInterface_so(mode, speech_file, bitstream_file);
                default:
                    return DeflateMain_FileInterface_dll(mode, speech_file, bitstream_file);
            }
        }

        /// <summary>
        /// Buffers must be allocated before the call, because the native side only sees their
        /// Length as capacity. The length argument is passed by reference in both directions, so
        /// the native code can write a value back into the caller's variable.
        /// </summary>
        public static int DeflateMain_MemoryInterface(Int32 mode, byte[] speech_stream, byte[] bitstream_stream, ref Int32 bitstream_length)
        {
            switch (pid)
            {
                case PlatformID.Unix:
                    return DeflateMain_MemoryInterface_so(mode, speech_stream, speech_stream.Length, bitstream_stream, bitstream_stream.Length, ref bitstream_length);
                default:
                    return DeflateMain_MemoryInterface_dll(mode, speech_stream, speech_stream.Length, bitstream_stream, bitstream_stream.Length, ref bitstream_length);
            }
        }

        /// <summary>
        /// Takes its arguments in the reverse order of the deflate call: the bitstream file comes
        /// first, then the speech file.
        /// </summary>
        public static int InflateMain_FileInterface(string bitstream_file, string speech_file)
        {
            switch (pid)
            {
                case PlatformID.Unix:
                    return InflateMain_FileInterface_so(bitstream_file, speech_file);
                default:
                    return InflateMain_FileInterface_dll(bitstream_file, speech_file);
            }
        }

        /// <summary>
        /// Works like the memory deflate call with input and output swapped, and the caller's
        /// speech_stream_length is passed by reference.
        /// </summary>
        public static int InflateMain_MemoryInterface(byte[] bitstream_stream, byte[] speech_stream, ref Int32 speech_stream_length)
        {
            switch (pid)
            {
                case PlatformID.Unix:
                    return InflateMain_MemoryInterface_so(bitstream_stream, bitstream_stream.Length, speech_stream, speech_stream.Length, ref speech_stream_length);
                default:
                    return InflateMain_MemoryInterface_dll(bitstream_stream, bitstream_stream.Length, speech_stream, speech_stream.Length, ref speech_stream_length);
            }
        }

        /// <summary>
        /// The runtime runs this before any static member is used, so PATH is already updated when
        /// the first extern call loads the library.
        /// </summary>
        static TORNEVANVoiceCompression()
        {
            AddEnvironmentPaths(new string[] { GetPlatformSpecificDependencyPath() });
        }

        private static void AddEnvironmentPaths(params string[] paths)
        {
            // An unset PATH is treated as an empty string, so the join then ends with a trailing
            // separator.
            string[] paths2 = new string[1] { Environment.GetEnvironmentVariable(PathVariable) ?? string.Empty };
            // New entries come before the existing PATH, and Distinct removes exact duplicates.
            // For example, ["C:\app\64Bit\"] with PATH "C:\Windows" becomes
            // "C:\app\64Bit\;C:\Windows".
            string value = string.Join(Path.PathSeparator.ToString(), paths.Concat(paths2).Distinct());
            Environment.SetEnvironmentVariable(PathVariable, value);
        }

        private static string GetPlatformSpecificDependencyPath()
        {
            // Picks the folder by the process bitness, not the OS bitness: a 64-bit process gives
            // "64Bit\", a 32-bit process gives "32Bit\".
            string text = (Environment.Is64BitProcess ? "64" : "32");
            // The folder is resolved next to the executing assembly's file location.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), text + "Bit\\");
        }
    }

}
