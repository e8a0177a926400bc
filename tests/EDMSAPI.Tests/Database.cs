using System;
using System.IO;
using Mono.Data.Sqlite;

namespace EDMSAPI.Tests
{
    /// <summary>
    /// Writes rows that the program has no screen for (menus, grid columns) straight into its
    /// database file, with SQL that takes parameters. EDMS_DATABASE names the file.
    /// </summary>
    public static class Database
    {
        public static long Insert(string sql, params object[] values)
        {
            Api.Get("Role/GetRoleList"); // the program creates its database on first use
            string file = Environment.GetEnvironmentVariable("EDMS_DATABASE")
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "src", "App_Data", "EDMS.db");
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "PRAGMA busy_timeout = 30000";
                    command.ExecuteNonQuery();
                    command.CommandText = sql + ";SELECT last_insert_rowid()";
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    return (long)command.ExecuteScalar();
                }
            }
        }
    }
}
