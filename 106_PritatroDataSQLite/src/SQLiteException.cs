/*
 * Wraps a provider SQLite exception so that callers see this library's DbException type. The code,
 * message, trace, help link, source and serialization are all forwarded to the wrapped instance.
 * The static constructor runs SQLiteDllLoader.Load before any constructor or conversion here
 * executes, and the implicit conversions let SQLiteDllLoader rethrow provider exceptions as
 * wrappers.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Pritatro.Data.SQLite
{
    public class SQLiteException : System.Data.Common.DbException, ISerializable
    {
        internal System.Data.SQLite.SQLiteException wrapped;

        /// <summary>
        /// Returns the wrapped provider instance itself, not a copy, and a null wrapper throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator System.Data.SQLite.SQLiteException(SQLiteException parameter) => parameter.wrapped;

        public static implicit operator SQLiteException(System.Data.SQLite.SQLiteException parameter) => new SQLiteException()
        {
            wrapped = parameter
        };

        static SQLiteException()
        {
            SQLiteDllLoader.Load();
        }

        /// <summary>
        /// Starts with a default provider exception, which the implicit conversion replaces by
        /// assigning wrapped.
        /// </summary>
        public SQLiteException()
        {
            this.wrapped = new System.Data.SQLite.SQLiteException();
        }

        public SQLiteException(string message)
        {
            this.wrapped = new System.Data.SQLite.SQLiteException(message);
        }

        public SQLiteException(string message, Exception innerException)
        {
            this.wrapped = new System.Data.SQLite.SQLiteException(message, innerException);
        }

        public override int ErrorCode => this.wrapped.ErrorCode;

        public override string Message => this.wrapped.Message;

        /// <summary>
        /// Reports where the provider exception was thrown, even when the wrapper itself was thrown
        /// later by a rethrow.
        /// </summary>
        public override string StackTrace => this.wrapped.StackTrace;

        public override string HelpLink
        {
            get
            {
                return this.wrapped.HelpLink;
            }
            set
            {
                this.wrapped.HelpLink = value;
            }
        }

        public override string Source
        {
            get
            {
                return this.wrapped.Source;
            }

            set
            {
                this.wrapped.Source = value;
            }
        }

        /// <summary>
        /// InnerException, TargetSite and GetBaseException hide the base members instead of
        /// overriding them. Through an Exception-typed reference they return the wrapper's own
        /// values, not the provider's.
        /// </summary>
        public Exception InnerException => this.wrapped.InnerException;

        public MethodBase TargetSite => this.wrapped.TargetSite;

        public Exception GetBaseException()
        {
            return this.wrapped.GetBaseException();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the provider exception's data, so serializing a wrapper stores the provider's
            // fields and not its own.
            this.wrapped.GetObjectData(info, context);
        }
    }
}
