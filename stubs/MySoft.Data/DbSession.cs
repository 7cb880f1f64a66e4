// Stands in for MySoft.Data, the ORM the model and business classes were written against; no
// registry serves it. Written from its callers in 003-007: the session that writes the SQL for
// SQLite (the site's database file) and runs it through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using Mono.Data.Sqlite;

namespace MySoft.Data
{
    /// <summary>
    /// The database session. Default uses the connection string named "default" in the
    /// application's configuration (web.config). Every call opens its own connection.
    /// </summary>
    public class DbSession
    {
        /// <summary>
        /// How dates are written: text that sorts in date order and that .NET parses back.
        /// </summary>
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static DbSession defaultSession;
        private string connectionString;

        static DbSession()
        {
            SqliteFunction.RegisterFunction(typeof(NowFunction));
            SqliteFunction.RegisterFunction(typeof(DateDiffFunction));
        }

        private DbSession(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public static DbSession Default
        {
            get
            {
                if (defaultSession == null)
                {
                    ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["default"];
                    if (setting == null)
                        throw new ConfigurationErrorsException("The connection string \"default\" is missing.");
                    defaultSession = new DbSession(setting.ConnectionString);
                }
                return defaultSession;
            }
        }

        public QuerySection<T> From<T>() where T : Entity, new()
        {
            return new QuerySection<T>(this);
        }

        public SqlSection FromSql(string sql)
        {
            return new SqlSection(this, sql);
        }

        public int Count<T>(WhereClip where) where T : Entity, new()
        {
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + TableOf<T>() + WhereSql(where), where.Args));
        }

        public TResult Max<T, TResult>(Field field, WhereClip where) where T : Entity, new()
        {
            return Aggregate<T, TResult>("MAX", field, where);
        }

        public TResult Min<T, TResult>(Field field, WhereClip where) where T : Entity, new()
        {
            return Aggregate<T, TResult>("MIN", field, where);
        }

        private TResult Aggregate<T, TResult>(string function, Field field, WhereClip where) where T : Entity, new()
        {
            List<object> args = new List<object>(field.Args);
            args.AddRange(where.Args);
            return ChangeType<TResult>(Scalar("SELECT " + function + "(" + field.Sql + ") FROM " + TableOf<T>() + WhereSql(where), args));
        }

        /// <summary>
        /// A scalar as T; no row or NULL (e.g. the aggregate of no rows) gives default(T).
        /// </summary>
        internal static T ChangeType<T>(object value)
        {
            return value == null || value is DBNull ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Inserts a new entity (the columns set, but the identity; the others take their default)
        /// and sets the new identity on it; an attached entity has its set columns updated.
        /// Returns the number of rows written.
        /// </summary>
        public int Save<T>(T entity) where T : Entity
        {
            Field[] fields = entity.GetFields();
            object[] values = entity.GetValues();
            string table = Quote(entity.GetTable().Name);
            List<string> columns = new List<string>();
            List<object> args = new List<object>();
            int rows;
            if (!entity.IsAttached)
            {
                Field identity = entity.GetIdentityField();
                List<string> marks = new List<string>();
                for (int i = 0; i < fields.Length; i++)
                {
                    if (fields[i].Name == identity.Name || values[i] == null) continue;
                    columns.Add(Quote(fields[i].Name));
                    marks.Add("?");
                    args.Add(values[i]);
                }
                using (SqliteConnection conn = Open())
                {
                    rows = Command(conn, "INSERT INTO " + table + " (" + string.Join(", ", columns.ToArray()) + ") VALUES (" + string.Join(", ", marks.ToArray()) + ")", args).ExecuteNonQuery();
                    entity.SetValues(new RowReader(identity.Name, Command(conn, "SELECT last_insert_rowid()", new object[0]).ExecuteScalar()));
                }
                entity.Attach();
            }
            else
            {
                List<string> keys = new List<string>();
                foreach (Field key in entity.GetPrimaryKeyFields())
                    keys.Add(key.Name);
                for (int i = 0; i < fields.Length; i++)
                {
                    if (keys.Contains(fields[i].Name) || !entity.ChangedFields.Contains(fields[i].Name)) continue;
                    columns.Add(Quote(fields[i].Name) + " = ?");
                    args.Add(values[i]);
                }
                if (columns.Count == 0) return 0;
                List<string> where = new List<string>();
                for (int i = 0; i < fields.Length; i++)
                {
                    if (!keys.Contains(fields[i].Name)) continue;
                    where.Add(Quote(fields[i].Name) + " = ?");
                    args.Add(values[i]);
                }
                rows = Execute("UPDATE " + table + " SET " + string.Join(", ", columns.ToArray()) + " WHERE " + string.Join(" AND ", where.ToArray()), args);
            }
            entity.ChangedFields.Clear();
            return rows;
        }

        /// <summary>
        /// Sets one column where the condition holds. The value may be arithmetic on a field
        /// (Field + 1).
        /// </summary>
        public int Update<T>(Field field, object value, WhereClip where) where T : Entity, new()
        {
            return Update<T>(new Field[] { field }, new object[] { value }, where);
        }

        public int Update<T>(Field[] fields, object[] values, WhereClip where) where T : Entity, new()
        {
            List<string> columns = new List<string>();
            List<object> args = new List<object>();
            for (int i = 0; i < fields.Length; i++)
            {
                if (values[i] is Field)
                {
                    columns.Add(Quote(fields[i].Name) + " = " + ((Field)values[i]).Sql);
                    args.AddRange(((Field)values[i]).Args);
                }
                else
                {
                    columns.Add(Quote(fields[i].Name) + " = ?");
                    args.Add(values[i]);
                }
            }
            args.AddRange(where.Args);
            return Execute("UPDATE " + TableOf<T>() + " SET " + string.Join(", ", columns.ToArray()) + WhereSql(where), args);
        }

        public int Delete<T>(WhereClip where) where T : Entity, new()
        {
            return Execute("DELETE FROM " + TableOf<T>() + WhereSql(where), where.Args);
        }

        internal static string TableOf<T>() where T : Entity, new()
        {
            return Quote(new T().GetTable().Name);
        }

        internal static string WhereSql(WhereClip where)
        {
            return where.Sql.Length == 0 ? "" : " WHERE " + where.Sql;
        }

        internal static string Quote(string name)
        {
            return "\"" + name + "\"";
        }

        internal SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(connectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// A command with its "?" marks bound in order. Booleans are stored as 1/0 and dates as
        /// text in DateFormat.
        /// </summary>
        internal static SqliteCommand Command(SqliteConnection conn, string sql, IList<object> args)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            foreach (object arg in args)
            {
                object value = arg;
                if (value == null)
                    value = DBNull.Value;
                else if (value is bool)
                    value = (bool)value ? 1 : 0;
                else if (value is DateTime)
                    value = ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
                cmd.Parameters.Add(new SqliteParameter(null, value));
            }
            return cmd;
        }

        private int Execute(string sql, IList<object> args)
        {
            using (SqliteConnection conn = Open())
                return Command(conn, sql, args).ExecuteNonQuery();
        }

        internal object Scalar(string sql, IList<object> args)
        {
            using (SqliteConnection conn = Open())
                return Command(conn, sql, args).ExecuteScalar();
        }
    }

