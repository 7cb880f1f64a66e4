/*
 * Carries the same fifteen columns, with the same types, as Brand, but maps them to the EnBrand
 * table through the MySoft.Data Entity base class. Static Field descriptors in the nested class _
 * are shared by the property setters, GetFields and SetValues. A property assignment hands the
 * column, the prior value and the new value to OnPropertyValueChange before overwriting the field.
 * Reading a row through SetValues fills the protected fields directly and leaves NULL columns
 * untouched. GetFields and GetValues are parallel arrays, and ID is both the identity and the
 * single primary key column.
 */
using System;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    [Serializable]
    public class EnBrand : Entity
    {
        #region 表列信息

        /// <summary>
        /// Every column name here must match one in the EnBrand table, since SetValues reads each
        /// value through these descriptors.
        /// </summary>
        public class _
        {
            /// <summary>
            /// 所有字段
            /// </summary>
            public static AllField All = new AllField<EnBrand>();

            public static Field ID = new Field<EnBrand>("ID");

            public static Field BName = new Field<EnBrand>("BName");

            public static Field BNo = new Field<EnBrand>("BNo");

            public static Field BExpirationDate = new Field<EnBrand>("BExpirationDate");

            public static Field BServices = new Field<EnBrand>("BServices");

            public static Field BPrice = new Field<EnBrand>("BPrice");

            public static Field BContent = new Field<EnBrand>("BContent");

            public static Field AddDate = new Field<EnBrand>("AddDate");

            public static Field BClassID = new Field<EnBrand>("BClassID");

            public static Field BClasspath = new Field<EnBrand>("BClasspath");

            public static Field BPhotoUrl = new Field<EnBrand>("BPhotoUrl");

            public static Field BPhotoSmallUrl = new Field<EnBrand>("BPhotoSmallUrl");

            public static Field BKey = new Field<EnBrand>("BKey");

            public static Field BDescp = new Field<EnBrand>("BDescp");

            public static Field Hits = new Field<EnBrand>("Hits");

        }
        #endregion

        #region 变量

        /// <summary>
        /// A plain int, so before any ID is assigned or read from a row it is 0.
        /// </summary>
        protected int _ID;

        protected string _BName;

        protected string _BNo;

        /// <summary>
        /// Nullable dates and integers let an EnBrand whose row had NULL in those columns report
        /// null instead of a default date or 0.
        /// </summary>
        protected Nullable<DateTime> _BExpirationDate;

        protected string _BServices;

        /// <summary>
        /// The price is stored as a string, so this class performs no numeric parsing or range
        /// check on it.
        /// </summary>
        protected string _BPrice;

        protected string _BContent;

        protected Nullable<DateTime> _AddDate;

        protected Nullable<int> _BClassID;

        protected string _BClasspath;

        protected string _BPhotoUrl;

        protected string _BPhotoSmallUrl;

        protected string _BKey;

        protected string _BDescp;

        protected Nullable<int> _Hits;

        #endregion

        # region 属性


        public int ID
        {
            set
            {
                // The old value is still in _ID when OnPropertyValueChange runs, because the field
                // is only overwritten afterwards; all setters in this class keep that sequence.
                OnPropertyValueChange(_.ID, this._ID, value);
                this._ID = value;
            }
            get
            {
                return this._ID;
            }
        }

        public string BName
        {
            set
            {
                OnPropertyValueChange(_.BName, this._BName, value);
                this._BName = value;
            }
            get
            {
                return this._BName;
            }
        }

        public string BNo
        {
            set
            {
                OnPropertyValueChange(_.BNo, this._BNo, value);
                this._BNo = value;
            }
            get
            {
                return this._BNo;
            }
        }

        public Nullable<DateTime> BExpirationDate
        {
            set
            {
                OnPropertyValueChange(_.BExpirationDate, this._BExpirationDate, value);
                this._BExpirationDate = value;
            }
            get
            {
                return this._BExpirationDate;
            }
        }

        public string BServices
        {
            set
            {
                OnPropertyValueChange(_.BServices, this._BServices, value);
                this._BServices = value;
            }
            get
            {
                return this._BServices;
            }
        }

        public string BPrice
        {
            set
            {
                OnPropertyValueChange(_.BPrice, this._BPrice, value);
                this._BPrice = value;
            }
            get
            {
                return this._BPrice;
            }
        }

        public string BContent
        {
            set
            {
                OnPropertyValueChange(_.BContent, this._BContent, value);
                this._BContent = value;
            }
            get
            {
                return this._BContent;
            }
        }

        public Nullable<DateTime> AddDate
        {
            set
            {
                OnPropertyValueChange(_.AddDate, this._AddDate, value);
                this._AddDate = value;
            }
            get
            {
                return this._AddDate;
            }
        }

        public Nullable<int> BClassID
        {
            set
            {
                OnPropertyValueChange(_.BClassID, this._BClassID, value);
                this._BClassID = value;
            }
            get
            {
                return this._BClassID;
            }
        }

        public string BClasspath
        {
            set
            {
                OnPropertyValueChange(_.BClasspath, this._BClasspath, value);
                this._BClasspath = value;
            }
            get
            {
                return this._BClasspath;
            }
        }

        public string BPhotoUrl
        {
            set
            {
                OnPropertyValueChange(_.BPhotoUrl, this._BPhotoUrl, value);
                this._BPhotoUrl = value;
            }
            get
            {
                return this._BPhotoUrl;
            }
        }

        public string BPhotoSmallUrl
        {
            set
            {
                OnPropertyValueChange(_.BPhotoSmallUrl, this._BPhotoSmallUrl, value);
                this._BPhotoSmallUrl = value;
            }
            get
            {
                return this._BPhotoSmallUrl;
            }
        }

        public string BKey
        {
            set
            {
                OnPropertyValueChange(_.BKey, this._BKey, value);
                this._BKey = value;
            }
            get
            {
                return this._BKey;
            }
        }

        public string BDescp
        {
            set
            {
                OnPropertyValueChange(_.BDescp, this._BDescp, value);
                this._BDescp = value;
            }
            get
            {
                return this._BDescp;
            }
        }

        public Nullable<int> Hits
        {
            set
            {
                OnPropertyValueChange(_.Hits, this._Hits, value);
                this._Hits = value;
            }
            get
            {
                return this._Hits;
            }
        }



        #endregion

        #region 父类抽象方法

        protected override Table GetTable()
        {
            // Binds this entity to the table named EnBrand; the columns are the same as Brand's
            // but the table is separate.
            return new Table<EnBrand>("EnBrand");
        }

        protected override Field GetIdentityField()
        {
            // The same ID column is given as the identity field here and as the only primary key
            // field below.
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] { _.ID };
        }

        protected override Field[] GetFields()
        {
            // Entries line up with GetValues by position. For example, AddDate is eighth in both,
            // so adding or moving a column means changing both arrays in the same way.
            return new Field[] { _.ID, _.BName, _.BNo, _.BExpirationDate, _.BServices, _.BPrice, _.BContent, _.AddDate, _.BClassID, _.BClasspath, _.BPhotoUrl, _.BPhotoSmallUrl, _.BKey, _.BDescp, _.Hits };
        }

        protected override object[] GetValues()
        {
            // These are the backing fields, not the properties, so an unset Nullable member shows
            // up as null here.
            return new object[] { _ID, _BName, _BNo, _BExpirationDate, _BServices, _BPrice, _BContent, _AddDate, _BClassID, _BClasspath, _BPhotoUrl, _BPhotoSmallUrl, _BKey, _BDescp, _Hits };
        }

        protected override void SetValues(IRowReader reader)
        {
            // Each column is skipped when the row holds NULL, leaving the field as it was. On an
            // object filled only from this row, that means 0 for _ID and null for the other
            // fields.
            if (!reader.IsDBNull(_.ID))
            {
                _ID = reader.GetInt32(_.ID);
            }
            if (!reader.IsDBNull(_.BName))
            {
                _BName = reader.GetString(_.BName);
            }
            if (!reader.IsDBNull(_.BNo))
            {
                _BNo = reader.GetString(_.BNo);
            }
            if (!reader.IsDBNull(_.BExpirationDate))
            {
                _BExpirationDate = reader.GetDateTime(_.BExpirationDate);
            }
            if (!reader.IsDBNull(_.BServices))
            {
                _BServices = reader.GetString(_.BServices);
            }
            if (!reader.IsDBNull(_.BPrice))
            {
                _BPrice = reader.GetString(_.BPrice);
            }
            if (!reader.IsDBNull(_.BContent))
            {
                _BContent = reader.GetString(_.BContent);
            }
            if (!reader.IsDBNull(_.AddDate))
            {
                _AddDate = reader.GetDateTime(_.AddDate);
            }
            // These reads return a plain int, which is widened implicitly into the Nullable<int>
            // field for BClassID, and likewise for Hits further down.
            if (!reader.IsDBNull(_.BClassID))
            {
                _BClassID = reader.GetInt32(_.BClassID);
            }
            if (!reader.IsDBNull(_.BClasspath))
            {
                _BClasspath = reader.GetString(_.BClasspath);
            }
            if (!reader.IsDBNull(_.BPhotoUrl))
            {
                _BPhotoUrl = reader.GetString(_.BPhotoUrl);
            }
            if (!reader.IsDBNull(_.BPhotoSmallUrl))
            {
                _BPhotoSmallUrl = reader.GetString(_.BPhotoSmallUrl);
            }
            if (!reader.IsDBNull(_.BKey))
            {
                _BKey = reader.GetString(_.BKey);
            }
            if (!reader.IsDBNull(_.BDescp))
            {
                _BDescp = reader.GetString(_.BDescp);
            }
            if (!reader.IsDBNull(_.Hits))
            {
                _Hits = reader.GetInt32(_.Hits);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Equality is by identity only. Null or a non-EnBrand argument gives false, and
            // another EnBrand with the same ID and values is still not equal.
            if (obj == null) return false;

            if (typeof(EnBrand).IsAssignableFrom(obj.GetType()) == false) return false;

            if (this == obj) return true;

            return false;
        }
        #endregion

    }
}
