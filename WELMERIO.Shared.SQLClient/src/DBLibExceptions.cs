using System;
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace WELMERIO.Shared.SQLClient
{
    /// <summary>
    /// Class.  DBLibWarning represents a runtime error.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DBLibWarning : Exception
    {
        /// <summary>
        /// Creates a new instance of DBLibWarning
        /// </summary>
        /// <param name="message"></param>
        public DBLibWarning(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new instance of DBLibWarning
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public DBLibWarning(string message,Exception innerException)
            : base(message,innerException)
        {
        }

        /// <summary>
        /// Creates a new instance of DBLibWarning
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DBLibWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Class.  DBLibSqlException represents a custom match error.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DBLibSqlException : Exception
    {
        /// <summary>
        /// Creates a new instance of DBLibSqlException
        /// </summary>
        /// <param name="message"></param>
        public DBLibSqlException(string message, SqlException innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates a new instance of DBLibSqlException
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DBLibSqlException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Class.  DBLibInvalidDatabase represents a custom match error.
    /// </summary>
    [Serializable]
    public class DBLibInvalidDatabase : DBLibSqlException
    {
        /// <summary>
        /// Creates a new instance of DBLibInvalidDatabase
        /// </summary>
        /// <param name="message"></param>
        public DBLibInvalidDatabase(string message, SqlException innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates a new instance of DBLibInvalidDatabase
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DBLibInvalidDatabase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
    /// <summary>
    /// Class. DBLibLoginFailed represents a custom match error.
    /// </summary>
    [Serializable]
    public class DBLibLoginFailed : DBLibSqlException
    {
        /// <summary>
        /// Creates a new instance of DBLibLoginFailed
        /// </summary>
        /// <param name="message"></param>
        public DBLibLoginFailed(string message, SqlException innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates a new instance of DBLibLoginFailed
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DBLibLoginFailed(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Class.  DBLibForeignKeyViolation represents a custom match error.
    /// </summary>
    [Serializable]
    public class DBLibForeignKeyViolation : DBLibSqlException
    {
        /// <summary>
        /// Creates a new instance of DBLibForeignKeyViolation
        /// </summary>
        /// <param name="message"></param>
        public DBLibForeignKeyViolation(string message, SqlException innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates a new instance of DBLibForeignKeyViolation
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DBLibForeignKeyViolation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Class.  DBLibPrimaryIndexUniqueIndexViolation represents a custom match error.
    /// </summary>
    [Serializable]
    public class DBLibPrimaryIndexUniqueIndexViolation : DBLibSqlException
    {
        /// <summary>
        /// Creates a new instance of DBLibPrimaryIndexUniqueIndexViolation
        /// </summary>
        /// <param name="message"></param>
        public DBLibPrimaryIndexUniqueIndexViolation(string message, SqlException innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates a new instance of DBLibPrimaryIndexUniqueIndexViolation
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DBLibPrimaryIndexUniqueIndexViolation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
