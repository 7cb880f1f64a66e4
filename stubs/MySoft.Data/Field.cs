// Stands in for MySoft.Data, the ORM the model and business classes were written against; no
// registry serves it. Written from its callers in 003-007: the columns, tables and clauses the
// entities declare and the queries are built from.
using System;
using System.Collections.Generic;

namespace MySoft.Data
{
    /// <summary>
    /// A column of an entity's table, or arithmetic on one (Field + 1). Comparing a field gives a
    /// WhereClip; the value compared with is passed as a parameter.
    /// </summary>
    public class Field
    {
        private string name;
        internal string Sql;
        internal object[] Args;

        public Field(string name) : this(name, DbSession.Quote(name), new object[0])
        {
        }

        private Field(string name, string sql, object[] args)
        {
            this.name = name;
            Sql = sql;
            Args = args;
        }

        /// <summary>
        /// The column name.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        public OrderByClip Asc
        {
            get { return new OrderByClip(Sql + " ASC"); }
        }

        public OrderByClip Desc
        {
            get { return new OrderByClip(Sql + " DESC"); }
        }

        /// <summary>
        /// The column holds the text anywhere in it (LIKE '%text%').
        /// </summary>
        public WhereClip Contains(string value)
        {
            return Compare("LIKE", "%" + value + "%");
        }

        public WhereClip In(params object[] values)
        {
            List<object> args = new List<object>(Args);
            args.AddRange(values);
            string[] marks = new string[values.Length];
            for (int i = 0; i < marks.Length; i++)
                marks[i] = "?";
            return new WhereClip(Sql + " IN (" + string.Join(",", marks) + ")", args);
        }

        /// <summary>
        /// The callers pass a list of ids joined with commas ("1,2,3") as one string.
        /// </summary>
        public WhereClip In(string values)
        {
            return In((object[])values.Split(','));
        }

        public static WhereClip operator ==(Field field, object value) { return field.Compare("=", value); }
        public static WhereClip operator !=(Field field, object value) { return field.Compare("<>", value); }
        public static WhereClip operator >(Field field, object value) { return field.Compare(">", value); }
        public static WhereClip operator <(Field field, object value) { return field.Compare("<", value); }
        public static WhereClip operator >=(Field field, object value) { return field.Compare(">=", value); }
        public static WhereClip operator <=(Field field, object value) { return field.Compare("<=", value); }

        /// <summary>
        /// The column plus a number, as the value of an Update: SET ClassOrder = ClassOrder + 1.
        /// </summary>
        public static Field operator +(Field field, int value) { return field.Calc("+", value); }
        public static Field operator -(Field field, int value) { return field.Calc("-", value); }

        private Field Calc(string op, int value)
        {
            List<object> args = new List<object>(Args);
            args.Add(value);
            return new Field(name, "(" + Sql + " " + op + " ?)", args.ToArray());
        }

        /// <summary>
        /// NULL is matched with IS NULL / IS NOT NULL.
        /// </summary>
        private WhereClip Compare(string op, object value)
        {
            List<object> args = new List<object>(Args);
            if (value == null && op == "=")
                return new WhereClip(Sql + " IS NULL", args);
            if (value == null && op == "<>")
                return new WhereClip(Sql + " IS NOT NULL", args);
            args.Add(value);
            return new WhereClip(Sql + " " + op + " ?", args);
        }
    }

    /// <summary>
    /// A column of the entity T.
    /// </summary>
    public class Field<T> : Field
    {
        public Field(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// All columns of an entity (_.All); the queries always read every column.
    /// </summary>
    public class AllField
    {
    }

    public class AllField<T> : AllField
    {
    }

    /// <summary>
    /// The table an entity is stored in.
    /// </summary>
    public class Table
    {
        private string name;

        public Table(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    public class Table<T> : Table
    {
        public Table(string name) : base(name)
        {
        }
    }
}
