/*
 * Holds one row of the fifteen-column Brand table as an object for the MySoft.Data Entity base
 * class. The nested class _ keeps one static Field per column, and those descriptors drive the
 * setters, the column list from GetFields and the reads in SetValues. Writing through a property
 * first passes the column, the previous value and the new value to OnPropertyValueChange, then
 * stores the value. Loading from a row goes through SetValues instead and writes the protected
 * fields directly. GetFields and GetValues give the base class matching arrays of columns and
 * current values, with ID as the identity field and the sole primary key.
 */
using System;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    [Serializable]
    public class Brand : Entity
    {
        #region 表列信息

        /// <summary>
        /// One static descriptor per column. The names given to Field must match the Brand table's
        /// columns, because SetValues looks values up by these descriptors.
        /// </summary>
        public class _
        {
            /// <summary>
            /// 所有字段
            /// </summary>
            public static AllField All = new AllField<Brand>();

            public static Field ID = new Field<Brand>("ID");

            public static Field BName = new Field<Brand>("BName");

            public static Field BNo = new Field<Brand>("BNo");

            public static Field BExpirationDate = new Field<Brand>("BExpirationDate");

            public static Field BServices = new Field<Brand>("BServices");

            public static Field BPrice = new Field<Brand>("BPrice");

            public static Field BContent = new Field<Brand>("BContent");

            public static Field AddDate = new Field<Brand>("AddDate");

            public static Field BClassID = new Field<Brand>("BClassID");

            public static Field BClasspath = new Field<Brand>("BClasspath");

            public static Field BPhotoUrl = new Field<Brand>("BPhotoUrl");

            public static Field BPhotoSmallUrl = new Field<Brand>("BPhotoSmallUrl");

            public static Field BKey = new Field<Brand>("BKey");

            public static Field BDescp = new Field<Brand>("BDescp");

            public static Field Hits = new Field<Brand>("Hits");

        }
        #endregion

        #region 变量

        /// <summary>
        /// This field is not nullable, so an object that never received an ID, from a setter or
        /// from a row, holds 0.
        /// </summary>
        protected int _ID;

        protected string _BName;

        protected string _BNo;

        /// <summary>
        /// The date columns and the integer columns BClassID and Hits are Nullable, so an object
        /// whose row had NULL there reports null rather than a default date or 0.
        /// </summary>
        protected Nullable<DateTime> _BExpirationDate;

        protected string _BServices;

        /// <summary>
        /// BPrice is held as text, so nothing in this class parses it or checks it as a number.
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
                // The notification comes before the assignment, so _ID still carries the previous
                // value when it is passed; each setter below follows the same order.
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
            // Returns the table descriptor named Brand, which ties this entity to that table.
            return new Table<Brand>("Brand");
        }

        protected override Field GetIdentityField()
        {
            // ID is returned both here as the identity field and below as the only primary key
            // field, so both roles rest on the same column.
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] { _.ID };
        }

        protected override Field[] GetFields()
        {
            // The order matches GetValues one to one: the column at position i here pairs with the
            // value at position i there. For example, BPrice is sixth in both, and any added
            // column needs the same slot in each array.
            return new Field[] { _.ID, _.BName, _.BNo, _.BExpirationDate, _.BServices, _.BPrice, _.BContent, _.AddDate, _.BClassID, _.BClasspath, _.BPhotoUrl, _.BPhotoSmallUrl, _.BKey, _.BDescp, _.Hits };
        }

        protected override object[] GetValues()
        {
            // This returns the raw fields, not the properties, so a Nullable field that was never
            // set appears as null in the array.
            return new object[] { _ID, _BName, _BNo, _BExpirationDate, _BServices, _BPrice, _BContent, _AddDate, _BClassID, _BClasspath, _BPhotoUrl, _BPhotoSmallUrl, _BKey, _BDescp, _Hits };
        }

        protected override void SetValues(IRowReader reader)
        {
            // Each column is copied only if the row holds a non-null value. For NULL the field is
            // left as it was, which on an object not otherwise filled means 0 for _ID and null for
            // every other field.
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
            // BClassID and Hits are read with GetInt32, and the int result is converted implicitly
            // into the Nullable<int> field.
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
            // Only reference equality yields true. Null or an object that is not a Brand returns
            // false, and a different Brand instance with the same ID also returns false.
            if (obj == null) return false;

            if (typeof(Brand).IsAssignableFrom(obj.GetType()) == false) return false;

            if (this == obj) return true;

            return false;
        }
        #endregion

    }
}
