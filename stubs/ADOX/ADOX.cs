// Stands in for ADOX (COM interop "Microsoft ADO Ext. for DDL and Security", Windows only):
// an in-memory table/column model with only the members GALVATRA.Common's CreateDB calls.
using System.Collections;

namespace ADOX
{
    /// <summary>
    /// Data types of a column (values as in ADO).
    /// </summary>
    public enum DataTypeEnum
    {
        adInteger = 3
    }

    /// <summary>
    /// A database catalog; columns point back to it.
    /// </summary>
    public class Catalog
    {
    }

    /// <summary>
    /// A named property of a column, e.g. "Description" or "AutoIncrement".
    /// </summary>
    public class Property
    {
        public object Value;
    }

    /// <summary>
    /// Properties of a column by name; a name not yet used gets a new empty property.
    /// </summary>
    public class Properties
    {
        private Hashtable items = new Hashtable();

        public Property this[string name]
        {
            get
            {
                Property p = (Property)items[name];
                if (p == null)
                {
                    p = new Property();
                    items[name] = p;
                }
                return p;
            }
        }
    }

    public class Column
    {
        public string Name;
        public DataTypeEnum Type;
        public Catalog ParentCatalog;
        public readonly Properties Properties = new Properties();
    }

    public class ColumnClass : Column
    {
    }

    /// <summary>
    /// The columns of a table.
    /// </summary>
    public class Columns
    {
        private ArrayList items = new ArrayList();

        /// <summary>
        /// Adds the column with the given type; nothing reads a column's size.
        /// </summary>
        public void Append(Column column, DataTypeEnum type, int definedSize)
        {
            column.Type = type;
            items.Add(column);
        }
    }

    public class Table
    {
        public readonly Columns Columns = new Columns();
    }
}
