/*
 * Maps rows of the table named "OrderList" to objects with 14 columns through the MySoft.Data
 * Entity base. Static Field descriptors in the nested class _ name the columns. GetFields and
 * GetValues give the base matching arrays of those columns and the current backing values, and ID
 * serves as both the identity and the sole key. Setters notify the base with the old and new value
 * before storing the new one, while SetValues loads a row straight into the fields and leaves null
 * columns untouched. Equals is true only for the same instance.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model {
    /// <summary>
    /// OrderList entity.
    /// </summary>
    [Serializable()]
    public class OrderList : Entity {
        #region fields name
        /// <summary>
        /// All members are static, so the descriptors are shared across instances and reached as
        /// OrderList._.OrderNum without constructing this class.
        /// </summary>
        public class _
        {
            public _() { }
            public static AllField All = new AllField<OrderList>();
            
            /// <summary>
            /// The quoted string is the database column name. It is what ties the descriptor to the
            /// table, whatever the property is called.
            /// </summary>
            public static Field ID=new Field<OrderList>("ID");
            public static Field OrderNum=new Field<OrderList>("OrderNum");
            public static Field UserId=new Field<OrderList>("UserId");
            public static Field OrderDate=new Field<OrderList>("OrderDate");
            public static Field OrderUserName=new Field<OrderList>("OrderUserName");
            public static Field OrderAdd=new Field<OrderList>("OrderAdd");
            public static Field OrderTel=new Field<OrderList>("OrderTel");
            public static Field OrderPhone=new Field<OrderList>("OrderPhone");
            public static Field OrderEmail=new Field<OrderList>("OrderEmail");
            public static Field OrderSentTime=new Field<OrderList>("OrderSentTime");
            public static Field OrderPostCode=new Field<OrderList>("OrderPostCode");
            public static Field Orderlanguage=new Field<OrderList>("Orderlanguage");
            public static Field OState=new Field<OrderList>("OState");
            public static Field OPriceCount=new Field<OrderList>("OPriceCount");
        }
        #endregion

        #region private variables
        /// <summary>
        /// Only _ID is a non-nullable value type, so a fresh object has ID 0 while the other fields
        /// start at null.
        /// </summary>
        protected int _ID;
        protected string _OrderNum;
        protected int? _UserId;
        protected DateTime? _OrderDate;
        protected string _OrderUserName;
        protected string _OrderAdd;
        protected string _OrderTel;
        protected string _OrderPhone;
        protected string _OrderEmail;
        protected DateTime? _OrderSentTime;
        protected string _OrderPostCode;
        protected int? _Orderlanguage;
        protected int? _OState;
        /// <summary>
        /// OPriceCount is the only decimal column. Because it is nullable, an unset or null amount
        /// is null rather than 0.
        /// </summary>
        protected decimal? _OPriceCount;
        #endregion

        #region properties
        public int ID {
            get { return _ID; }
            // The setter passes the current _ID as the old value before overwriting it. Each
            // setter in this class keeps that order, so the base always sees the value being
            // replaced.
            set { base.OnPropertyValueChange(_.ID, _ID, value);  _ID = value; }
        }
        public string OrderNum {
            get { return _OrderNum; }
            set { base.OnPropertyValueChange(_.OrderNum, _OrderNum, value);  _OrderNum = value; }
        }
        public int? UserId {
            get { return _UserId; }
            set { base.OnPropertyValueChange(_.UserId, _UserId, value);  _UserId = value; }
        }
        public DateTime? OrderDate {
            get { return _OrderDate; }
            set { base.OnPropertyValueChange(_.OrderDate, _OrderDate, value);  _OrderDate = value; }
        }
        public string OrderUserName {
            get { return _OrderUserName; }
            set { base.OnPropertyValueChange(_.OrderUserName, _OrderUserName, value);  _OrderUserName = value; }
        }
        public string OrderAdd {
            get { return _OrderAdd; }
            set { base.OnPropertyValueChange(_.OrderAdd, _OrderAdd, value);  _OrderAdd = value; }
        }
        public string OrderTel {
            get { return _OrderTel; }
            set { base.OnPropertyValueChange(_.OrderTel, _OrderTel, value);  _OrderTel = value; }
        }
        public string OrderPhone {
            get { return _OrderPhone; }
            set { base.OnPropertyValueChange(_.OrderPhone, _OrderPhone, value);  _OrderPhone = value; }
        }
        public string OrderEmail {
            get { return _OrderEmail; }
            set { base.OnPropertyValueChange(_.OrderEmail, _OrderEmail, value);  _OrderEmail = value; }
        }
        public DateTime? OrderSentTime {
            get { return _OrderSentTime; }
            set { base.OnPropertyValueChange(_.OrderSentTime, _OrderSentTime, value);  _OrderSentTime = value; }
        }
        public string OrderPostCode {
            get { return _OrderPostCode; }
            set { base.OnPropertyValueChange(_.OrderPostCode, _OrderPostCode, value);  _OrderPostCode = value; }
        }
        public int? Orderlanguage {
            get { return _Orderlanguage; }
            set { base.OnPropertyValueChange(_.Orderlanguage, _Orderlanguage, value);  _Orderlanguage = value; }
        }
        public int? OState {
            get { return _OState; }
            set { base.OnPropertyValueChange(_.OState, _OState, value);  _OState = value; }
        }
        public decimal? OPriceCount {
            get { return _OPriceCount; }
            set { base.OnPropertyValueChange(_.OPriceCount, _OPriceCount, value);  _OPriceCount = value; }
        }
        #endregion

        /// <summary>
        /// The table name is given here as a literal and must match the database.
        /// </summary>
        protected override Table GetTable() {
            return new Table<OrderList>("OrderList");
        }

        /// <summary>
        /// Both this method and GetPrimaryKeyFields return _.ID, so ID alone identifies a row.
        /// </summary>
        protected override Field GetIdentityField() {
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields() {
            return new Field[] {
				_.ID
			};
        }

        /// <summary>
        /// The order here must match GetValues entry by entry: index 0 is ID and index 13 is
        /// OPriceCount in both arrays. Adding a column means inserting it at the same index in
        /// both.
        /// </summary>
        protected override Field[] GetFields() {
            return new Field[] {
				_.ID,
				_.OrderNum,
				_.UserId,
				_.OrderDate,
				_.OrderUserName,
				_.OrderAdd,
				_.OrderTel,
				_.OrderPhone,
				_.OrderEmail,
				_.OrderSentTime,
				_.OrderPostCode,
				_.Orderlanguage,
				_.OState,
				_.OPriceCount
			};
        }

        /// <summary>
        /// Returns raw backing values, so a nullable field that was never set goes in as null.
        /// </summary>
        protected override object[] GetValues() {
            return new object[] {
				_ID,
				_OrderNum,
				_UserId,
				_OrderDate,
				_OrderUserName,
				_OrderAdd,
				_OrderTel,
				_OrderPhone,
				_OrderEmail,
				_OrderSentTime,
				_OrderPostCode,
				_Orderlanguage,
				_OState,
				_OPriceCount
			};
        }

        /// <summary>
        /// Fills the fields from one row without calling the setters, so no change notifications
        /// occur during loading. Each column is copied only when it is not DB null; otherwise the
        /// field keeps whatever it held before.
        /// </summary>
        protected override void SetValues(IRowReader reader) {
            if (!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.OrderNum))
                _OrderNum = reader.GetString(_.OrderNum);
            // A null UserId column leaves _UserId null on a fresh object, while a value such as 12
            // is read as Int32 and stored as int?.
            if (!reader.IsDBNull(_.UserId))
                _UserId = reader.GetInt32(_.UserId);
            if (!reader.IsDBNull(_.OrderDate))
                _OrderDate = reader.GetDateTime(_.OrderDate);
            if (!reader.IsDBNull(_.OrderUserName))
                _OrderUserName = reader.GetString(_.OrderUserName);
            if (!reader.IsDBNull(_.OrderAdd))
                _OrderAdd = reader.GetString(_.OrderAdd);
            if (!reader.IsDBNull(_.OrderTel))
                _OrderTel = reader.GetString(_.OrderTel);
            if (!reader.IsDBNull(_.OrderPhone))
                _OrderPhone = reader.GetString(_.OrderPhone);
            if (!reader.IsDBNull(_.OrderEmail))
                _OrderEmail = reader.GetString(_.OrderEmail);
            if (!reader.IsDBNull(_.OrderSentTime))
                _OrderSentTime = reader.GetDateTime(_.OrderSentTime);
            if (!reader.IsDBNull(_.OrderPostCode))
                _OrderPostCode = reader.GetString(_.OrderPostCode);
            if (!reader.IsDBNull(_.Orderlanguage))
                _Orderlanguage = reader.GetInt32(_.Orderlanguage);
            if (!reader.IsDBNull(_.OState))
                _OState = reader.GetInt32(_.OState);
            // The price column is read with GetDecimal, matching the decimal? type of
            // _OPriceCount.
            if (!reader.IsDBNull(_.OPriceCount))
                _OPriceCount = reader.GetDecimal(_.OPriceCount);
        }

        #region Object Maping
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode() {
            // Hashing is left to the base class; no OrderList field is read here.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        ///     <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) {
            // Rejecting null first keeps obj.GetType() below from throwing.
            if (obj == null) {
                return false;
            }
            // Objects of a class derived from OrderList also pass this type test.
            if (!typeof(OrderList).IsAssignableFrom(obj.GetType())) {
                return false;
            }

            if ((object)this == obj) {
                return true;
            }

            // Any distinct instance lands here, so two objects holding the same ID and values are
            // still unequal.
            return false;
        }

        #endregion
    }
}
