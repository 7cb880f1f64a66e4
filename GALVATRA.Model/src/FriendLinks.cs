/*
 * Maps one row of the FriendLinks table (ID, Title, Url, Pic, Flanguage) to an object for the
 * MySoft.Data entity layer. Setters report each change to the Entity base through
 * OnPropertyValueChange before storing it, and the protected overrides give the base the table
 * name, the ID key, and matching lists of fields and values. SetValues loads a row by copying
 * non-NULL columns into the backing fields, and the nested _ class provides the column
 * descriptors.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// FriendLinks Entity.
    /// </summary>
    [Serializable]
    public partial class FriendLinks : Entity
    {
        #region Private Fields

        /// <summary>
        /// ID is a plain int and the other columns are references or nullable ints, so only ID
        /// cannot hold null.
        /// </summary>
        protected int _ID;
        protected string _Title;
        protected string _Url;
        protected string _Pic;
        protected int? _Flanguage;

        #endregion

        #region Public Properties

        public int ID
        {
            get { return _ID; }
            set
            {
                // Reports the change with the previous value before overwriting it, the same order
                // each setter here keeps.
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

        public string Url
        {
            get { return _Url; }
            set
            {
                OnPropertyValueChange(_.Url, this._Url, value);
                this._Url = value;
            }
        }

        public string Pic
        {
            get { return _Pic; }
            set
            {
                OnPropertyValueChange(_.Pic, this._Pic, value);
                this._Pic = value;
            }
        }

        public int? Flanguage
        {
            get { return _Flanguage; }
            set
            {
                OnPropertyValueChange(_.Flanguage, this._Flanguage, value);
                this._Flanguage = value;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Binds the entity to the table named "FriendLinks".
        /// </summary>
        protected override Table GetTable()
        {
            return new Table<FriendLinks>("FriendLinks");
        }

        /// <summary>
        /// ID is the identity field and, below, the only primary-key column.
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
        /// GetValues returns the backing fields in exactly this order, five entries each, and the
        /// two arrays are paired by position.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[] { 
                _.ID,
                _.Title,
                _.Url,
                _.Pic,
                _.Flanguage
            };
        }

        protected override object[] GetValues()
        {
            return new object[] { 
                _ID,
                _Title,
                _Url,
                _Pic,
                _Flanguage
            };
        }

        /// <summary>
        /// NULL columns are skipped, so the field keeps its prior value: a fresh object loaded from
        /// a row with a NULL Flanguage keeps Flanguage null.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.Title)) _Title = reader.GetString(_.Title);
            if (!reader.IsDBNull(_.Url)) _Url = reader.GetString(_.Url);
            if (!reader.IsDBNull(_.Pic)) _Pic = reader.GetString(_.Pic);
            if (!reader.IsDBNull(_.Flanguage)) _Flanguage = reader.GetInt32(_.Flanguage);
        }

        #endregion

        #region Override Methods

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Null or a non-FriendLinks object gives false, otherwise only this == obj can yield true;
        /// no column values are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!typeof(FriendLinks).IsAssignableFrom(obj.GetType())) return false;
            if (this == obj) return true;

            return false;
        }
        #endregion

        #region Fields Class

        /// <summary>
        /// Column descriptors, one per column plus All, used by the setters and overrides above.
        /// </summary>
        public class _
        {
            /// <summary>
            /// Represents all fields.
            /// </summary>
            public static AllField All = new AllField<FriendLinks>();
            public static Field
            ID = new Field<FriendLinks>("ID"),
            Title = new Field<FriendLinks>("Title"),
            Url = new Field<FriendLinks>("Url"),
            Pic = new Field<FriendLinks>("Pic"),
            Flanguage = new Field<FriendLinks>("Flanguage");
        }
        #endregion
    }
}
