using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace EDMSAPI
{
    /// <summary>
    /// The one way to the database, through the provider that the connection string names. With
    /// true, all calls share one connection and transaction until Commit or RollBack; with false,
    /// each call opens and closes its own connection, and Commit and RollBack do nothing.
    /// </summary>
    public class dbHandler
    {
        private readonly bool blnTransaction;
        private DbConnection objConnection;
        private DbTransaction objTransaction;

        public dbHandler(bool IsTransaction = false)
        {
            blnTransaction = IsTransaction;
            if (blnTransaction)
            {
                objConnection = OpenConnection();
                objTransaction = objConnection.BeginTransaction();
            }
        }

        private static DbProviderFactory Factory
        {
            get { return DbProviderFactories.GetFactory(ConfigurationManager.ConnectionStrings["EDMSConnection"].ProviderName); }
        }

        private static DbConnection OpenConnection()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["EDMSConnection"];
            DbConnection connection = Factory.CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            return connection;
        }

        private T Execute<T>(string strQuery, Func<DbCommand, T> run)
        {
            DbConnection connection = blnTransaction ? objConnection : OpenConnection();
            try
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = strQuery;
                    command.Transaction = objTransaction;
                    return run(command);
                }
            }
            finally
            {
                if (!blnTransaction)
                    connection.Close();
            }
        }

        //RETURNS THE BATCH'S FIRST VALUE: THE NEW ID OF AN INSERT ENDING IN SELECT @@IDENTITY, ELSE 0
        public int ExecuteNonQuery(string strQuery)
        {
            object value = Execute(strQuery, command => command.ExecuteScalar());
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        public object ExecuteScalar(string strQuery)
        {
            return Execute(strQuery, command => command.ExecuteScalar());
        }

        public DataTable ReturnData(string strQuery)
        {
            return Execute(strQuery, command =>
            {
                DataTable table = new DataTable();
                using (DbDataAdapter adapter = Factory.CreateDataAdapter())
                {
                    adapter.SelectCommand = command;
                    adapter.Fill(table);
                }
                return table;
            });
        }

        public void Commit()
        {
            if (objTransaction == null)
                return;
            try
            {
                objTransaction.Commit();
            }
            finally
            {
                Close();
            }
        }

        //AFTER A COMMIT, OR A FAILED ONE, THERE IS NOTHING LEFT TO ROLL BACK
        public void RollBack()
        {
            if (objTransaction == null)
                return;
            try
            {
                objTransaction.Rollback();
            }
            finally
            {
                Close();
            }
        }

        private void Close()
        {
            objTransaction = null;
            objConnection.Close();
        }
    }
}
