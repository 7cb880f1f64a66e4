/*
 * Maps one row of the EnVideoClass table to an object for the MySoft.Data entity layer, covering
 * eleven columns keyed by ID. Property setters notify the Entity base through
 * OnPropertyValueChange with the old and new value, then store the new one. The base asks the
 * protected overrides for the table name, the identity and key fields, the column list and the
 * matching value list. Loading a row goes through SetValues, which copies non-NULL columns
 * straight into the backing fields. The nested _ class holds the column descriptors that tie all
 * of these together.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// EnVideoClass Entity.
    /// </summary>
    [Serializable]
    public partial class EnVideoClass : Entity
    {
        #region Private Fields

        /// <summary>
        /// Backing fields in table order; apart from ID, the int columns are nullable and so can
        /// carry null where a row has no value.
        /// </summary>
        protected int _ID;
        protected string _ClassName;
        protected int? _ClassParentId;
        protected int? _ClassOrder;
        protected int? _ClassChildCount;
        protected int? _ClassLeaf;
        protected string _ClassKey;
        protected string _ClassDescp;
        protected string _ClassTpath;
        protected string _ClassPath;
        protected string _PhotoUrl;

        #endregion

        #region Public Properties

        public int ID
        {
            get { return _ID; }
            set
            {
                // Old value first, then assignment: reversing these two lines would make the base
                // receive the new value as both the old and the new one.
                OnPropertyValueChange(_.ID, this._ID, value);
                this._ID = value;
            }
        }

        public string ClassName
        {
            get { return _ClassName; }
            set
            {
                OnPropertyValueChange(_.ClassName, this._ClassName, value);
                this._ClassName = value;
            }
        }

        public int? ClassParentId
        {
            get { return _ClassParentId; }
            set
            {
                OnPropertyValueChange(_.ClassParentId, this._ClassParentId, value);
                this._ClassParentId = value;
            }
        }

        public int? ClassOrder
        {
            get { return _ClassOrder; }
            set
            {
                OnPropertyValueChange(_.ClassOrder, this._ClassOrder, value);
                this._ClassOrder = value;
            }
        }

        public int? ClassChildCount
        {
            get { return _ClassChildCount; }
            set
            {
                OnPropertyValueChange(_.ClassChildCount, this._ClassChildCount, value);
                this._ClassChildCount = value;
            }
        }

        public int? ClassLeaf
        {
            get { return _ClassLeaf; }
            set
            {
                OnPropertyValueChange(_.ClassLeaf, this._ClassLeaf, value);
                this._ClassLeaf = value;
            }
        }

        public string ClassKey
        {
            get { return _ClassKey; }
            set
            {
                OnPropertyValueChange(_.ClassKey, this._ClassKey, value);
                this._ClassKey = value;
            }
        }

        public string ClassDescp
        {
            get { return _ClassDescp; }
            set
            {
                OnPropertyValueChange(_.ClassDescp, this._ClassDescp, value);
                this._ClassDescp = value;
            }
        }

        public string ClassTpath
        {
            get { return _ClassTpath; }
            set
            {
                OnPropertyValueChange(_.ClassTpath, this._ClassTpath, value);
                this._ClassTpath = value;
            }
        }

        public string ClassPath
        {
            get { return _ClassPath; }
            set
            {
                OnPropertyValueChange(_.ClassPath, this._ClassPath, value);
                this._ClassPath = value;
            }
        }

        public string PhotoUrl
        {
            get { return _PhotoUrl; }
            set
            {
                OnPropertyValueChange(_.PhotoUrl, this._PhotoUrl, value);
                this._PhotoUrl = value;
            }
        }
       
        #endregion

        #region Private Methods

        /// <summary>
        /// Binds the entity to the table named "EnVideoClass".
        /// </summary>
        protected override Table GetTable()
        {
            return new Table<EnVideoClass>("EnVideoClass");
        }

        /// <summary>
        /// ID is the identity field here and also the single primary-key column, so key-based
        /// operations on this entity depend on ID alone.
        /// </summary>
        protected override Field GetIdentityField()
        {
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] { _.ID };
        }

        /// <summary>
        /// All eleven columns, in the order GetValues must follow; the two arrays are matched by
        /// position, so inserting a column in one and not the other shifts every later pairing.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[] { 
                _.ID,
                _.ClassName,
                _.ClassParentId,
                _.ClassOrder,
                _.ClassChildCount,
                _.ClassLeaf,
                _.ClassKey,
                _.ClassDescp,
                _.ClassTpath,
                _.ClassPath,
                _.PhotoUrl
            };
        }

        /// <summary>
        /// Returns the current backing-field values, including nulls, in the same order as
        /// GetFields.
        /// </summary>
        protected override object[] GetValues()
        {
            return new object[] { 
                _ID,
                _ClassName,
                _ClassParentId,
                _ClassOrder,
                _ClassChildCount,
                _ClassLeaf,
                _ClassKey,
                _ClassDescp,
                _ClassTpath,
                _ClassPath,
                _PhotoUrl
            };
        }

        /// <summary>
        /// Each line reads a column only when it is not NULL, using the reader accessor matching
        /// the field type; a NULL column leaves the field untouched, so an object reused for a
        /// second row keeps, for example, the first row's ClassKey when the second row's ClassKey
        /// is NULL. These writes skip OnPropertyValueChange.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.ClassName)) _ClassName = reader.GetString(_.ClassName);
            if (!reader.IsDBNull(_.ClassParentId)) _ClassParentId = reader.GetInt32(_.ClassParentId);
            if (!reader.IsDBNull(_.ClassOrder)) _ClassOrder = reader.GetInt32(_.ClassOrder);
            if (!reader.IsDBNull(_.ClassChildCount)) _ClassChildCount = reader.GetInt32(_.ClassChildCount);
            if (!reader.IsDBNull(_.ClassLeaf)) _ClassLeaf = reader.GetInt32(_.ClassLeaf);
            if (!reader.IsDBNull(_.ClassKey)) _ClassKey = reader.GetString(_.ClassKey);
            if (!reader.IsDBNull(_.ClassDescp)) _ClassDescp = reader.GetString(_.ClassDescp);
            if (!reader.IsDBNull(_.ClassTpath)) _ClassTpath = reader.GetString(_.ClassTpath);
            if (!reader.IsDBNull(_.ClassPath)) _ClassPath = reader.GetString(_.ClassPath);
            if (!reader.IsDBNull(_.PhotoUrl)) _PhotoUrl = reader.GetString(_.PhotoUrl);
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Delegates to the base hash, independent of any column value.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Column values play no part: null or an object not assignable to EnVideoClass returns
        /// false, and otherwise true comes only when this == obj holds, with all other cases
        /// returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!typeof(EnVideoClass).IsAssignableFrom(obj.GetType())) return false;
            if (this == obj) return true;

            return false;
        }
        #endregion

        #region Fields Class

        /// <summary>
        /// Static descriptors for each column plus All; the string passed to each must equal the
        /// column name in EnVideoClass, since the setters, key overrides and SetValues locate
        /// columns only through these.
        /// </summary>
        public class _
        {
            /// <summary>
            /// Represents all fields.
            /// </summary>
            public static AllField All = new AllField<EnVideoClass>();
            public static Field
            ID = new Field<EnVideoClass>("ID"),
            ClassName = new Field<EnVideoClass>("ClassName"),
            ClassParentId = new Field<EnVideoClass>("ClassParentId"),
            ClassOrder = new Field<EnVideoClass>("ClassOrder"),
            ClassChildCount = new Field<EnVideoClass>("ClassChildCount"),
            ClassLeaf = new Field<EnVideoClass>("ClassLeaf"),
            ClassKey = new Field<EnVideoClass>("ClassKey"),
            ClassDescp = new Field<EnVideoClass>("ClassDescp"),
            ClassTpath = new Field<EnVideoClass>("ClassTpath"),
            ClassPath = new Field<EnVideoClass>("ClassPath"),
            PhotoUrl = new Field<EnVideoClass>("PhotoUrl");
        }
        #endregion
    }
}
