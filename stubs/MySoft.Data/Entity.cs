// Stands in for MySoft.Data, the ORM the model and business classes were written against; no
// registry serves it. Written from its callers in 003-007: the entity base class and the row
// reader that fills it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace MySoft.Data
{
    /// <summary>
    /// Base of every entity. A new entity is inserted by DbSession.Save; one read from the
    /// database, or marked with Attach, is updated instead, in the columns whose setters were
    /// called (OnPropertyValueChange), keyed by its primary key fields.
    /// </summary>
    [Serializable]
    public abstract class Entity
    {
        private bool attached;
        private List<string> changedFields = new List<string>();

        protected internal abstract Table GetTable();
        protected internal abstract Field GetIdentityField();
        protected internal abstract Field[] GetPrimaryKeyFields();
        protected internal abstract Field[] GetFields();
        protected internal abstract object[] GetValues();
        protected internal abstract void SetValues(IRowReader reader);

        /// <summary>
        /// Records that the column was set, whether or not the value differs.
        /// </summary>
        protected void OnPropertyValueChange(Field field, object oldValue, object newValue)
        {
            if (!changedFields.Contains(field.Name))
                changedFields.Add(field.Name);
        }

        /// <summary>
        /// Marks the entity as an existing row: Save updates it.
        /// </summary>
        public void Attach()
        {
            attached = true;
        }

        /// <summary>
        /// As Attach; its one caller fills a new entity for an existing row and then saves it.
        /// </summary>
        public void AttachNew()
        {
            Attach();
        }

        internal bool IsAttached
        {
            get { return attached; }
        }

        internal List<string> ChangedFields
        {
            get { return changedFields; }
        }
    }

    /// <summary>
    /// One row, read by column.
    /// </summary>
    public interface IRowReader
    {
        bool IsDBNull(Field field);
        int GetInt32(Field field);
        string GetString(Field field);
        DateTime GetDateTime(Field field);
        decimal GetDecimal(Field field);
        bool GetBoolean(Field field);
        byte[] GetBytes(Field field);
    }

    /// <summary>
    /// A row copied from a data reader. SQLite keeps a value in whatever type it was given, so
    /// the getters convert. A column the row lacks reads as NULL.
    /// </summary>
    internal class RowReader : IRowReader
    {
        private Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public RowReader(IDataRecord record)
        {
            for (int i = 0; i < record.FieldCount; i++)
                values[record.GetName(i)] = record.GetValue(i);
        }

        public RowReader(string name, object value)
        {
            values[name] = value;
        }

        public bool IsDBNull(Field field)
        {
            object value;
            return !values.TryGetValue(field.Name, out value) || value == null || value is DBNull;
        }

        public int GetInt32(Field field) { return Convert.ToInt32(values[field.Name], CultureInfo.InvariantCulture); }
        public string GetString(Field field) { return Convert.ToString(values[field.Name], CultureInfo.InvariantCulture); }
        public DateTime GetDateTime(Field field) { return Convert.ToDateTime(values[field.Name], CultureInfo.InvariantCulture); }
        public decimal GetDecimal(Field field) { return Convert.ToDecimal(values[field.Name], CultureInfo.InvariantCulture); }
        public bool GetBoolean(Field field) { return Convert.ToBoolean(values[field.Name], CultureInfo.InvariantCulture); }
        public byte[] GetBytes(Field field) { return (byte[])values[field.Name]; }
    }
}
