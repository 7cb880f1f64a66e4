// Stands in for MySoft.Data, the ORM the model and business classes were written against; no
// registry serves it. Written from its callers in 003-007: WHERE and ORDER BY clauses.
using System;
using System.Collections.Generic;

namespace MySoft.Data
{
    /// <summary>
    /// A WHERE condition with its parameter values in the order of their "?" marks. All is the
    /// empty condition (every row). Conditions join with &amp; | &amp;&amp; ||; operator true and
    /// false are both false so that &amp;&amp; and || always join both sides.
    /// </summary>
    public class WhereClip
    {
        internal readonly string Sql;
        internal readonly List<object> Args;

        public static readonly WhereClip All = new WhereClip("");

        /// <summary>
        /// A condition given as SQL text.
        /// </summary>
        public WhereClip(string sql) : this(sql, new List<object>())
        {
        }

        internal WhereClip(string sql, List<object> args)
        {
            Sql = sql;
            Args = args;
        }

        public static WhereClip Bracket(WhereClip where)
        {
            return where.Sql.Length == 0 ? where : new WhereClip("(" + where.Sql + ")", where.Args);
        }

        public static WhereClip operator &(WhereClip left, WhereClip right)
        {
            if (left.Sql.Length == 0) return right;
            if (right.Sql.Length == 0) return left;
            return Join(left, " AND ", right);
        }

        /// <summary>
        /// Either side being All gives All.
        /// </summary>
        public static WhereClip operator |(WhereClip left, WhereClip right)
        {
            if (left.Sql.Length == 0 || right.Sql.Length == 0) return All;
            return Join(left, " OR ", right);
        }

        public static bool operator true(WhereClip where) { return false; }
        public static bool operator false(WhereClip where) { return false; }

        private static WhereClip Join(WhereClip left, string op, WhereClip right)
        {
            List<object> args = new List<object>(left.Args);
            args.AddRange(right.Args);
            return new WhereClip("(" + left.Sql + ")" + op + "(" + right.Sql + ")", args);
        }
    }

    /// <summary>
    /// An ORDER BY list. Default is the empty list (the table's own order).
    /// </summary>
    public class OrderByClip
    {
        internal readonly string Sql;

        public static readonly OrderByClip Default = new OrderByClip("");

        /// <summary>
        /// An order given as SQL text, e.g. "ID desc".
        /// </summary>
        public OrderByClip(string orderBy)
        {
            Sql = orderBy;
        }

        public static OrderByClip operator &(OrderByClip left, OrderByClip right)
        {
            if (left.Sql.Length == 0) return right;
            if (right.Sql.Length == 0) return left;
            return new OrderByClip(left.Sql + ", " + right.Sql);
        }

        public static bool operator true(OrderByClip order) { return false; }
        public static bool operator false(OrderByClip order) { return false; }
    }
}
