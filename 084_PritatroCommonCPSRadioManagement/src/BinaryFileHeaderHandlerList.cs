/*
 * Chooses a header handler for a byte buffer by trying each format's handler in turn and taking
 * the first whose IsMatch accepts it. The factories are static and shared, but every call creates
 * new handler instances, so the RevisedByteBuffer state of one handler is not shared with other
 * callers.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Handler list for read/write CPS header
    /// </summary>
    internal class BinaryFileHeaderHandlerList : IBinaryFileHeaderHandlerList
    {
        /// <summary>
        /// The order matters: GetHandler takes the first match, so V4 is tried before V3, V2 and
        /// V1.
        /// </summary>
        private static readonly IList<IBinaryFileHeaderHandlerFactory> _binaryFileHeaderHandlersFactories =
            new List<IBinaryFileHeaderHandlerFactory>
            {
                new BinaryFileHeaderHandlerV4Factory(),
                new BinaryFileHeaderHandlerV3Factory(),
                new BinaryFileHeaderHandlerV2Factory(),
                new BinaryFileHeaderHandlerV1Factory()
            };

        /// <summary>
        /// Returns handlers
        /// </summary>
        /// <returns></returns>
        public List<IBinaryFileHeaderHandler> GetHandlers()
        {
            return _binaryFileHeaderHandlersFactories.Select(factory => factory.Create()).ToList();
        }

        public static IBinaryFileHeaderHandler GetHandler(byte[] byteBuffer)
        {
            // Returns null when no handler matches. Because Select is lazy, handlers after the
            // first match are never created.
            return _binaryFileHeaderHandlersFactories
                .Select(factory => factory.Create()).FirstOrDefault(handler => handler.IsMatch(byteBuffer));
        }
    }
}
