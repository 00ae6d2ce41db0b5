/*
 * Wraps a provider SQLite parameter as this library's DbParameter and keeps no state of its own:
 * every property reads and writes the wrapped instance. The static constructor runs
 * SQLiteDllLoader.Load before first use. The implicit conversions let the parameter collection
 * hand out wrappers around provider parameters and take them back.
 */
using System.Data;

namespace Pritatro.Data.SQLite
{
    public class SQLiteParameter : System.Data.Common.DbParameter, IDbDataParameter
    {
        internal System.Data.SQLite.SQLiteParameter wrapped;

        /// <summary>
        /// Hands back the same provider object, so a change made through it shows in the wrapper,
        /// and the reverse.
        /// </summary>
        public static implicit operator System.Data.SQLite.SQLiteParameter(SQLiteParameter parameter) => parameter.wrapped;

        /// <summary>
        /// Each conversion builds a new wrapper, so two conversions of one provider parameter give
        /// distinct wrappers that share one state. The initializer replaces the provider parameter
        /// that the default constructor made.
        /// </summary>
        public static implicit operator SQLiteParameter(System.Data.SQLite.SQLiteParameter parameter) => new SQLiteParameter()
        {
            wrapped = parameter
        };

        static SQLiteParameter()
        {
            SQLiteDllLoader.Load();
        }

        public SQLiteParameter()
        {
            this.wrapped = new System.Data.SQLite.SQLiteParameter();
        }

        public SQLiteParameter(string parameterName)
        {
            this.wrapped = new System.Data.SQLite.SQLiteParameter(parameterName);
        }

        public SQLiteParameter(string parameterName, object value)
        {
            this.wrapped = new System.Data.SQLite.SQLiteParameter(parameterName, value);
        }

        /// <summary>
        /// Shares the given wrapper's provider parameter instead of copying it, so setting Value on
        /// the new object changes the original too. A null argument throws NullReferenceException
        /// in the conversion.
        /// </summary>
        public SQLiteParameter(SQLiteParameter parameter)
        {
            this.wrapped = (System.Data.SQLite.SQLiteParameter)parameter;
        }

        public override DbType DbType
        {
            get
            {
                return this.wrapped.DbType;
            }

            set
            {
                this.wrapped.DbType = value;
            }
        }

        public override ParameterDirection Direction
        {
            get
            {
                return this.wrapped.Direction;
            }

            set
            {
                this.wrapped.Direction = value;
            }
        }

        public override bool IsNullable
        {
            get
            {
                return this.wrapped.IsNullable;
            }

            set
            {
                this.wrapped.IsNullable = value;
            }
        }

        public override string ParameterName
        {
            get
            {
                return this.wrapped.ParameterName;
            }

            set
            {
                this.wrapped.ParameterName = value;
            }
        }

        public override int Size
        {
            get
            {
                return this.wrapped.Size;
            }

            set
            {
                this.wrapped.Size = value;
            }
        }

        public override string SourceColumn
        {
            get
            {
                return this.wrapped.SourceColumn;
            }

            set
            {
                this.wrapped.SourceColumn = value;
            }
        }

        public override bool SourceColumnNullMapping
        {
            get
            {
                return this.wrapped.SourceColumnNullMapping;
            }

            set
            {
                this.wrapped.SourceColumnNullMapping = value;
            }
        }

        public override object Value
        {
            get
            {
                return this.wrapped.Value;
            }

            set
            {
                this.wrapped.Value = value;
            }
        }

        /// <summary>
        /// The provider parameter owns the DbType, so the reset is applied there and shows through
        /// the DbType getter.
        /// </summary>
        public override void ResetDbType()
        {
            this.wrapped.ResetDbType();
        }
    }
}
