// Stand-in for ODP.NET (Oracle.DataAccess.Client) and the Oracle server, which cannot be had here.
// Every call is handed on to SQLite through Mono.Data.Sqlite. Only the members the project calls
// exist. The SQL stays Oracle SQL with :name parameters; where SQLite lacks an Oracle form that
// the project sends (SYSDATE, FROM DUAL) just that is rewritten. Numbers come back as decimal,
// as ODP.NET gives Oracle NUMBER.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Oracle.DataAccess.Client
{
    public class OracleConnection : IDisposable
    {
        internal SqliteConnection mcnnSqlite;
        internal OracleTransaction mtrnOpen;

        public OracleConnection() { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }
        public string ConnectionString { get; set; }
        public ConnectionState State { get { return mcnnSqlite == null ? ConnectionState.Closed : mcnnSqlite.State; } }

        // Data Source = the SQLite file; a relative path is taken from the application folder.
        public void Open()
        {
            string strFile = null;
            foreach (string strPart in (ConnectionString ?? "").Split(';')) {
                int i = strPart.IndexOf('=');
                if (i > 0 && string.Equals(strPart.Substring(0, i).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase)) {
                    strFile = strPart.Substring(i + 1).Trim();
                }
            }
            if (string.IsNullOrEmpty(strFile)) throw new InvalidOperationException("ConnectionString has no Data Source");
            strFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strFile.Replace('\\', Path.DirectorySeparatorChar));
            if (mcnnSqlite == null) mcnnSqlite = new SqliteConnection();
            mcnnSqlite.ConnectionString = "Data Source=" + strFile;
            mcnnSqlite.Open();
        }

        public void Close()
        {
            mtrnOpen = null;
            if (mcnnSqlite != null) mcnnSqlite.Close();
        }

        public OracleTransaction BeginTransaction()
        {
            if (State != ConnectionState.Open) throw new InvalidOperationException("Connection is not open");
            mtrnOpen = new OracleTransaction(this, mcnnSqlite.BeginTransaction());
            return mtrnOpen;
        }

        public void Dispose() { Close(); }
    }

    public class OracleTransaction : IDisposable
    {
        readonly OracleConnection mcnn;
        internal readonly SqliteTransaction mtrnSqlite;

        internal OracleTransaction(OracleConnection cnn, SqliteTransaction trn) { mcnn = cnn; mtrnSqlite = trn; }
        public void Commit() { mtrnSqlite.Commit(); End(); }
        public void Rollback() { mtrnSqlite.Rollback(); End(); }
        void End() { if (mcnn.mtrnOpen == this) mcnn.mtrnOpen = null; }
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
        static readonly Regex mrgxSysdate = new Regex(@"\bSYSDATE\b", RegexOptions.IgnoreCase);
        static readonly Regex mrgxDual = new Regex(@"\s+FROM\s+DUAL\b", RegexOptions.IgnoreCase);

        public OracleCommand() { }
        public OracleCommand(string commandText, OracleConnection connection) { CommandText = commandText; Connection = connection; }
        public string CommandText { get; set; }
        public OracleConnection Connection { get; set; }
        public OracleTransaction Transaction { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite()) return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = ToSqlite()) {
                object obj = cmd.ExecuteScalar();
                if (obj is string && mrgxSysdate.IsMatch(CommandText ?? "")) {
                    DateTime dt;
                    if (DateTime.TryParse((string)obj, out dt)) return dt;
                }
                return ToOracle(obj);
            }
        }

        public void Dispose() { }

        // The SQLite command: SYSDATE → local now, FROM DUAL dropped, :name parameters bound.
        internal SqliteCommand ToSqlite()
        {
            if (Connection == null || Connection.State != ConnectionState.Open) throw new InvalidOperationException("Connection is not open");
            string strSql = mrgxSysdate.Replace(CommandText ?? "", "datetime('now','localtime')");
            strSql = mrgxDual.Replace(strSql, "");
            var cmd = new SqliteCommand(strSql, Connection.mcnnSqlite);
            // As in ODP.NET, a command runs in its connection's open transaction.
            if (Connection.mtrnOpen != null) cmd.Transaction = Connection.mtrnOpen.mtrnSqlite;
            foreach (OracleParameter p in Parameters) {
                object obj = p.Value ?? DBNull.Value;
                // SQLite binds decimal as text: hand it on as an integer or a real.
                if (obj is decimal) {
                    decimal dec = (decimal)obj;
                    obj = dec == decimal.Truncate(dec) && Math.Abs(dec) <= long.MaxValue ? (object)(long)dec : (object)(double)dec;
                }
                cmd.Parameters.Add(new SqliteParameter(":" + p.ParameterName.TrimStart(':'), obj));
            }
            return cmd;
        }

        // A number as Oracle NUMBER comes back (decimal); strings, DBNull and null (no row) stay.
        internal static object ToOracle(object obj)
        {
            if (obj is long || obj is int || obj is double) return Convert.ToDecimal(obj);
            return obj;
        }
    }

    public class OracleDataAdapter : IDisposable
    {
        public OracleDataAdapter(OracleCommand selectCommand) { SelectCommand = selectCommand; }
        public OracleCommand SelectCommand { get; set; }

        // Appends the rows to the table, adding the columns it lacks (decimal for a numeric result).
        public int Fill(DataTable dataTable)
        {
            var lstRows = new List<object[]>();
            string[] strNames;
            Type[] typDeclared;
            using (SqliteCommand cmd = SelectCommand.ToSqlite())
            using (SqliteDataReader rdr = cmd.ExecuteReader()) {
                strNames = new string[rdr.FieldCount];
                typDeclared = new Type[rdr.FieldCount];
                for (int i = 0; i < strNames.Length; i++) { strNames[i] = rdr.GetName(i); typDeclared[i] = rdr.GetFieldType(i); }
                while (rdr.Read()) {
                    var objRow = new object[strNames.Length];
                    rdr.GetValues(objRow);
                    for (int i = 0; i < objRow.Length; i++) objRow[i] = OracleCommand.ToOracle(objRow[i]);
                    lstRows.Add(objRow);
                }
            }
            var colCols = new DataColumn[strNames.Length];
            for (int i = 0; i < strNames.Length; i++) {
                colCols[i] = dataTable.Columns[strNames[i]];
                if (colCols[i] != null) continue;
                // A column's type from its values: decimal when every value is a number, else string;
                // with no values, string for a text column, else decimal.
                Type typ = null;
                foreach (object[] objRow in lstRows) {
                    if (objRow[i] == DBNull.Value) continue;
                    Type t = objRow[i] is decimal ? typeof(decimal) : objRow[i] is byte[] ? typeof(byte[]) : typeof(string);
                    typ = typ == null || typ == t ? t : typeof(string);
                }
                colCols[i] = dataTable.Columns.Add(strNames[i], typ ?? (typDeclared[i] == typeof(string) ? typeof(string) : typeof(decimal)));
            }
            dataTable.BeginLoadData();
            foreach (object[] objRow in lstRows) {
                DataRow row = dataTable.NewRow();
                for (int i = 0; i < objRow.Length; i++) {
                    object obj = objRow[i];
                    if (obj != DBNull.Value && colCols[i].DataType == typeof(string)) obj = Convert.ToString(obj);
                    row[colCols[i]] = obj;
                }
                dataTable.Rows.Add(row);
            }
            dataTable.EndLoadData();
            return lstRows.Count;
        }

        public void Dispose() { }
    }
}
