/*
 * Runs stored procedures and SQL text against one SqlConnection built from the constructor's
 * connection string. Results come back as a CHash for the first row, a CTable for all rows or one
 * page, a DataSet, a scalar or an affected-row count. Every RunProc and RunText call goes through
 * a private CreateCommand, which opens the shared connection if it is closed and attaches the
 * parameters and an int return-value parameter named ReturnValue. Each call then ends with Close,
 * so the connection is normally closed between calls. CreateParameters builds parameter arrays
 * from name/value pairs or from a "name=value,..." string.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace GALVATRA.Common
{
    public class SqlProvider
    {

        /// <summary>
        /// The one connection that all commands share. Open and Close toggle it within each call,
        /// and Dispose releases it and sets this field to null, after which Open does nothing.
        /// </summary>
        private SqlConnection _Conn;
        public SqlProvider(string ConnectionString)
        {
            _Conn = new SqlConnection(ConnectionString);
        }

        public void Close()
        {
            if (_Conn != null)
            {
                _Conn.Close();
            }
        }

        /// <summary>
        /// Used by the overloads that take no parameters. Here only stored procedures get the
        /// ReturnValue parameter, which the paged RunProc overload later reads as the record count.
        /// </summary>
        private SqlCommand CreateCommand(string Procedure, CommandType Type)
        {
            Open();
            SqlCommand Command = new SqlCommand(Procedure, _Conn);
            Command.CommandType = Type;
            if (Type == CommandType.StoredProcedure)
            {
                Command.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4,
                    ParameterDirection.ReturnValue, false, 0, 0, string.Empty, DataRowVersion.Default, null));
            }
            return Command;
        }

        /// <summary>
        /// Unlike the overload above, this one appends ReturnValue for text commands too.
        /// Parameters must not be null. A SqlParameter can belong to only one command's collection
        /// at a time, so an array passed here cannot be added to a second command; the paged
        /// RunText below copies its parameters for that reason.
        /// </summary>
        private SqlCommand CreateCommand(string Procedure, SqlParameter[] Parameters, CommandType Type)
        {
            Open();
            SqlCommand Command = new SqlCommand(Procedure, _Conn);
            Command.CommandType = Type;
            foreach (SqlParameter _Parameter in Parameters)
            {
                Command.Parameters.Add(_Parameter);
            }
            Command.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, string.Empty, DataRowVersion.Default, null));
            return Command;
        }

        public SqlParameter[] CreateParameters(params object[] KeyValues)
        {
            SqlParameter[] Parameters = new SqlParameter[0];

            for (int i = 0; i < KeyValues.Length; i += 2)
            {
                if (!PageValidator.IsNull(KeyValues[i]) && KeyValues[i].GetType() == typeof(string) && KeyValues.Length > i + 1 && !PageValidator.IsNull(KeyValues[i + 1]))
                {
                    SqlParameter _Parameter = new SqlParameter(KeyValues[i].ToString(), KeyValues[i + 1]);
                    if (Array.IndexOf(Parameters, _Parameter) < 0)
                    {
                        // The array grows by one for each accepted pair, so its length equals the
                        // number of accepted pairs and is 0 when none pass.
                        Array.Resize(ref Parameters, Parameters.Length + 1);
                        Parameters[Parameters.Length - 1] = _Parameter;
                    }
                }
            }

            return Parameters;
        }

        public SqlParameter[] CreateParameters(string KeyValues)
        {
            string[] ParameterValues = KeyValues.Split(Convert.ToChar(","));

            SqlParameter[] Parameters = new SqlParameter[0];

            for (int i = 0; i < ParameterValues.Length; i++)
            {
                string[] Values = ParameterValues[i].Split(Convert.ToChar("="));
                if ((Values.Length == 2) && !PageValidator.IsNull(Values[0]))
                {
                    SqlParameter _Parameter = new SqlParameter(Values[0], Values[1]);

                    if (Array.IndexOf(Parameters, _Parameter) < 0)
                    {
                        Array.Resize(ref Parameters, Parameters.Length + 1);
                        Parameters[Parameters.Length - 1] = _Parameter;
                    }
                }
            }

            return Parameters;
        }

        /// <summary>
        /// Disposes the connection and clears the field, so a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_Conn != null)
            {
                _Conn.Dispose();
                _Conn = null;
            }
        }

        /// <summary>
        /// Returns column metadata for a table. CommandBehavior.KeyInfo makes the reader also
        /// report key columns, and no rows are read.
        /// </summary>
        public DataTable GetSchemaTable(string TableName)
        {
            // Opens the connection directly rather than through Open, so the connection must be
            // closed at this point.
            _Conn.Open();
            // Each dot-separated part is trimmed, stripped of outer brackets, has any inner ']'
            // doubled and is bracketed again: " dbo . [Users] " becomes "[dbo].[Users]", and a
            // null name becomes "[]".
            string QuotedName = string.Join(".", Array.ConvertAll((TableName ?? string.Empty).Split('.'), Part => "[" + Part.Trim().Trim('[', ']').Replace("]", "]]") + "]"));
            SqlDataReader _Data = new SqlCommand("SELECT * FROM " + QuotedName, _Conn).ExecuteReader(CommandBehavior.KeyInfo);
            DataTable Schema = _Data.GetSchemaTable();
            // The reader is closed before the connection; the schema DataTable stays usable after
            // both are closed.
            _Data.Close();
            Close();
            return Schema;
        }

        /// <summary>
        /// Acts only on a connection in the Closed state, so a connection left open by an earlier
        /// step of the same call, such as the count query in the paged RunText, is reused.
        /// </summary>
        private void Open()
        {
            if ((_Conn != null) && (_Conn.State == ConnectionState.Closed))
                _Conn.Open();
        }

        /// <summary>
        /// Runs the procedure only for its effects; any result rows are discarded.
        /// </summary>
        public void RunProc(string Procedure)
        {
            CreateCommand(Procedure, CommandType.StoredProcedure).ExecuteNonQuery();
            Close();
        }

        /// <summary>
        /// Copies the first row into Record as column name to value. With no rows Record stays
        /// empty, and any further rows are not read.
        /// </summary>
        public void RunProc(string Procedure, out CHash Record)
        {
            Record = new CHash();
            // CloseConnection would close the connection when the reader closes; Close below
            // already closes it first, and closing a closed SqlConnection is allowed.
            SqlDataReader _Data = CreateCommand(Procedure, CommandType.StoredProcedure).ExecuteReader(CommandBehavior.CloseConnection);
            if (_Data.Read())
            {
                for (int i = 0; i < _Data.FieldCount; i++)
                {
                    Record.Add(_Data.GetName(i), _Data.GetValue(i));
                }
            }
            Close();
            _Data.Dispose();
        }

        /// <summary>
        /// Column names come from the reader's metadata before any row is read, so Table.Columns is
        /// set even when the procedure returns no rows.
        /// </summary>
        public void RunProc(string Procedure, out CTable Table)
        {
            Table = new CTable();
            SqlDataReader _Data = CreateCommand(Procedure, CommandType.StoredProcedure).ExecuteReader(CommandBehavior.CloseConnection);
            string[] Columns = new string[_Data.FieldCount];
            for (int i = 0; i < _Data.FieldCount; i++)
            {
                Columns[i] = _Data.GetName(i);
            }
            Table.Columns = Columns;

            while (_Data.Read())
            {
                CHash Record = new CHash();
                for (int i = 0; i < _Data.FieldCount; i++)
                {
                    Record.Add(_Data.GetName(i), _Data.GetValue(i));
                }
                Table.Add(Record);
            }
            Close();
            _Data.Dispose();
        }

        /// <summary>
        /// SqlDataAdapter.Fill leaves a connection open if it was already open, and CreateCommand
        /// has opened it, so Close is needed here. Each result set becomes one DataTable in Data.
        /// </summary>
        public void RunProc(string Procedure, out DataSet Data)
        {
            Data = new DataSet();
            new SqlDataAdapter(CreateCommand(Procedure, CommandType.StoredProcedure)).Fill(Data);
            Close();

        }


        /// <summary>
        /// ExecuteScalar gives the first column of the first row, or null when there are no rows.
        /// </summary>
        public void RunProc(string Procedure, out object Scalar)
        {
            Scalar = CreateCommand(Procedure, CommandType.StoredProcedure).ExecuteScalar();
            Close();
        }

        public void RunProc(string Procedure, SqlParameter[] Parameters)
        {
            CreateCommand(Procedure, Parameters, CommandType.StoredProcedure).ExecuteNonQuery();
            Close();
        }

        /// <summary>
        /// ExecuteNonQuery returns the rows affected by insert, update and delete statements, and
        /// -1 for other statement kinds.
        /// </summary>
        public void RunProc(string Procedure, out int Query)
        {
            Query = CreateCommand(Procedure, CommandType.StoredProcedure).ExecuteNonQuery();
            Close();
        }

        public void RunProc(string Procedure, SqlParameter[] Parameters, out CHash Record)
        {
            Record = new CHash();
            SqlDataReader _Data = CreateCommand(Procedure, Parameters, CommandType.StoredProcedure).ExecuteReader(CommandBehavior.CloseConnection);
            if (_Data.Read())
            {
                for (int i = 0; i < _Data.FieldCount; i++)
                {
                    Record.Add(_Data.GetName(i), _Data.GetValue(i));
                }
            }
            Close();
            _Data.Dispose();
        }

        public void RunProc(string Procedure, SqlParameter[] Parameters, out CTable Table)
        {
            Table = new CTable();
            SqlDataReader _Data = CreateCommand(Procedure, Parameters, CommandType.StoredProcedure).ExecuteReader(CommandBehavior.CloseConnection);
            string[] Columns = new string[_Data.FieldCount];
            for (int i = 0; i < _Data.FieldCount; i++)
            {
                Columns[i] = _Data.GetName(i);
            }
            Table.Columns = Columns;

            while (_Data.Read())
            {
                CHash Record = new CHash();
                for (int i = 0; i < _Data.FieldCount; i++)
                {
                    Record.Add(_Data.GetName(i), _Data.GetValue(i));
                }
                Table.Add(Record);
            }
            Close();
            _Data.Dispose();
        }

        public void RunProc(string Procedure, SqlParameter[] Parameters, out DataSet Data)
        {
            Data = new DataSet();
            new SqlDataAdapter(CreateCommand(Procedure, Parameters, CommandType.StoredProcedure)).Fill(Data);
            Close();
        }

        public void RunProc(string Procedure, SqlParameter[] Parameters, out int Query)
        {
            Query = CreateCommand(Procedure, Parameters, CommandType.StoredProcedure).ExecuteNonQuery();
            Close();
        }

        public void RunProc(string Procedure, SqlParameter[] Parameters, out object Scalar)
        {
            Scalar = CreateCommand(Procedure, Parameters, CommandType.StoredProcedure).ExecuteScalar();
            Close();
        }

        /// <summary>
        /// Keeps one page of the procedure's rows in Table and takes the procedure's return value
        /// as the total record count. A PageId or PageSize below 1 becomes 1 or 12.
        /// </summary>
        public void RunProc(string Procedure, int PageId, int PageSize, out CTable Table)
        {
            int _PageId = PageId > 0 ? PageId : 1;
            int _PageSize = PageSize > 0 ? PageSize : 12;

            int RowId = 0;
            int RecordCount = 0;

            // Zero-based row window: PageId 3 with PageSize 10 gives StartId 20 and EndId 30, so
            // rows 20 to 29 are kept.
            int StartId = (_PageId - 1) * _PageSize;
            int EndId = StartId + _PageSize;

            Table = new CTable();
            SqlCommand Command = CreateCommand(Procedure, CommandType.StoredProcedure);
            SqlDataReader _Data = Command.ExecuteReader(CommandBehavior.CloseConnection);
            string[] Columns = new string[_Data.FieldCount];
            for (int i = 0; i < _Data.FieldCount; i++)
            {
                Columns[i] = _Data.GetName(i);
            }
            Table.Columns = Columns;

            // The loop stops once RowId reaches EndId instead of reading the remaining rows.
            while (_Data.Read() && RowId < EndId)
            {
                if (RowId >= StartId)
                {
                    CHash Record = new CHash();
                    for (int i = 0; i < Columns.Length; i++)
                    {
                        Record.Add(Columns[i], _Data.GetValue(i));
                    }
                    Table.Add(Record);
                }
                RowId++;
            }
            Close();

            // The return value is read only after the rows have been consumed, since SqlClient
            // fills return values once the results are done. A procedure without an explicit
            // RETURN gives 0.
            RecordCount = (int)Command.Parameters["ReturnValue"].Value;
            _Data.Dispose();

            Table.PageId = _PageId;
            Table.PageSize = _PageSize;
            Table.RecordCount = RecordCount;
        }

        /// <summary>
        /// Same paging as the overload above, with Parameters added to the command; the ReturnValue
        /// that CreateCommand appends supplies RecordCount.
        /// </summary>
        public void RunProc(string Procedure, SqlParameter[] Parameters, int PageId, int PageSize, out CTable Table)
        {
            int _PageId = PageId > 0 ? PageId : 1;
            int _PageSize = PageSize > 0 ? PageSize : 12;

            int RowId = 0;
            int RecordCount = 0;

            int StartId = (_PageId - 1) * _PageSize;
            int EndId = StartId + _PageSize;

            Table = new CTable();
            SqlCommand Command = CreateCommand(Procedure, Parameters, CommandType.StoredProcedure);
            SqlDataReader _Data = Command.ExecuteReader(CommandBehavior.CloseConnection);
            string[] Columns = new string[_Data.FieldCount];
            for (int i = 0; i < _Data.FieldCount; i++)
            {
                Columns[i] = _Data.GetName(i);
            }
            Table.Columns = Columns;

            while (_Data.Read() && RowId < EndId)
            {
                if (RowId >= StartId)
                {
                    CHash Record = new CHash();
                    for (int i = 0; i < Columns.Length; i++)
                    {
                        Record.Add(Columns[i], _Data.GetValue(i));
                    }
                    Table.Add(Record);
                }
                RowId++;
            }
            Close();

            RecordCount = (int)Command.Parameters["ReturnValue"].Value;
            _Data.Dispose();

            Table.PageId = _PageId;
            Table.PageSize = _PageSize;
            Table.RecordCount = RecordCount;
        }

        /// <summary>
        /// Same result shapes as RunProc, but the text runs as a batch and gets no ReturnValue
        /// parameter unless Parameters are given.
        /// </summary>
        public void RunText(string SqlText)
        {
            CreateCommand(SqlText, CommandType.Text).ExecuteNonQuery();
            Close();
        }

        public void RunText(string SqlText, out CHash Record)
        {
            Record = new CHash();
            SqlDataReader _Data = CreateCommand(SqlText, CommandType.Text).ExecuteReader(CommandBehavior.CloseConnection);
            if (_Data.Read())
            {
                for (int i = 0; i < _Data.FieldCount; i++)
                {
                    Record.Add(_Data.GetName(i), _Data.GetValue(i));
                }
            }
            Close();
            _Data.Dispose();

        }

        /// <summary>
        /// Columns are read before the rows, so an empty result still gives Table its column names.
        /// </summary>
        public void RunText(string SqlText, out CTable Table)
        {
            Table = new CTable();
            SqlDataReader _Data = CreateCommand(SqlText, CommandType.Text).ExecuteReader(CommandBehavior.CloseConnection);
            string[] Columns = new string[_Data.FieldCount];
            for (int i = 0; i < _Data.FieldCount; i++)
            {
                Columns[i] = _Data.GetName(i);
            }
            Table.Columns = Columns;

            while (_Data.Read())
            {
                CHash Record = new CHash();
                for (int i = 0; i < _Data.FieldCount; i++)
                {
                    Record.Add(_Data.GetName(i), _Data.GetValue(i));
                }
                Table.Add(Record);
            }
            Close();
            _Data.Dispose();
        }

        public void RunText(string SqlText, out DataSet Data)
        {
            Data = new DataSet();
            new SqlDataAdapter(CreateCommand(SqlText, CommandType.Text)).Fill(Data);
            Close();
        }

        public void RunText(string SqlText, out int Query)
        {
            Query = CreateCommand(SqlText, CommandType.Text).ExecuteNonQuery();
            Close();
        }

        public void RunText(string SqlText, SqlParameter[] Parameters)
        {
            CreateCommand(SqlText, Parameters, CommandType.Text).ExecuteNonQuery();
            Close();
        }

        /// <summary>
        /// Null when the text returns no rows, otherwise the first column of the first row.
        /// </summary>
        public void RunText(string SqlText, out object Scalar)
        {
            Scalar = CreateCommand(SqlText, CommandType.Text).ExecuteScalar();
            Close();
        }

        public void RunText(string SqlText, SqlParameter[] Parameters, out CHash Record)
        {
            Record = new CHash();
            SqlDataReader _Data = CreateCommand(SqlText, Parameters, CommandType.Text).ExecuteReader(CommandBehavior.CloseConnection);
            if (_Data.Read())
            {
                for (int i = 0; i < _Data.FieldCount; i++)
                {
                    Record.Add(_Data.GetName(i), _Data.GetValue(i));
                }
            }
            Close();
            _Data.Dispose();
        }

        public void RunText(string SqlText, SqlParameter[] Parameters, out CTable Table)
        {
            Table = new CTable();
            SqlDataReader _Data = CreateCommand(SqlText, Parameters, CommandType.Text).ExecuteReader(CommandBehavior.CloseConnection);
            string[] Columns = new string[_Data.FieldCount];
            for (int i = 0; i < _Data.FieldCount; i++)
            {
                Columns[i] = _Data.GetName(i);
            }
            Table.Columns = Columns;

            while (_Data.Read())
            {
                CHash Record = new CHash();
                for (int i = 0; i < _Data.FieldCount; i++)
                {
                    Record.Add(_Data.GetName(i), _Data.GetValue(i));
                }
                Table.Add(Record);
            }
            Close();
            _Data.Dispose();
        }

        public void RunText(string SqlText, SqlParameter[] Parameters, out DataSet Data)
        {
            Data = new DataSet();
            new SqlDataAdapter(CreateCommand(SqlText, Parameters, CommandType.Text)).Fill(Data);
            Close();
        }

        public void RunText(string SqlText, SqlParameter[] Parameters, out int Query)
        {
            Query = CreateCommand(SqlText, Parameters, CommandType.Text).ExecuteNonQuery();
            Close();
        }

        public void RunText(string SqlText, SqlParameter[] Parameters, out object Scalar)
        {
            Scalar = CreateCommand(SqlText, Parameters, CommandType.Text).ExecuteScalar();
            Close();
        }

        /// <summary>
        /// Runs SqlCount first for the total, which must return an int as COUNT(*) does, then reads
        /// SqlText and keeps rows StartId to EndId - 1. Unlike the other paged overloads, this loop
        /// reads every row of SqlText to the end and skips those outside the page.
        /// </summary>
        public void RunText(string SqlText, string SqlCount, int PageId, int PageSize, out CTable Table)
        {
            int _PageId = PageId > 0 ? PageId : 1;
            int _PageSize = PageSize > 0 ? PageSize : 12;

            int RowId = 0;
            int RecordCount = 0;

            int StartId = (_PageId - 1) * _PageSize;
            int EndId = StartId + _PageSize;
            Table = new CTable();

            // The count command opens the connection and leaves it open, and the page query then
            // reuses it, because Open acts only on a closed connection.
            RecordCount = (int)CreateCommand(SqlCount, CommandType.Text).ExecuteScalar();

            // The paging values are stored before any page row is read, so Table carries them even
            // when the page is empty, as when PageId is past the last page.
            Table.PageId = _PageId;
            Table.PageSize = _PageSize;
            Table.RecordCount = RecordCount;

            SqlDataReader _Data = CreateCommand(SqlText, CommandType.Text).ExecuteReader(CommandBehavior.CloseConnection);
            string[] Columns = new string[_Data.FieldCount];
            for (int i = 0; i < _Data.FieldCount; i++)
            {
                Columns[i] = _Data.GetName(i);
            }
            Table.Columns = Columns;

            while (_Data.Read())
            {
                if ((RowId >= StartId) && (RowId < EndId))
                {
                    CHash Record = new CHash();
                    for (int i = 0; i < Columns.Length; i++)
                    {
                        Record.Add(Columns[i], _Data.GetValue(i));
                    }
                    Table.Add(Record);
                }
                RowId++;
            }
            Close();

        }

        /// <summary>
        /// Same as above, with Parameters applied to both queries; here reading stops once the page
        /// is full.
        /// </summary>
        public void RunText(string SqlText, string SqlCount, SqlParameter[] Parameters, int PageId, int PageSize, out CTable Table)
        {
            int _PageId = PageId > 0 ? PageId : 1;
            int _PageSize = PageSize > 0 ? PageSize : 12;

            int RowId = 0;
            int RecordCount = 0;

            int StartId = (_PageId - 1) * _PageSize;
            int EndId = StartId + _PageSize;
            Table = new CTable();

            // Each query gets its own copies because a SqlParameter can sit in only one command's
            // collection. Only ParameterName and Value are copied; settings such as direction,
            // type or size are not.
            SqlParameter[] _ParametersA = new SqlParameter[Parameters.Length];
            SqlParameter[] _ParametersB = new SqlParameter[Parameters.Length];

            for (int _I = 0; _I < Parameters.Length; _I++)
            {
                _ParametersA[_I] = new SqlParameter(Parameters[_I].ParameterName, Parameters[_I].Value);
                _ParametersB[_I] = new SqlParameter(Parameters[_I].ParameterName, Parameters[_I].Value);
            }

            RecordCount = (int)CreateCommand(SqlCount, _ParametersA, CommandType.Text).ExecuteScalar();

            Table.PageId = _PageId;
            Table.PageSize = _PageSize;
            Table.RecordCount = RecordCount;

            SqlDataReader _Data = CreateCommand(SqlText, _ParametersB, CommandType.Text).ExecuteReader(CommandBehavior.CloseConnection);
            string[] Columns = new string[_Data.FieldCount];
            for (int i = 0; i < _Data.FieldCount; i++)
            {
                Columns[i] = _Data.GetName(i);
            }
            Table.Columns = Columns;

            while (_Data.Read() && RowId < EndId)
            {
                if (RowId >= StartId)
                {
                    CHash Record = new CHash();
                    for (int i = 0; i < Columns.Length; i++)
                    {
                        Record.Add(Columns[i], _Data.GetValue(i));
                    }
                    Table.Add(Record);
                }
                RowId++;
            }
            Close();

        }
    }
}
