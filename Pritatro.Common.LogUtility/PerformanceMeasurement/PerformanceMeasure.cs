/*
 * Builds stopwatch-based measurers, each of which writes one performance entry when stopped.
 * StartNew and StartNewAutomatic create the same private Measurer and differ only in the interface
 * they return. A sub-measurer shares its parent's logger and prefixes its label with the parent's
 * path, joined by " > ". The label is fixed when a measurer is created, while the outcome is read
 * from its OperationInfo at Stop.
 */
using System.Diagnostics;
using System.Globalization;

namespace Pritatro.Common.LogUtility.PerformanceMeasurement
{
    public static class PerformanceMeasure
    {
        public const string PerformanceLoggerName = "RMC_Performance_Logger";

        /// <summary>
        /// Starts timing; the measurement goes to the given log, or the performance log when null.
        /// </summary>
        public static IPerformanceMeasurer StartNew(OperationInfo operationInfo, ILog logger = null)
        {
            return new Measurer(operationInfo, logger ?? LogManager.GetLogger(PerformanceLoggerName), null);
        }

        public static IAutomaticPerformanceMeasurer StartNewAutomatic(OperationInfo operationInfo, ILog logger = null)
        {
            return new Measurer(operationInfo, logger ?? LogManager.GetLogger(PerformanceLoggerName), null);
        }

        private sealed class Measurer : IAutomaticPerformanceMeasurer
        {
            /// <summary>
            /// The stopwatch starts running as the measurer is built, so time counts from
            /// construction.
            /// </summary>
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
            private readonly ILog _logger;
            private readonly string _path;
            /// <summary>
            /// Set once, under the lock in Stop. Resume checks it so a finished stopwatch is not
            /// restarted.
            /// </summary>
            private bool _stopped;

            public Measurer(OperationInfo operationInfo, ILog logger, Measurer parent)
            {
                OperationInfo = operationInfo;
                _logger = logger;
                // A parent "[Query] Find" with a child started by name "Load" gives "[Query] Find
                // > [] Load". A root with a null OperationInfo gets a null path.
                _path = parent == null ? operationInfo?.ToString() : parent._path + " > " + operationInfo;
            }

            public OperationInfo OperationInfo { get; }

            /// <summary>
            /// Pause takes no lock, and pausing an already stopped stopwatch has no effect.
            /// </summary>
            public void Pause() => _stopwatch.Stop();

            public void Resume()
            {
                if (!_stopped)
                {
                    _stopwatch.Start();
                }
            }

            public void Stop()
            {
                // The lock makes checking and setting _stopped one step, so concurrent Stop or
                // Dispose calls write only one entry.
                lock (_stopwatch)
                {
                    if (_stopped)
                    {
                        return;
                    }

                    _stopped = true;
                    _stopwatch.Stop();
                }

                // With no outcome nothing follows "ms". Otherwise ", succeeded " or ", failed " is
                // followed by the message, and TrimEnd drops the space left by an empty message,
                // e.g. "42 ms, succeeded".
                var result = OperationInfo?.IsSuccessful == null ? string.Empty
                    : OperationInfo.IsSuccessful.Value ? ", succeeded " + OperationInfo.ResultMessage : ", failed " + OperationInfo.ResultMessage;
                _logger.Performance(_path, string.Format(CultureInfo.InvariantCulture, "{0} ms{1}", _stopwatch.ElapsedMilliseconds, result.TrimEnd()));
            }

            /// <summary>
            /// Each sub-measurer runs its own stopwatch and must be stopped on its own; stopping
            /// the parent does not stop it.
            /// </summary>
            public IPerformanceMeasurer StartSubMeasurer(OperationInfo operationInfo) => new Measurer(operationInfo, _logger, this);

            public IAutomaticPerformanceMeasurer StartAutomaticSubMeasurer(OperationInfo operationInfo) => new Measurer(operationInfo, _logger, this);

            public IAutomaticPerformanceMeasurer StartAutomaticSubMeasurer(string operationName) => StartAutomaticSubMeasurer(new OperationInfo((OperationType?)null, operationName));

            /// <summary>
            /// A using block writes the entry only once, even if Stop was already called inside it.
            /// </summary>
            public void Dispose() => Stop();
        }
    }
}
