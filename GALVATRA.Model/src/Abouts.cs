/*
 * Maps one row of the Abouts table to an object for the MySoft.Data entity layer. Each public
 * setter hands the column descriptor, the old value and the new value to OnPropertyValueChange on
 * the Entity base before storing, so the base sees every assignment made through a property. The
 * nested _ class supplies the column descriptors used by the setters and by the table, key, field,
 * value and row-reading overrides. GetFields and GetValues list the same ten columns in the same
 * order. SetValues fills rows in by writing the protected fields directly, so it does not go
 * through the setters.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// Abouts Entity.
    /// </summary>
    [Serializable]
    public partial class Abouts : Entity
    {
        #region Private Fields

        /// <summary>
        /// Backing fields for the ten columns; the nullable types let a missing value be held as
        /// null, while ID is a plain int that stays 0 until it is assigned or loaded.
        /// </summary>
        protected int _ID;
        protected string _Title;
        protected string _AContent;
        protected int? _AOrder;
        protected DateTime? _AddDate;
        protected string _TemPlate;
        protected string _FileName;
        protected int? _Group;
        protected int? _Hits;
        protected string _PicPath;

        #endregion

        #region Public Properties

        public int ID
        {
            get { return _ID; }
            set
            {
                // The notification runs before the assignment so the base still receives the
                // previous value next to the new one; every setter below follows the same order.
                OnPropertyValueChange(_.ID, this._ID, value);
                this._ID = value;
            }
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                OnPropertyValueChange(_.Title, this._Title, value);
                this._Title = value;
            }
        }

        public string AContent
        {
            get { return _AContent; }
            set
            {
                OnPropertyValueChange(_.AContent, this._AContent, value);
                this._AContent = value;
            }
        }

        public int? AOrder
        {
            get { return _AOrder; }
            set
            {
                OnPropertyValueChange(_.AOrder, this._AOrder, value);
                this._AOrder = value;
            }
        }

        public DateTime? AddDate
        {
            get { return _AddDate; }
            set
            {
                OnPropertyValueChange(_.AddDate, this._AddDate, value);
                this._AddDate = value;
            }
        }

        public string TemPlate
        {
            get { return _TemPlate; }
            set
            {
                OnPropertyValueChange(_.TemPlate, this._TemPlate, value);
                this._TemPlate = value;
            }
        }

        public string FileName
        {
            get { return _FileName; }
            set
            {
                OnPropertyValueChange(_.FileName, this._FileName, value);
                this._FileName = value;
            }
        }

        /// <summary>菜单类别，即所属分组 Group</summary>
        public string MenuType { get { return Group.ToString(); } }

        /// <summary>
        /// MenuType above formats this value: a Group of 3 yields "3", and a null Group yields an
        /// empty string, because Nullable ToString returns that when no value is present.
        /// </summary>
        public int? Group
        {
            get { return _Group; }
            set
            {
                OnPropertyValueChange(_.Group, this._Group, value);
                this._Group = value;
            }
        }

        public int? Hits
        {
            get { return _Hits; }
            set
            {
                OnPropertyValueChange(_.Hits, this._Hits, value);
                this._Hits = value;
            }
        }

        public string PicPath
        {
            get { return _PicPath; }
            set
            {
                OnPropertyValueChange(_.PicPath, this._PicPath, value);
                this._PicPath = value;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Names the database table "Abouts" that this entity is bound to.
        /// </summary>
        protected override Table GetTable()
        {
            return new Table<Abouts>("Abouts");
        }

        /// <summary>
        /// ID is both the identity field and the only primary-key column, so key-based operations
        /// on this entity depend on ID alone.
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
        /// Position matters here: GetValues returns the backing fields in this same order, so the
        /// i-th value belongs to the i-th field, and a new column must be added to both arrays and
        /// to SetValues.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[] { 
                _.ID,
                _.Title,
                _.AContent,
                _.AOrder,
                _.AddDate,
                _.TemPlate,
                _.FileName,
                _.Group,
                _.Hits,
                _.PicPath
            };
        }

        protected override object[] GetValues()
        {
            return new object[] { 
                _ID,
                _Title,
                _AContent,
                _AOrder,
                _AddDate,
                _TemPlate,
                _FileName,
                _Group,
                _Hits,
                _PicPath
            };
        }

        /// <summary>
        /// A column is copied only when the reader holds a non-NULL value there; a NULL leaves the
        /// field as it was, so on a fresh object a NULL Hits stays null and a NULL ID stays 0.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.Title)) _Title = reader.GetString(_.Title);
            if (!reader.IsDBNull(_.AContent)) _AContent = reader.GetString(_.AContent);
            if (!reader.IsDBNull(_.AOrder)) _AOrder = reader.GetInt32(_.AOrder);
            if (!reader.IsDBNull(_.AddDate)) _AddDate = reader.GetDateTime(_.AddDate);
            if (!reader.IsDBNull(_.TemPlate)) _TemPlate = reader.GetString(_.TemPlate);
            if (!reader.IsDBNull(_.FileName)) _FileName = reader.GetString(_.FileName);
            if (!reader.IsDBNull(_.Group)) _Group = reader.GetInt32(_.Group);
            if (!reader.IsDBNull(_.Hits)) _Hits = reader.GetInt32(_.Hits);
            if (!reader.IsDBNull(_.PicPath)) _PicPath = reader.GetString(_.PicPath);
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Uses the base hash unchanged, so equal hashes are not tied to any column value.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// No column values are compared: null or an object not assignable to Abouts gives false,
        /// and otherwise the result is true only when this == obj holds, with every other case
        /// falling through to false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!typeof(Abouts).IsAssignableFrom(obj.GetType())) return false;
            if (this == obj) return true;

            return false;
        }
        #endregion

        #region Fields Class

        /// <summary>
        /// One static descriptor per column, named as in the table, plus All for every column at
        /// once; the setters and overrides above refer to columns only through these.
        /// </summary>
        public class _
        {
            /// <summary>
            /// Represents all fields.
            /// </summary>
            public static AllField All = new AllField<Abouts>();
            public static Field
            ID = new Field<Abouts>("ID"),
            Title = new Field<Abouts>("Title"),
            AContent = new Field<Abouts>("AContent"),
            AOrder = new Field<Abouts>("AOrder"),
            AddDate = new Field<Abouts>("AddDate"),
            TemPlate = new Field<Abouts>("TemPlate"),
            FileName = new Field<Abouts>("FileName"),
            Group = new Field<Abouts>("Group"),
            Hits = new Field<Abouts>("Hits"),
            PicPath = new Field<Abouts>("PicPath");
        }
        #endregion
    }
}
