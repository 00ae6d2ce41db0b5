/*
 * Holds what a performance measurer logs for one operation: a kind (an OperationType or a free
 * category), a name, string parameters added by chained calls, and an outcome set by Success or
 * Fail. The measurer turns ToString into its label when it is created, so parameters added after
 * the measurer starts do not appear in that label. It reads IsSuccessful and ResultMessage only
 * when it stops. The object has no locking.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.Common.LogUtility.PerformanceMeasurement
{
    /// <summary>
    /// What a measurer measures: the operation's type (or a category name), its name, named
    /// parameters and, once known, its result.
    /// </summary>
    public class OperationInfo
    {
        /// <summary>
        /// Keys are case-sensitive, so names that differ only in case are separate entries.
        /// </summary>
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();

        /// <summary>
        /// Category stays null, so ToString shows the type. With a null type both are null and the
        /// brackets come out empty, e.g. "[] Save".
        /// </summary>
        public OperationInfo(OperationType? operationType, string operationName = null)
        {
            OperationType = operationType;
            OperationName = operationName;
        }

        /// <summary>
        /// A bare null argument matches both constructors, so callers cast it, as
        /// StartAutomaticSubMeasurer does with (OperationType?)null.
        /// </summary>
        public OperationInfo(string category, string operationName = null)
        {
            Category = category;
            OperationName = operationName;
        }

        public OperationType? OperationType { get; }

        public string Category { get; }

        public string OperationName { get; }

        /// <summary>
        /// This is a read-only view over the live dictionary, so later AddOrUpdateParameter calls
        /// show through it.
        /// </summary>
        public IReadOnlyDictionary<string, string> Parameters => _parameters;

        /// <summary>
        /// Null until Success or Fail is called.
        /// </summary>
        public bool? IsSuccessful { get; private set; }

        public string ResultMessage { get; private set; }

        /// <summary>
        /// A second call with the same name overwrites the first. A null value is stored as null
        /// and prints as "name=".
        /// </summary>
        public OperationInfo AddOrUpdateParameter(string name, object value)
        {
            _parameters[name] = value?.ToString();
            return this;
        }

        /// <summary>
        /// Joins the non-empty messages with one space: ("Saved", "3 warnings") gives "Saved 3
        /// warnings", and no messages gives "".
        /// </summary>
        public OperationInfo Success(string successfulMessage = null, string notificationMessage = null)
        {
            IsSuccessful = true;
            ResultMessage = string.Join(" ", new[] { successfulMessage, notificationMessage }.Where(m => !string.IsNullOrEmpty(m)));
            return this;
        }

        /// <summary>
        /// An InvalidOperationException "Busy" gives "InvalidOperationException: Busy". A null
        /// exception gives ": ".
        /// </summary>
        public OperationInfo Fail(Exception exception)
        {
            IsSuccessful = false;
            ResultMessage = exception?.GetType().Name + ": " + exception?.Message;
            return this;
        }

        public override string ToString()
        {
            // Type Query, name "Find" and parameter Count=3 give "[Query] Find (Count=3)".
            var text = "[" + (OperationType?.ToString() ?? Category) + "] " + OperationName;
            if (_parameters.Count > 0)
            {
                text += " (" + string.Join(", ", _parameters.Select(p => p.Key + "=" + p.Value)) + ")";
            }

            return text;
        }
    }
}
