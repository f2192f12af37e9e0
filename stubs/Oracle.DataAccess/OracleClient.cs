// SKELETON — to be replaced by the stand-in implementation.
using System;
using System.Data;

namespace Oracle.DataAccess.Client
{
    public class OracleConnection : IDisposable
    {
        public OracleConnection() { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }
        public string ConnectionString { get; set; }
        public ConnectionState State { get { return ConnectionState.Closed; } }
        public void Open() { throw new NotImplementedException(); }
        public void Close() { }
        public OracleTransaction BeginTransaction() { throw new NotImplementedException(); }
        public void Dispose() { Close(); }
    }

    public class OracleTransaction : IDisposable
    {
        public void Commit() { throw new NotImplementedException(); }
        public void Rollback() { throw new NotImplementedException(); }
        public void Dispose() { }
    }

    public class OracleParameter
    {
        public OracleParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class OracleParameterCollection : System.Collections.Generic.List<OracleParameter>
    {
        public OracleParameter Add(string parameterName, object value) { var p = new OracleParameter(parameterName, value); Add(p); return p; }
    }

    public class OracleCommand : IDisposable
    {
        public OracleCommand() { }
        public OracleCommand(string commandText, OracleConnection connection) { CommandText = commandText; Connection = connection; }
        public string CommandText { get; set; }
        public OracleConnection Connection { get; set; }
        public OracleTransaction Transaction { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();
        public int ExecuteNonQuery() { throw new NotImplementedException(); }
        public object ExecuteScalar() { throw new NotImplementedException(); }
        public void Dispose() { }
    }

    public class OracleDataAdapter : IDisposable
    {
        public OracleDataAdapter(OracleCommand selectCommand) { SelectCommand = selectCommand; }
        public OracleCommand SelectCommand { get; set; }
        public int Fill(DataTable dataTable) { throw new NotImplementedException(); }
        public void Dispose() { }
    }
}
