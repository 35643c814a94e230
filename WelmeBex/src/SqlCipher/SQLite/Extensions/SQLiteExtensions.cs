using System;

namespace WelmeBex.SqlCipher.SQLite.Extensions
{
    /// <summary>
    /// Extension methods that set or change the password of an encrypted SQLite database.
    /// </summary>
    internal static class SQLiteExtensions
    {
        private static readonly string PragmaKeyFormatString = "PRAGMA key = '{0}';";
        private static readonly string PragmaRekeyFormatString = "PRAGMA rekey = '{0}';";

        /// <summary>
        /// Supplies the password used to open the encrypted database.
        /// </summary>
        internal static void SetPassword(this global::SQLite.SQLiteConnection sqlConnection, string password)
        {
            // Single quotes are doubled because the password sits inside a quoted SQL literal; for
            // example it's becomes 'it''s'. A null password is sent as an empty one.
            sqlConnection.ExecuteScalar<string>(string.Format(PragmaKeyFormatString, (password ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Re-encrypts the open database with a new password.
        /// </summary>
        internal static void ChangePassword(this global::SQLite.SQLiteConnection sqlConnection, string password)
        {
            // Same escaping as SetPassword. Rekey re-encrypts a database that is already open, so
            // the key has to be set first.
            sqlConnection.ExecuteScalar<string>(string.Format(PragmaRekeyFormatString, (password ?? string.Empty).Replace("'", "''")));
        }
    }
}
