using System;
using Microsoft.Data.Sqlite;

namespace Quaretix.InShop.DatabaseLayer
{
    /// <summary>
    /// Databázové připojení; databázi obchodu zde zastupuje SQLite
    /// </summary>
    public class DBEngine
    {
        /// <summary>
        /// One connection stays open for the life of the instance. With ":memory:" the database
        /// disappears when it closes.
        /// </summary>
        private SqliteConnection _connection;

        /// <summary>
        /// Otevření databáze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec SQLite</param>
        public DBEngine(string connectionString)
        {
            _connection = new SqliteConnection(connectionString);
            // Opening here lets every command reuse the same connection.
            _connection.Open();
        }

        /// <summary>
        /// Provedení příkazu; parametry se v SQL jmenují @p0, @p1, ...
        /// </summary>
        /// <returns>Počet dotčených řádků</returns>
        public int ExecuteNonQuery(string sql, params object[] parameters)
        {
            using (SqliteCommand command = CreateCommand(sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Provedení dotazu; parametry se v SQL jmenují @p0, @p1, ...
        /// </summary>
        /// <returns>První sloupec prvního řádku, nebo null</returns>
        public object ExecuteScalar(string sql, params object[] parameters)
        {
            using (SqliteCommand command = CreateCommand(sql, parameters))
            {
                // Returns null when there is no row, and DBNull when the first column is NULL.
                return command.ExecuteScalar();
            }
        }

        private SqliteCommand CreateCommand(string sql, object[] parameters)
        {
            SqliteCommand command = _connection.CreateCommand();
            command.CommandText = sql;
            // Parameter names come from their position. Example: three arguments bind @p0, @p1 and
            // @p2, so the SQL must use exactly those names.
            for (int i = 0; i < parameters.Length; i++)
            {
                // Guid se ukládá jako text, jinak by jej SQLite vázalo jako BLOB
                object value = parameters[i] is Guid ? parameters[i].ToString() : parameters[i];
                // Null has to be sent as DBNull so that SQL NULL is bound.
                command.Parameters.AddWithValue("@p" + i, value ?? DBNull.Value);
            }
            return command;
        }
    }
}