    /// <summary>
    /// A query on the table of T: Where and OrderBy add to it (in any order), then ToList,
    /// ToListPage or ToSingle run it.
    /// </summary>
    public class QuerySection<T> where T : Entity, new()
    {
        private DbSession session;
        private WhereClip where = WhereClip.All;
        private OrderByClip order = OrderByClip.Default;
        private int top = -1;

        internal QuerySection(DbSession session)
        {
            this.session = session;
        }

        public QuerySection<T> Where(WhereClip where)
        {
            this.where = this.where & where;
            return this;
        }

        public QuerySection<T> OrderBy(OrderByClip order)
        {
            this.order = this.order & order;
            return this;
        }

        public QuerySection<T> GetTop(int count)
        {
            top = count;
            return this;
        }

        public SourceList<T> ToList()
        {
            return Select(top, 0);
        }

        /// <summary>
        /// Page pageIndex (from 1) of pageSize rows.
        /// </summary>
        public SourceList<T> ToListPage(int pageSize, int pageIndex)
        {
            return Select(pageSize, (pageIndex - 1) * pageSize);
        }

        /// <summary>
        /// The first row, or null.
        /// </summary>
        public T ToSingle()
        {
            SourceList<T> list = Select(1, 0);
            return list.Count == 0 ? null : list[0];
        }

        private SourceList<T> Select(int limit, int offset)
        {
            string sql = "SELECT * FROM " + DbSession.TableOf<T>() + DbSession.WhereSql(where);
            if (order.Sql.Length > 0)
                sql += " ORDER BY " + order.Sql;
            List<object> args = new List<object>(where.Args);
            args.Add(limit);
            args.Add(offset);
            SourceList<T> list = new SourceList<T>();
            using (SqliteConnection conn = session.Open())
            using (IDataReader reader = DbSession.Command(conn, sql + " LIMIT ? OFFSET ?", args).ExecuteReader())
            {
                while (reader.Read())
                {
                    T entity = new T();
                    entity.SetValues(new RowReader(reader));
                    entity.Attach();
                    list.Add(entity);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// SQL text run as given.
    /// </summary>
    public class SqlSection
    {
        private DbSession session;
        private string sql;

        internal SqlSection(DbSession session, string sql)
        {
            this.session = session;
            this.sql = sql;
        }

        public object ToScalar()
        {
            return session.Scalar(sql, new object[0]);
        }

        public T ToScalar<T>()
        {
            return DbSession.ChangeType<T>(ToScalar());
        }

        public DataTable ToTable()
        {
            DataTable table = new DataTable();
            using (SqliteConnection conn = session.Open())
            using (IDataReader reader = DbSession.Command(conn, sql, new object[0]).ExecuteReader())
                table.Load(reader);
            return table;
        }
    }

    /// <summary>
    /// Access's Now(), for the SQL text the site wrote for its Access database.
    /// </summary>
    [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class NowFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return DateTime.Now.ToString(DbSession.DateFormat, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Access's DateDiff for the day interval "d", the one the site uses: the number of days
    /// from the first date to the second. Other intervals, or a NULL date, give NULL.
    /// </summary>
    [SqliteFunction(Name = "DateDiff", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class DateDiffFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (!"d".Equals(args[0]) || args[1] is DBNull || args[2] is DBNull)
                return null;
            return (Convert.ToDateTime(args[2], CultureInfo.InvariantCulture).Date - Convert.ToDateTime(args[1], CultureInfo.InvariantCulture).Date).Days;
        }
    }
}
