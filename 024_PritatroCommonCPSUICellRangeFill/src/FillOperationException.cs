/*
 * Exception describing a failed fill. It carries the fill operation, the selected range and the
 * cell position where the fill failed, with an optional inner exception.
 */
using Pritatro.CommonCPS.UI.CellRangeSelect;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    [Serializable]
    public class FillOperationException : Exception
    {
        private readonly FillOperation operation;
        private CellRange range;
        private CellPosition position;

        public FillOperationException(
            string message, FillOperation operation, CellRange range, CellPosition position)
            : this(
                message, operation, range, position, null)
        {
        }

        public FillOperationException(
            string message, FillOperation operation, CellRange range, CellPosition position, Exception innerException)
            : base(message, innerException)
        {
            this.operation = operation;
            this.range = range;
            this.position = position;
        }

        public FillOperation Operation
        {
            get { return operation; }
        }

        public CellRange Range
        {
            get { return range; }
        }

        public CellPosition Position
        {
            get { return position; }
        }

        /// <summary>
        /// Adds the operation, range and position under the keys FillOperation, CellRange and
        /// CellPosition before the base data, so those values must themselves be serializable for
        /// the exception to serialize.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("FillOperation", this.operation);
            info.AddValue("CellRange", this.range);
            info.AddValue("CellPosition", this.position);
            base.GetObjectData(info, context);
        }
    }
}
