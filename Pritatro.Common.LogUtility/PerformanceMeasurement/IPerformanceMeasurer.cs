using System;

namespace Pritatro.Common.LogUtility.PerformanceMeasurement
{
    /// <summary>
    /// Times one operation; Stop writes the time and result to the performance log. A sub
    /// measurer times a step of it and is written under its parent's name.
    /// </summary>
    public interface IPerformanceMeasurer
    {
        OperationInfo OperationInfo { get; }

        void Stop();

        void Pause();

        void Resume();

        IPerformanceMeasurer StartSubMeasurer(OperationInfo operationInfo);

        IAutomaticPerformanceMeasurer StartAutomaticSubMeasurer(OperationInfo operationInfo);

        /// <summary>
        /// Times a step known only by its name.
        /// </summary>
        IAutomaticPerformanceMeasurer StartAutomaticSubMeasurer(string operationName);
    }

    /// <summary>
    /// A measurer that stops when disposed, for a using block.
    /// </summary>
    public interface IAutomaticPerformanceMeasurer : IPerformanceMeasurer, IDisposable
    {
    }
}
