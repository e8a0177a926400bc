// Stand-in for SQL Server, which can't be had here: a DbProviderFactory, registered in
// Web.config's <system.data>, that hands on to SQLite through Mono.Data.Sqlite. It rewrites only
// the T-SQL forms that the project's SQL uses, and creates a missing database file from the
// project's schema script (the connection string's "Schema Script").
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Stubs
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlServerConnection();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new SqlServerDataAdapter();
        }
    }

    /// <summary>Fills tables through the stand-in's commands.</summary>
    public sealed class SqlServerDataAdapter : DbDataAdapter
    {
    }

    /// <summary>Rewrites the T-SQL forms that the project uses into SQLite's; text inside string
    /// literals stays as it is, but for 'dd/MMM/yyyy' dates.</summary>
    public static class TSql
    {
        private static readonly string[,] Rules =
        {
            // An INSERT batch that ends in SELECT @@IDENTITY answers the new row's id.
            { @"\s*SELECT\s+@@IDENTITY", ";SELECT last_insert_rowid()" },
            { @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')" },
            { @"\bISNULL\s*\(", "IFNULL(" },
            { @"\bYEAR\s*\(([^()]*)\)", "CAST(strftime('%Y',$1) AS INTEGER)" },
            // + beside a string literal joins strings.
            { @"^\s*\+|\+\s*$", "||" },
            // A RIGHT OUTER JOIN B INNER JOIN C ON x ON y: SQLite needs the inner join in brackets.
            { @"RIGHT\s+OUTER\s+JOIN\s+(\w+)\s+INNER\s+JOIN\s+(\w+)\s+ON\s+(.+?)\s+ON\s", "RIGHT OUTER JOIN ($1 INNER JOIN $2 ON $3) ON " },
            // In the schema script.
            { @"\b(BIG)?INT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT" }
        };

        public static string Translate(string sql)
        {
            // Odd pieces are string literals, even ones the SQL around them.
            string[] pieces = Regex.Split(sql, "('(?:[^']|'')*')");
            for (int p = 0; p < pieces.Length; p++)
            {
                if (p % 2 == 1)
                {
                    DateTime date;
                    if (DateTime.TryParseExact(pieces[p].Trim('\''), "dd/MMM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                        pieces[p] = "'" + date.ToString("yyyy-MM-dd") + "'";
                    continue;
                }
                for (int i = 0; i < Rules.GetLength(0); i++)
                {
                    pieces[p] = Regex.Replace(pieces[p], Rules[i, 0], Rules[i, 1], RegexOptions.IgnoreCase);
                }
            }
            return string.Concat(pieces);
        }
    }

    public sealed class SqlServerConnection : DbConnection
    {
        private static readonly object CreateLock = new object();
        private readonly SqliteConnection inner = new SqliteConnection();
        private string connectionString;

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        public override string ServerVersion { get { return inner.ServerVersion; } }
        public override ConnectionState State { get { return inner.State; } }

        public override void Open()
        {
            var settings = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string file = Expand((string)settings["Data Source"]);
            string schema = settings.ContainsKey("Schema Script") ? Expand((string)settings["Schema Script"]) : null;
            inner.ConnectionString = "Data Source=" + file + ";Version=3";
            lock (CreateLock)
            {
                bool missing = !File.Exists(file);
                inner.Open();
                // Only a database file that did not exist before this open is filled from the
                // schema script. A lock shared by all connections keeps a second connection from
                // running the script again; SqlConnection has no such step.
                if (missing && schema != null)
                {
                    using (var create = new SqliteCommand(TSql.Translate(File.ReadAllText(schema)), inner))
                        create.ExecuteNonQuery();
                }
            }
            using (var wait = new SqliteCommand("PRAGMA busy_timeout = 30000", inner))
                wait.ExecuteNonQuery();
        }

        private static string Expand(string path)
        {
            string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
            return path.Replace("|DataDirectory|", dataDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar);
        }

        public override void Close()
        {
            inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            inner.ChangeDatabase(databaseName);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The isolation level is ignored and SQLite's default transaction is begun, whereas
            // SqlConnection starts one at the level asked for.
            return inner.BeginTransaction();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand(inner.CreateCommand(), this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlServerCommand : DbCommand
    {
        private readonly SqliteCommand inner;
        private DbConnection connection;
        private string commandText;

        public SqlServerCommand(SqliteCommand inner, DbConnection connection)
        {
            this.inner = inner;
            this.connection = connection;
        }

        public override string CommandText
        {
            get { return commandText; }
            // Unlike SqlCommand, which sends its text unchanged, this passes the text through
            // TSql.Translate, and the getter still answers the untranslated text; SELECT
            // ISNULL(a,0) reaches SQLite as SELECT IFNULL(a,0).
            set { commandText = value; inner.CommandText = TSql.Translate(value); }
        }

        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        /// <summary>
        /// Always false, with the setter ignored; SqlCommand keeps the value set and is true by
        /// default.
        /// </summary>
        public override bool DesignTimeVisible { get { return false; } set { } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return inner.Transaction; }
            set { inner.Transaction = (SqliteTransaction)value; }
        }

        public override void Cancel() { inner.Cancel(); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        public override void Prepare() { inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
