using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Pritatro.Common.LogUtility
{
    public static class LoggerUtil
    {
        private static readonly ConcurrentDictionary<string, long> TimeStamps = new ConcurrentDictionary<string, long>(StringComparer.Ordinal);

        /// <summary>
        /// Marks now under the label; a later ILog.Performance with the label as caption writes
        /// the time passed since.
        /// </summary>
        public static void SetTimeStampLabel(string label)
        {
            if (label != null)
            {
                TimeStamps[label] = Stopwatch.GetTimestamp();
            }
        }

        /// <summary>
        /// Milliseconds since the label was marked, or null when it never was.
        /// </summary>
        internal static long? ElapsedSince(string label)
        {
            long start;
            if (label == null || !TimeStamps.TryGetValue(label, out start))
            {
                return null;
            }

            return (Stopwatch.GetTimestamp() - start) * 1000 / Stopwatch.Frequency;
        }

        /// <summary>
        /// The object as JSON, written as the given data contract type.
        /// </summary>
        public static string GetJsonElasticSearchData(object data, Type type)
        {
            try
            {
                using (var stream = new MemoryStream())
                {
                    new DataContractJsonSerializer(type).WriteObject(stream, data);
                    return Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
